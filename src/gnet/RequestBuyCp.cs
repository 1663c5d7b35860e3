/*
 * Sends two integers, vid and point, as a protocol message: marshal writes vid then point to an
 * OctetsStream, and unmarshal reads them back into this instance in that order. Equals,
 * GetHashCode, Clone and ToString cover both fields. The static constructor registers a default
 * instance under PROTOCOL_TYPE when the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestBuyCp : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131130;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int vid;
		public int point;

		public RequestBuyCp() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			vid = 0;
			point = 0;
		}

		public RequestBuyCp(int _vid_, int _point_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			vid = _vid_;
			point = _point_;
		}

		static RequestBuyCp()
		{
			global::gnet.RequestBuyCp _inst = new global::gnet.RequestBuyCp();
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
			return new global::gnet.RequestBuyCp(vid, point);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(vid);
			_os_.marshal(point);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			// The values are read back by position, so this order must match marshal exactly.
			vid = _os_.unmarshal_int();
			point = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestBuyCp)))
			{
				global::gnet.RequestBuyCp _o_ = (global::gnet.RequestBuyCp)_o1_;
				if (vid != _o_.vid) return false;
				if (point != _o_.point) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			// A plain sum: vid 1 with point 4 and vid 4 with point 1 both hash to 5, but Equals
			// still separates them.
			_h_ += vid;
			_h_ += point;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(vid).Append(",");
			_sb_.Append(point).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
