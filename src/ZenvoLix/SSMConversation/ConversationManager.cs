using System;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace ZenvoLix.SSMConversation
{
    /// <summary>
    /// Owns one connection to the SynScan app at a time. Every public operation takes LockObj, so
    /// conversations never interleave on the shared socket and Connect or Disconnect cannot swap
    /// _Comm while a conversation is under way.
    /// </summary>
    public class ConversationManager
    {
        private readonly IConnectionSettings _ConnectionSettings;
        private readonly ILogger _Logger;

        private IComm _Comm;

        /// <summary>
        /// Timeout period in milliseconds of a single connection communication.
        /// If a timeout occurs in a single connection communication, it will be tried again until
        ///   CommRetries is exhausted.
        /// Then, if response cache is enabled, the cached response will be returned, otherwise
        ///   a Timeout exception will be thrown.
        /// Set to 0 to wait infinitely for response.
        /// </summary>
        public int CommTimeoutMs { get; set; }
        /// <summary>
        /// The number of times a single connection communication will be retried if a timeout occurs.
        /// Total number of communication attempts is 1 + CommRetries.
        /// </summary>
        public uint CommRetries { get; set; }
        /// <summary>
        /// Guards _Comm, Host, _ResponseCache and CommunicationStats.
        /// </summary>
        private readonly object LockObj = new object();

        /// <summary>
        /// Keyed per connection. Disconnect clears it, so a reply from one host is never served for
        /// another.
        /// </summary>
        private readonly ResponseCache _ResponseCache = new ResponseCache();
        public CommunicationStats CommunicationStats { get; } = new CommunicationStats();

        public ConversationManager(IConnectionSettings connectionSettings, ILogger logger)
        {
            _ConnectionSettings = connectionSettings;
            _Logger = logger;
        }

        /// <summary>
        /// Is connected to SynScan app.
        /// </summary>
        public bool IsConnected => _Comm != null && !(_Comm is TCPComm tcp && !tcp.IsConnected);

        /// <summary>
        /// The host that we're connected to, if connected.
        /// </summary>
        public string Host { get; private set; }

        /// <summary>
        /// Connect to SynScan app that is running at <paramref name="host"/> using <paramref name="useTCP"/>.
        /// </summary>
        public void Connect(string host, bool useTCP)
        {
            lock (LockObj)
            {
                // A second Connect is rejected instead of replacing a live _Comm. Callers must
                // Disconnect first.
                if (IsConnected)
                {
                    throw new ErrorResponseException(ResponseCode.InvalidOperation);
                }

                // A dropped link is let go first, with its cache, as Disconnect would.
                Disconnect();

                if (useTCP)
                {
                    var tcpComm = new TCPComm();
                    try
                    {
                        tcpComm.Connect(host, _ConnectionSettings.ServerPort);
                        // Assigned only after the TCP connect succeeds, so a failed connect leaves
                        // IsConnected false.
                        _Comm = tcpComm;
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                        // Cannot connect to specified host (may be not reachable for use). Tread as timeout.
                        tcpComm.Dispose();
                        throw new TimeoutException();
                    }
                }
                else
                {
                    // UDP has no connect step, so it counts as connected as soon as this object
                    // exists.
                    _Comm = new UDPComm(host, _ConnectionSettings.ServerPort);
                }

                Host = host;
            }
        }

        /// <summary>
        /// Disconnect from currently connected-to SynScan app.
        /// </summary>
        public void Disconnect()
        {
            lock (LockObj)
            {
                // Disconnecting with no connection does nothing. A dropped TCP link is still
                // disposed and its cache cleared.
                if (_Comm == null)
                {
                    return;
                }

                _Comm.Dispose();
                _Comm = null;

                Host = null;

                // Reset CommunicationStats's internal data
                CommunicationStats.ClearData();

                // _ResponseCache should behave as if it is tied to a particular connection
                _ResponseCache.Clear();
            }
        }

        /// <summary>
        /// Find all devices using <paramref name="deviceFinder"/> when it is in discovery connection. 
        /// Discover connected devices by sending/receiving from <paramref name="command"/>.
        /// If received response is Ok response and has valid arguments
        ///   (validated by <paramref name="argsChecker"/>), it is considered a found device.
        /// </summary>
        public List<T> FindDevices<T>(IDeviceFinder<T> deviceFinder, Command command, ArgsChecker argsChecker)
        {
            lock (LockObj)
            {
                // A concurrent bag lets the callback add entries even if Find invokes it from more
                // than one thread.
                var foundHosts = new ConcurrentBag<T>();

                // Pack command ahead of iteration
                byte[] packedCommand = PackCommand_Text(command);

                // The packed bytes are built once and reused for every probe Find sends.
                deviceFinder.Find(packedCommand, (id, bytes) =>
                {
                    if (ParseConverseResult(bytes, command.Cmd, argsChecker).Successful)
                    {
                        foundHosts.Add(id);
                    }
                });

                // The same device can answer more than once, so duplicates are removed.
                return foundHosts.Distinct().ToList();
            }
        }

        /// <summary>
        /// Send <paramref name="command"/> to connected-to SynScan app. If received response
        ///   has valid arguments (validated by <paramref name="argsChecker"/>),
        ///   the response is returned.
        /// </summary>
        public virtual ConverseResult Converse(Command command, ArgsChecker argsChecker = null, ConverseParams convParams = null)
        {
            lock (LockObj)
            {
                // With default parameters the cache is neither read nor written, because both
                // paths require UseCache to be true.
                if (convParams == null)
                {
                    convParams = new ConverseParams(false);
                }

                // A dropped TCP link fails fast as a timeout, without writing.
                if (_Comm is TCPComm tcp && !tcp.IsConnected)
                {
                    if (_Logger.Enabled)
                    {
                        _Logger.Log("Conv: {0} - {1}", command.PackedString(), "Disconnected");
                    }

                    throw new TimeoutException();
                }

                ConverseResult ret = default;

                // Pack command ahead of iteration
                (byte[] packedCommand, MemoryStream rawCommand) = _Comm is TCPComm
                    ? (default(byte[]), PackCommand_Whole(command))
                    : (PackCommand_Text(command), default(MemoryStream));

                // The timeout is applied at the start of each conversation, so a change to
                // CommTimeoutMs takes effect on the next call.
                _Comm.ReadTimeoutMs = CommTimeoutMs;
                _Comm.PrepareForConversation();

                var sw = Stopwatch.StartNew();

                // Track how many attempts indeed have been done
                int nAttempts = 1;

                try
                {
                    // Total number of attempts will be `1 + CommRetries`
                    // 
                    // If '.Write' returns false, it means timeout, we're ok with that,
                    //   we'd use cache if present.
                    // If '.Read' returns null, it means timeout, we're ok with that,
                    //   we'd use cache if present.
                    // If the response is an error response (conforming to application protocol),
                    //   there's nothing else we can do.
                    long maxAttempts = 1 + CommRetries;
                    // nAttempts starts at 1 and is the attempt in progress. For example,
                    // CommRetries = 2 allows attempts 1, 2 and 3. The stats then record nAttempts
                    // - 1 = 2 retries.
                    for (; ; nAttempts++)
                    {
                        bool success;
                        if (_Comm is TCPComm tcpComm)
                        {
                            success = tcpComm.Write(rawCommand);
                        }
                        else
                        {
                            success = _Comm.Write(packedCommand);
                        }
                        // A failed write ends the loop at once as a timeout. It is not retried and
                        // the cache is not consulted.
                        if (!success)
                        {
                            ret = new ConverseResult { IsTimeout = true };
                            break;
                        }

                        ret = ParseConverseResult(_Comm.Read(), command.Cmd, argsChecker);
                        // A parsed reply with UseCache set is stored before its code is checked,
                        // so error replies are cached too. Lifetime is 10 × ReadTimeoutMs: 500 ms
                        // gives 5000 ms. With CommTimeoutMs = 0 the lifetime is 0, and such an
                        // entry never expires.
                        if (ret.IsTimeout)
                        {
                            if (nAttempts == maxAttempts)
                            {
                                // On the last attempt, a cached reply for the same full command
                                // replaces the timeout. Its arguments go through this call's
                                // checker, which fills the typed getters' result, and then the same
                                // code checks below, so a cached error reply is thrown like a live one.
                                if (convParams.UseCache
                                    && _ResponseCache.Get(command) is var cacheRes && cacheRes != null)
                                {
                                    ret = cacheRes.Value;
                                    if (ret.Args != null && argsChecker != null)
                                    {
                                        ret.ArgsCorrect = argsChecker(ret.Args);
                                    }
                                    // Fall through to end the loop
                                }
                                else
                                {
                                    // Fall through to end the loop
                                    // Timeout error will be thrown below
                                    break;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else if (convParams.UseCache)
                        {
                            // Give the cached response an additional lifetime, which is ten times (10)
                            //   the read timeout.
                            _ResponseCache.Put(command, ret, _Comm.ReadTimeoutMs * 10);
                        }

                        // Expected and acknowledged error responses
                        if (ret.Code.Value == ResponseCode.Unimplemented
                            || ret.Code.Value == ResponseCode.InvalidOperation
                            || ret.Code.Value == ResponseCode.InvalidValue)
                        {
                            // Code is always set on a non-timeout result. These protocol errors
                            // are thrown with their own code and are never retried.
                            if (_Logger.Enabled)
                            {
                                _Logger.Log("Conv: {0} - {1}", command.PackedString(), ret.Code);
                            }

                            throw new ErrorResponseException(ret.Code.Value);
                        }

                        // Every other unsuccessful result is reported with the generic Error code,
                        // also without retrying.
                        if (!ret.Successful)
                        {
                            if (_Logger.Enabled)
                            {
                                _Logger.Log("Conv: {0} - {1}", command.PackedString(), ResponseCode.Error);
                            }

                            throw new ErrorResponseException(ResponseCode.Error);
                        }

                        // If we reach here, the current response is a valid response. Break the loop
                        break;
                    }
                }
                finally
                {
                    sw.Stop();
                    // This runs in finally, so conversations that end in an ErrorResponseException
                    // are counted in the stats too.
                    CommunicationStats.AddData((uint)sw.ElapsedMilliseconds, (uint)(nAttempts - 1), ret.IsTimeout);

                    // Disposing is only applicable to TCP,
                    //   but MemoryStream allows multiple Close() calls anyway
                    rawCommand?.Close();
                }

                // Thrown only after the stats are recorded and the command stream is closed.
                if (ret.IsTimeout)
                {
                    if (_Logger.Enabled)
                    {
                        _Logger.Log("Conv: {0} - {1}", command.PackedString(), "Timeout");
                    }

                    throw new TimeoutException();
                }

                if (_Logger.Enabled)
                {
                    _Logger.Log("Conv: {0} - {1} - {2}", command.PackedString(), ret.Successful ? "Successful" : "! Successful", ret.Args.PackedString());
                }

                return ret;
            }
        }

        /// <summary>
        /// A null response means the read timed out. In that case Code, Args and the flags are left
        /// unset.
        /// </summary>
        private static ConverseResult ParseConverseResult(byte[] response, string cmd, ArgsChecker argsChecker)
        {
            ConverseResult res = new ConverseResult
            {
                IsTimeout = response == null
            };

            if (res.IsTimeout)
            {
                return res;
            }

            // The reply is decoded as ASCII. See UnpackResponse for how Args can be null or empty.
            UnpackedResponse resp = UnpackResponse(Encoding.ASCII.GetString(response));

            if (resp.Head == "Ok")
            {
                res.Code = ResponseCode.Ok;
            }
            else if (resp.Head == "Unknown")
            {
                res.Code = ResponseCode.Unknown;
            }
            else if (resp.Head == "Unimplemented")
            {
                res.Code = ResponseCode.Unimplemented;
            }
            else if (resp.Head == "InvalidOperation")
            {
                res.Code = ResponseCode.InvalidOperation;
            }
            else if (resp.Head == "InvalidValue")
            {
                res.Code = ResponseCode.InvalidValue;
            }
            else
            {
                res.Code = ResponseCode.Error;
            }

            // The echo is recorded for the Successful check but does not stop parsing.
            res.CmdEchoMatches = resp.Cmd == cmd;

            res.Args = resp.Args;
            // The checker runs only when the reply carried a command field. Otherwise ArgsCorrect
            // keeps its default.
            if (res.Args != null && argsChecker != null)
            {
                res.ArgsCorrect = argsChecker(res.Args);
            }

            return res;
        }

        public bool ConverseGetBoolean(
            string cmd,
            ConverseParams convParams = null)
        {
            ArgsChecker argsChecker = delegate (Argument[] args)
            {
                return args.TypeMatch(typeof(int));
            };
            ConverseResult res = Converse(new Command(cmd), argsChecker, convParams);
            // Args[0] is read only after Converse returned, which requires the checker to have
            // accepted the reply.
            return res.Args[0].ToInteger() != 0;
        }
        public void ConverseSetBoolean(
            string cmd, bool v,
            ConverseParams convParams = null)
        {
            Converse(new Command(cmd, v ? 1 : 0), null, convParams);
        }

        public int ConverseGetInteger(
            string cmd,
            int min = int.MinValue, int max = int.MaxValue,
            ConverseParams convParams = null)
        {
            // Filled in by the checker when a live or cached reply is checked. Converse throws if
            // the value is outside [min, max].
            int result = default;
            ArgsChecker argsChecker = delegate (Argument[] args)
            {
                if (!args.TypeMatch(typeof(int)))
                {
                    return false;
                }

                result = args[0].ToInteger();
                return min <= result && result <= max;
            };
            Converse(new Command(cmd), argsChecker, convParams);
            return result;
        }
        public void ConverseSetInteger(
            string cmd, int v,
            ConverseParams convParams = null)
        {
            Converse(new Command(cmd, v), null, convParams);
        }

        public long ConverseGetLong(
            string cmd,
            long min = long.MinValue, long max = long.MaxValue,
            ConverseParams convParams = null)
        {
            long result = default;
            ArgsChecker argsChecker = delegate (Argument[] args)
            {
                if (!args.TypeMatch(typeof(long)))
                {
                    return false;
                }

                result = args[0].ToLong();
                return min <= result && result <= max;
            };
            Converse(new Command(cmd), argsChecker, convParams);
            return result;
        }
        public void ConverseSetLong(
            string cmd, long v,
            ConverseParams convParams = null)
        {
            Converse(new Command(cmd, v), null, convParams);
        }

        public double ConverseGetDouble(
            string cmd,
            double min = double.MinValue, double max = double.MaxValue,
            ConverseParams convParams = null)
        {
            double result = default;
            ArgsChecker argsChecker = delegate (Argument[] args)
            {
                if (!args.TypeMatch(typeof(double)))
                {
                    return false;
                }

                result = args[0].ToDouble();
                return min <= result && result <= max;
            };
            Converse(new Command(cmd), argsChecker, convParams);
            return result;
        }
        public void ConverseSetDouble(
            string cmd, double v,
            ConverseParams convParams = null)
        {
            Converse(new Command(cmd, v), null, convParams);
        }

        public TEnum ConverseGetEnum<TEnum>(
            string cmd,
            ConverseParams convParams = null)
            where TEnum : struct, IConvertible
        {
            ArgsChecker argsChecker = delegate (Argument[] args)
            {
                return args.TypeMatch(typeof(TEnum));
            };
            ConverseResult res = Converse(new Command(cmd), argsChecker, convParams);
            return res.Args[0].ToEnum<TEnum>();
        }
        public void ConverseSetEnum<TEnum>(
            string cmd, TEnum v,
            ConverseParams convParams = null)
            where TEnum : struct, IConvertible
        {
            // Unboxing through object requires the enum's underlying type to be int. Any other
            // underlying type throws InvalidCastException.
            Converse(new Command(cmd, (int)(object)v), null, convParams);
        }

        private struct UnpackedResponse
        {
            public string Head;
            public string Cmd;
            public Argument[] Args;
        }
        /// <summary>
        /// "Ok,cmd,1,2" gives Head "Ok", Cmd "cmd" and Args ["1","2"]. "Ok,cmd" gives empty Args,
        /// and "Ok" alone gives null Args. Split always yields at least one element, so Head is
        /// always set.
        /// </summary>
        private static UnpackedResponse UnpackResponse(string rawResponse)
        {
            string[] parts = rawResponse.Split(',');

            return new UnpackedResponse()
            {
                Head = parts.Length >= 1 ? parts[0] : default,
                Cmd = parts.Length >= 2 ? parts[1] : default,
                Args = parts.Length <= 1 ? default :
                    parts.Length == 2 ? new Argument[0] :
                        parts.Skip(2).Select(s => new Argument(s)).ToArray()
            };
        }

        /// <summary>
        /// Pack a command into ASCII bytes to be sent through UDP or TCP.
        /// </summary>
        private static byte[] PackCommand_Text(Command command)
        {
            return Encoding.ASCII.GetBytes(command.PackedString());
        }
        /// <summary>
        /// If <paramref name="command"/> comes with RawCmd, use it,
        ///   otherwise pack it.
        /// </summary>
        private static MemoryStream PackCommand_Whole(Command command)
        {
            if (command.RawCmd == null)
            {
                return new MemoryStream(PackCommand_Text(command));
            }
            else // command.RawCmd != null
            {
                // The caller's stream is used as-is, and Converse closes it when the conversation
                // ends.
                return command.RawCmd;
            }
        }
    }
}
