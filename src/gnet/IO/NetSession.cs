/*
 * Holds per-connection buffers and the two Security transforms. Output passes outgoing data
 * through osec and appends it to obuffer. Input passes ibuffer through isec, appends it to isecbuf
 * and empties ibuffer. SetISecurity and SetOSecurity swap in a newly created, keyed transform
 * under the lock. Close only raises the closing flag.
 */
using System;
using System.Net;
using GNET.Common;
using GNET.Common.Security;
namespace GNET.IO
{
	public abstract class NetSession : ICloneable
	{
		internal Octets ibuffer;
		internal Octets obuffer;
		internal Octets isecbuf;
		internal Security isec;
		internal Security osec;
		internal bool closing;
		internal IPEndPoint peeraddress;
		internal PollIO assoc_io;

		/// <summary>
		/// 65535 bytes, used for all three buffers by the parameterless constructor.
		/// </summary>
		private static readonly int DEFAULTIOBUF=64*1024-1;

		abstract internal void OnRecv();
		abstract internal void OnSend();
		abstract internal void OnOpen();
		abstract internal void OnClose();
		
		public abstract String Identification();
		
		abstract internal bool NoMoreData();
		public abstract object Clone();

        public NetSession()
		{
			ibuffer = new Octets(DEFAULTIOBUF);
			obuffer = new Octets(DEFAULTIOBUF);
			isecbuf = new Octets(DEFAULTIOBUF);
			this.isec=Security.Create("NULLSECURITY");
			this.osec=Security.Create("NULLSECURITY");
		}
        
		protected NetSession(int isize, int osize, int ssize, Security ise, Security ose)
		{
			this.ibuffer = new Octets(isize);
			this.obuffer = new Octets(osize);
			this.isecbuf = new Octets(ssize);
			// The given transforms are cloned, so each session gets its own state instead of
			// sharing the caller's objects.
			this.isec=(Security)ise.Clone();
			this.osec=(Security)ose.Clone();
		}

		object ilock=new object();
		public void setPeerAddress(IPEndPoint peer)
		{
			lock(ilock){
				peeraddress=peer;
			}
		}
		
		public IPEndPoint getPeerAddress()
		{
			lock(ilock){
				return peeraddress;
			}
		}
		
		internal bool Output(Octets data)
		{
			// The capacity check comes before osec.Update, so rejected data never touches the
			// transform's state. With capacity 65535 and 65000 bytes queued, 600 more bytes give
			// 65600 and are refused.
			if (data.size() + obuffer.size() > obuffer.capacity())
                return false;
			this.osec.Update(data);
			this.obuffer.insert(obuffer.size(),data);
			return true;
		}
		
		internal Octets Input()
		{
			this.isec.Update(ibuffer);
			isecbuf.insert(isecbuf.size(),ibuffer);
			// Clearing ibuffer keeps these bytes from going through isec twice; the caller gets
			// isecbuf itself, not a copy.
			ibuffer.clear();
			return isecbuf;		
		}
		
		internal void SetISecurity(String type, Octets key)
		{
			lock(ilock){
			// The new transform starts fresh with the given key, and any state of the previous one
			// is discarded.
			this.isec=Security.Create(type);
			this.isec.SetParameter(key);
			}
		}
        
		internal void SetOSecurity(String type, Octets key)
		{
			lock(ilock){
			this.osec=Security.Create(type);
			this.osec.SetParameter(key);
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization",
		                                                 "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
		public void LoadConfig()
		{
			Conf cf=Conf.GetInstance();
			string section = Identification();
			try{
				// Each 16 KiB reservation sits in its own try block, so a failure is only written
				// to the console and the other buffer is still reserved.
				ibuffer.reserve(16*1024);
			}
			catch(Exception e){
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
			}
			
			try{
				obuffer.reserve(16*1024);
			}
			catch(Exception e){
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
			}
		}
        
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage",
		                                                 "CA2214:DoNotCallOverridableMethodsInConstructors")]
		internal void Close()
		{
			// Only the flag is set here; no socket or buffer is touched.
			this.closing=true;
		}
        
		public virtual void OnAbort()
		{
		}
        
		public virtual IPEndPoint OnCheckAddress(IPEndPoint sa)
		{
			return sa;
		}
	}
}
