// Stand-in for the mount-control app, which is an outside program not available here.
// It listens on the server port on all local addresses, speaks ZenvoLix's text protocol
// ("cmd,arg,.." in, "Ok,cmd,values" or an error word out) and keeps the state that the
// commands of SwMount set: its clock, the two axis rates and the received satellite pass.
// Each handled command is printed. Start: mono MountApp.exe [port]  (default 11882)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MountApp
{
    class Program
    {
        private static readonly object StateLock = new object();
        private static TimeSpan ClockOffset = TimeSpan.Zero;
        private static readonly double[] AxisRates = new double[2];
        private static int SatCount, SatIntervalMs;
        private static long SatStartMs;
        private static string SatEpoch;
        private static readonly List<string> SatPoints = new List<string>();

        static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 11882;
            var listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            Console.WriteLine($"Mount-control stand-in listening on port {port}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var buffer = new byte[4096];
                try
                {
                    int n;
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        var request = Encoding.ASCII.GetString(buffer, 0, n).Trim();
                        string reply;
                        lock (StateLock)
                            reply = Handle(request.Split(','));
                        Console.WriteLine($"{client.Client.RemoteEndPoint}: {request} -> {reply}");
                        var bytes = Encoding.ASCII.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                catch (Exception ex) when (ex is System.IO.IOException || ex is SocketException)
                {
                }
            }
        }

        private static bool TryLong(string s, out long v) =>
            long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);

        private static bool TryDouble(string s, out double v) =>
            double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);

        private static string Handle(string[] parts)
        {
            var cmd = parts[0];
            var args = parts.Skip(1).ToArray();
            switch (cmd)
            {
                case "Discover":
                    return "Ok,Discover";
                case "GetClock":
                    var clock = DateTimeOffset.UtcNow + ClockOffset;
                    return "Ok,GetClock," + clock.ToUnixTimeMilliseconds();
                case "SetClock":
                    if (args.Length != 1 || !TryLong(args[0], out var ms))
                        return "InvalidValue";
                    ClockOffset = DateTimeOffset.FromUnixTimeMilliseconds(ms) - DateTimeOffset.UtcNow;
                    Console.WriteLine($"  clock set to {DateTimeOffset.FromUnixTimeMilliseconds(ms):O}");
                    return "Ok,SetClock";
                case "MoveAxis":
                    if (args.Length != 2 || !TryLong(args[0], out var axis) || axis < 0 || axis > 1
                        || !TryDouble(args[1], out var rate))
                        return "InvalidValue";
                    AxisRates[axis] = rate;
                    Console.WriteLine($"  axis rates (deg/s): {AxisRates[0]}, {AxisRates[1]}");
                    return "Ok,MoveAxis";
                case "SatBegin":
                    if (args.Length != 4 || !TryLong(args[0], out var count) || count < 1
                        || !TryLong(args[1], out SatStartMs) || !TryLong(args[2], out var interval)
                        || interval < 0 || args[3] != "J2000" && args[3] != "JNOW")
                        return "InvalidValue";
                    SatCount = (int)count;
                    SatIntervalMs = (int)interval;
                    SatEpoch = args[3];
                    SatPoints.Clear();
                    return "Ok,SatBegin";
                case "SatPoint":
                    if (args.Length != 3 || !TryLong(args[0], out var index) || index != SatPoints.Count
                        || index >= SatCount || !TryDouble(args[1], out var ra) || !TryDouble(args[2], out var dec))
                        return "InvalidValue";
                    SatPoints.Add($"{ra},{dec}");
                    return "Ok,SatPoint";
                case "SatEnd":
                    if (SatPoints.Count != SatCount || SatCount == 0)
                        return "InvalidValue";
                    Console.WriteLine($"  pass received: {SatCount} points ({SatEpoch}) from " +
                        $"{DateTimeOffset.FromUnixTimeMilliseconds(SatStartMs):O} every {SatIntervalMs} ms, " +
                        $"first {SatPoints[0]}, last {SatPoints[SatCount - 1]}; slewing to the first point");
                    return "Ok,SatEnd";
                case "SatStop":
                    Console.WriteLine("  pass tracking stopped");
                    return "Ok,SatStop";
                default:
                    return "Unknown";
            }
        }
    }
}
