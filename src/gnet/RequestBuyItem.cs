/*
 * Carries a goodid integer and a short count as a protocol message: marshal writes goodid then
 * count to an OctetsStream, and unmarshal reads them back in the same order. Equals, GetHashCode,
 * Clone and ToString use both fields. The static constructor registers a default instance under
 * PROTOCOL_TYPE when the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestBuyItem : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 1048577;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;
		public int goodid;
		/// <summary>
		/// A short, so it holds -32768 to 32767; it is read back with unmarshal_short, so writer
		/// and reader must agree on that width.
		/// </summary>
		public short count;

		public RequestBuyItem() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			goodid = 0;
			count = 0;
		}

		public RequestBuyItem(int _goodid_, short _count_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			goodid = _goodid_;
			count = _count_;
		}

		static RequestBuyItem()
		{
			global::gnet.RequestBuyItem _inst = new global::gnet.RequestBuyItem();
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
			return new global::gnet.RequestBuyItem(goodid, count);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(goodid);
			_os_.marshal(count);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			goodid = _os_.unmarshal_int();
			count = _os_.unmarshal_short();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestBuyItem)))
			{
				global::gnet.RequestBuyItem _o_ = (global::gnet.RequestBuyItem)_o1_;
				if (goodid != _o_.goodid) return false;
				if (count != _o_.count) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += goodid;
			// The short is widened to int before adding: goodid 100 with count 3 hashes to 103.
			_h_ += count;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(goodid).Append(",");
			_sb_.Append(count).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
