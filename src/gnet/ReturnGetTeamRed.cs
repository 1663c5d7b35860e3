/*
 * Carries a single count and uses it to show or hide the red mark on the CDMPanel's shenqing
 * button. Process turns the mark on for any positive count and off for zero or a negative one.
 * Each reply therefore sets the mark outright instead of toggling it. The count is the only field
 * on the wire.
 */
using System;
using UnityEngine;
using GNET.IO;

namespace gnet
{
    public class ReturnGetTeamRed : GNET.IO.Protocol
    {
        public readonly static int PROTOCOL_TYPE = 131232;
        public readonly static int PROTOCOL_SIZE = 65535;

        public readonly static int PROTOCOL_PRIO = 1;

        public int counts;

        public ReturnGetTeamRed() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.counts = (int)0;
        }

        public ReturnGetTeamRed(int _counts_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.counts = _counts_;
        }

        static ReturnGetTeamRed()
        {
            ReturnGetTeamRed instance = new ReturnGetTeamRed();
            Register(PROTOCOL_TYPE, instance);
        }

        public override void Process(Manager manager, Session session)
        {
            // counts 3 shows the mark; 0 or -1 hides it. Both branches look up the same child
            // path, so renaming that child in the scene must be matched in both places.
            if (counts > 0)
            {
                NGUITools.SetActive(GameStart.CDMPanel.transform.Find("buttonlist/shenqing/redmark").gameObject, true); 
            }
            else
            {
                NGUITools.SetActive(GameStart.CDMPanel.transform.Find("buttonlist/shenqing/redmark").gameObject, false); 
            }
            
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override object Clone()
        {
            return new ReturnGetTeamRed(counts);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // The single int written here is all that unmarshal reads back.
            _os_.marshal(counts);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            counts = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires an exact type match, so an instance of a subclass never compares equal.
            if (_o1_.GetType().Equals(typeof(ReturnGetTeamRed)))
            {
                ReturnGetTeamRed _o_ = (ReturnGetTeamRed)_o1_;
                if (counts != _o_.counts) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash is just the count itself.
            int _h_ = 0;
            _h_ += (int)counts;
            return _h_;
        }

        public override String ToString()
        {
            // A count of 3 prints as "(3,)", with the trailing comma kept.
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(counts).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

    }
}
