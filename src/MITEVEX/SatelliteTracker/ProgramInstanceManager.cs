using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;

namespace MITEVEX.SatelliteTracker
{
    /// <summary>
    /// Keeps one instance of the program: the first one listens on a loopback port, and a later
    /// one hands its command line options to it.
    /// </summary>
    public class ProgramInstanceManager : IDisposable
    {
        public const int DefaultPort = 11890;

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(CliOption));

        private readonly int _Port;
        private readonly TcpListener _Listener;

        /// <summary>
        /// Options handed on by a later instance. Raised off the UI thread.
        /// </summary>
        public event EventHandler<CliOption> ReceivedCliOption;

        public ProgramInstanceManager(int port = DefaultPort)
        {
            _Port = port;
            try
            {
                _Listener = new TcpListener(IPAddress.Loopback, port);
                _Listener.Start();
            }
            catch (SocketException)
            {
                // Another instance holds the port.
                _Listener = null;
                return;
            }
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public bool IsFirstInstance => _Listener != null;

        /// <summary>
        /// Hands <paramref name="opt"/> to the first instance.
        /// </summary>
        public void SendToFirstInstance(CliOption opt)
        {
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, _Port);
                Serializer.Serialize(client.GetStream(), opt);
            }
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    using (var client = _Listener.AcceptTcpClient())
                    {
                        CliOption opt;
                        try
                        {
                            opt = (CliOption)Serializer.Deserialize(client.GetStream());
                        }
                        catch (InvalidOperationException)
                        {
                            continue;
                        }
                        ReceivedCliOption?.Invoke(this, opt);
                    }
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public void Dispose()
        {
            _Listener?.Stop();
        }
    }
}
