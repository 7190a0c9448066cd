/*
 * Pairs a command name with either parsed arguments or a raw byte stream; each constructor sets
 * one and leaves the other null. Eq compares name and arguments, and PackedString builds a
 * comma-joined key for caching results.
 */
using System.IO;
using System.Linq;


namespace ZenvoLix.SSMConversation
{
    /// <summary>
    /// A command byte with optional arguments
    /// </summary>
    public struct Command
    {
        public readonly string Cmd;
        public readonly Argument[]? Args;
        public readonly MemoryStream? RawCmd;

        public Command(string cmd, params Argument[] args)
        {
            Cmd = cmd;
            Args = args;
            RawCmd = null;
        }

        public Command(string cmd, MemoryStream rawCmd)
        {
            Cmd = cmd;
            Args = null;
            RawCmd = rawCmd;
        }

        public bool Eq(Command otherCommand)
        {
            // A command built from a raw stream has null Args, so it never equals another command,
            // not even itself. SequenceEqual compares each Argument by its wrapped string.
            return Cmd == otherCommand.Cmd && Args != null && otherCommand.Args != null &&
                   Args.SequenceEqual(otherCommand.Args);
        }

        /// <summary>
        /// Get a packed string command representation for hashing, used in command results caching
        /// </summary>
        public string PackedString()
        {
            // Wrapping the name in Argument throws if the name contains a comma.
            var cmdString = new Argument(Cmd).ToString();
            var argsString = Args?.PackedString();
            // Name "X" with arguments 1 and 2 gives "X,1,2"; no arguments or a raw command gives
            // "X".
            if (!string.IsNullOrEmpty(argsString))
            {
                return string.Join(",", cmdString, argsString);
            }

            return cmdString;
        }
    }
}
