namespace ZenvoLix
{
    /// <summary>
    /// Receives the conversation log; callers check Enabled before formatting a message
    /// </summary>
    public interface ILogger
    {
        bool Enabled { get; }

        void Log(string message, params object[] args);
    }
}
