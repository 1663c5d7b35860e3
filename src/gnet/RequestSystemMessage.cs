/*
 * Defines a request message with no payload, registered under type 131202 by the static
 * constructor, with 32 given to the base as its size value. marshal and unmarshal leave the stream
 * untouched, so the message body is empty. Equals and GetHashCode treat every instance of this
 * exact type as one value.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestSystemMessage : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		
		public RequestSystemMessage() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestSystemMessage()
		{
			PROTOCOL_TYPE = 131202;
			PROTOCOL_SIZE = (int)32;
			PROTOCOL_PRIO = 1;
			RequestSystemMessage instance = new RequestSystemMessage();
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
			return new RequestSystemMessage();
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
			
			// With no fields to compare, any instance of exactly this type is equal, which is why
			// GetHashCode returns the constant 0.
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestSystemMessage)))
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
			// Always yields "()".
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
