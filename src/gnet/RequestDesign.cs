/*
 * Wraps one integer, id, as a registered protocol message, passing a size value of 32 to the base
 * constructor. The static constructor registers a default prototype, and marshal and unmarshal
 * write and read id as a single int in matching order. Clone rebuilds from id, and Equals,
 * GetHashCode and ToString use id alone.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestDesign : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131166;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;
		public int id;

		public RequestDesign() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			id = 0;
		}

		public RequestDesign(int _id_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			id = _id_;
		}

		static RequestDesign() 
		{ 
			RequestDesign instance = new RequestDesign(); 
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
			// Clone returns a new, separate instance, so changing the copy's id leaves this one
			// unchanged.
			return new RequestDesign(id);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Overwrites id with the next int read, so reusing an instance discards its previous
			// id.
			id = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			// Equal only when the exact class and id match.
			if (_o1_.GetType() == typeof(RequestDesign))
			{
				RequestDesign _o_ = (RequestDesign) _o1_;
				if (id != _o_.id) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			_hc_ += id;
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// id 9 prints as "(9,)".
			_sb_.Append(id).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
