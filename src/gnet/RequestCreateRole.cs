/*
 * Encodes an integer id followed by a UTF-8 string, name, as a registered protocol message. The
 * static constructor registers a default prototype. marshal writes id then name, and unmarshal
 * reads them back in that order; since only the values are written, position alone identifies each
 * field. Clone copies both values through the two-argument constructor, and Equals, GetHashCode
 * and ToString each use both fields.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestCreateRole : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131116;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int id;
		public String name;

		public RequestCreateRole() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			id = 0;
			name = string.Empty;
		}

		public RequestCreateRole(int _id_, String _name_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			id = _id_;
			name = string.Copy(_name_);
		}

		static RequestCreateRole() 
		{ 
			RequestCreateRole instance = new RequestCreateRole(); 
			Protocol.Register(PROTOCOL_TYPE, instance); 
		} 

		public override void Process(Manager manager, Session session) 
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new RequestCreateRole(id, name);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(name, "UTF-8");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id = _os_.unmarshal_int();
			name = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestCreateRole))
			{
				RequestCreateRole _o_ = (RequestCreateRole) _o1_;
				if (id != _o_.id) return false;
				if (!name.Equals(_o_.name)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			// The hash adds id to the name's string hash, e.g. id 3 plus a name hash of 100 gives
			// 103.
			_hc_ += id;
			_hc_ += name.GetHashCode();
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// id 7 with name "abc" prints as "(7,T3,)"; the name's text is never shown.
			_sb_.Append(id).Append(",");
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
