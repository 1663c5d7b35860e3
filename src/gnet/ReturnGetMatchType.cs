/*
 * Carries the server's reply to a match-type request: result, matchtype, a list of MatchUser,
 * tickets and a float score. Process logs matchtype. On result 50000 it hands itself to the
 * StartRGMatch component under ziyuantab and calls startRGM, charging gems when tickets is zero or
 * less. Whatever the result, it then sets the static StartRGMatch.returnGetRGType flag to true.
 * Wire order is result, matchtype, count, each MatchUser, tickets, score.
 */
using System;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 消息大小 <=   65536
    public class ReturnGetMatchType : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131242;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
        public int matchtype;// TYPE_INT
        public List<MatchUser> matchlist;// TYPE_ARRAYLIST,TYPE_BEAN
        public int tickets;// TYPE_INT
        public float score;// TYPE_FLOAT
        public ReturnGetMatchType()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            matchtype = 0;
            matchlist = new List<MatchUser>();
            tickets = 0;
            score = 0;
        }
        public ReturnGetMatchType(int _result_, int _matchtype_, List<MatchUser> _matchlist_, int _tickets_, float _score_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            matchtype = _matchtype_;
            // Copies the list into a new List. The MatchUser objects are shared, and the scalar
            // fields are taken as given.
            matchlist = new List<MatchUser>(_matchlist_);
            tickets = _tickets_;
            score = _score_;
        }
        static ReturnGetMatchType()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetMatchType psm_ReturnGetMatchType = new ReturnGetMatchType();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetMatchType);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
            MainStart.Loading(false,0);
			// Logged at error level on every reply, before result is checked.
			UnityEngine.Debug.LogError("设置比赛类型:"+matchtype);
            if (result == 50000)
            {
                StartRGMatch star = FuckUtils.FetchControl<StartRGMatch>(GameStart.CDMPanel.transform, "ziyuantab");
                // rgmt is assigned before startRGM is called, so the component already holds this
                // message when that call begins.
                star.rgmt = this;
                star.startRGM();
                // With tickets at 0 or below, the GameUser ticketsBuyGem value is negated and
                // passed to FlushGem. For example, ticketsBuyGem 20 gives FlushGem(-20).
                if (tickets <= 0)
                {

                    int money = Singleton<GameUser>.Instance.ticketsBuyGem;
                    Singleton<GameUser>.Instance.FlushGem(-money);

                }


            }
            else {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }

            // Sits after both branches, so the flag is raised for success and error replies alike.
            StartRGMatch.returnGetRGType = true;
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // ----------克隆复制----------
            return new ReturnGetMatchType(result, matchtype, matchlist, tickets, score);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            _os_.marshal(matchtype);
            _os_.marshal(matchlist.Count);
            foreach (MatchUser ele in matchlist) {
                _os_.marshal(ele);
            }
            _os_.marshal(tickets);
            // score is written last as a float, and unmarshal reads it with unmarshal_float in the
            // same position.
            _os_.marshal(score);
            // ==============STANDARD_MARSHAL===============
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // ----------解包----------
            // ==============STANDARD_UNMARSHAL===============
            result = _os_.unmarshal_int();
            matchtype = _os_.unmarshal_int();
            // Reads the count, then appends that many MatchUser entries. tickets and score are
            // read only after the list, so their position depends on every entry being decoded in
            // full.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
            {
                MatchUser ele = new MatchUser();
                ele.unmarshal(_os_);
                matchlist.Add(ele);
            }
            tickets = _os_.unmarshal_int();
            score = _os_.unmarshal_float();
            // ==============STANDARD_UNMARSHAL===============
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            // ----------_equals方法----------
            // ==============STANDARD_EQUALS===============
            if (_o1_ == this)
                return true;
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetMatchType)))
            {
                ReturnGetMatchType _o_ = (ReturnGetMatchType)_o1_;
                if (result != _o_.result)
                    return false;
                if (matchtype != _o_.matchtype)
                    return false;
                if (!Beans.Same(matchlist, _o_.matchlist))
                    return false;
                if (tickets != _o_.tickets)
                    return false;
                // Compared with !=, so a NaN score makes two distinct instances unequal even when
                // their bits match.
                if (score != _o_.score)
                    return false;
                return true;
            }
            // ==============STANDARD_EQUALS===============
            return false;
        }

        public override int GetHashCode()
        {
            // ----------_Code___方法----------
            int _h_ = 0;
            _h_ += result;
            _h_ += matchtype;
            _h_ += Beans.Hash(matchlist);
            _h_ += tickets;
            // Reinterprets the float's four bytes as an int so that its bit pattern feeds the sum.
            // For example, 1.0f contributes 1065353216.
            _h_ += BitConverter.ToInt32(BitConverter.GetBytes(score), 0);
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("(");
            sb.Append(result).Append(",");
            sb.Append(matchtype).Append(",");
            sb.Append(matchlist).Append(",");
            sb.Append(tickets).Append(",");
            // The float is appended using the current culture's number format.
            sb.Append(score).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
