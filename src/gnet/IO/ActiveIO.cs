/*
 * Opens an outgoing TCP connection for a NetSession. Open takes the endpoint and socket options
 * from the Conf section named by the session's Identification, or from an explicit host and port.
 * It creates the socket, builds an ActiveIO that starts the connect, and registers it with PollIO.
 * After PollIn closes this IO, OnClose registers a StreamIO for the same socket with a cloned
 * session, and that StreamIO carries the traffic. On any setup error Open reports it and returns
 * null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using GNET.Common;
namespace GNET.IO
{
	public class ActiveIO:PollIO
	{
		private readonly NetSession assoc_session;
		
		/// <summary>
		/// Loads the session's buffer settings before connecting. A SocketException with error code
		/// 10035 is swallowed so construction completes; any other exception propagates to Open's
		/// catch.
		/// </summary>
		private ActiveIO(Socket ssc, IPEndPoint sa, NetSession session):base(ssc)
		{ 
			assoc_session=session;
			assoc_session.LoadConfig();
			try
			{
				channel.Connect(sa);
			}
			catch(SocketException e)
			{
				if (e.ErrorCode!=10035)
				{
					throw e;
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
        
		/// <summary>
		/// Readability is the only event this IO acts on: it closes itself, and the OnClose
		/// override below moves the socket into a StreamIO.
		/// </summary>
		internal override void PollIn()
		{
			Close();
		}
		
        /// <summary>
        /// Writability is ignored here, so this IO only moves on through PollIn.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "recvmask")]
		internal override void PollOut()
		{
		}
        
		protected override void OnClose()
		{ 
            // Each StreamIO gets its own clone carrying the peer address, while assoc_session
            // itself never receives one.
            NetSession session = (NetSession)this.assoc_session.Clone(); 
            session.setPeerAddress((IPEndPoint)channel.RemoteEndPoint);
            PollIO.register(new StreamIO(channel, session), true, false);
		}
		
		/// <summary>
		/// Waits up to three seconds for an asynchronous connect whose state object is the socket.
		/// On success it ends the connect and registers a StreamIO just as OnClose does. A timeout
		/// or SocketException calls assoc_session.OnClose. Any other exception is only logged, and
		/// the session is not notified.
		/// </summary>
		private void ConnectCallback(IAsyncResult ar)
		{
			try
			{
				bool success = ar.AsyncWaitHandle.WaitOne(3000, false); //设定连接超时为3秒
				if (success) //已经连接成功
				{
					Socket client = (Socket)ar.AsyncState;
					client.EndConnect(ar);
					//socket连接成功时的操作。也指返回的通信socket
					NetSession session = (NetSession)this.assoc_session.Clone();
					session.setPeerAddress((IPEndPoint)client.RemoteEndPoint);
					PollIO.register(new StreamIO(client, session), true, false);
				}
				else
				{
					assoc_session.OnClose();
				}
			}
			catch(SocketException e)
			{
				Debug.LogWarning("Connect failed, error:"+e.Message);
				assoc_session.OnClose();
			}
			catch(System.Exception e)
			{
				Debug.LogWarning("Connect failed, stacktrace:"+e.StackTrace);
			}
		}
		
		enum Type
		{
			STREAM = 0,
			DGRAM  = 1,
		}
		
		public static ActiveIO Open(NetSession assoc_session)
		{
			Conf cf=Conf.GetInstance();
			string section = assoc_session.Identification();
			string type = cf.find(section, "type");
            
			// The type comparison ignores case; any type other than tcp skips everything and
			// returns null.
			if (string.Compare(type, "tcp", true) == 0)
			{
				Socket sc=null;
				try
				{
					IPEndPoint sa = null;
					string host = cf.find(section, "address");
					if (host.StartsWith("www.")){
						IPHostEntry ipHostEntry = Dns.GetHostByName(host);
						if (ipHostEntry.AddressList.GetLength(0) > 0){
							sa = new IPEndPoint(ipHostEntry.AddressList[0], int.Parse(cf.find(section, "port")));
						}
					}else
						sa=new IPEndPoint(IPAddress.Parse(cf.find(section, "address")),int.Parse(cf.find(section, "port")));
					// If DNS returns no addresses, a fixed fallback address with the configured
					// port is used.
					if(sa==null)
						sa=new IPEndPoint(IPAddress.Parse("203.0.113.10"),int.Parse(cf.find(section, "port")));
					sc=new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
					
					sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, true);
					sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, (int)3);
					sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, (int)3);

					// Each optional setting has its own try block, so a missing or unparsable
					// value only leaves that option at the socket default; a value of 0 also skips
					// it.
					try
					{
						int so_sndbuf=int.Parse(cf.find(section,"so_sndbuf"));
						if(so_sndbuf!=0)
							sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, so_sndbuf);
					}
					catch(Exception ){}
				
					try
					{
						int so_rcvbuf=int.Parse(cf.find(section,"so_rcvbuf"));
						if(so_rcvbuf!=0)
							sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, so_rcvbuf);
					}
					catch(Exception ){}
				
					try
					{
						int tcp_nodelay=int.Parse(cf.find(section,"tcp_nodelay"));
						if(tcp_nodelay!=0)
							sc.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
					}
					catch(Exception ){}
					
					// The endpoint this returns is not used; the constructor connects to sa as
					// resolved above.
					assoc_session.OnCheckAddress(sa);
					ActiveIO io = new ActiveIO(sc, sa, assoc_session);
					return io!=null?(ActiveIO)PollIO.register(io, true, false):null;
				}
				catch(Exception e)
				{
                    // Any failure while resolving, configuring or connecting ends here:
                    // GameStart.Transmit is called with ViewIndex.LOGINVIEW, the message is shown,
                    // and the socket is closed before returning null.
                    GameStart.Transmit(ViewIndex.LOGINVIEW, null, true);
                    MainStart.ShowError(e.Message + ",", null);
					if (sc!=null)
                        sc.Close();
				}
			}
			return null;
		}
		
		/// <summary>
		/// Same steps as the configuration-driven overload, but host and port come from the
		/// arguments. Buffer sizes are fixed at 16 KiB, and NoDelay is always enabled because the
		/// constant is nonzero.
		/// </summary>
		public static ActiveIO Open(NetSession assoc_session, string host,int port)
		{
			Socket sc=null;
			try
			{
				IPEndPoint sa = null;
				if (host.StartsWith("www.")){
					IPHostEntry ipHostEntry = Dns.GetHostByName(host);
					if (ipHostEntry.AddressList.GetLength(0) > 0){
						sa = new IPEndPoint(ipHostEntry.AddressList[0], port);
					}
				}else
					sa=new IPEndPoint(IPAddress.Parse(host),port);
				if(sa==null)
					sa=new IPEndPoint(IPAddress.Parse("203.0.113.10"),port);
				sc=new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
                
				sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, true);
				sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, (int)3);
				sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, (int)3);
                
				try
				{
					int so_sndbuf=16*1024;
					if(so_sndbuf!=0)
						sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, so_sndbuf);
				}
				catch(Exception ){}
                
				try
				{
					int so_rcvbuf=16*1024;
					if(so_rcvbuf!=0)
						sc.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, so_rcvbuf);
				}
				catch(Exception ){}
                
				try
				{
					int tcp_nodelay=16*1024;
					if(tcp_nodelay!=0)
						sc.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
				}
				catch(Exception ){}
                
				assoc_session.OnCheckAddress(sa);
				ActiveIO io = new ActiveIO(sc, sa, assoc_session);
				return io!=null?(ActiveIO)PollIO.register(io, true, false):null;
			}
			catch(Exception e)
			{
                GameStart.Transmit(ViewIndex.LOGINVIEW, null, true);
                MainStart.ShowError(e.Message + ",", null);
                if (sc != null)
                    sc.Close();
			}
			return null;
		}
	}
}
