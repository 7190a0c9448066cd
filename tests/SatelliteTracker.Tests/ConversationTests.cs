/*
 * Runs ConversationManager against a TCP peer on the loopback address that answers through a
 * function each test supplies. The tests cover typed getters and setters, error codes, timeouts,
 * cached replies and device discovery. Each test builds a LoopbackPeer, which serves as both the
 * connection settings and the logger, then connects with a 500 ms timeout and one retry. The peer
 * passes the text of each single read to the handler as one command, so the tests rely on one
 * command arriving per read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using ZenvoLix;
using ZenvoLix.SSMConversation;

namespace SatelliteTracker.Tests
{
    /// <summary>
    /// A loopback peer that answers each received line with what the handler returns.
    /// </summary>
    internal sealed class LoopbackPeer : IConnectionSettings, ILogger, IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which the constructor reads back into
        /// ServerPort after Start.
        /// </summary>
        private readonly TcpListener _Listener = new TcpListener(IPAddress.Loopback, 0);

        public ushort ServerPort { get; set; }
        /// <summary>
        /// Setting Enabled makes callers format their log messages, so the logging paths run, but
        /// Log discards every message.
        /// </summary>
        public bool Enabled { get; set; }
        public void Log(string message, params object[] args) { }

        public LoopbackPeer(Func<string, string> handler)
        {
            _Listener.Start();
            ServerPort = (ushort)((IPEndPoint)_Listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                // The thread serves one client at a time and accepts the next once a client
                // closes; a null reply sends nothing, so the manager's read times out. Stopping
                // the listener makes AcceptTcpClient throw, and a dropped client makes Read throw,
                // and the catches below end the thread quietly. An InvalidOperationException
                // thrown by the handler also ends up there: the client is closed and no later
                // connection is served.
                try
                {
                    while (true)
                    {
                        using var client = _Listener.AcceptTcpClient();
                        var stream = client.GetStream();
                        var buffer = new byte[4096];
                        int n;
                        while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            var reply = handler(Encoding.ASCII.GetString(buffer, 0, n));
                            if (reply != null)
                            {
                                var bytes = Encoding.ASCII.GetBytes(reply);
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                    }
                }
                catch (SocketException) { }
                catch (System.IO.IOException) { }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
                catch (ThreadAbortException) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stopping the listener refuses later connects on this port, which the refused-connect
        /// case relies on.
        /// </summary>
        public void Dispose() => _Listener.Stop();
    }

    public class ConversationTests
    {
        /// <summary>
        /// A 500 ms timeout and a single retry keep the expected timeouts short.
        /// </summary>
        private static ConversationManager Connected(LoopbackPeer peer)
        {
            var cm = new ConversationManager(peer, peer) { CommTimeoutMs = 500, CommRetries = 1 };
            cm.Connect("127.0.0.1", true);
            return cm;
        }

        [Fact]
        public void TypedConverseSendsCommandAndParsesReply()
        {
            var received = new List<string>();
            // The handler runs on the peer's thread, hence the lock around the list; every command
            // other than GetX gets back Ok followed by its own name.
            using var peer = new LoopbackPeer(cmd => { lock (received) received.Add(cmd); return cmd == "GetX" ? "Ok,GetX,42" : "Ok," + cmd.Split(',')[0]; }) { Enabled = true };
            var cm = Connected(peer);

            Assert.True(cm.IsConnected);
            Assert.Equal(42, cm.ConverseGetInteger("GetX"));
            cm.ConverseSetDouble("SetY", 1.5);
            // The double 1.5 reaches the peer as "SetY,1.5": the argument follows the command name
            // after a comma.
            Assert.Contains("SetY,1.5", received);
            // A command sent as raw bytes is logged too.
            Assert.Equal("42", cm.Converse(new Command("GetX", new MemoryStream(Encoding.ASCII.GetBytes("GetX")))).Args[0].ToString());

            cm.Disconnect();
            Assert.False(cm.IsConnected);
        }

        [Fact]
        public void ErrorWordsAndBadArgumentsThrowTheirCode()
        {
            // "InvalidValue,A" keeps its code, while the bare "Unknown" reply to B comes back as
            // ResponseCode.Error, not ResponseCode.Unknown.
            using var peer = new LoopbackPeer(cmd => cmd == "A" ? "InvalidValue,A" : cmd == "B" ? "Unknown" : "Ok,C,9");
            var cm = Connected(peer);

            Assert.Equal(ResponseCode.InvalidValue, Assert.Throws<ErrorResponseException>(() => cm.Converse(new Command("A"))).ResponseCode);
            Assert.Equal(ResponseCode.Error, Assert.Throws<ErrorResponseException>(() => cm.Converse(new Command("B"))).ResponseCode);
            // Out of range for the typed call
            Assert.Equal(ResponseCode.Error, Assert.Throws<ErrorResponseException>(() => cm.ConverseGetInteger("C", 0, 5)).ResponseCode);
            // A second Connect without Disconnect is refused
            Assert.Throws<ErrorResponseException>(() => cm.Connect("127.0.0.1", true));
        }

        [Fact]
        public void SilentPeerTimesOutAndRefusedConnectIsTimeout()
        {
            // A handler that always returns null leaves every command unanswered, so Converse runs
            // into its timeout.
            using var peer = new LoopbackPeer(cmd => null);
            var cm = Connected(peer);
            Assert.Throws<ZenvoLix.SSMConversation.TimeoutException>(() => cm.Converse(new Command("X")));

            // The stopped peer's port now refuses connections.
            peer.Dispose();
            // This manager uses the stopped peer's port, and the refused connection is reported as
            // the protocol's TimeoutException rather than a SocketException.
            var closed = new ConversationManager(peer, peer);
            Assert.Throws<ZenvoLix.SSMConversation.TimeoutException>(() => closed.Connect("127.0.0.1", true));
            Assert.False(closed.IsConnected);
        }

        [Fact]
        public void CachedRepliesServeTypedGettersUntilTheLinkIsReplaced()
        {
            // Each command is answered once; later ones time out.
            var answered = new HashSet<string>();
            // "Drop" throws inside the handler, which closes the link and ends the peer's thread.
            // Any other command gets "Ok,<cmd>,7" the first time and silence after that, so a
            // second 7 can only come from a stored reply.
            using var peer = new LoopbackPeer(cmd => cmd == "Drop" ? throw new InvalidOperationException() : answered.Add(cmd) ? "Ok," + cmd + ",7" : null);
            var cm = Connected(peer);
            cm.CommTimeoutMs = 100;
            // One ConverseParams(true) is shared by all three getters across both rounds. Round
            // two passes only if it is served from replies kept in round one, since the peer no
            // longer answers those commands.
            var cached = new ConverseParams(true);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(7, cm.ConverseGetInteger("GetI", convParams: cached));
                Assert.Equal(7L, cm.ConverseGetLong("GetL", convParams: cached));
                Assert.Equal(7.0, cm.ConverseGetDouble("GetD", convParams: cached));
            }

            // The peer drops the link; after Disconnect, another host gets none of its replies.
            Assert.Throws<ZenvoLix.SSMConversation.TimeoutException>(() => cm.Converse(new Command("Drop")));
            Assert.Throws<ZenvoLix.SSMConversation.TimeoutException>(() => cm.Converse(new Command("Drop")));
            // Once the link is dropped, IsConnected turns false even though Disconnect has not
            // been called yet.
            Assert.False(cm.IsConnected);
            cm.Disconnect();
            using var other = new LoopbackPeer(cmd => null);
            // Pointing the settings at the silent second peer makes the next Connect reach that
            // peer.
            peer.ServerPort = other.ServerPort;
            cm.Connect("127.0.0.1", true);
            // The same cached ConverseParams now times out, because replies kept from the first
            // link are not served after Disconnect and a new Connect.
            Assert.Throws<ZenvoLix.SSMConversation.TimeoutException>(() => cm.ConverseGetInteger("GetI", convParams: cached));
        }

        /// <summary>
        /// Hands back four fixed responses: the same Ok twice from "a", an error word from "b", and
        /// an Ok from "c" that names another command.
        /// </summary>
        private class ListFinder : IDeviceFinder<string>
        {
            public void Find(byte[] rawCommand, Action<string, byte[]> responseHandler)
            {
                var cmd = Encoding.ASCII.GetString(rawCommand);
                responseHandler("a", Encoding.ASCII.GetBytes("Ok," + cmd + ",1"));
                responseHandler("a", Encoding.ASCII.GetBytes("Ok," + cmd + ",1"));
                responseHandler("b", Encoding.ASCII.GetBytes("Unknown"));
                responseHandler("c", Encoding.ASCII.GetBytes("Ok,Other,1"));
            }
        }

        [Fact]
        public void FindDevicesKeepsEachOkAnswerOnce()
        {
            using var peer = new LoopbackPeer(cmd => null);
            var cm = new ConversationManager(peer, peer);
            // Only "a" remains: its duplicate is kept once, and both the error reply and the reply
            // naming another command are left out. The peer only supplies the settings and the
            // logger here.
            Assert.Equal(new[] { "a" }, cm.FindDevices(new ListFinder(), new Command("Find"), null));
        }
    }
}
