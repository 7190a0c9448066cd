/*
 * Exchanges datagrams with one fixed host and port through a UdpClient. UDPShared sorts socket
 * errors into timeouts and connection resets, which Read treats as "no response" and returns null
 * for. ReadTimeoutMs keeps the requested timeout but sets the socket timeout 500 ms shorter.
 * PrepareForConversation replaces the socket between exchanges, so datagrams queued on the old one
 * are dropped, and then applies the saved timeout again.
 */
using System;
using System.Net.Sockets;

namespace ZenvoLix
{
    internal static class UDPShared
    {
        public static bool IsTimeoutException(SocketException ex) => ex.SocketErrorCode == SocketError.TimedOut;

        public static bool IsConnectionResetException(SocketException ex) => ex.SocketErrorCode == SocketError.ConnectionReset;
    }

    /// <summary>
    /// Encapsulates an UdpClient for sending and receiving
    /// </summary>
    internal class UDPComm : IComm
    {
        private readonly string Host;
        private readonly ushort ServerPort;
        private int _ReadTimeoutMs = 200;
        private UdpClient UC;

        public UDPComm(string host, ushort serverPort)
        {
            Host = host;
            ServerPort = serverPort;
            // This constructor sets the default remote endpoint, which lets Write call Send
            // without an address.
            UC = new UdpClient(host, serverPort);
        }

        public void Dispose()
        {
            if (UC == null) return;
            UC.Close();
            UC = null;
        }

        public int ReadTimeoutMs
        {
            set
            {
                _ReadTimeoutMs = value;
                // Zero means an infinite wait. Otherwise the socket waits 500 ms less than asked,
                // but at least 1 ms: 2000 gives 1500 and 200 gives 1.
                if (value == 0)
                    UC.Client.ReceiveTimeout = 0;
                else
                    UC.Client.ReceiveTimeout = Math.Max(1, value - 500);
            }
            get => _ReadTimeoutMs;
        }

        public void PrepareForConversation()
        {
            // Saved before Dispose nulls UC, then applied to the new client, because a fresh
            // UdpClient starts with no receive timeout.
            var timeout = ReadTimeoutMs;
            // Have to retain the port, so create a new instance
            Dispose();
            UC = new UdpClient(Host, ServerPort);
            ReadTimeoutMs = timeout;
        }

        public byte[]? Read()
        {
            byte[]? respBytes = null;

            try
            {
                System.Net.IPEndPoint? ep = null;
                // ep receives the sender's address, which is not used.
                respBytes = UC.Receive(ref ep);
            }
            catch (SocketException ex)
            {
                // Timeouts show up as 10060 SocketExceptions. This is expected.
                // Also don't care about this sporadic 10054 exception for UDP.
                if (!UDPShared.IsTimeoutException(ex) && !UDPShared.IsConnectionResetException(ex))
                {
                    throw;
                }
            }

            return respBytes;
        }

        public bool Write(byte[] b)
        {
            // Always reports true; send failures surface as exceptions instead.
            UC.Send(b, b.Length);
            return true;
        }
    }
}
