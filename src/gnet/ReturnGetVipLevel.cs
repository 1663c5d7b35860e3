/*
 * Carries a VIP level and a gem count, and refreshes the VIP display on the main panel. Process
 * checks no result code. It copies gemnum into GameUser.Instance.vipExp, then calls flushVipLevel
 * on the ToVIPPanel found under left/vip.
 */
using System;
using UnityEngine;
using GNET.IO;

namespace gnet
{
    public class ReturnGetVipLevel : GNET.IO.Protocol
    {
        public readonly static int PROTOCOL_TYPE = 131169;
        public readonly static int PROTOCOL_SIZE = 65535;

        public readonly static int PROTOCOL_PRIO = 1;

        //vip等级和充值钻石数量
        public int level;
        public int gemnum;

        public ReturnGetVipLevel() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.level = (int)0;
            this.gemnum = (int)0;
        }

        public ReturnGetVipLevel(int _level_, int _gemnum_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.level = _level_;
            this.gemnum = _gemnum_;
        }

        static ReturnGetVipLevel()
        {
            ReturnGetVipLevel instance = new ReturnGetVipLevel();
            Register(PROTOCOL_TYPE, instance);
        }

        public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false);
            // vipExp is set before the refresh below, so flushVipLevel sees the new value.
            GameUser.Instance.vipExp = gemnum;
            // Flush VIP LEVEL info
            GameStart.mainPanel.transform.Find("left/vip").GetComponent<ToVIPPanel>().flushVipLevel();
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override object Clone()
        {
            return new ReturnGetVipLevel(level, gemnum);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // level is written first, then gemnum; unmarshal reads them in the same order.
            _os_.marshal(level);
            _os_.marshal(gemnum);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            level = _os_.unmarshal_int();
            gemnum = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires an exact type match, so an instance of a subclass never compares equal.
            if (_o1_.GetType().Equals(typeof(ReturnGetVipLevel)))
            {
                ReturnGetVipLevel _o_ = (ReturnGetVipLevel)_o1_;
                if (level != _o_.level) return false;
                if (gemnum != _o_.gemnum) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A plain sum: level 2 with gemnum 300 hashes to 302.
            int _h_ = 0;
            _h_ += (int)level;
            _h_ += (int)gemnum;
            return _h_;
        }

        public override String ToString()
        {
            // level 2 and gemnum 300 print as "(2,300,)".
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(level).Append(",");
            _sb_.Append(gemnum).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

    }
}
