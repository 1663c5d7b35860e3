/*
 * Carries one account id, accid, as a registered protocol message. The static constructor
 * registers a default prototype, and marshal and unmarshal write and read accid as a single int.
 * It passes 64, not 65535, as its size value to the base constructor. Clone, Equals, GetHashCode
 * and ToString all work from accid only.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestClearAccChip : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131263;
		public static readonly int PROTOCOL_SIZE = 64;
		public static readonly int PROTOCOL_PRIO = 1;
		public int accid;

		public RequestClearAccChip() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			accid = 0;
		}

		public RequestClearAccChip(int _accid_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			accid = _accid_;
		}

		static RequestClearAccChip() 
		{ 
			RequestClearAccChip instance = new RequestClearAccChip(); 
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
			return new RequestClearAccChip(accid);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(accid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			accid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			// Compares runtime types exactly, so an instance of a subclass is never equal to a
			// RequestClearAccChip, even with the same accid.
			if (_o1_.GetType() == typeof(RequestClearAccChip))
			{
				RequestClearAccChip _o_ = (RequestClearAccChip) _o1_;
				if (accid != _o_.accid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			_hc_ += accid;
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(accid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
