/*
 * Carries the team's member list and, on result 50000, rebuilds the CDMPanel member grid and
 * refreshes the displayed team names. Process hands the list to MyTeamListGrid and calls
 * buildGrid. It then maps each member's nickname to the team name in ShowTeamName.cacheNameMap
 * before calling flushName. The team name comes from GameUser.Instance.myTeamInfo, which
 * ReturnGetTeamInfo sets, so that reply has to have stored a team first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GNET.IO;

namespace gnet
{
    public class ReturnGetTeamMemList : GNET.IO.Protocol
    {
        public readonly static int PROTOCOL_TYPE = 131220;
        public readonly static int PROTOCOL_SIZE = 65535;

        public readonly static int PROTOCOL_PRIO = 1;

        public int result;
        public List<TeamMem> list;

        public ReturnGetTeamMemList() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = (int)0;
            this.list = new List<TeamMem>();
        }

        /// <summary>
        /// Builds a new list from the argument; the TeamMem objects themselves are shared, and a
        /// null list throws ArgumentNullException.
        /// </summary>
        public ReturnGetTeamMemList(int _result_, List<TeamMem> _list_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = _result_;
            this.list = new List<TeamMem>(_list_);
        }

        static ReturnGetTeamMemList()
        {
            ReturnGetTeamMemList instance = new ReturnGetTeamMemList();
            Register(PROTOCOL_TYPE, instance);
        }

        public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false);
            if (result == 50000)
            {
                MyTeamListGrid teamGrid = GameStart.CDMPanel.GetComponent<MyTeamListGrid>();
                teamGrid.teamMemList = list;
                teamGrid.buildGrid();

                // Every member's nickname maps to the same team name; a repeated nickname just
                // overwrites the entry with the same value.
                foreach (TeamMem tmp in list)
                {
                    ShowTeamName.cacheNameMap[tmp.nickname] = GameUser.Instance.myTeamInfo.teamname;
                }
                // Runs once after the loop, when every name is already in the map.
                ShowTeamName.flushName();
            }
            else
            {
                // Any result other than 50000 leaves the grid untouched and only shows the code's
                // text.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override object Clone()
        {
            return new ReturnGetTeamMemList(result, list);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            _os_.marshal(result);
            // The count is written before the items; unmarshal reads it back to know how many
            // TeamMem entries follow.
            _os_.marshal(list.Count);
            foreach (TeamMem _v_ in list)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            // A count of zero or below adds nothing; entries are appended to the list the
            // constructor created.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
            {
                TeamMem _v_ = new TeamMem();
                _v_.unmarshal(_os_);
                list.Add(_v_);
            }
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires an exact type match, so an instance of a subclass never compares equal.
            if (_o1_.GetType().Equals(typeof(ReturnGetTeamMemList)))
            {
                ReturnGetTeamMemList _o_ = (ReturnGetTeamMemList)_o1_;
                if (result != _o_.result) return false;
                if (!GNET.Common.Beans.Same(list, _o_.list)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += (int)result;
            _h_ += GNET.Common.Beans.Hash(list);
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(result).Append(",");
            _sb_.Append(list).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

    }
}
