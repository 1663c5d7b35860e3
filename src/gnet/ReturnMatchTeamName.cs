/*
 * Carries a result code and a map of ids to team names, and merges that map into ShowTeamName's
 * name cache. Keys and values travel as UTF-8 strings after a count, key before value, in both
 * marshal and unmarshal. Process writes every pair into ShowTeamName.cacheNameMap before calling
 * ShowTeamName.flushName once, so the flush sees all the new names; result is not checked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace gnet
{
	public class ReturnMatchTeamName : GNET.IO.Protocol
	{
		public int result;
		public System.Collections.Generic.Dictionary<string, string> teamname;

		public ReturnMatchTeamName()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;
			teamname = new System.Collections.Generic.Dictionary<string, string>();
		}

		public ReturnMatchTeamName(int _result_, System.Collections.Generic.Dictionary<string, string> _teamname_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
            // A new dictionary is built from the argument, so the copy and the source can gain or
            // lose entries independently.
            teamname = new System.Collections.Generic.Dictionary<string, string>(_teamname_);
		}

		static ReturnMatchTeamName()
		{
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, new ReturnMatchTeamName());
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			Debug.LogWarning("!!! ReturnMatchTeamName");
			foreach (string id in teamname.Keys) {
				// The indexer overwrites an id already in the cache instead of throwing, so a
				// later message replaces earlier names.
				ShowTeamName.cacheNameMap[id] = teamname[id];
				Debug.LogWarning("!!id = " + id + " name = " + teamname[id]);		
			}
			ShowTeamName.flushName();
		}

		public static readonly int PROTOCOL_TYPE =  131273;

		public static readonly int PROTOCOL_SIZE =  65535;

		public static readonly int PROTOCOL_PRIO =  1;

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
            return new ReturnMatchTeamName(result, teamname);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
            _os_.marshal(teamname.Count);
            foreach (System.Collections.Generic.KeyValuePair<string,string> _v_ in teamname)
			{
				_os_.marshal(_v_.Key, "UTF-8");
				_os_.marshal(_v_.Value, "UTF-8");
			}
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				string _k_ = _os_.unmarshal_String("UTF-8");
				string _v_ = _os_.unmarshal_String("UTF-8");
                // Dictionary.Add throws ArgumentException if the stream holds the same key twice,
                // and entries are added to whatever the dictionary already holds.
                teamname.Add(_k_, _v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType() == typeof(ReturnMatchTeamName))
			{
				ReturnMatchTeamName _o_ = (ReturnMatchTeamName)_o1_;
				if (result != _o_.result) return false;
                if (!GNET.Common.Beans.Same(teamname, _o_.teamname)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
            _h_ += GNET.Common.Beans.Hash(teamname);
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(result).Append(",");
            // Appending the dictionary yields its type name, not its pairs, so the output shows no
            // team names.
            _s_.Append(teamname).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
