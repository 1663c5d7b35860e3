using System.IO;
using System.Net.Sockets;

namespace BraraDex.U3D.Tcp
{
    internal static class NetworkHelper
    {
        /// <summary>
        /// Blocks until count bytes are read into buf at offset. The end of the stream first
        /// throws IOException.
        /// </summary>
        public static void ReceiveData(NetworkStream networkStream, byte[] buf, int offset, int count)
        {
            while (count > 0)
            {
                int n = networkStream.Read(buf, offset, count);
                if (n == 0)
                    throw new IOException("The connection was closed by the remote host.");
                offset += n;
                count -= n;
            }
        }
    }
}
