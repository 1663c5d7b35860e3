/*
 * Defines a request message with no payload, registered under type 917553 by the static
 * constructor, with a size value of 128 for the base. marshal and unmarshal return the stream
 * untouched. Equals, GetHashCode and ToString treat all instances of this exact type as one value.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestThaiKeyExchange : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		
		public RequestThaiKeyExchange() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestThaiKeyExchange()
		{
			// This must come before the instance creation below, since its constructor hands these
			// values to the base.
			PROTOCOL_TYPE = 917553;
			PROTOCOL_SIZE = (int)128;
			PROTOCOL_PRIO = 1;
			RequestThaiKeyExchange instance = new RequestThaiKeyExchange();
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
			return new RequestThaiKeyExchange();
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
			
			// GetType must match exactly, so subclasses never compare equal.
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestThaiKeyExchange)))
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
