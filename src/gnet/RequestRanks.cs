/*
 * Protocol message holding two ints, mapid and maptype, written and read in that order. A default
 * instance is registered under PROTOCOL_TYPE by the static constructor, and Clone, Equals,
 * GetHashCode and ToString each use both fields.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestRanks : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 131132;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public int mapid;

		public int maptype;


		public RequestRanks() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// A default instance has both fields at 0, and so does the registered prototype.
			mapid = 0;
			maptype = 0;
		}

		public RequestRanks(int _mapid_, int _maptype_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			mapid = _mapid_;
			maptype = _maptype_;
		}

		static RequestRanks()
		{
			RequestRanks p = new RequestRanks();
			Register(PROTOCOL_TYPE, p);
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
			return new RequestRanks(mapid, maptype);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.mapid);
			_os_.marshal(this.maptype);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			// Must read in the order marshal writes, mapid then maptype; reversing one side would
			// swap the values on arrival.
			this.mapid = _os_.unmarshal_int();
			this.maptype = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestRanks)))
			{
				RequestRanks _o_ = (RequestRanks)_o1_;
				if (mapid != _o_.mapid) return false;
				if (maptype != _o_.maptype) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Summing means mapid 2 with maptype 1 and mapid 1 with maptype 2 share hash 3, while
			// Equals still separates them.
			_h_ += mapid;
			_h_ += maptype;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			// mapid 2 with maptype 1 prints as (2,1,).
			_s_.Append(mapid).Append(",");
			_s_.Append(maptype).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
