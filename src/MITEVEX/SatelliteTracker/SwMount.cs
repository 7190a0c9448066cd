using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using ZenvoLix;
using ZenvoLix.SSMConversation;

namespace MITEVEX.SatelliteTracker
{
    /// <summary>
    /// A clock reading of the mount-control app, both times UTC.
    /// </summary>
    public struct MountClockReading
    {
        /// <summary>
        /// Local time when the reading was taken.
        /// </summary>
        public DateTime ReadTime;

        /// <summary>
        /// The app's clock at ReadTime.
        /// </summary>
        public DateTime MountTime;
    }

    /// <summary>
    /// The mount-control app, reached over TCP with ConversationManager.
    /// </summary>
    public class SwMount
    {
        private readonly ConversationManager _Conversation;
        private readonly IDeviceFinder<string> _DeviceFinder;

        public SwMount(IConnectionSettings connectionSettings, IDeviceFinder<string> deviceFinder)
        {
            _Conversation = new ConversationManager(connectionSettings, new AppLogger());
            _DeviceFinder = deviceFinder;
        }

        public int CommTimeoutMs
        {
            get => _Conversation.CommTimeoutMs;
            set => _Conversation.CommTimeoutMs = value;
        }

        public uint CommRetries
        {
            get => _Conversation.CommRetries;
            set => _Conversation.CommRetries = value;
        }

        public bool Connected => _Conversation.IsConnected;

        /// <summary>
        /// Connects to the first app that answers the discovery command on the local networks.
        /// </summary>
        /// <exception cref="SocketException">No app answered.</exception>
        public void SearchConnect()
        {
            var host = _Conversation.FindDevices(_DeviceFinder, new Command("Discover"), null).FirstOrDefault();
            if (host == null)
                throw new SocketException((int)SocketError.HostNotFound);
            Connect(host);
        }

        public void Connect(string host)
        {
            _Conversation.Connect(host, true);
        }

        public void Disconnect()
        {
            _Conversation.Disconnect();
        }

        public MountClockReading GetSWMountClock()
        {
            var unixMs = _Conversation.ConverseGetLong("GetClock");
            return new MountClockReading()
            {
                ReadTime = DateTime.UtcNow,
                MountTime = DateTimeOffset.FromUnixTimeMilliseconds(unixMs).UtcDateTime
            };
        }

        public void SyncSWMountClock()
        {
            _Conversation.ConverseSetLong("SetClock", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        }

        /// <summary>
        /// Sets the rate of <paramref name="axis"/> (0 or 1) in degrees per second; 0 stops it.
        /// </summary>
        public void MoveAxis(int axis, double degPerSec)
        {
            _Conversation.Converse(new Command("MoveAxis", axis, degPerSec));
        }

        /// <summary>
        /// Sends a pass: <paramref name="points"/> follow each other every
        /// <paramref name="intervalMs"/> from <paramref name="startUtc"/>. The mount slews to
        /// the first point and tracks the pass.
        /// </summary>
        public void SendSatelliteData(IList<RADec> points, DateTime startUtc, int intervalMs, Epoch epoch)
        {
            _Conversation.Converse(new Command("SatBegin", points.Count,
                new DateTimeOffset(startUtc).ToUnixTimeMilliseconds(), intervalMs, epoch.ToString()));
            for (int i = 0; i < points.Count; i++)
                _Conversation.Converse(new Command("SatPoint", i, points[i].RA, points[i].Dec));
            _Conversation.Converse(new Command("SatEnd"));
        }

        /// <summary>
        /// Stops following the pass.
        /// </summary>
        public void StopSatellite()
        {
            _Conversation.Converse(new Command("SatStop"));
        }
    }
}
