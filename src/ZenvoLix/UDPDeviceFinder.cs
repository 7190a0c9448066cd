using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ZenvoLix
{
    /// <summary>
    /// Allows discovery of devices via UDP.
    /// </summary>
    internal class UDPDeviceFinder : IDeviceFinder<string>
    {
        private readonly IConnectionSettings _ConnectionSettings;

        /// <summary>
        /// The amount of time to wait after each round of discovery messages.
        /// </summary>
        public uint ReadTimeoutMs { get; set; } = 400;

        /// <summary>
        /// For reliability, add retries to the UDP broadcast calls during the scan.
        /// </summary>
        public uint RetryCount { get; set; } = 2;

        public UDPDeviceFinder(IConnectionSettings connectionSettings)
        {
            _ConnectionSettings = connectionSettings;
        }

        /// <summary>
        /// Send messages on each active interface instead of to the broadcast address
        /// </summary>
        public bool Scan { get; set; }

        public void Find(byte[] rawCommand, Action<string, byte[]> responseHandler)
        {
            using var udpClient = new UdpClient();
            udpClient.Client.ReceiveTimeout = 1;
            var numNicsWithDiscoveryMsgSent = SendToAll(udpClient, rawCommand);
            if (numNicsWithDiscoveryMsgSent == 0) return;

            for (var waitIndex = 1; waitIndex <= 100; waitIndex++)
            {
                try
                {
                    IPEndPoint? ep = null;
                    var respBytes = udpClient.Receive(ref ep);
                    responseHandler(ep.Address.ToString(), respBytes);
                }
                catch (SocketException ex)
                {
                    if (UDPShared.IsTimeoutException(ex))
                        return;
                    if (!UDPShared.IsConnectionResetException(ex))
                        throw;
                }
            }
        }

        private int SendToAll(UdpClient udpClient, byte[] rawCommand)
        {
            udpClient.EnableBroadcast = true;
            var ep = new IPEndPoint(new IPAddress(new byte[] {255, 255, 255, 255}), _ConnectionSettings.ServerPort);
            var messagesSent = 0;
            for (var retry = 1; retry <= 1 + RetryCount; retry++)
            {
                if (Scan)
                {
                    // Send on each interface separately
                    messagesSent = 0;
                    foreach (var ip in IPEnumerator.GetLocalIPs())
                    {
                        udpClient.Send(rawCommand, rawCommand.Length,
                            new IPEndPoint(ip, _ConnectionSettings.ServerPort));
                        messagesSent++;
                    }
                }
                else
                {
                    // Just send to broadcast
                    udpClient.Send(rawCommand, rawCommand.Length, ep);
                    messagesSent = -1;
                }

                Thread.Sleep((int) ReadTimeoutMs);
            }

            return messagesSent;
        }
    }
}
