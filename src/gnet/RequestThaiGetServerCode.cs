/*
 * Defines a request message with no fields, registered under type 917559 by its static
 * constructor, with 128 given to the base as its size value. marshal and unmarshal pass the stream
 * back unchanged. Equals accepts any instance of exactly this type, and GetHashCode returns 0 to
 * match.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestThaiGetServerCode : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		
		public RequestThaiGetServerCode() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestThaiGetServerCode()
		{
			// These are set before the default instance is constructed, because that constructor
			// forwards them to the base.
			PROTOCOL_TYPE = 917559;
			PROTOCOL_SIZE = (int)128;
			PROTOCOL_PRIO = 1;
			RequestThaiGetServerCode instance = new RequestThaiGetServerCode();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public override void Process(Manager manager, Session session)
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public override object Clone()
		{
			return new RequestThaiGetServerCode();
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestThaiGetServerCode)))
			{
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int __h__ = 0;
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			// Always "()", since there is nothing to print.
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
