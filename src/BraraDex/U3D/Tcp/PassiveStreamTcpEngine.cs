/*
 * Receives length-prefixed messages from a TCP stream. StartReceive allocates a header buffer
 * sized by the contract helper and starts an async read. Each Receive callback completes the
 * header, asks the helper for the body length, reads the body, and passes header plus body to the
 * base class's message event before starting the next read into the same buffer. A zero-byte read,
 * an oversized body or an I/O error closes the connection through the base Dispose(stream, false),
 * which reconnects when AutoReconnect is on.
 */
using System;
using System.IO;

namespace BraraDex.U3D.Tcp
{
    internal sealed class PassiveStreamTcpEngine : PassiveBaseTcpEngine
    {
        /// <summary>
        /// The header buffer is reused by every read, so its contents are cloned or copied out
        /// before the next BeginRead overwrites them.
        /// </summary>
        private byte[] bytes;
        private IStreamContractHelper istreamContractHelper;

        public PassiveStreamTcpEngine(BCTcpClient server, IStreamContractHelper helper)
        {
            ServerIPEndPoint = server;
            istreamContractHelper = helper;
        }

        public IStreamContractHelper StreamContractHelper
        {
            get { return istreamContractHelper; }
            set { istreamContractHelper = value; }
        }

        #region Async Receive

        private void Receive(System.IAsyncResult iasyncResult)
        {
            // The stream comes from the callback state rather than the field, so Dispose can
            // ignore callbacks from a stream that a reconnect has already replaced.
            System.Net.Sockets.NetworkStream networkStream = (System.Net.Sockets.NetworkStream)iasyncResult.AsyncState;

            try
            {
                int length = networkStream.EndRead(iasyncResult);
                // A zero-length read means the remote side closed the connection.
                if (length == 0)
                {
                    Dispose(networkStream, false);
                    return;
                }
                var messageHeaderLength = istreamContractHelper.MessageHeaderLength;
                // BeginRead may return only part of the header; the call gets the count already
                // read and the count still missing, e.g. 2 and 4 for the 6-byte header.
                NetworkHelper.ReceiveData(networkStream, bytes, length, messageHeaderLength - length);
                var messageBodyLength = istreamContractHelper.ParseMessageBodyLength(bytes);
                // The limit includes the header: with MaxMessageSize 65536 and a 6-byte header,
                // any body over 65530 bytes closes the connection.
                if (messageBodyLength > MaxMessageSize - bytes.Length)
                {
                    netLogger.Log("MessageSizeOverFlow", "Size of received message overflow!", "QKEngine.U3D.Tcp.Passive.PassiveStreamTcpEngine.ReceiveCallback", ErrorLevel.High);
                    Dispose(networkStream, false);
                    return;
                }
                byte[] data = null;
                // A zero or negative body length gives a header-only message; the clone keeps it
                // safe from the next read into the buffer.
                if (messageBodyLength <= 0)
                {
                    data = (byte[])bytes.Clone();
                }
                else
                {
                    // The message is laid out as header then body, and the body is read into data
                    // starting right after the header.
                    data = new byte[bytes.Length + messageBodyLength];
                    System.Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
                    NetworkHelper.ReceiveData(networkStream, data, bytes.Length, messageBodyLength);
                }
                // Queued before the next read starts, whose callback may run at once on another
                // thread: messages keep their order, which the stream cipher needs.
                AsynHandleMessage(data);
                networkStream.BeginRead(bytes, 0, bytes.Length, new AsyncCallback(Receive), networkStream);

            }
            catch (System.Exception e)
            {

                // I/O and disposal errors close the connection silently; any other error is logged
                // and also closes it, unless the engine is already disposed.
                if (e is IOException || e is ObjectDisposedException)
                {
                    Dispose(networkStream, false);
                }
                else if (!Disposed)
                {
                    netLogger.Log(e, "QKEngine.U3D.Tcp.Passive.PassiveStreamTcpEngine.ReceiveCallback", ErrorLevel.High);
                    Dispose(networkStream, false);
                }
            }
        }

        #endregion

        #region Abstract Method
        protected override void StartReceive()
        {

            // If the stream cannot be read, no read starts and nothing is received on this
            // connection.
            if (networkStream.CanRead)
            {
                // The buffer is allocated again on each StartReceive, which Initialize calls on
                // every connect and reconnect.
                bytes = new byte[istreamContractHelper.MessageHeaderLength];
                networkStream.BeginRead(bytes, 0, bytes.Length, new AsyncCallback(Receive), networkStream);
            }
        }

        public override ContractFormatStyle ContractFormatStyle
        {
            get { return ContractFormatStyle.Stream; }
        }

        #endregion
    }
}
