using System;

namespace ZenvoLix.SSMConversation
{
    /// <summary>
    /// Response from a SynScan command.
    /// </summary>
    public struct ConverseResult
    {
        /// <summary>
        /// Did the command time out while waiting for a response? If so, other details will not be valid.
        /// </summary>
        public bool IsTimeout;

        /// <summary>
        /// The error response code from the mount
        /// </summary>
        public ResponseCode? Code;

        /// <summary>
        /// Does the provided command name match the command name of the response value?
        /// </summary>
        public bool? CmdEchoMatches;
        
        public Argument[] Args;

        /// <summary>
        /// Do the response arguments match the argument spec provided with the command? If so, the command was successful.
        /// </summary>
        public bool? ArgsCorrect;

        public bool Successful
        {
            get
            {
                if (IsTimeout == false && Code == ResponseCode.Ok && CmdEchoMatches == true)
                {
                    return !ArgsCorrect.HasValue || ArgsCorrect.Value;
                }
                return false;
            }
        }

    }

    public class ConversationException : Exception
    {
       public ConversationException(string message) : base(message)
        {
            
        }
    }

    public class TimeoutException : ConversationException
    {
        public TimeoutException() : base("Conversation Timeout")
        {

        }
    }

    public class ErrorResponseException : ConversationException
    {
        public ResponseCode ResponseCode { get; }

        public ErrorResponseException(ResponseCode responseCode) : base("Error Response: " + responseCode.ToString())
        {
            ResponseCode = responseCode;
        }
    }

}
