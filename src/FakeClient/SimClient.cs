/*
 * Manages one connection to the game server and the login steps that run over it. Connect and
 * Reconnect open a session, and the session callbacks, under locker_state, move status between
 * none, connected and logged on, keep or drop the session and clear shared state. A protocol is
 * sent at once through SendProtocol, which also shows the loading indicator, or it waits in the
 * protocols queue. PollProtocol takes items from the head of that queue and OnDelSession empties
 * it. When a Challenge arrives it calls Login or CreateRole. FixedUpdate advances timers and shuts
 * the client down once loading has run for more than 60 seconds.
 */
using GNET.IO;
using GNET.Common;
using gnet;
using UnityEngine;
using System;
using System.Net;
using Facebook;
using Facebook.MiniJSON;
using System.Collections.Generic;
using System.Text;
using Object = UnityEngine.Object;

namespace FakeClient
{
	public class SimClient : Manager
	{
		/// <summary>
		/// Guards status, session and challenge inside the session callbacks, which the networking
		/// layer calls.
		/// </summary>
		private object locker_state = new object();
		/// <summary>
		/// Holds one of the Status_ constants below. Their order matters: isConnected tests status
		/// &gt;= Status_CONNECTED, so a logged-on client also counts as connected.
		/// </summary>
		private int status=0;
		private const int Status_NULL = 0;
		private const int Status_CONNECTING = 1;
		private const int Status_CONNECTED = 2;
		private const int Status_LOGON = 3;
		/// <summary>
		/// Starts at BACKOFF_INIT (1), is reset to it when a session is added, and is capped at
		/// BACKOFF_DEADLINE (256) in Reconnect.
		/// </summary>
		private long backoff = (long)RETRY.BACKOFF_INIT;
		public byte[] challenge= null;
		private Session session=null;
		
		/// <summary>
		/// FIFO of protocols to send. PushProtocol appends to the tail and PollProtocol reads the
		/// head.
		/// </summary>
		public LinkedList<Protocol> protocols = new LinkedList<Protocol>();
		
		public SimClient ()
		{
		}
		
		public void Reconnect()
		{
			status = Status_CONNECTING;
			Debug.Log("Reconnect after seconds: " + backoff);
			if (Protocol.Client(this, Utils.host, Utils.port) != null)
			{
				MainStart.Loading(true);
				// Only the clamp is applied here. A backoff of 300 would become 256, and a backoff
				// of 1 stays 1.
				if (backoff > (long)RETRY.BACKOFF_DEADLINE)
					backoff = (long)RETRY.BACKOFF_DEADLINE;
			}
		}
		
		public override State GetInitState()
		{
			return State.Get("InitState");
		}
		public override void OnAddSession(Session session)
		{
			lock (locker_state)
			{
				// A second session that arrives while connected or logged on is closed, so the
				// first session stays stored.
				if (isConnected())
				{
					//Don't accept duplicate connections
					Close(session);
					return;
				}
				status = Status_CONNECTED;
				this.session = session;
				//Now the Connection is established
				backoff = (long)RETRY.BACKOFF_INIT;
			}
		}
		
		public override void OnDelSession(Session session)
		{
			lock (locker_state)
			{
				// Goes back to Status_NULL and forgets the nonce, so the next session has to wait
				// for a new Challenge before it logs in.
				status = 0;
				challenge = null;
				MainStart.Loading(false);
				// Queued protocols belong to the lost session and are dropped with it.
				if(protocols.Count!=0)
					protocols.Clear();
				// The login screen is shown only when the user had already logged out. Any other
				// disconnect leaves the current view as it is.
				if(Singleton<GameUser>.Instance.Status == UserStatus.LOGOUT){
					GameStart.Transmit(ViewIndex.LOGINVIEW, null, true);
				}
				
			}
		}
		
		public override void OnAbortSession(Session session)
		{
			lock (locker_state) 
			{
				status = 0;
				Debug.Log("Abort reconnecting");
			}
		}
		
		public override IPEndPoint OnCheckAddress(IPEndPoint sa)
		{
			return sa;
		}
		
		public override string Identification()
		{
			return "SimClient";
		}
		
		public Boolean SendProtocol(Protocol p)
		{
			// During a race the loading indicator is not shown. The method returns true whatever
			// the send does.
			if(!GameMatch.isRacing) MainStart.Loading(true);
			Net.Instance.SendProtocol(p, false);
			return true;
		}

		public Boolean isConnected()
		{
			return status >= Status_CONNECTED;
		}

		public void LogOn()
		{
			status = Status_LOGON;
		}
		
		public Boolean isLogOn()
		{
			return status == Status_LOGON;
		}
		
		public Session getSession()
		{
			return session;
		}
		
		public void Shutdown()
		{
			Close(session);
		}
		
		public SimClient Start()
		{
	        // Sets the default charset used for Octets strings, then loads the thread pool
	        // configuration and adds the IO polling task.
	        Octets.setDefaultCharset("UTF-8");
	        ThreadPool.LoadConfig();
			ThreadPool.AddTask(PollIO.GetTask());
			return this;
		}
		
		public void Connect()
		{
			if (!isConnected())
			{
				Debug.Log("connecting...");
				Reconnect();
			}		
		}
		
		public void FixedUpdate()
        {
            TimerObserver.GetInstance().Update();
            Singleton<GameUser>.Instance.Update();
            // A loadingtime of zero skips the check. For example, if loading started at 100 s, the
            // timeout fires at the first tick after 160 s: the indicator is hidden, the client
            // shuts down and server code 99 is shown.
            if (MainStart.loadingtime > 0 && MainStart.loadingtime + 60 < Time.realtimeSinceStartup)
            {
                Debug.Log("loading timeout");
                MainStart.Loading(false);
                MainStart.Shutdown(true, true);
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(99));
            }
        }
		
		public void PollProtocol()
		{
			if(protocols.Count>0){
				Protocol p = protocols.First.Value;
				// Only these two types are sent and removed from the head. Any other head item
				// triggers Login, and it is removed only if it is a Response. Any other type stays
				// at the head, so Login runs again on the next poll.
				if(p is SignUp || p is RequestGetBindingStatus){
					Debug.Log("cmd : "+p);
					SendProtocol(p);
					protocols.RemoveFirst();	
				}
				else
				{
					Login();
					if(p is Response)
						protocols.RemoveFirst();
				}
			}
		}
		
		public void SendAllCacheProtocol()
		{
			// Sends every queued protocol except RequestCreateRole and leaves all of them in the
			// queue.
			foreach ( Protocol p in protocols)
			{
				if (p is RequestCreateRole)
					continue;
				SendProtocol(p);
			}
		}
		
		public void PushProtocol(Protocol p)
		{
			protocols.AddLast(p);
		}
		
		public void Login()
		{
			Net.Instance.Connect();
			Debug.Log("Login...");
			// The login type is compared as a string with the enum names. The two checks are
			// separate ifs, so each call takes at most one of these branches.
			if(Utils.GetLoginType() == LoginType.Normal.ToString())
			{
				// Credentials typed into LoginHelper take precedence. Stored values from Utils are
				// used only when a typed field is empty.
				string acc = string.IsNullOrEmpty(LoginHelper.Instance.UserName) ? Utils.GetAccount() : LoginHelper.Instance.UserName;
				string pwd = string.IsNullOrEmpty(LoginHelper.Instance.Password) ? Utils.GetPasswd() : LoginHelper.Instance.Password;
				// If either value is still empty, the client shuts down and no Response is sent.
				if( string.IsNullOrEmpty(acc) || string.IsNullOrEmpty(pwd))
				{
					MainStart.Shutdown(true, true);
					return;
				}
				
				LoginHelper.Instance.InputUserInfo(acc, pwd, LoginOperateType.Login);
				SendResponse(acc, pwd);
			}
			
			if(Utils.GetLoginType() == LoginType.FaceBook.ToString())
			{
                // The same callback is set for both the state check and the login result, so
                // CheckFBState ends in SendLogin either way.
                Singleton<FBManager>.Instance.checkCall = Singleton<FBManager>.Instance.loginCall = new Callback(Singleton<FBManager>.Instance.SendLogin);
                Singleton<FBManager>.Instance.CheckFBState();
			}
		}
		
		public void CreateRole()
		{
			Net.Instance.Connect();
			SignUp r = new SignUp();
			r.account = LoginHelper.Instance.UserName;
			r.password = LoginHelper.Instance.Password;
			SendProtocol(r);
		}
		
		public static void SendResponse(string acc, string passwd)
		{
			Response rsp = new Response();
			rsp.uuid = Utils.uuid;
			// Encoding.ASCII replaces any non-ASCII character with '?', so the account and
			// password must be ASCII to reach the server unchanged.
			rsp.identity.replace(Encoding.ASCII.GetBytes(acc));
			rsp.response.replace(Encoding.ASCII.GetBytes(passwd));
			Singleton<GameUser>.Instance.Account = new Octets(Encoding.ASCII.GetBytes(acc));
			// The same response Octets object is shared by the protocol and GameUser.
			Singleton<GameUser>.Instance.Response = rsp.response;
			MainStart.manager.SendProtocol(rsp);
		}

        private enum RETRY
		{
			BACKOFF_INIT = 1,
			/// <summary>
			/// Upper limit for backoff, applied in Reconnect.
			/// </summary>
			BACKOFF_DEADLINE = 256,
		}
	}

}
