using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using MITEVEX.SatelliteTracker;
using Xunit;
using ZenvoLix;

namespace SatelliteTracker.Tests
{
    public class SwMountTests
    {
        /// <summary>
        /// Answers the discovery command from the given hosts.
        /// </summary>
        private class HostsFinder : IDeviceFinder<string>
        {
            private readonly string[] _Hosts;
            public HostsFinder(params string[] hosts) { _Hosts = hosts; }

            public void Find(byte[] rawCommand, Action<string, byte[]> responseHandler)
            {
                foreach (var host in _Hosts)
                    responseHandler(host, Encoding.ASCII.GetBytes("Ok," + Encoding.ASCII.GetString(rawCommand)));
            }
        }

        [Fact]
        public void SearchConnectReadsSetsClockAndMovesAxis()
        {
            var received = new List<string>();
            var mountTime = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            using var peer = new LoopbackPeer(cmd =>
            {
                lock (received) received.Add(cmd);
                var name = cmd.Split(',')[0];
                return name == "GetClock" ? "Ok,GetClock," + new DateTimeOffset(mountTime).ToUnixTimeMilliseconds() : "Ok," + name;
            });
            var mount = new SwMount(peer, new HostsFinder("127.0.0.1")) { CommTimeoutMs = 500 };

            mount.SearchConnect();
            Assert.True(mount.Connected);
            Assert.Equal(mountTime, mount.GetSWMountClock().MountTime);

            var before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            mount.SyncSWMountClock();
            mount.MoveAxis(1, -0.5);
            lock (received)
            {
                var sent = long.Parse(received.Find(c => c.StartsWith("SetClock,")).Split(',')[1]);
                Assert.InRange(sent, before, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
                Assert.Contains("MoveAxis,1,-0.5", received);
            }

            mount.Disconnect();
            Assert.False(mount.Connected);
        }

        [Fact]
        public void SearchWithNoAnswerIsSocketException()
        {
            using var peer = new LoopbackPeer(cmd => null);
            var mount = new SwMount(peer, new HostsFinder());
            Assert.Throws<SocketException>(() => mount.SearchConnect());
            Assert.False(mount.Connected);
        }
    }
}
