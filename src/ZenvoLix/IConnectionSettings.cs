namespace ZenvoLix
{
    /// <summary>
    /// Settings of the connection to the SynScan app
    /// </summary>
    public interface IConnectionSettings
    {
        /// <summary>
        /// The port the SynScan app listens on.
        /// </summary>
        ushort ServerPort { get; set; }
    }
}
