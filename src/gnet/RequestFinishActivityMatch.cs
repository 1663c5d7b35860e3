/*
 * Defines a network message carrying four ints, four floats, an int-to-int map and a UTF-8 string,
 * and registers a prototype of itself with GNET.IO.Protocol under a fixed type code the first time
 * the class is used. marshal writes the fields to an OctetsStream in declaration order and
 * unmarshal reads them back in that same order, so the two must change together. Clone, Equals,
 * GetHashCode and ToString walk the same field list. Process has an empty body.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GNET.IO;
using GNET.Common;

namespace gnet
{
public class RequestFinishActivityMatch : GNET.IO.Protocol
{
	#region properties
	public int aid;
	public int mid;
	public int result;
	public int score;
	public float time;
	public float distance;
	public float usepower;
	public float usedura;
	/// <summary>
	/// Written on the wire as an int entry count followed by one key and one value per entry; both
	/// constructors give it a non-null dictionary.
	/// </summary>
	public System.Collections.Generic.Dictionary<int, int> notify;
	/// <summary>
	/// Both constructors keep this non-null because Equals, GetHashCode and ToString call members
	/// on it without checking for null.
	/// </summary>
	public string data;
	#endregion

	public static readonly int	PROTOCOL_TYPE;
	public static readonly int	PROTOCOL_SIZE;
	public static readonly int	PROTOCOL_PRIO;

	public RequestFinishActivityMatch() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		aid = (int)0;
		mid = (int)0;
		result = (int)0;
		score = (int)0;
		time = (float)0;
		distance = (float)0;
		usepower = (float)0;
		usedura = (float)0;
		notify = new System.Collections.Generic.Dictionary<int, int>();
		data = (string)string.Empty;
	}
	public RequestFinishActivityMatch(
		int _aid_,
		int _mid_,
		int _result_,
		int _score_,
		float _time_,
		float _distance_,
		float _usepower_,
		float _usedura_,
		System.Collections.Generic.Dictionary<int, int> _notify_,
		string _data_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		aid = (int)_aid_;
		mid = (int)_mid_;
		result = (int)_result_;
		score = (int)_score_;
		time = (float)_time_;
		distance = (float)_distance_;
		usepower = (float)_usepower_;
		usedura = (float)_usedura_;
		// Copies the caller's map, so later changes to either dictionary do not reach the other; a
		// null argument makes the Dictionary constructor throw ArgumentNullException.
		notify = new System.Collections.Generic.Dictionary<int, int>((IDictionary<int, int>)_notify_);
		data = (string)string.Copy(_data_);
	}

	/// <summary>
	/// The constants are assigned before the prototype is built because its instance constructor
	/// passes them to the base class, and static readonly ints still read as 0 until assigned.
	/// </summary>
	static RequestFinishActivityMatch()
	{
		PROTOCOL_TYPE = 917525;
		PROTOCOL_SIZE = 65535;
		PROTOCOL_PRIO = 1;
		RequestFinishActivityMatch _xa_ = new RequestFinishActivityMatch();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, _xa_);
	}

	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
	{
	}

	public override int getType() { return PROTOCOL_TYPE; }
	
	public override object Clone()
	{
		// Goes through the full constructor, so the clone gets its own copy of notify instead of
		// sharing the dictionary.
		return new RequestFinishActivityMatch(
				aid,
				mid,
				result,
				score,
				time,
				distance,
				usepower,
				usedura,
				notify,
				data);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(aid);
		_os_.marshal(mid);
		_os_.marshal(result);
		_os_.marshal(score);
		_os_.marshal(time);
		_os_.marshal(distance);
		_os_.marshal(usepower);
		_os_.marshal(usedura);
		// The count goes first so unmarshal knows how many pairs follow; a map {5:1, 9:2} is
		// written as 2, then 5, 1, 9, 2 in the dictionary's enumeration order.
		_os_.marshal(notify.Count);
		foreach (System.Collections.Generic.KeyValuePair<int, int> _Entry_ in notify)
		{
			_os_.marshal(_Entry_.Key);
			_os_.marshal(_Entry_.Value);
		}
		_os_.marshal(data, "UTF-8");
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		aid = _os_.unmarshal_int();
		mid = _os_.unmarshal_int();
		result = _os_.unmarshal_int();
		score = _os_.unmarshal_int();
		time = _os_.unmarshal_float();
		distance = _os_.unmarshal_float();
		usepower = _os_.unmarshal_float();
		usedura = _os_.unmarshal_float();
		{
			int _Size_ = _os_.unmarshal_int();
			// Post-decrement runs the body exactly the read count of times: 3 tests 3, 2 and 1,
			// then stops at 0. A zero or negative count reads no pairs.
			while (_Size_-- > 0)
			{
				int _k_;
				int _v_;
				_k_ = _os_.unmarshal_int();
				_v_ = _os_.unmarshal_int();
				// Pairs are added to whatever notify already holds, and Dictionary.Add throws
				// ArgumentException for a key already present.
				notify.Add(_k_, _v_);
			}
		}
		data = _os_.unmarshal_String("UTF-8");
		return _os_;
	}

	public override bool Equals(object _o_)
	{
		if (_o_ == this) return true;
		// The type must match exactly, so a subclass instance is never equal; the floats are
		// compared with !=, so a NaN field makes two distinct instances unequal.
		if (_o_ != null &&
			_o_.GetType() == typeof(RequestFinishActivityMatch))
		{
			RequestFinishActivityMatch _oth_ = (RequestFinishActivityMatch)_o_;
			if (aid != _oth_.aid) return false;
			if (mid != _oth_.mid) return false;
			if (result != _oth_.result) return false;
			if (score != _oth_.score) return false;
			if (time != _oth_.time) return false;
			if (distance != _oth_.distance) return false;
			if (usepower != _oth_.usepower) return false;
			if (usedura != _oth_.usedura) return false;
			if (!Beans.Same(notify, _oth_.notify)) return false;
			if (!data.Equals(_oth_.data)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.aid;
		_h_ += this.mid;
		_h_ += this.result;
		_h_ += this.score;
		// Reinterprets the float's four bytes as an int, so the exact bit pattern feeds the hash;
		// 1.0f adds 1065353216 (0x3F800000).
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.time), 0);
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.distance), 0);
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.usepower), 0);
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.usedura), 0);
		// The map's contribution is delegated to Beans.Hash.
		_h_ += Beans.Hash(this.notify);
		_h_ += this.data.GetHashCode();
		// A plain sum that wraps on overflow in the default unchecked context and ignores field
		// order: aid 2 with mid 5 hashes the same as aid 5 with mid 2.
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder("(");
		_s_.Append(aid).Append(",");
		_s_.Append(mid).Append(",");
		_s_.Append(result).Append(",");
		_s_.Append(score).Append(",");
		_s_.Append(time).Append(",");
		_s_.Append(distance).Append(",");
		_s_.Append(usepower).Append(",");
		_s_.Append(usedura).Append(",");
		// StringBuilder.Append(object) uses Dictionary's ToString, which gives the type name
		// rather than the entries.
		_s_.Append(notify).Append(",");
		// Only the string's length is printed, prefixed with T: data "abc" appears as T3.
		_s_.Append("T").Append(data.Length).Append(",");
		return _s_.Append(")").ToString();
	}
}
}
