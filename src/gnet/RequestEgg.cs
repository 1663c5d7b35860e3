/*
 * Carries one integer, egg_type, as a registered protocol message. The static constructor
 * registers a default prototype whose egg_type is 0. marshal writes egg_type and unmarshal reads
 * it back as a single int. Clone, GetHashCode and ToString work from egg_type alone, and two
 * messages are equal only when it matches.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestEgg : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131134;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int egg_type;

		public RequestEgg() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			egg_type = 0;
		}

		public RequestEgg(int _egg_type_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			egg_type = _egg_type_;
		}

		static RequestEgg() 
		{ 
			RequestEgg instance = new RequestEgg(); 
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
			return new RequestEgg(egg_type);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(egg_type);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// No range check is applied, so any int received, including negatives, becomes
			// egg_type as is.
			egg_type = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			// Exact type match with the same egg_type.
			if (_o1_.GetType() == typeof(RequestEgg))
			{
				RequestEgg _o_ = (RequestEgg) _o1_;
				if (egg_type != _o_.egg_type) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			// The hash is egg_type itself, e.g. 3 hashes to 3.
			_hc_ += egg_type;
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(egg_type).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
