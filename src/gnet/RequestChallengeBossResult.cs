/*
 * Carries eight values, four ints and four floats, as a protocol message: marshal writes them to
 * an OctetsStream in declaration order, and unmarshal reads them back into this instance in that
 * same order. Clone, Equals, GetHashCode and ToString each walk all eight fields. The static
 * constructor registers a default instance under PROTOCOL_TYPE when the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestChallengeBossResult : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 851973;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int challengebossresult;
		public float usepower;
		public float usedura;
		public int vid;
		public int score;
		public float distance;
		public float time;
		public int mid;

		public RequestChallengeBossResult() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			challengebossresult = 0;
			usepower = 0;
			usedura = 0;
			vid = 0;
			score = 0;
			distance = 0;
			time = 0;
			mid = 0;
		}

		/// <summary>
		/// Parameters follow field order exactly, which is also the order marshal writes. Mixing up
		/// two same-typed neighbours such as vid and score still compiles but swaps them.
		/// </summary>
		public RequestChallengeBossResult(int _challengebossresult_, float _usepower_, float _usedura_, int _vid_, int _score_, float _distance_, float _time_, int _mid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			challengebossresult = _challengebossresult_;
			usepower = _usepower_;
			usedura = _usedura_;
			vid = _vid_;
			score = _score_;
			distance = _distance_;
			time = _time_;
			mid = _mid_;
		}

		static RequestChallengeBossResult()
		{
			global::gnet.RequestChallengeBossResult _inst = new global::gnet.RequestChallengeBossResult();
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
			return new global::gnet.RequestChallengeBossResult(challengebossresult, usepower, usedura, vid, score, distance, time, mid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(challengebossresult);
			_os_.marshal(usepower);
			_os_.marshal(usedura);
			_os_.marshal(vid);
			_os_.marshal(score);
			_os_.marshal(distance);
			_os_.marshal(time);
			_os_.marshal(mid);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			// Each read must match the type and position of the matching marshal call; otherwise
			// values land in the wrong fields.
			challengebossresult = _os_.unmarshal_int();
			usepower = _os_.unmarshal_float();
			usedura = _os_.unmarshal_float();
			vid = _os_.unmarshal_int();
			score = _os_.unmarshal_int();
			distance = _os_.unmarshal_float();
			time = _os_.unmarshal_float();
			mid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestChallengeBossResult)))
			{
				global::gnet.RequestChallengeBossResult _o_ = (global::gnet.RequestChallengeBossResult)_o1_;
				if (challengebossresult != _o_.challengebossresult) return false;
				// Floats are compared exactly, with no tolerance, so two values that differ in the
				// last bit are unequal.
				if (usepower != _o_.usepower) return false;
				if (usedura != _o_.usedura) return false;
				if (vid != _o_.vid) return false;
				if (score != _o_.score) return false;
				if (distance != _o_.distance) return false;
				if (time != _o_.time) return false;
				if (mid != _o_.mid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += challengebossresult;
			// Adds the float's raw IEEE 754 bit pattern as an int rather than a rounded value,
			// since GetBytes and ToInt32 use the same byte order. For example, 1.0f has bits
			// 0x3F800000, so it adds 1065353216.
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(usepower), 0);
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(usedura), 0);
			_h_ += vid;
			_h_ += score;
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(distance), 0);
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(time), 0);
			_h_ += mid;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(challengebossresult).Append(",");
			// Floats use the current culture's number format, so 1.5 may appear as "1,5".
			_sb_.Append(usepower).Append(",");
			_sb_.Append(usedura).Append(",");
			_sb_.Append(vid).Append(",");
			_sb_.Append(score).Append(",");
			_sb_.Append(distance).Append(",");
			_sb_.Append(time).Append(",");
			_sb_.Append(mid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
