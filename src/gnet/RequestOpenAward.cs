/*
 * Protocol message with a single int field, time, sent as one int; the static constructor
 * registers a default instance under PROTOCOL_TYPE, and the remaining members all operate on that
 * field.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestOpenAward : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 851975;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public int time;


		public RequestOpenAward() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			time = 0;
		}

		public RequestOpenAward(int _time_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			time = _time_;
		}

		static RequestOpenAward()
		{
			RequestOpenAward p = new RequestOpenAward();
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
			// Clone passes the value through the int constructor, so the copy is independent of
			// later changes to this instance.
			return new RequestOpenAward(time);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.time);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.time = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			// An exact type match is required, so a subclass with the same time still compares
			// unequal.
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestOpenAward)))
			{
				RequestOpenAward _o_ = (RequestOpenAward)_o1_;
				if (time != _o_.time) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash equals time, e.g. time 300 hashes to 300, so equal values hash alike.
			_h_ += time;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(time).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
