using System;
using System.Net.Sockets;

namespace BraraDex.U3D.Tcp
{
    /// <summary>
    /// One TCP connection to ip:port. GetNetworkStream connects (blocking) with the buffer sizes
    /// set before it, and throws when the connection can't be made.
    /// </summary>
    internal class TCPNetworkStream : IDisposable
    {
        private string ip;
        private int port;
        private TcpClient tcpClient;

        public TCPNetworkStream(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
            tcpClient = new TcpClient();
        }

        public int SocketReceiveBuffSize
        {
            set { tcpClient.ReceiveBufferSize = value; }
        }

        public int SocketSendBuffSize
        {
            set { tcpClient.SendBufferSize = value; }
        }

        public NetworkStream GetNetworkStream()
        {
            if (!tcpClient.Connected)
                tcpClient.Connect(ip, port);
            return tcpClient.GetStream();
        }

        public void Dispose()
        {
            tcpClient.Close();
        }
    }
}
