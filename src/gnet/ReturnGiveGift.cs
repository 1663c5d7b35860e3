/*
 * Carries the outcome of giving a gift. On result 50000 it logs, sends the ReturnGiveGift message
 * to the shejiaoPanel GameObject, and calls DailyHYDView.UpdateDaily with ST_DAILY_15 and 1.
 * Otherwise it logs and shows the code's text. Only result travels on the wire.
 */
using System;
using UnityEngine;
using GNET.IO;

namespace gnet
{
    public class ReturnGiveGift : GNET.IO.Protocol
    {
        public readonly static int PROTOCOL_TYPE = 786442;
        public readonly static int PROTOCOL_SIZE = 65535;

        public readonly static int PROTOCOL_PRIO = 1;

        public int result;

        public ReturnGiveGift() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = (int)0;
        }

        public ReturnGiveGift(int _result_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = _result_;
        }

        static ReturnGiveGift()
        {
            ReturnGiveGift instance = new ReturnGiveGift();
            Register(PROTOCOL_TYPE, instance);
        }

        public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false);
            if (result == 50000)
            {
                Debug.Log("GiveGift Success...");               
                // SendMessage calls a method named ReturnGiveGift on each MonoBehaviour of that
                // GameObject; with the default options, Unity logs an error if none has one.
                GameStart.shejiaoPanel.transform.SendMessage("ReturnGiveGift");                
                // Reached only on the 50000 branch, so a failed gift never reaches UpdateDaily.
                DailyHYDView.UpdateDaily(ST_type.ST_DAILY_15, 1);  
            }
            else
            {
                Debug.Log("GiveGift Failed...");
                // The failure path skips both the panel message and the daily update.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override object Clone()
        {
            return new ReturnGiveGift(result);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // The single int written here is all that unmarshal reads back.
            _os_.marshal(result);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires an exact type match, so an instance of a subclass never compares equal.
            if (_o1_.GetType().Equals(typeof(ReturnGiveGift)))
            {
                ReturnGiveGift _o_ = (ReturnGiveGift)_o1_;
                if (result != _o_.result) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            int _h_ = 0;
            _h_ += (int)result;
            return _h_;
        }

        public override String ToString()
        {
            // A result of 50000 prints as "(50000,)".
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(result).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

    }
}
