/*
 * Carries the team's level and team points and, when result is 50000, shows them on the CDMPanel
 * level bar. Process looks up the level's maxExp in TeamLevelExpDB. It either fills the bar and
 * writes MAX, or sets the bar to the fraction of points earned and writes points/max. Any other
 * result changes nothing. marshal and unmarshal move the three ints in the same order.
 */
using System;
using UnityEngine;
using GNET.IO;

namespace gnet
{
    public class ReturnGetTeamLv : GNET.IO.Protocol
    {
        public readonly static int PROTOCOL_TYPE = 131260;
        public readonly static int PROTOCOL_SIZE = 65535;

        public readonly static int PROTOCOL_PRIO = 1;

        public int result;
        public int teamlv;
        public int teamtp;

        public ReturnGetTeamLv() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = (int)0;
            this.teamlv = (int)0;
            this.teamtp = (int)0;
        }

        public ReturnGetTeamLv(int _result_, int _teamlv_, int _teamtp_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = _result_;
            this.teamlv = _teamlv_;
            this.teamtp = _teamtp_;
        }

        static ReturnGetTeamLv()
        {
            ReturnGetTeamLv instance = new ReturnGetTeamLv();
            Register(PROTOCOL_TYPE, instance);
        }

        public override void Process(Manager manager, Session session)
        {
			// The else branch below is empty, so any other result leaves the bar and labels as
			// they were and shows no message.
			if (result == 50000)
            {
                GameStart.CDMPanel.transform.FetchControl<UILabel>("cheduiinfo/cheduilv/lv").text = teamlv + "";
                // At or above maxExp the bar is pinned full; with a maxExp of 0, any nonnegative
                // teamtp lands here, so the division below is never reached with a zero divisor
                // for such values.
                if (teamtp >= TeamLevelExpDB.Get(teamlv).maxExp)
                {
                    GameStart.CDMPanel.transform.FetchControl<UISlider>("cheduiinfo/cheduilv").value = 1;
                    GameStart.CDMPanel.transform.FetchControl<UILabel>("cheduiinfo/cheduilv/exp").text = "MAX";
                }
                else
                {
                    // The 1.0f makes the division floating point. teamtp 30 with maxExp 120 gives
                    // 0.25 and the label 30/120, where integer division would give 0.
                    GameStart.CDMPanel.transform.FetchControl<UISlider>("cheduiinfo/cheduilv").value = 1.0f * teamtp / TeamLevelExpDB.Get(teamlv).maxExp;
                    GameStart.CDMPanel.transform.FetchControl<UILabel>("cheduiinfo/cheduilv/exp").text = teamtp + "/" + TeamLevelExpDB.Get(teamlv).maxExp;
                }
            }
            else
            {
                
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override object Clone()
        {
            return new ReturnGetTeamLv(result, teamlv, teamtp);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // The order result, teamlv, teamtp must match unmarshal.
            _os_.marshal(result);
            _os_.marshal(teamlv);
            _os_.marshal(teamtp);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            teamlv = _os_.unmarshal_int();
            teamtp = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires an exact type match, so an instance of a subclass never compares equal.
            if (_o1_.GetType().Equals(typeof(ReturnGetTeamLv)))
            {
                ReturnGetTeamLv _o_ = (ReturnGetTeamLv)_o1_;
                if (result != _o_.result) return false;
                if (teamlv != _o_.teamlv) return false;
                if (teamtp != _o_.teamtp) return false;
               
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A plain sum, so field values (1,2,3) and (3,2,1) both hash to 6.
            int _h_ = 0;
            _h_ += (int)result;
            _h_ += (int)teamlv;
            _h_ += (int)teamtp;
            return _h_;
        }

        public override String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(result).Append(",");
            _sb_.Append(teamlv).Append(",");
            _sb_.Append(teamtp).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

    }
}
