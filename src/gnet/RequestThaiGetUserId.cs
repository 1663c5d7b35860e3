/*
 * Defines a field-free request message, registered under type 917547 by its static constructor. No
 * bytes are written or read for it. Every instance of exactly this type compares equal, and the
 * hash is fixed at 0 so equal instances hash alike.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestThaiGetUserId : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		
		public RequestThaiGetUserId() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestThaiGetUserId()
		{
			// Unlike the other field-free messages here, this one passes 65535 to the base as its
			// size value rather than 32 or 128.
			PROTOCOL_TYPE = 917547;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestThaiGetUserId instance = new RequestThaiGetUserId();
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
			// A fresh instance is an exact copy, since the class holds no state.
			return new RequestThaiGetUserId();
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
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestThaiGetUserId)))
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
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
