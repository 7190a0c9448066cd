namespace ZenvoLix.SSMConversation
{
    /// <summary>
    /// Allows the caller to specify options for a conversation
    /// </summary>
    public class ConverseParams
    {
        /// <summary>
        /// Use the conversation results cache
        /// </summary>
        public bool UseCache;

        /// <param name="useCache">Cache collected conversation results.</param>
        public ConverseParams(bool useCache = false)
        {
            UseCache = useCache;
        }
    }
}
