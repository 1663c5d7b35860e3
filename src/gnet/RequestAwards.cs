/*
 * Sends two integers, flag and index, as a protocol message: marshal writes flag then index to an
 * OctetsStream, and unmarshal reads them back into this instance in the same order. Equals,
 * GetHashCode, Clone and ToString all use exactly these two fields. The static constructor
 * registers a default instance under PROTOCOL_TYPE when the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestAwards : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131148;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int flag;
		public int index;

		public RequestAwards() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			flag = 0;
			index = 0;
		}

		public RequestAwards(int _flag_, int _index_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			flag = _flag_;
			index = _index_;
		}

		static RequestAwards()
		{
			global::gnet.RequestAwards _inst = new global::gnet.RequestAwards();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _inst);
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone() 
		{
			return new global::gnet.RequestAwards(flag, index);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(flag);
			_os_.marshal(index);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			// Read order must mirror marshal; swapping these lines would put the sender's index
			// into flag.
			flag = _os_.unmarshal_int();
			index = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestAwards)))
			{
				global::gnet.RequestAwards _o_ = (global::gnet.RequestAwards)_o1_;
				if (flag != _o_.flag) return false;
				if (index != _o_.index) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			// A plain sum, so swapped values collide: flag 2 with index 5 and flag 5 with index 2
			// both hash to 7, while Equals still tells them apart.
			_h_ += flag;
			_h_ += index;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(flag).Append(",");
			_sb_.Append(index).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
