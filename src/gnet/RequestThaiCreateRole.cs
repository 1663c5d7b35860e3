/*
 * Defines a request message with an int id and a string name, registered under type 917543 by its
 * static constructor. marshal writes id and then name as a UTF-8 string, and unmarshal reads them
 * back in that order. Clone goes through the full constructor, so it needs the same non-null name
 * that constructor requires.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestThaiCreateRole : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int id;
		public string name;
		
		public RequestThaiCreateRole() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.id = 0;
			this.name = string.Empty;
		}
		
		public RequestThaiCreateRole(int _id_, string _name_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.id = _id_;
			// string.Copy throws ArgumentNullException on null, so a name must be supplied; pass
			// string.Empty when there is none.
			this.name = string.Copy(_name_);
		}
		
		static RequestThaiCreateRole()
		{
			PROTOCOL_TYPE = 917543;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestThaiCreateRole instance = new RequestThaiCreateRole();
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
			return new RequestThaiCreateRole(this.id, this.name);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.id);
			// The encoding must match the "UTF-8" used in unmarshal, or non-ASCII names come back
			// altered.
			_os_.marshal(this.name, "UTF-8");
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.name = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestThaiCreateRole)))
			{
				RequestThaiCreateRole _o_ = (RequestThaiCreateRole)_o1_;
				if (this.id != _o_.id)
				{
					return false;
				}
				
				if (!this.name.Equals(_o_.name))
				{
					return false;
				}
				
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.id;
			__h__ += this.name.GetHashCode();
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.id).Append(",");
			// Prints the name's length prefixed with "T", not its text. For example, id 7 and name
			// "abc" give "(7,T3,)".
			__sb__.Append("T").Append(this.name.Length).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
