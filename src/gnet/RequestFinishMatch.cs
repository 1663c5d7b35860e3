/*
 * Defines a network message of seven numeric fields, an int-to-int map and a UTF-8 string, and
 * registers a prototype instance with GNET.IO.Protocol under a fixed type code when the class is
 * first used. marshal and unmarshal handle the fields in one shared order, so adding or moving a
 * field means editing both. Clone reuses the full constructor to copy the map and string, and
 * Equals, GetHashCode and ToString cover every field. Process does nothing.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GNET.IO;
using GNET.Common;

namespace gnet
{
public class RequestFinishMatch : GNET.IO.Protocol
{
	#region properties
	public int mid;
	public int result;
	public int score;
	public float time;
	public float distance;
	public float usepower;
	public float usedura;
	/// <summary>
	/// Serialized as a count, then key and value per entry; both constructors start it as a
	/// non-null dictionary.
	/// </summary>
	public System.Collections.Generic.Dictionary<int, int> notify;
	/// <summary>
	/// Must stay non-null: Equals, GetHashCode and ToString dereference it directly.
	/// </summary>
	public string data;
	#endregion

	public static readonly int	PROTOCOL_TYPE;
	public static readonly int	PROTOCOL_SIZE;
	public static readonly int	PROTOCOL_PRIO;

	public RequestFinishMatch() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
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
	public RequestFinishMatch(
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
		mid = (int)_mid_;
		result = (int)_result_;
		score = (int)_score_;
		time = (float)_time_;
		distance = (float)_distance_;
		usepower = (float)_usepower_;
		usedura = (float)_usedura_;
		// A fresh Dictionary copy, so the message never shares its map with the caller; passing
		// null throws ArgumentNullException.
		notify = new System.Collections.Generic.Dictionary<int, int>((IDictionary<int, int>)_notify_);
		data = (string)string.Copy(_data_);
	}

	/// <summary>
	/// The prototype is created only after the three constants are set, since its constructor
	/// forwards them to the base class and they would otherwise still be 0.
	/// </summary>
	static RequestFinishMatch()
	{
		PROTOCOL_TYPE = 131122;
		PROTOCOL_SIZE = 65535;
		PROTOCOL_PRIO = 1;
		RequestFinishMatch _xa_ = new RequestFinishMatch();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, _xa_);
	}

	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
	{
	}

	public override int getType() { return PROTOCOL_TYPE; }
	
	public override object Clone()
	{
		// Because the constructor copies notify, the clone can be mutated without affecting this
		// instance.
		return new RequestFinishMatch(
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
		_os_.marshal(mid);
		_os_.marshal(result);
		_os_.marshal(score);
		_os_.marshal(time);
		_os_.marshal(distance);
		_os_.marshal(usepower);
		_os_.marshal(usedura);
		// The entry count must come before the pairs; for {4:7} the stream gets 1, 4, 7 after
		// usedura.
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
		mid = _os_.unmarshal_int();
		result = _os_.unmarshal_int();
		score = _os_.unmarshal_int();
		time = _os_.unmarshal_float();
		distance = _os_.unmarshal_float();
		usepower = _os_.unmarshal_float();
		usedura = _os_.unmarshal_float();
		{
			int _Size_ = _os_.unmarshal_int();
			// The loop runs exactly the read count of times (2 gives two passes), and a count of 0
			// or less reads nothing.
			while (_Size_-- > 0)
			{
				int _k_;
				int _v_;
				_k_ = _os_.unmarshal_int();
				_v_ = _os_.unmarshal_int();
				// Adds into the existing map; a key that is already present makes Dictionary.Add
				// throw ArgumentException.
				notify.Add(_k_, _v_);
			}
		}
		data = _os_.unmarshal_String("UTF-8");
		return _os_;
	}

	public override bool Equals(object _o_)
	{
		if (_o_ == this) return true;
		// GetType equality rejects subclasses; float fields use !=, so NaN values never match
		// between two instances.
		if (_o_ != null &&
			_o_.GetType() == typeof(RequestFinishMatch))
		{
			RequestFinishMatch _oth_ = (RequestFinishMatch)_o_;
			if (mid != _oth_.mid) return false;
			if (result != _oth_.result) return false;
			if (score != _oth_.score) return false;
			if (time != _oth_.time) return false;
			if (distance != _oth_.distance) return false;
			if (usepower != _oth_.usepower) return false;
			if (usedura != _oth_.usedura) return false;
			// Map equality is left to Beans.Same.
			if (!Beans.Same(notify, _oth_.notify)) return false;
			if (!data.Equals(_oth_.data)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.mid;
		_h_ += this.result;
		_h_ += this.score;
		// Hashes the float's raw IEEE bits by round-tripping its bytes through BitConverter; 2.0f
		// contributes 1073741824.
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.time), 0);
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.distance), 0);
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.usepower), 0);
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.usedura), 0);
		_h_ += Beans.Hash(this.notify);
		_h_ += this.data.GetHashCode();
		// Summing makes the hash insensitive to which field holds which value, and overflow wraps
		// in the default unchecked context.
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder("(");
		_s_.Append(mid).Append(",");
		_s_.Append(result).Append(",");
		_s_.Append(score).Append(",");
		_s_.Append(time).Append(",");
		_s_.Append(distance).Append(",");
		_s_.Append(usepower).Append(",");
		_s_.Append(usedura).Append(",");
		// Appending the dictionary prints its type name, not its contents.
		_s_.Append(notify).Append(",");
		// Prints T and the length instead of the text, so "hello" shows as T5.
		_s_.Append("T").Append(data.Length).Append(",");
		return _s_.Append(")").ToString();
	}
}
}
