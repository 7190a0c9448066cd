namespace ZenvoLix.SSMConversation
{
    /// <summary>
    /// The head of a response: "Ok" or one of the error words
    /// </summary>
    public enum ResponseCode
    {
        Ok,
        Unknown,
        Unimplemented,
        InvalidOperation,
        InvalidValue,
        Error
    }

    /// <summary>
    /// Checks the arguments of a response; false makes the response unsuccessful.
    /// </summary>
    public delegate bool ArgsChecker(Argument[] args);
}
