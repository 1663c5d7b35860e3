using System;
using System.IO;

namespace BraraDex.U3D.Tcp
{
    /// <summary>
    /// A TCP engine over a stream taken from a BCTcpClient. Subclasses frame incoming data in
    /// StartReceive. Dropped connections can be rebuilt on a background thread.
    /// </summary>
    internal abstract class PassiveBaseTcpEngine : INetworkEngine,IPassiveEngine,ITcpPassiveEngine
    {
        //Occured while connection is interrupted
        public event NetDelegate ConnectionInterrupted;
        //Occured while rebuilding connection failed
        public event NetDelegate ConnectionRebuildFailure;
        //Occured while starting to rebuild connection
        public event NetDelegate ConnectionRebuildStart;
        //Occured while connection rebuilds successfully
        public event NetDelegate ConnectionRebuildSucceed;
        //Occured while engine calls Dispose()
        public event NetDelegate<INetworkEngine> EngineDisposed;
        //Occured while message arrived
        public event NetDelegate<System.Net.IPEndPoint, byte[]> MessageReceived;
        //Occured while message sent
        public event NetDelegate<System.Net.IPEndPoint, byte[]> MessageSent;

        //BCTcpClient endpoint
        private BCTcpClient bcTcpClient;
        //Indicates whether connection has been established or not
        private volatile bool connected;
        //Indicates whether enabling auto-reconnection or not
        private bool autoReconnect;
        private bool isDispose;
        private volatile bool isConnecting;
        protected EventSafeTrigger eventSafeTrigger = EventSafeTrigger.Initialise(new EmptyNetLogger(), 
                                                                                  "BraraDex.U3D.Tcp.PassiveBaseTcpEngine");
        //Created time
        private DateTime dateTime = DateTime.Now;
        //Buffer size for sending
        private int sendBuffSize = 65536;
        //Buffer size for receiving
        private int receiveBuffSize = 222208;
        //Max bytes length of a message allowed to be sent or received
        private int maxMessageSize = 65536;
        //Max count of reconnection while connection disconnected
        private int maxTryReconnectCount = Int32.MaxValue;
        private int receiveChannel;
        //[0,sendChannel) is the number of messages to be sent;
        private int sendChannel;
        //Tcp networkstream decorator
        private TCPNetworkStream tcpNetworkStream;
        //[Derived]
        //Remote endpoint
        protected System.Net.IPEndPoint IPEndPoint;
        //Local ipaddress
        private string localIPAddress;
        //Local port
        private int localPort;
        protected INetLogger netLogger = new EmptyNetLogger();
        //[Derived]Networkstream doing i/o with remote client
        protected System.Net.Sockets.NetworkStream networkStream;
        private object lockObject_0 = new object();
        private object lockObject_1 = new object();

        protected PassiveBaseTcpEngine()
        {

        }

        //Tcp client endpoint
        public BCTcpClient ServerIPEndPoint
        {
            get { return bcTcpClient; }
            set { bcTcpClient = value; }
        }

        //Tcp client IPAddress
        public string IPAddress
        {
            get { return localIPAddress; }
            set { localIPAddress = value; }
        }

        //Tcp client port
        public int Port
        {
            get { return localPort; }
            set { localPort = value; }
        }

        //Determine whether tcp connection is overload or not
        public bool ChannelIsBusy
        {
            get
            {
                // Busy while any synchronous send (sendChannel) or asynchronous post
                // (receiveChannel) is still in flight.
                if (sendChannel > 0 || receiveChannel > 0)
                    return true;
                else
                    return false;
            }
        }

        //The send byte buffer size
        public int SocketSendBuffSize
        {
            get { return sendBuffSize; }
            set { sendBuffSize = value; }
        }

        //The receive byte buffer size
        public int SocketReceiveBuffSize
        {
            get { return receiveBuffSize; }
            set { receiveBuffSize = value; }
        }

        //The max message size to be sent or received
        public int MaxMessageSize
        {
            get { return maxMessageSize; }
            set { maxMessageSize = value; }
        }

        //Determine whether to enable Auto-reconnection or not after the connection is released
        public bool AutoReconnect
        {
            get { return autoReconnect; }
            set { autoReconnect = value; }
        }

        #region IAgileEngine

        //Gets a value that indicates whether the TcpEngine is connected to the remote host.
        public bool Connected
        {
            get { return connected; }
        }

        //Gets createtime
        public DateTime CreateTime
        {
            get { return dateTime; }
        }

        //Gets the TcpEngine whether has Disposed or not.
        public bool Disposed
        {
            get { return isDispose; }
        }

        //Set a value that specifies the log files path.
        public string LogFilePath
        {
            set
            {
                // A null path switches to the no-op logger. The same logger instance is handed to
                // eventSafeTrigger.
                if (value != null)
                {
                    netLogger = new FileAgileLogger(value);
                    eventSafeTrigger.NetLogger = netLogger;
                }
                else
                {
                    netLogger = new EmptyNetLogger();
                    eventSafeTrigger.NetLogger = netLogger;
                }
            }
        }

        //Max count of reconnection while connection disconnected
        public int MaxRetryCount4AutoReconnect
        {
            get { return maxTryReconnectCount; }
            set { maxTryReconnectCount = value; }
        }

        //Specify the protocol type used by the TcpEngine
        public ProtocolType ProtocolType
        {
            get { return ProtocolType.TCP; }
        }

        #endregion

        public abstract ContractFormatStyle ContractFormatStyle { get; }

        //Close connection
        public void CloseConnection()
        {
            if (networkStream != null)
            {
                networkStream.Close();
                networkStream.Dispose();
            }
        }

        //Release the engine obj, it would release internal tcp networkstream,asyn thread,event, 
        //and clear callback functions assigned if any
        public void Dispose()
        {
            // Runs once. autoReconnect is cleared first so the teardown below cannot schedule a
            // reconnect.
            if(!isDispose)
            {
                isDispose = true;
                autoReconnect = false;

                if (networkStream != null)
                {
                    networkStream.Close();
                    networkStream.Dispose();
                    networkStream = null;
                }

                // The field is null by now, so both arguments are null and the stream check
                // matches. The connected check alone decides, and reallyDispose=true blocks
                // reconnection.
                Dispose(networkStream, true);

                if (EngineDisposed != null)
                    EngineDisposed(this);
            }
        }

        //Asynchronously release the engine obj ,it would relese internal tcp networkstream,asyn thread,event,
        //and clear callback functions assigned if any
        public void DisposeAsyn()
        {
            // Runs Dispose on a thread-pool thread. The caller does not wait for it.
            NetDelegate netDelegate = Dispose;
            netDelegate.BeginInvoke(null, null);
        }

        public void Initialize()
        {
            try
            {
                // Counters restart at zero because in-flight operations on the old stream no
                // longer count toward ChannelIsBusy.
                sendChannel = 0;
                receiveChannel = 0;
                tcpNetworkStream = new TCPNetworkStream(bcTcpClient.LocalIPAddress, bcTcpClient.Port);
                tcpNetworkStream.SocketReceiveBuffSize = receiveBuffSize;
                tcpNetworkStream.SocketSendBuffSize = sendBuffSize;
                networkStream = tcpNetworkStream.GetNetworkStream();
                IPEndPoint = bcTcpClient.IPEndPoint;
                localIPAddress = bcTcpClient.LocalIPAddress;
                localPort = bcTcpClient.Port;
                // Set before StartReceive so a read that fails at once can still tear the
                // connection down through Dispose(stream, false).
                connected = true;
                StartReceive();
            }
            catch (System.Exception e) { throw e; }
        }

        //Release connection relative resources called by internal event
        protected void Dispose(System.Net.Sockets.NetworkStream networkStream, bool reallyDispose)
        {
            // A callback from an older stream must not close a connection rebuilt since. Only the
            // current stream may disconnect.
            if (networkStream == this.networkStream && connected)
            {
                lock (lockObject_0)
                {
                    // Checked again under the lock so concurrent failures raise
                    // ConnectionInterrupted only once.
                    if (connected)
                    {
                        connected = false;
                        tcpNetworkStream.Dispose();
                        eventSafeTrigger.Action(ConnectionInterrupted);

                        if (AutoReconnect && !reallyDispose && !isDispose)
                        {
                            // Waits 1 s, then retries on another thread: up to
                            // maxTryReconnectCount attempts, 2000 ms apart.
                            System.Threading.Thread.Sleep(1000);
                            NetDelegate<int, int> reconnectThread = Reconnect;
                            reconnectThread.BeginInvoke(maxTryReconnectCount, 2000, null, null);
                        }
                    }
                }
            }
        }

        protected void AsynHandleMessage(byte[] bytes)
        {
            // Handler exceptions are logged and not rethrown, so the receive loop that calls this
            // keeps reading.
            try { eventSafeTrigger.Action(MessageReceived, bcTcpClient.IPEndPoint, bytes); }
            catch (Exception e)
            {
                netLogger.Log(e.GetType().ToString(), e.Message, "QKEngine.U3D.Tcp.Stream.StreamTcpEngine.AsynHandleMessage", ErrorLevel.High);
            }
        }

        //Asynsend result
        private void AsyncSend(System.IAsyncResult iasyncResult)
        {
            Parameter<System.Net.Sockets.NetworkStream, byte[]> parameter = (Parameter<System.Net.Sockets.NetworkStream, byte[]>)iasyncResult.AsyncState;

            try
            {
                // EndWrite is called on the stream the write began on, which may no longer be the
                // current field.
                parameter.Arg1.EndWrite(iasyncResult);
                eventSafeTrigger.Action(MessageSent, bcTcpClient.IPEndPoint, parameter.Arg2);
            }
            catch (Exception e)
            {
                if (e is IOException || e is ObjectDisposedException)
                {
                    Dispose(parameter.Arg1, false);
                }
            }
            finally
            {
                // Pairs with the increment in PostMessageToServer and is clamped at zero so
                // ChannelIsBusy cannot stick.
                System.Threading.Interlocked.Decrement(ref receiveChannel);
                if (receiveChannel < 0)
                {
                    receiveChannel = 0;
                }
            }
        }

        //Tcp client post message anscynchronously
        public void PostMessageToServer(byte[] msg)
        {
            PostMessageToServer(msg, ActionTypeOnChannelIsBusy.Continue);
        }

        public void PostMessageToServer(byte[] msg, ActionTypeOnChannelIsBusy action)
        {
            // Null, empty or disconnected sends are dropped silently. Oversized ones are dropped
            // with a log entry.
            if (msg == null || msg.Length == 0 || !connected)
                return;

            // Discard drops the message while any I/O is in flight. Continue sends it anyway.
            if (ChannelIsBusy && action == ActionTypeOnChannelIsBusy.Discard)
                return;

            if (msg.Length > maxMessageSize)
            {
                netLogger.Log("MessageSizeOverFlow", "Size of message to be sent overflow!", "QKEngine.U3D.Tcp.PassiveBaseTcpEngine.CommitMessageToServer", ErrorLevel.High);
                return;
            }
            // Local snapshot, so the callback and any Dispose refer to the stream this write used,
            // even if a reconnect replaces the field.
            System.Net.Sockets.NetworkStream networkStream = this.networkStream;
            try
            {
                // Counted before BeginWrite because the callback can run before BeginWrite
                // returns. It is undone in the catch, since no callback follows a throw there.
                System.Threading.Interlocked.Increment(ref receiveChannel);
                networkStream.BeginWrite(msg, 0, msg.Length, new AsyncCallback(AsyncSend), new Parameter<System.Net.Sockets.NetworkStream, byte[]>(networkStream, msg));
            }
            catch (System.Exception e)
            {
                System.Threading.Interlocked.Decrement(ref receiveChannel);
                if (e is IOException || e is ObjectDisposedException)
                {
                    Dispose(networkStream, false);
                    return;
                }
                netLogger.Log(e, "QKEngine.U3D.Tcp.PassiveBaseTcpEngine.PostMessageToServer", ErrorLevel.Low);
            }
        }

        //Reconnection and raising event notification
        public void Reconnect(int retryCount, int retrySpanInMSecs)
        {
            // Only one rebuild runs at a time. A live connection needs none.
            if (isConnecting || connected) { return; }

            if(!connected)
            {
                lock(lockObject_1)
                {
                    // Another caller may have reconnected while this one waited on the lock.
                    if (connected) { return; }
                    isConnecting = true;
                    eventSafeTrigger.Action(ConnectionRebuildStart);
                    int time = 0;

                    // Tries at least once even when retryCount is 0 or less. With retryCount 3 and
                    // span 2000 it makes at most 3 attempts with 4 s of sleeping in all, and none
                    // after the last failure.
                    do
                    {
                        try
                        {
                            Initialize();
                            eventSafeTrigger.Action(ConnectionRebuildSucceed);
                            break;
                        }
                        catch
                        {
                            time++;
                            if (time < retryCount)
                                System.Threading.Thread.Sleep(retrySpanInMSecs);
                        }
                    } while (time < retryCount);

                    // ConnectionRebuildFailure is raised only after every attempt has failed.
                    if (!connected)
                        eventSafeTrigger.Action(ConnectionRebuildFailure);
                    isConnecting = false;
                }
            }
        }

        //Tcp client sends message synchronously
        public void SendMessageToServer(byte[] msg)
        {
            SendMessageToServer(msg, ActionTypeOnChannelIsBusy.Continue);
        }


        /// <summary>
        /// Blocks the calling thread until the whole message is written.
        /// </summary>
        public void SendMessageToServer(byte[] msg, ActionTypeOnChannelIsBusy action)
        {
            if (msg == null || msg.Length == 0 || !connected)
                return;

            if (ChannelIsBusy && action == ActionTypeOnChannelIsBusy.Discard)
                return;

            if (msg.Length > maxMessageSize)
            {
                netLogger.Log("MessageSizeOverFlow", "Size of message to be sent overflow!", "QKEngine.U3D.Tcp.PassiveBaseTcpEngine.CommitMessageToServer", ErrorLevel.High);
                return;
            }

            bool flagSuccess = false;
            System.Net.Sockets.NetworkStream networkStream = this.networkStream;
            try
            {
                System.Threading.Interlocked.Increment(ref sendChannel);
                networkStream.Write(msg, 0, msg.Length);
                flagSuccess = true;
            }
            catch (Exception e)
            {
                if (e is IOException || e is ObjectDisposedException)
                {
                    Dispose(networkStream, false);
                }
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref sendChannel);
                if (sendChannel < 0)
                { 
                    sendChannel = 0;
                }
            }

            // MessageSent is raised only after Write returned without throwing.
            if (flagSuccess)
            {
                //Message has been sent
                eventSafeTrigger.Action(MessageSent, bcTcpClient.IPEndPoint, msg);
            }
        }

        #region Abstract Method
        
        protected abstract void StartReceive();
        
        #endregion
    }
}
