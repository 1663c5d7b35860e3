/*
 * Ties a polled socket to its NetSession, and on close runs the session's OnClose before the base
 * close handling.
 */
using System.Net.Sockets;
namespace GNET.IO
{
	public abstract class NetIO:PollIO
	{
		internal NetSession session;
		internal NetIO(Socket sc, NetSession s):base(sc)
		{ 
			this.session=s;
		}
		
		protected override void OnClose()
		{ 
			this.session.OnClose();
			base.OnClose();
		}
	}
}
