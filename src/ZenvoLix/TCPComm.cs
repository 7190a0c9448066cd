/*
 * Sends and receives bytes over one TCP connection held for the object's lifetime. Write failures
 * return false, and incomplete or empty reads return null. ReadTimeoutMs sets the socket receive
 * timeout; when a read times out the resulting IOException is caught and ends that read.
 * PrepareForConversation throws away bytes already waiting so that the next Read sees only the
 * reply to the next command.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace ZenvoLix
{
    /// <summary>
    /// Encapsulates a TcpClient for sending and receiving
    /// </summary>
    public class TCPComm : IComm
    {
        private readonly TcpClient TC;

        public TCPComm()
        {
            // NoDelay sends small command frames at once instead of holding them back to merge
            // with later writes.
            TC = new TcpClient {NoDelay = true};
        }

        public void Dispose()
        {
            TC.Close();
        }

        public void Connect(string host, ushort port)
        {
            TC.Connect(host, port);
        }

        public void Close()
        {
            TC.Close();
        }

        public bool IsConnected => TC.Connected;

        public bool Write(MemoryStream ms)
        {
            if (!TC.Connected) return false;
            var stream = TC.GetStream();

            try
            {
                // Rewinds first so the whole buffer is sent, whatever position earlier use left it
                // at.
                ms.Seek(0, SeekOrigin.Begin);
                ms.CopyTo(stream);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public byte[]? ReadForLength(uint readLength)
        {
            var stream = TC.GetStream();
            var responseFrame = new byte[readLength];
            // i counts bytes stored; the frame is complete only when i reaches readLength.
            uint i = 0;
            while (true)
            {
                try
                {
                    var nextByte = stream.ReadByte();
                    if (nextByte < 0)
                        break;
                    i++;
                    responseFrame[i - 1] = (byte) nextByte;

                    if (i == readLength)
                        break;
                }
                catch (IOException)
                {
                    break;
                }
            }

            // Reaching end of stream or a timeout before the full length returns null, never a
            // partial frame.
            return i != readLength ? null : responseFrame;
        }

        public int ReadTimeoutMs
        {
            set => TC.ReceiveTimeout = value;
            get => TC.ReceiveTimeout;
        }

        public bool Write(byte[] b)
        {
            if (!TC.Connected) return false;
            var stream = TC.GetStream();
            try
            {
                stream.Write(b, 0, b.Length);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public byte[]? Read()
        {
            NetworkStream stream;
            try
            {
                stream = TC.GetStream();
            }
            catch (InvalidOperationException)
            {
                return null;
            }

            using var ms = new MemoryStream(32);
            try
            {
                while (true)
                {
                    // The first byte waits up to the receive timeout. After that, reading stops as
                    // soon as nothing more is buffered, so the result is whatever arrived in one
                    // burst, and later bytes are left for the next call.
                    if (ms.Length >= 1 && !stream.DataAvailable)
                        break;

                    var b = stream.ReadByte();
                    if (b < 0)
                        break;

                    ms.WriteByte((byte) b);
                }
            }
            catch (IOException)
            {
                // Nothing special to do
            }

            // Null means nothing arrived at all, whether by timeout, end of stream or IO error.
            return ms.Length == 0 ? null : ms.ToArray();
        }

        public void PrepareForConversation()
        {
            var stream = TC.GetStream();
            var socket = TC.Client;
            // Available > 0 ensures each ReadByte returns at once without blocking.
            while (socket.Available > 0)
            {
                stream.ReadByte();
            }
        }
    }
}
