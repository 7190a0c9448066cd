/*
 * Tests the mount client against a local loopback peer that records every command it gets and
 * answers "Ok,<command name>". HostsFinder stands in for device discovery so that SearchConnect
 * sees replies from chosen hosts, or from none. The tests then check the recorded command texts.
 * The last test drives the main form instead: it points the saved settings at the peer, clicks
 * connect, and then sends simulated presses and releases to a direction button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MITEVEX.SatelliteTracker;
using MITEVEX.SatelliteTracker.Properties;
using Xunit;
using ZenvoLix;
using static SatelliteTracker.Tests.FormControls;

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

            /// <summary>
            /// Each host gets one reply, made by putting "Ok," in front of the command text, so a
            /// command "X" is answered "Ok,X". An empty host list produces no reply at all.
            /// </summary>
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
                // A GetClock reply carries mountTime as Unix milliseconds. Every other command is
                // answered with its name only, so "MoveAxis,1,-0.5" gets "Ok,MoveAxis".
                return name == "GetClock" ? "Ok,GetClock," + new DateTimeOffset(mountTime).ToUnixTimeMilliseconds() : "Ok," + name;
            });
            var mount = new SwMount(peer, new HostsFinder("127.0.0.1")) { CommTimeoutMs = 500 };

            mount.SearchConnect();
            Assert.True(mount.Connected);
            Assert.Equal(mountTime, mount.GetSWMountClock().MountTime);

            // The time is taken before SyncSWMountClock, so the clock value that is sent must lie
            // between this moment and the check below.
            var before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            mount.SyncSWMountClock();
            mount.MoveAxis(1, -0.5);
            lock (received)
            {
                // The second field of "SetClock,<ms>" is the clock value the mount was sent.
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
            // The peer never answers and the finder has no hosts, so discovery finds nothing.
            using var peer = new LoopbackPeer(cmd => null);
            var mount = new SwMount(peer, new HostsFinder());
            Assert.Throws<SocketException>(() => mount.SearchConnect());
            Assert.False(mount.Connected);
        }

        [Fact]
        public void QuickClicksOnADirectionButtonReachTheMountInOrder()
        {
            var received = new List<string>();
            using var peer = new LoopbackPeer(cmd => { lock (received) received.Add(cmd); return "Ok," + cmd.Split(',')[0]; });
            // The settings are pointed at the loopback peer before the form is created.
            Settings.Default.ServerPort = peer.ServerPort;
            Settings.Default.ConnectSearchDevice = false;
            Settings.Default.ConnectHost = "127.0.0.1";
            using var pim = new ProgramInstanceManager(11893);
            using var form = new FmMain(new CliOption(), pim);
            form.Show();
            Find<Button>(form, "BtnMountConnect").PerformClick();
            var button = Find<Button>(form, "BtnD1p");
            PumpUntil(() => button.Enabled);

            // Press and release follow each other within microseconds, as a quick click does.
            var args = new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) };
            // OnMouseDown and OnMouseUp are protected members of Control, so reflection calls them
            // directly without real mouse input.
            var mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            var mouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            // There are 50 clicks, and n is the command count expected after each one: two
            // commands per click. The inner loop waits up to about 500 ms for them before the next
            // click.
            for (int n = 2; n <= 100; n += 2)
            {
                mouseDown.Invoke(button, args);
                mouseUp.Invoke(button, args);
                for (int i = 0; i < 500 && received.Count < n; i++)
                    System.Threading.Thread.Sleep(1);
            }

            // Even indexes (presses) must not be "MoveAxis,0,0", and odd indexes (releases) must
            // be exactly that. For example, index 0 is false, index 1 true, and so on up to 99, so
            // a stop never overtakes its move.
            lock (received)
                Assert.Equal(Enumerable.Range(0, 100).Select(i => i % 2 == 1), received.Select(c => c == "MoveAxis,0,0"));
        }
    }
}
