/*
 * Holds serializable value types exchanged over the network, plus one Protocol message carrying an
 * Octets payload. Each type implements marshal and unmarshal as mirror images over an
 * OctetsStream: numbers are written at their C# width, strings as UTF-8, and collections as an int
 * count followed by their entries, so field order in the two methods must stay in step. Clone
 * rebuilds an object through its full constructor. Equals requires the exact same runtime type
 * before comparing fields, and GetHashCode adds the field hashes together. ActivityAwardInfos
 * nests DBAward entries and Daily nests DailyInfo values, each decoded through a fresh instance's
 * own unmarshal.
 */
using System;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;

namespace gnet
{

	/// <summary>
	/// A pair of ints; marshal writes key first and then value, and unmarshal reads them back in
	/// that order.
	/// </summary>
	public class Award : System.ICloneable, Marshal
	{
		public int key;
		public int value;

		public Award()
		{
			key = (int)0;
			value = (int)0;
		}
		
		public Award(int _key_, int _value_)
		{
			key = _key_;
			value = _value_;
		}
		
		public System.Object Clone()
		{
			return new Award(key, value);
		}
		
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(key);
			_os_.marshal(value);
			return _os_;
		}
		
		public OctetsStream unmarshal(OctetsStream _os_)
		{
			key = (int)_os_.unmarshal_int();
			value = (int)_os_.unmarshal_int();
			return _os_;
		}
		
		/// <summary>
		/// Compares runtime types with ReferenceEquals on GetType, so an instance of a derived type
		/// never equals an Award; every type in this file follows the same pattern.
		/// </summary>
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				Award _o_ = (Award)_o1_;
				if (key != _o_.key) return false;
				if (value != _o_.value) return false;
				return true;
			}
			else
				return false;
		}
		
		/// <summary>
		/// Award(3, 5) and Award(5, 3) both hash to 8, while Equals still separates them because it
		/// compares key to key and value to value.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += (int)key;
			_h_ += (int)value;
			return _h_;
		}
		
		/// <summary>
		/// Award(3, 5) prints as "(3,5,)", with a comma after the last field as in every ToString
		/// here.
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append((int)key).Append(",");
			_s_.Append((int)value).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}

	// 基本信息
	public class BasicRole : System.ICloneable, Marshal
	{
		public int id;
		public string nickname;
		public int sp;
		public int money;
		public short sex;
		public long lasttime;
		public int logdays;
		public int gem;
		public short gmlevel;
		public string uuid;
		public int sptime;
		public string thirdid;
		public int energytime;
		public int energycount;

		/// <summary>
		/// Text fields start as empty strings rather than null, so Equals, GetHashCode and ToString
		/// work on a default instance, such as the one unmarshal fills.
		/// </summary>
		public BasicRole()
		{
			id = (int)0;
			nickname = "";
			sp = (int)0;
			money = (int)0;
            sex = (short)0;
			lasttime = (long)0;
			logdays = (int)0;
			gem = (int)0;
			gmlevel = (short)0;
			uuid = "";
			sptime = (int)0;
			thirdid = "";
            energytime = (int)0;
            energycount = (int)0;
		}
		
		/// <summary>
		/// Takes the fourteen fields in wire order; the three strings go through string.Copy, which
		/// throws ArgumentNullException on null.
		/// </summary>
		public BasicRole(int _id_, string _nickname_, int _sp_, int _money_, short _sex_, long _lasttime_, int _logdays_, int _gem_, short _gmlevel_, string _uuid_, int _sptime_, string _thirdid_, int _energytime_, int _energycount_)
		{
			id = _id_;
			nickname = string.Copy(_nickname_);
			sp = _sp_;
			money = _money_;
			sex = _sex_;
			lasttime = _lasttime_;
			logdays = _logdays_;
			gem = _gem_;
			gmlevel = _gmlevel_;
			uuid = string.Copy(_uuid_);
			sptime = _sptime_;
			thirdid = string.Copy(_thirdid_);
            energytime = _energytime_;
            energycount = _energycount_;
		}
		
		public System.Object Clone()
		{
			return new BasicRole(id, nickname, sp, money, sex, lasttime, logdays, gem, gmlevel, uuid, sptime, thirdid, energytime, energycount);
		}
		
		/// <summary>
		/// Layout: id, nickname, sp, money, sex as a short, lasttime as a long, logdays, gem,
		/// gmlevel as a short, uuid, sptime, thirdid, energytime, energycount; strings are UTF-8.
		/// </summary>
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(nickname, "UTF-8");
			_os_.marshal(sp);
			_os_.marshal(money);
			_os_.marshal(sex);
			_os_.marshal(lasttime);
			_os_.marshal(logdays);
			_os_.marshal(gem);
			_os_.marshal(gmlevel);
			_os_.marshal(uuid, "UTF-8");
			_os_.marshal(sptime);
			_os_.marshal(thirdid, "UTF-8");
            _os_.marshal(energytime);
            _os_.marshal(energycount);
			return _os_;
		}
		
		/// <summary>
		/// Must read exactly the widths marshal wrote, for example a short for sex and a long for
		/// lasttime, or every later field is decoded from the wrong bytes.
		/// </summary>
		public OctetsStream unmarshal(OctetsStream _os_)
		{
			id = (int)_os_.unmarshal_int();
            nickname = _os_.unmarshal_String("UTF-8");
			sp = (int)_os_.unmarshal_int();
			money = (int)_os_.unmarshal_int();
			sex = (short)_os_.unmarshal_short();
			lasttime = (long)_os_.unmarshal_long();
			logdays = (int)_os_.unmarshal_int();
			gem = (int)_os_.unmarshal_int();
			gmlevel = (short)_os_.unmarshal_short();
            uuid = _os_.unmarshal_String("UTF-8");
			sptime = (int)_os_.unmarshal_int();
            thirdid = _os_.unmarshal_String("UTF-8");
            energytime = (int)_os_.unmarshal_int();
            energycount = (int)_os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				BasicRole _o_ = (BasicRole)_o1_;
				if (id != _o_.id) return false;
				if (!nickname.Equals(_o_.nickname)) return false;
				if (sp != _o_.sp) return false;
				if (money != _o_.money) return false;
				if (sex != _o_.sex) return false;
				if (lasttime != _o_.lasttime) return false;
				if (logdays != _o_.logdays) return false;
				if (gem != _o_.gem) return false;
				if (gmlevel != _o_.gmlevel) return false;
				if (!uuid.Equals(_o_.uuid)) return false;
				if (sptime != _o_.sptime) return false;
				if (!thirdid.Equals(_o_.thirdid)) return false;
                if (energytime != _o_.energytime) return false;
                if (energycount != _o_.energycount) return false;
				return true;
			}
			else
				return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += (int)id;
			_h_ += nickname.GetHashCode();
			_h_ += (int)sp;
			_h_ += (int)money;
			_h_ += (int)sex;
			// The cast keeps only the low 32 bits of the long in the default unchecked context, so
			// lasttime values that differ by a multiple of 2^32 add the same amount to the hash.
			_h_ += (int)lasttime;
			_h_ += (int)logdays;
			_h_ += (int)gem;
			_h_ += (int)gmlevel;
			_h_ += uuid.GetHashCode();
			_h_ += (int)sptime;
			_h_ += thirdid.GetHashCode();
            _h_ += (int)energytime;
            _h_ += (int)energycount;
			return _h_;
		}
		
		/// <summary>
		/// Prints lasttime in full as a long and the three strings as T plus their length, so a
		/// nickname "Ann" appears as T3.
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append((int)id).Append(",");
			_s_.Append("T").Append(nickname.Length).Append(",");
			_s_.Append((int)sp).Append(",");
			_s_.Append((int)money).Append(",");
			_s_.Append((int)sex).Append(",");
			_s_.Append((long)lasttime).Append(",");
			_s_.Append((int)logdays).Append(",");
			_s_.Append((int)gem).Append(",");
			_s_.Append((int)gmlevel).Append(",");
			_s_.Append("T").Append(uuid.Length).Append(",");
			_s_.Append((int)sptime).Append(",");
			_s_.Append("T").Append(thirdid.Length).Append(",");
            _s_.Append((int)energytime).Append(",");
            _s_.Append((int)energycount).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}

	/// <summary>
	/// Protocol message carrying a single Octets payload, registered under type 917555 by its
	/// static constructor.
	/// </summary>
	public class ThaiKeyExchange : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917555;
		public static readonly int PROTOCOL_SIZE = 256;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public GNET.Common.Octets nonce;
		
		public ThaiKeyExchange() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
            nonce = new GNET.Common.Octets();
		}
		
		/// <summary>
		/// Builds a new Octets instance from the argument, so the message does not hold the
		/// caller's reference.
		/// </summary>
		public ThaiKeyExchange(GNET.Common.Octets _nonce_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
            nonce = new GNET.Common.Octets(_nonce_);
		}
		
		/// <summary>
		/// Runs once before first use and hands a default instance to Register under PROTOCOL_TYPE.
		/// </summary>
		static ThaiKeyExchange()
		{
			ThaiKeyExchange instance = new ThaiKeyExchange();
			Register(PROTOCOL_TYPE, instance);
		}
		
		/// <summary>
		/// Empty body, so receiving this message triggers no action inside this class.
		/// </summary>
		public override void Process(Manager manager, Session session)
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
			return new ThaiKeyExchange(nonce);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(nonce);
			return _os_;
		}
		
		/// <summary>
		/// Replaces nonce with the Octets object read from the stream instead of filling the
		/// existing one.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
            nonce = _os_.unmarshal_Octets();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				ThaiKeyExchange _o_ = (ThaiKeyExchange)_o1_;
				if (!nonce.Equals(_o_.nonce)) return false;
				return true;
			}
			else
				return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += nonce.GetHashCode();
			return _h_;
		}
		
		/// <summary>
		/// Shows only the payload size: if nonce.size() returns 16, the output is "(B16,)".
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append("B").Append(nonce.size()).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}

	// 任务奖励内容
	public class ActivityAward : System.ICloneable, Marshal
	{
		public int activityid;
		public int activitymapid;
		public string activityname;
		public int activitystatus;
		public int activitytype;
		public string activitytime;
		public string activitydescription;
		public string activityaward;

		/// <summary>
		/// All four strings start empty rather than null, because Equals, GetHashCode and ToString
		/// call members on them.
		/// </summary>
		public ActivityAward()
		{
			activityid = (int)0;
			activitymapid = (int)0;
			activityname = "";
			activitystatus = (int)0;
			activitytype = (int)0;
			activitytime = "";
			activitydescription = "";
			activityaward = "";
		}
		
		/// <summary>
		/// Each string argument passes through string.Copy, so a null value throws
		/// ArgumentNullException.
		/// </summary>
		public ActivityAward(int _activityid_, int _activitymapid_, string _activityname_, int _activitystatus_, int _activitytype_, string _activitytime_, string _activitydescription_, string _activityaward_)
		{
			activityid = _activityid_;
			activitymapid = _activitymapid_;
			activityname = string.Copy(_activityname_);
			activitystatus = _activitystatus_;
			activitytype = _activitytype_;
			activitytime = string.Copy(_activitytime_);
			activitydescription = string.Copy(_activitydescription_);
			activityaward = string.Copy(_activityaward_);
		}
		
		public System.Object Clone()
		{
			return new ActivityAward(activityid, activitymapid, activityname, activitystatus, activitytype, activitytime, activitydescription, activityaward);
		}
		
		/// <summary>
		/// Layout: two ints, activityname, two ints, then activitytime, activitydescription and
		/// activityaward, all strings as UTF-8; activitytime travels as text, not as a number.
		/// </summary>
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(activityid);
			_os_.marshal(activitymapid);
			_os_.marshal(activityname, "UTF-8");
			_os_.marshal(activitystatus);
			_os_.marshal(activitytype);
			_os_.marshal(activitytime, "UTF-8");
			_os_.marshal(activitydescription, "UTF-8");
			_os_.marshal(activityaward, "UTF-8");
			return _os_;
		}
		
		public OctetsStream unmarshal(OctetsStream _os_)
		{
			activityid = (int)_os_.unmarshal_int();
			activitymapid = (int)_os_.unmarshal_int();
            activityname = _os_.unmarshal_String("UTF-8");
			activitystatus = (int)_os_.unmarshal_int();
			activitytype = (int)_os_.unmarshal_int();
            activitytime = _os_.unmarshal_String("UTF-8");
            activitydescription = _os_.unmarshal_String("UTF-8");
            activityaward = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				ActivityAward _o_ = (ActivityAward)_o1_;
				if (activityid != _o_.activityid) return false;
				if (activitymapid != _o_.activitymapid) return false;
				if (!activityname.Equals(_o_.activityname)) return false;
				if (activitystatus != _o_.activitystatus) return false;
				if (activitytype != _o_.activitytype) return false;
				if (!activitytime.Equals(_o_.activitytime)) return false;
				if (!activitydescription.Equals(_o_.activitydescription)) return false;
				if (!activityaward.Equals(_o_.activityaward)) return false;
				return true;
			}
			else
				return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += (int)activityid;
			_h_ += (int)activitymapid;
			_h_ += activityname.GetHashCode();
			_h_ += (int)activitystatus;
			_h_ += (int)activitytype;
			_h_ += activitytime.GetHashCode();
			_h_ += activitydescription.GetHashCode();
			_h_ += activityaward.GetHashCode();
			return _h_;
		}
		
		/// <summary>
		/// With activityid 4, activitymapid 9, name "Sea", status 1, type 2 and three empty
		/// strings, the output is "(4,9,T3,1,2,T0,T0,T0,)".
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append((int)activityid).Append(",");
			_s_.Append((int)activitymapid).Append(",");
			_s_.Append("T").Append(activityname.Length).Append(",");
			_s_.Append((int)activitystatus).Append(",");
			_s_.Append((int)activitytype).Append(",");
			_s_.Append("T").Append(activitytime.Length).Append(",");
			_s_.Append("T").Append(activitydescription.Length).Append(",");
			_s_.Append("T").Append(activityaward.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}

	public class ActivityAwardInfos : System.ICloneable, Marshal
	{
		/// <summary>
		/// Wire order of the awards is the list order.
		/// </summary>
		public List<DBAward> awards;

		public ActivityAwardInfos()
		{
			awards = new List<DBAward>();
		}
		
		/// <summary>
		/// The List copy constructor copies the element references, so adding to or removing from
		/// either list later leaves the other unchanged, though the DBAward objects themselves are
		/// shared.
		/// </summary>
		public ActivityAwardInfos(List<DBAward> _awards_)
		{
			awards = new List<DBAward>(_awards_);
		}
		
		/// <summary>
		/// Because Clone goes through that constructor, the clone's list is separate but holds the
		/// same DBAward objects as this one.
		/// </summary>
		public System.Object Clone()
		{
			return new ActivityAwardInfos(awards);
		}
		
		/// <summary>
		/// Writes the count first so unmarshal knows how many entries follow; two awards produce
		/// the count 2 followed by eight ints.
		/// </summary>
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(awards.Count);
			foreach (DBAward _v_ in awards)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		/// <summary>
		/// Reads the count, then decodes that many DBAward objects and adds them after whatever
		/// awards already holds; a count of zero or less reads no entries.
		/// </summary>
		public OctetsStream unmarshal(OctetsStream _os_)
		{
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; --_n_)
			{
				DBAward _v_ = new DBAward();
				_v_.unmarshal(_os_);
				awards.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				ActivityAwardInfos _o_ = (ActivityAwardInfos)_o1_;
				// The list comparison is delegated to Beans.Same.
				if (!Beans.Same(awards, _o_.awards)) return false;
				return true;
			}
			else
				return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += Beans.Hash(awards);
			return _h_;
		}
		
		/// <summary>
		/// StringBuilder.Append(object) uses the list's own ToString, which for List&lt;T&gt; gives
		/// the type name rather than the elements.
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(awards).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}

	// 任务
	public class Daily : System.ICloneable, Marshal
	{
		/// <summary>
		/// Both maps are written in each dictionary's enumeration order, so the byte order of their
		/// entries follows that order.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, DailyInfo> status;
		public System.Collections.Generic.Dictionary<int, int> awards;
		public int day;

		public Daily()
		{
			status = new System.Collections.Generic.Dictionary<int,DailyInfo>();
			awards = new System.Collections.Generic.Dictionary<int,int>();
			day = (int)0;
		}
		
		/// <summary>
		/// The Dictionary copy constructor copies the entries, so the new dictionaries are
		/// independent, but the DailyInfo values stay shared with the source.
		/// </summary>
		public Daily(System.Collections.Generic.Dictionary<int, DailyInfo> _status_, System.Collections.Generic.Dictionary<int,int> _awards_, int _day_)
		{
			status = new System.Collections.Generic.Dictionary<int, DailyInfo>(_status_);
			awards = new System.Collections.Generic.Dictionary<int, int>(_awards_);
			day = _day_;
		}
		
		public System.Object Clone()
		{
			return new Daily(status, awards, day);
		}
		
		/// <summary>
		/// For status {7: info}, awards {1: 100, 2: 50} and day 3 the stream gets 1, 7, info's
		/// fields, 2, 1, 100, 2, 50, 3.
		/// </summary>
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(status.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, DailyInfo> _e_ in status)
			{
				_os_.marshal((int)_e_.Key);
				_os_.marshal((DailyInfo)_e_.Value);
			}
			_os_.marshal(awards.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in awards)
			{
				_os_.marshal((int)_e_.Key);
				_os_.marshal((int)_e_.Value);
			}
			_os_.marshal(day);
			return _os_;
		}
		
		/// <summary>
		/// Reads both maps in the order marshal wrote them; Dictionary.Add throws ArgumentException
		/// when a key repeats, whether within the stream or against an entry already present.
		/// </summary>
		public OctetsStream unmarshal(OctetsStream _os_)
		{
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; --_n_)
			{
				int _k_ = (int)_os_.unmarshal_int();
				DailyInfo _v_ = new DailyInfo();
				_v_.unmarshal(_os_);
				status.Add(_k_, _v_);
			}
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; --_n_)
			{
				int _k_ = (int)_os_.unmarshal_int();
				int _v_ = (int)_os_.unmarshal_int();
				awards.Add(_k_, _v_);
			}
			// day comes last, so it can only be read after both maps have been fully consumed.
			day = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				Daily _o_ = (Daily)_o1_;
				if (!Beans.Same(status, _o_.status)) return false;
				if (!Beans.Same(awards, _o_.awards)) return false;
				if (day != _o_.day) return false;
				return true;
			}
			else
				return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += Beans.Hash(status);
			_h_ += Beans.Hash(awards);
			_h_ += day;
			return _h_;
		}
		
		/// <summary>
		/// Both dictionaries are appended through their own ToString, which prints the type name
		/// rather than the entries.
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(status).Append(",");
			_s_.Append(awards).Append(",");
			_s_.Append(day).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}

	/// <summary>
	/// Two ints; marshal writes friendlevel first and then friendship.
	/// </summary>
	public class BossInfo : System.ICloneable, Marshal
	{
		public int friendlevel;
		public int friendship;

		public BossInfo()
		{
			friendlevel = (int)0;
			friendship = (int)0;
		}
		
		public BossInfo(int _friendlevel_, int _friendship_)
		{
			friendlevel = _friendlevel_;
			friendship = _friendship_;
		}
		
		public System.Object Clone()
		{
			return new BossInfo(friendlevel, friendship);
		}
		
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(friendlevel);
			_os_.marshal(friendship);
			return _os_;
		}
		
		public OctetsStream unmarshal(OctetsStream _os_)
		{
			friendlevel = (int)_os_.unmarshal_int();
			friendship = (int)_os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				BossInfo _o_ = (BossInfo)_o1_;
				if (friendlevel != _o_.friendlevel) return false;
				if (friendship != _o_.friendship) return false;
				return true;
			}
			else
				return false;
		}
		
		/// <summary>
		/// BossInfo(2, 40) hashes to 42, the same as BossInfo(40, 2).
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += (int)friendlevel;
			_h_ += (int)friendship;
			return _h_;
		}
		
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append((int)friendlevel).Append(",");
			_s_.Append((int)friendship).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}

	public class Acc : System.ICloneable, Marshal
	{
		public int id;
		/// <summary>
		/// Maps an int key to a float; marshal writes id, then the entry count, then each key
		/// followed by its float value.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, float> property;

		public Acc()
		{
			id = (int)0;
			property = new System.Collections.Generic.Dictionary<int,float>();
		}
		
		/// <summary>
		/// The dictionary is copied into a new one, so later edits to either side do not reach the
		/// other.
		/// </summary>
		public Acc(int _id_, System.Collections.Generic.Dictionary<int, float> _property_)
		{
			id = _id_;
			property = new System.Collections.Generic.Dictionary<int, float>(_property_);
		}
		
		public System.Object Clone()
		{
			return new Acc(id, property);
		}
		
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			_os_.marshal(property.Count);
			foreach (System.Collections.Generic.KeyValuePair<int, float> _e_ in property)
			{
				_os_.marshal((int)_e_.Key);
				_os_.marshal((float)_e_.Value);
			}
			return _os_;
		}
		
		/// <summary>
		/// Entries go into the existing dictionary through Add, so a key repeated in the stream, or
		/// one already present, throws ArgumentException; a count of zero or less adds nothing.
		/// </summary>
		public OctetsStream unmarshal(OctetsStream _os_)
		{
			id = (int)_os_.unmarshal_int();
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; --_n_)
			{
				int _k_ = (int)_os_.unmarshal_int();
				float _v_ = (float)_os_.unmarshal_float();
				property.Add(_k_, _v_);
			}
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				Acc _o_ = (Acc)_o1_;
				if (id != _o_.id) return false;
				if (!Beans.Same(property, _o_.property)) return false;
				return true;
			}
			else
				return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += (int)id;
			_h_ += Beans.Hash(property);
			return _h_;
		}
		
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append((int)id).Append(",");
			_s_.Append(property).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
	
	// 聊天所需信息
	public class ChatInfos : System.ICloneable, Marshal
	{
		public string nick;
		public int viplv;
		public string union;
		public string text;

		public ChatInfos()
		{
			nick = "";
			viplv = (int)0;
			union = "";
			text = "";
		}
		
		/// <summary>
		/// string.Copy throws ArgumentNullException on null, so nick, union and text must be
		/// non-null.
		/// </summary>
		public ChatInfos(string _nick_, int _viplv_, string _union_, string _text_)
		{
			nick = string.Copy(_nick_);
			viplv = _viplv_;
			union = string.Copy(_union_);
			text = string.Copy(_text_);
		}
		
		public System.Object Clone()
		{
			return new ChatInfos(nick, viplv, union, text);
		}
		
		/// <summary>
		/// Layout: nick, viplv, union, text, with strings as UTF-8; unmarshal follows the same
		/// order.
		/// </summary>
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(nick, "UTF-8");
			_os_.marshal(viplv);
			_os_.marshal(union, "UTF-8");
			_os_.marshal(text, "UTF-8");
			return _os_;
		}
		
		public OctetsStream unmarshal(OctetsStream _os_)
		{
            nick = _os_.unmarshal_String("UTF-8");
			viplv = (int)_os_.unmarshal_int();
            union = _os_.unmarshal_String("UTF-8");
            text = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				ChatInfos _o_ = (ChatInfos)_o1_;
				if (!nick.Equals(_o_.nick)) return false;
				if (viplv != _o_.viplv) return false;
				if (!union.Equals(_o_.union)) return false;
				if (!text.Equals(_o_.text)) return false;
				return true;
			}
			else
				return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += nick.GetHashCode();
			_h_ += viplv;
			_h_ += union.GetHashCode();
			_h_ += text.GetHashCode();
			return _h_;
		}
		
		/// <summary>
		/// With nick "Kai", viplv 3, an empty union and text "hello", the output is
		/// "(T3,3,T0,T5,)", so the message text itself never appears.
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append("T").Append(nick.Length).Append(",");
			_s_.Append(viplv).Append(",");
			_s_.Append("T").Append(union.Length).Append(",");
			_s_.Append("T").Append(text.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
	
	// 活动,签到或者每日任务奖励信息
	public class DBAward : System.ICloneable, Marshal
	{
		/// <summary>
		/// Written as four ints in declaration order; ActivityAwardInfos encodes each of its list
		/// entries this way.
		/// </summary>
		public int award_type;
		public int id;
		public int lv;
		public int num;

		public DBAward()
		{
			award_type = (int)0;
			id = (int)0;
			lv = (int)0;
			num = (int)0;
		}
		
		public DBAward(int _award_type_, int _id_, int _lv_, int _num_)
		{
			award_type = _award_type_;
			id = _id_;
			lv = _lv_;
			num = _num_;
		}
		
		public System.Object Clone()
		{
			return new DBAward(award_type, id, lv, num);
		}
		
		public OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(award_type);
			_os_.marshal(id);
			_os_.marshal(lv);
			_os_.marshal(num);
			return _os_;
		}
		
		/// <summary>
		/// Reads award_type, id, lv and num in marshal's order, overwriting whatever the instance
		/// held.
		/// </summary>
		public OctetsStream unmarshal(OctetsStream _os_)
		{
			award_type = (int)_os_.unmarshal_int();
			id = (int)_os_.unmarshal_int();
			lv = (int)_os_.unmarshal_int();
			num = (int)_os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), this.GetType()))
			{
				DBAward _o_ = (DBAward)_o1_;
				if (award_type != _o_.award_type) return false;
				if (id != _o_.id) return false;
				if (lv != _o_.lv) return false;
				if (num != _o_.num) return false;
				return true;
			}
			else
				return false;
		}
		
		/// <summary>
		/// Sums the four ints: (1, 1001, 2, 5) hashes to 1009.
		/// </summary>
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += award_type;
			_h_ += id;
			_h_ += lv;
			_h_ += num;
			return _h_;
		}
		
		/// <summary>
		/// Unlike the types carrying text, every field here is printed by value, so (1, 1001, 2, 5)
		/// prints as "(1,1001,2,5,)".
		/// </summary>
		public override System.String ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(award_type).Append(",");
			_s_.Append(id).Append(",");
			_s_.Append(lv).Append(",");
			_s_.Append(num).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
