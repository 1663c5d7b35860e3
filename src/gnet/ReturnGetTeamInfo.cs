/*
 * Carries the server's reply with one team's details, its member list and its notice, and applies
 * it to the client's team state. unmarshal fills the fields in wire order. Process then reads
 * result and either keeps this object as GameUser's current team info with the matching member
 * entry, or clears both and reports a message. Every path ends by refreshing the "chedui" ToTeam
 * control. ReturnGetTeamMemList later reads the team name from the object stored here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GNET.IO;

namespace gnet
{
    public class ReturnGetTeamInfo : GNET.IO.Protocol
    {
        public readonly static int PROTOCOL_TYPE = 131218;
        public readonly static int PROTOCOL_SIZE = 65535;

        public readonly static int PROTOCOL_PRIO = 1;

        public int result;
        public int gettype;

        public int teamid;
        public String teamname;
        public String teamimage;

        public int teamlevel;
        public int teammember;
        public int teammax;
        /// <summary>
        /// Members in wire order; the parameterless constructor starts it empty, and unmarshal
        /// appends to whatever it already holds.
        /// </summary>
        public List<TeamMem> list;
        public String team_notice;

        public ReturnGetTeamInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = (int)0;
            this.gettype = (int)0;
            this.teamid = (int)0;
            this.teamname = string.Empty;
            this.teamimage = string.Empty;
            this.teamlevel = (int)0;
            this.teammember = (int)0;
            this.teammax = (int)0;
            this.list = new List<TeamMem>();
            this.team_notice = string.Empty;
        }

        /// <summary>
        /// Copies the strings and builds a new list holding the same TeamMem objects, so later adds
        /// or removes don't touch the caller's list; a null string or list throws
        /// ArgumentNullException from string.Copy or the List constructor.
        /// </summary>
        public ReturnGetTeamInfo(int _result_, int _gettype_, int _teamid_, String _teamname_, String _teamimage_, int _teamlevel_, int _teammember_, int _teammax_, List<TeamMem> _list_, String _team_notice_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = _result_;
            this.gettype = _gettype_;
            this.teamid = _teamid_;
            this.teamname = string.Copy(_teamname_);
            this.teamimage = string.Copy(_teamimage_);
            this.teamlevel = _teamlevel_;
            this.teammember = _teammember_;
            this.teammax = _teammax_;
            this.list = new List<TeamMem>(_list_);
            this.team_notice = string.Copy(_team_notice_);
        }

        /// <summary>
        /// Runs once, before the type is first used; static field initializers run before this
        /// body, so PROTOCOL_TYPE, PROTOCOL_SIZE and PROTOCOL_PRIO are already set when the default
        /// instance is built and handed to Register under PROTOCOL_TYPE.
        /// </summary>
        static ReturnGetTeamInfo()
        {
            ReturnGetTeamInfo instance = new ReturnGetTeamInfo();
            Register(PROTOCOL_TYPE, instance);
        }

        public override void Process(Manager manager, Session session)
        {
            // Called before any branch, so it happens whether the reply reports a failure or not.
            MainStart.Loading(false);
            Debug.LogError("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!team +" + result);
            // 50000 and 70020 both keep the team data; 70020 also shows its code text before the
            // data is stored.
            if (result == 50000 || result == 70020)
            {
                if (result == 70020)
                {
                    MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
                }
                // Stores this reply object itself, so later readers see these fields until another
                // reply replaces or clears it.
                GameUser.Instance.myTeamInfo = this;
                bool find = false;
                // The loop doesn't break, so if several entries share the local user's id, the
                // last one becomes myTeamMem.
                foreach (TeamMem tmp in list)
                {                    
                    if (tmp.uid == GameUser.Instance.m_br.id)
                    {
                        GameUser.Instance.myTeamMem = tmp;
                        find = true;
                    }
                    ShowTeamName.cacheNameMap[GameUser.Instance.m_br.nickname] = GameUser.Instance.myTeamInfo.teamname;
                }
                // An empty list, or one without the local user's id, undoes the store above and
                // shows NOTTEAM's text even though the result was 50000 or 70020.
                if (!find)
                {
                    GameUser.Instance.myTeamMem = null;
                    GameUser.Instance.myTeamInfo = null;
                    MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NOTTEAM));
                }           
            }
            else if (result == ERROR_CODE.NOTTEAM)
            {
                // A NOTTEAM result clears the team state without showing any message, unlike the
                // 70019 and fallback branches.
                GameUser.Instance.myTeamMem = null; 
                GameUser.Instance.myTeamInfo = null;   
            }
            else if (result == 70019)
            {
                // 70019 shows its text before clearing; the fallback below does the same two steps
                // in the other order.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
                GameUser.Instance.myTeamMem = null;
                GameUser.Instance.myTeamInfo = null;
            }
            else
            {
                GameUser.Instance.myTeamMem = null;
                GameUser.Instance.myTeamInfo = null;
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }
            // Runs after every branch, so the control refreshes from whichever state was just set,
            // including null.
            GameStart.haoyouCheduiPanel.transform.FetchControl<ToTeam>("chedui").toTeam();            
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override object Clone()
        {
            // Goes through the copying constructor, so the clone gets its own list but shares the
            // TeamMem elements.
            return new ReturnGetTeamInfo(result, gettype, teamid, teamname, teamimage, teamlevel, teammember, teammax, list, team_notice);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // The order here must match unmarshal exactly: three ints, two UTF-8 strings, three
            // ints, a count followed by each TeamMem, then the notice.
            _os_.marshal(result);
            _os_.marshal(gettype);
            _os_.marshal(teamid);
            _os_.marshal(teamname, "UTF-8");
            _os_.marshal(teamimage, "UTF-8");
            _os_.marshal(teamlevel);
            _os_.marshal(teammember);
            _os_.marshal(teammax);
            _os_.marshal(list.Count);
            foreach (TeamMem _v_ in list)
            {
                _os_.marshal(_v_);
            }
            _os_.marshal(team_notice, "UTF-8");
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            gettype = _os_.unmarshal_int();
            teamid = _os_.unmarshal_int();
            teamname = _os_.unmarshal_String("UTF-8");
            teamimage = _os_.unmarshal_String("UTF-8");
            teamlevel = _os_.unmarshal_int();
            teammember = _os_.unmarshal_int();
            teammax = _os_.unmarshal_int();
            // The count read first drives the loop; a count of zero or below adds nothing.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
            {
                TeamMem _v_ = new TeamMem();
                _v_.unmarshal(_os_);
                list.Add(_v_);
            }
            team_notice = _os_.unmarshal_String("UTF-8");
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires an exact type match, so an instance of a subclass never compares equal.
            if (_o1_.GetType().Equals(typeof(ReturnGetTeamInfo)))
            {
                ReturnGetTeamInfo _o_ = (ReturnGetTeamInfo)_o1_;
                if (result != _o_.result) return false;
                if (gettype != _o_.gettype) return false;
                if (teamid != _o_.teamid) return false;
                if (!teamname.Equals(_o_.teamname)) return false;
                if (!teamimage.Equals(_o_.teamimage)) return false;
                if (teamlevel != _o_.teamlevel) return false;
                if (teammember != _o_.teammember) return false;
                if (teammax != _o_.teammax) return false;
                if (!GNET.Common.Beans.Same(list, _o_.list)) return false;
                if (!team_notice.Equals(_o_.team_notice)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Sums the fields with int arithmetic that wraps on overflow under the default
            // unchecked context.
            int _h_ = 0;
            _h_ += (int)result;
            _h_ += (int)gettype;
            _h_ += (int)teamid;
            _h_ += teamname.GetHashCode();
            _h_ += teamimage.GetHashCode();
            _h_ += (int)teamlevel;
            _h_ += (int)teammember;
            _h_ += (int)teammax;
            _h_ += GNET.Common.Beans.Hash(list);
            _h_ += team_notice.GetHashCode();
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(result).Append(",");
            _sb_.Append(gettype).Append(",");
            _sb_.Append(teamid).Append(",");
            // Strings appear as T plus their length rather than their text; a 5-character team
            // name prints T5. The list prints whatever List's ToString returns, which is its type
            // name.
            _sb_.Append("T").Append(teamname.Length).Append(",");
            _sb_.Append("T").Append(teamimage.Length).Append(",");
            _sb_.Append(teamlevel).Append(",");
            _sb_.Append(teammember).Append(",");
            _sb_.Append(teammax).Append(",");
            _sb_.Append(list).Append(",");
            _sb_.Append("T").Append(team_notice.Length).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

    }
}
