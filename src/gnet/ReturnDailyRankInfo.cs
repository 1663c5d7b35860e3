/*
 * Carries the server's daily ranking reply for a map: an attribute type and value, int-keyed
 * record values, and an ordered rank list. The static constructor registers a prototype under
 * PROTOCOL_TYPE. unmarshal fills a fresh instance from the stream in the same field order that
 * marshal writes. Process then either hands the whole message to the daily panel or, when
 * Utils.dailyFlag is off, only stores the player's own position in GameUser.Instance.dailyRank.
 */
namespace gnet {
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/*
message.ReturnDailyRankInfo
 */
public class ReturnDailyRankInfo : GNET.IO.Protocol
{
	
	public static readonly int PROTOCOL_TYPE = 131159;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;
	public int mapid; // 地图id
	public int attrtype; // 属性
	public float attrvalue; // 属性值
	public Dictionary<int, float> records; // 记录值
	public List<Rank> ranks; // 每日排名
	
	public ReturnDailyRankInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		mapid = 0;
		attrtype = 0;
		attrvalue = 0;
		records = new Dictionary<int, float>();
		ranks = new List<Rank>();
	}
	
	/// <summary>
	/// Copies the collections into new ones, so later changes to the caller's dictionary or list
	/// don't reach this message. The Rank objects themselves are shared, because the copy holds the
	/// same references.
	/// </summary>
	public ReturnDailyRankInfo(int _mapid_, int _attrtype_, float _attrvalue_, Dictionary<int, float> _records_, List<Rank> _ranks_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		mapid = _mapid_;
		attrtype = _attrtype_;
		attrvalue = _attrvalue_;
		records = new Dictionary<int, float>(_records_);
		ranks = new List<Rank>(_ranks_);
	}
	
	/// <summary>
	/// Runs once, before the type is first used, and registers an empty prototype with the protocol
	/// base under this type id.
	/// </summary>
	static ReturnDailyRankInfo() {
		ReturnDailyRankInfo _static_instance_ = new ReturnDailyRankInfo();
		Register(PROTOCOL_TYPE, _static_instance_);
	}

	
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) {
		MainStart.Loading(false, 0);//导入loading状态
		if (Utils.dailyFlag) {
			// SendMessage calls setDailyUI on the risaiPanel object by name and passes this
			// message itself as the argument; the logging after it only echoes fields.
			GameStart.risaiPanel.SendMessage("setDailyUI",this);
			Debug.Log("mapid:" + mapid);
			Debug.Log("attrtype:" + attrtype);
			Debug.Log("attrvalue:" + attrvalue);
			Debug.Log("ranks!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!" + ranks.Count);
		} else {
			// Computes the 1-based position of the entry whose name equals the player's nickname.
			// It stays -1 if none matches, and if the name appears twice the later position wins.
			// Example: names [A, B, me] give index 3.
			int index = -1;
			int count = 1;
			foreach (Rank rank in ranks) {
				if (rank.name.Equals(GameUser.Instance.GetBasicRole.nickname)) {
					index = count;
				}
				count++;
			}
			GameUser.Instance.dailyRank = index;
		}
				
	}

	public override int getType(){
		return PROTOCOL_TYPE;
	}

	public override object Clone() {
		return new ReturnDailyRankInfo(mapid, attrtype, attrvalue, records, ranks);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
		_os_.marshal(mapid);
		_os_.marshal(attrtype);
		_os_.marshal(attrvalue);
		_os_.marshal(records.Count);
		foreach (KeyValuePair<int, float> _v1_ in records) {
			_os_.marshal(_v1_.Key);
			_os_.marshal(_v1_.Value);
		}
		_os_.marshal(ranks.Count);
		foreach (Rank _v1_ in ranks) {
			_os_.marshal(_v1_);
		}
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
		mapid = _os_.unmarshal_int();
		attrtype = _os_.unmarshal_int();
		attrvalue = _os_.unmarshal_float();
		// The count prefix drives the loop, so a zero or negative count reads no pairs. Entries
		// are added to the existing dictionary, and Dictionary.Add throws on a repeated key.
		for (int _v1_ = _os_.unmarshal_int(); _v1_ > 0; --_v1_) {
			int _k_;
			_k_ = _os_.unmarshal_int();
			float _v_;
			_v_ = _os_.unmarshal_float();
			records.Add(_k_,_v_);
		}
		for (int _v1_ = _os_.unmarshal_int(); _v1_ > 0; --_v1_) {
			Rank _v;
			_v = new Rank();
			_v.unmarshal(_os_);
			ranks.Add(_v);
		}
		return _os_;
	}
	
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ != null && _o1_.GetType() == typeof(ReturnDailyRankInfo)) {
			ReturnDailyRankInfo _o_ = (ReturnDailyRankInfo)_o1_;
			if (mapid != _o_.mapid) return false;
			if (attrtype != _o_.attrtype) return false;
			if (attrvalue != _o_.attrvalue) return false;
			if (!GNET.Common.Beans.Same(records, _o_.records)) return false;
			if (!GNET.Common.Beans.Same(ranks, _o_.ranks)) return false;
			return true;
		}
		else return false;
	}
	
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += mapid;
		_h_ += attrtype;
		// Adds the float's raw IEEE 754 bit pattern as an int, so equal floats hash alike; the
		// running sum wraps on overflow in the default unchecked context.
		_h_ += BitConverter.ToInt32(BitConverter.GetBytes(attrvalue), 0);
		_h_ += GNET.Common.Beans.Hash(records);
		_h_ += GNET.Common.Beans.Hash(ranks);
		return _h_;
	}
	
	public override string ToString() {
		StringBuilder _s_ = new StringBuilder();
		_s_.Append("(");
		_s_.Append(mapid).Append(",");
		_s_.Append(attrtype).Append(",");
		_s_.Append(attrvalue).Append(",");
		_s_.Append(records).Append(",");
		_s_.Append(ranks).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}
}
}
