using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace ZenvoLix
{
    /// <summary>
    /// Allows discovery of devices on the local network via TCP.
    /// </summary>
    public class TCPDeviceFinder : IDeviceFinder<string>
    {
        private readonly IConnectionSettings _ConnectionSettings;

        /// <summary>
        /// The amount of time to wait for connecting to and receiving data from each potential API server.
        /// </summary>
        public int ReceiveTimeoutMS { get; set; } = 200;

        public TCPDeviceFinder(IConnectionSettings connectionSettings)
        {
            _ConnectionSettings = connectionSettings;
        }

        public bool CancelFlagRaised { get; private set; }

        /// <summary>
        /// Set a flag that will attempt to cancel the search.
        /// </summary>
        public void Cancel()
        {
            CancelFlagRaised = true;
        }

        /// <summary>
        /// Opens a connection to a potential API server and invokes the response handler if an API server is found.
        /// </summary>
        private async Task ContactHost(IPAddress ip, byte[] rawCommand, Action<string, byte[]> responseHandler)
        {
            if (CancelFlagRaised) return;

            var tc = new TcpClient {ReceiveTimeout = ReceiveTimeoutMS, ReceiveBufferSize = 30, NoDelay = true};

            try
            {
                try
                {
                    tc.ConnectAsync(ip, _ConnectionSettings.ServerPort).Wait(ReceiveTimeoutMS);
                }
                catch (AggregateException e)
                {
                    throw e.InnerException;
                }

                if (!tc.Connected) return;

                if (CancelFlagRaised) return;
                var ns = tc.GetStream();
                await ns.WriteAsync(rawCommand, 0, rawCommand.Length);

                if (CancelFlagRaised) return;
                var readBuffer = new byte[25];
                // ReadAsync ignores ReceiveTimeout, so the wait is bounded here.
                var readTask = ns.ReadAsync(readBuffer, 0, readBuffer.Length);
                if (await Task.WhenAny(readTask, Task.Delay(ReceiveTimeoutMS)) != readTask) return;
                var bytesRead = await readTask;
                var rawResp = new byte[bytesRead];
                Array.Copy(readBuffer, rawResp, bytesRead);

                responseHandler(ip.ToString(), rawResp);
            }
            catch (SocketException)
            {
            }
            catch (IOException)
            {
            }
            finally
            {
                tc.Close();
            }
        }

        public void Find(byte[] rawCommand, Action<string, byte[]> responseHandler)
        {
            var taskList = new List<Task?>();
            foreach (var ip in IPEnumerator.GetLocalIPs())
            {
                if (CancelFlagRaised) break;
                var task = Task.Factory.StartNew(
                    () => ContactHost(ip, rawCommand, responseHandler),
                    TaskCreationOptions.LongRunning).Unwrap();
                taskList.Add(task);
            }

            Task.WaitAll(taskList.ToArray());
        }
    }
}
