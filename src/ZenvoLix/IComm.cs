using System;

namespace ZenvoLix
{
    /// <summary>
    /// One connection to the SynScan app that a conversation writes to and reads from
    /// </summary>
    public interface IComm : IDisposable
    {
        /// <summary>
        /// Read timeout in milliseconds; 0 waits infinitely.
        /// </summary>
        int ReadTimeoutMs { get; set; }

        /// <summary>
        /// Drops whatever is left from an earlier conversation.
        /// </summary>
        void PrepareForConversation();

        /// <summary>
        /// Returns the received response, or null on timeout.
        /// </summary>
        byte[]? Read();

        /// <summary>
        /// Returns false if the bytes could not be sent.
        /// </summary>
        bool Write(byte[] b);
    }
}
