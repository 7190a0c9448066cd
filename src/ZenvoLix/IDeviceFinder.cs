using System;

namespace ZenvoLix
{
    /// <summary>
    /// Sends a discovery command to every potential device and hands each response on
    /// </summary>
    /// <typeparam name="T">How a found device is identified, e.g. its host</typeparam>
    public interface IDeviceFinder<T>
    {
        /// <summary>
        /// Returns once every potential device has answered or timed out.
        /// </summary>
        void Find(byte[] rawCommand, Action<T, byte[]> responseHandler);
    }
}
