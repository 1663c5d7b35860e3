/*
 * Keeps the set of live sessions behind a lock and wraps per-session operations. AddSession,
 * DelSession and AbortSession call the abstract or virtual hooks, writing any hook exception to
 * the console instead of propagating it. SetISecurity, SetOSecurity, Send, Close and ChangeState
 * act only on sessions in the set and return false for any other session.
 */
using System;
using System.Collections.Generic;
using System.Net;
namespace GNET.IO
{
	public abstract class Manager
	{
        public abstract void OnAddSession(Session session);
        public abstract void OnDelSession(Session session);
		public abstract State GetInitState();
		public abstract String Identification();
		private readonly HashSet<Session> set=new HashSet<Session>();
		object ilock=new object();

		private bool HasSession(Session session)
		{
			lock(ilock){
				return set.Contains(session);
			}
		}

		protected Manager()
		{
		}
		
		public void AddSession(Session session)
		{
			lock(ilock){
                set.Add(session);
			}
			
			// The session is added before OnAddSession runs, so the hook can already use Send or
			// Close on it.
			try{
				OnAddSession(session);
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
			}
		}
		
		public void DelSession(Session session)
		{
			// OnDelSession runs before removal, so the hook can still act on the session; the
			// session is removed even if the hook throws.
			try{
				OnDelSession(session);
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
			}
            lock (ilock)
            {
                set.Remove(session);
            }
		}
		
		public void AbortSession(Session session)
		{
			// Aborting leaves the session in the set; only DelSession removes it.
			try{
				OnAbortSession(session);
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
			}
		}
        
		public bool SetISecurity(Session session,String type,Common.Octets key)
		{
			// A session not in the set is left untouched and false is returned.
			if(!HasSession(session))
				return false;
			session.SetISecurity(type,key);
			return true;
		}
        
		public bool SetOSecurity(Session session,String type,Common.Octets key)
		{
			if(!HasSession(session))
				return false;
			session.SetOSecurity(type,key);
			return true;
		}
        
		public virtual void OnAbortSession(Session session)
		{
		}
		
		public bool Send(Session session, Protocol protocol)
		{
            // When not racing and Utils.LogOnNewDay() returns true, MainStart.Shutdown is called
            // first; the membership check and the send still follow.
            if(!GameMatch.isRacing && Utils.LogOnNewDay()){
                MainStart.Shutdown(true, true);
            }
            if (!HasSession(session))
                return false;
            return session.Send(protocol);
		}
		
		public bool Close(Session session)
		{
			if(!HasSession(session))
				return false;
			session.Close();
			return true;
		}
		
		public bool ChangeState(Session session,String name)
		{
			if(!HasSession(session))
				return false;
			session.ChangeState(name);
			return true;
		}
        
		public int PriorPolicy(int type)
		{
			return Protocol.GetStub(type).PriorPolicy();
		}
        
		public bool InputPolicy(int type, int size)
		{
			return Protocol.GetStub(type).SizePolicy(size);
		}
        
		public virtual IPEndPoint OnCheckAddress(IPEndPoint sa)
		{
			return sa;
		}
	}
}
