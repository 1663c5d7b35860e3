/*
 * Carries gem and gold amounts plus a result code. On 50000, Process passes the gem amount negated
 * to FlushGem and the gold amount to FlushMoney; any other result shows the code's text. Unlike
 * the other replies here, result is the last field on the wire. marshal and unmarshal follow the
 * order gem, gold, result.
 */
using System;
using UnityEngine;
using GNET.IO;

namespace gnet
{
    public class ReturnGoldGem : GNET.IO.Protocol
    {
        public readonly static int PROTOCOL_TYPE = 131129;
        public readonly static int PROTOCOL_SIZE = 65535;

        public readonly static int PROTOCOL_PRIO = 1;

        public int gem;
        public int gold;
        public int result;

        public ReturnGoldGem() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.gem = (int)0;
            this.gold = (int)0;
            this.result = (int)0;
        }

        public ReturnGoldGem(int _gem_, int _gold_, int _result_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.gem = _gem_;
            this.gold = _gold_;
            this.result = _result_;
        }

        static ReturnGoldGem()
        {
            ReturnGoldGem instance = new ReturnGoldGem();
            Register(PROTOCOL_TYPE, instance);
        }

        public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false);
            if (result == 50000)
            {
                // 0-gem negates the amount, so gem 10 becomes FlushGem(-10); int.MinValue negates
                // to itself under unchecked arithmetic.
                GameUser.Instance.FlushGem(0-gem);
                // gold is passed unchanged, so gold 500 becomes FlushMoney(500).
                GameUser.Instance.FlushMoney(gold);
            }
            else
            {
                // On failure neither balance is changed.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override object Clone()
        {
            return new ReturnGoldGem(gem, gold, result);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // result goes last, after gem and gold; unmarshal must read in this order or the
            // fields swap.
            _os_.marshal(gem);
            _os_.marshal(gold);
            _os_.marshal(result);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            gem = _os_.unmarshal_int();
            gold = _os_.unmarshal_int();
            result = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires an exact type match, so an instance of a subclass never compares equal.
            if (_o1_.GetType().Equals(typeof(ReturnGoldGem)))
            {
                ReturnGoldGem _o_ = (ReturnGoldGem)_o1_;
                if (gem != _o_.gem) return false;
                if (gold != _o_.gold) return false;
                if (result != _o_.result) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A plain sum: gem 10, gold 500 and result 50000 hash to 50510.
            int _h_ = 0;
            _h_ += (int)gem;
            _h_ += (int)gold;
            _h_ += (int)result;
            return _h_;
        }

        public override String ToString()
        {
            // gem 10, gold 500 and result 50000 print as "(10,500,50000,)".
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(gem).Append(",");
            _sb_.Append(gold).Append(",");
            _sb_.Append(result).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

    }
}
