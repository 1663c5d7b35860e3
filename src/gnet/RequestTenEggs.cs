/*
 * Defines a payload-free request message registered under type 131182, with 32 given to the base
 * as its size value. Serialization writes and reads nothing. Every instance of exactly this type
 * is equal to every other, and the hash is the constant 0 to match.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestTenEggs : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		
		public RequestTenEggs() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestTenEggs()
		{
			// These are assigned before the instance is created, since its constructor passes them
			// to the base.
			PROTOCOL_TYPE = 131182;
			PROTOCOL_SIZE = (int)32;
			PROTOCOL_PRIO = 1;
			RequestTenEggs instance = new RequestTenEggs();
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
			// A new empty instance is a full copy because the class holds no state.
			return new RequestTenEggs();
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
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestTenEggs)))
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
