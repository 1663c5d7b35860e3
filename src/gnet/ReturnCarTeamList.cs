/*
 * Decodes a team list reply and fills one of three team grids with it. On the wire come result,
 * gettype, then a count followed by that many TeamInfo entries. On 50000, gettype 1 merges teams
 * into AddTeamGrid's shared list. gettype 2 and 3 replace the list of VagueTeamGrid or
 * WaitAddTeamGrid with this message's list. Each case then rebuilds its grid, and any other
 * gettype does nothing. Codes other than 50000 show their error text after the loading indicator
 * is cleared.
 */
namespace gnet
{
	using System;
	using GNET.IO;
	using GNET.Common;
	using System.Collections.Generic;
	using System.Text;

	public class ReturnCarTeamList : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131212;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;
		public int gettype;
		public List<TeamInfo> teamlist;
		
		static ReturnCarTeamList()
		{
			ReturnCarTeamList instance = new ReturnCarTeamList();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public ReturnCarTeamList() 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.gettype = 0;
			this.teamlist = new List<TeamInfo>();
		}

		public ReturnCarTeamList(int _result_, int _gettype_, List<TeamInfo> _teamlist_) 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.gettype = _gettype_;
			this.teamlist = new List<TeamInfo>(_teamlist_);
		}

		public override void Process(Manager manager, Session session)
		{
			MainStart.Loading(false, 0);
			
			if (result == 50000)
			{
				switch (gettype)
				{
				case 1:
					// Types 1 and 2 look up different components under the same jiaruchedui child
					// of the team panel.
					AddTeamGrid buildJAT = FuckUtils.FetchControl<AddTeamGrid>(GameStart.cheduiPanel.transform, "jiaruchedui");
					 
					foreach(TeamInfo ti in teamlist)
					{
						// Skips teams the shared list already holds according to Contains, so a
						// repeated page adds no duplicates.
						if(!AddTeamGrid.TeamInfoList.Contains(ti))
						{
							AddTeamGrid.TeamInfoList.AddLast(ti);
						}
					}
					// Records the size of the received batch, duplicates included. For example, 10
					// entries of which 3 were already listed still store 10.
					buildJAT.lastTeamInfoCount = teamlist.Count;
					buildJAT.buildGrid();
					break;
				case 2:
					VagueTeamGrid buildVT = FuckUtils.FetchControl<VagueTeamGrid>(GameStart.cheduiPanel.transform, "jiaruchedui");
					// Assigns this message's list itself, not a copy, so the grid's static list
					// and teamlist become the same object.
					VagueTeamGrid.TeamInfoList = teamlist;
					buildVT.buildGrid();
					break;
				case 3:
					WaitAddTeamGrid buildWAT = FuckUtils.FetchControl<WaitAddTeamGrid>(GameStart.cheduiPanel.transform, "daichuli");
					WaitAddTeamGrid.TeamInfoList = teamlist;
					buildWAT.buildGrid();
					break;
			}
			
			}
			else
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new ReturnCarTeamList(result, gettype, teamlist);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.gettype);
			_os_.marshal(this.teamlist.Count);
			foreach (TeamInfo _v_ in this.teamlist)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			gettype = _os_.unmarshal_int();
			// Appends after any entries already present. A count of zero or less reads nothing.
			for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				TeamInfo _v_ = new TeamInfo();
				_v_.unmarshal(_os_);
				teamlist.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnCarTeamList)))
			{
				ReturnCarTeamList _o_ = (ReturnCarTeamList)_o1_;
				if (result != _o_.result) return false;
				if (gettype != _o_.gettype) return false;
				if (!Beans.Same(teamlist, _o_.teamlist)) return false;
				return true;
			} 
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _hc = 0;
			_hc += result;
			_hc += gettype;
			_hc += Beans.Hash(teamlist);
			return _hc;
		}

		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(gettype).Append(",");
			_sb_.Append(teamlist).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
