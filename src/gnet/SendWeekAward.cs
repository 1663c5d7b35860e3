/*
 * Carries a week award notice: a map id, a rank and an award string, sent on the wire as two ints
 * and then a UTF-8 string. Process opens weekAwardPanel as a dialog and then sends it Flush with
 * this message, so the panel reads the three fields from the message itself.
 */
using UnityEngine;

namespace gnet
{
    public class SendWeekAward : GNET.IO.Protocol
	{
        public static readonly int PROTOCOL_TYPE = 131139;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        static SendWeekAward()
        {
            SendWeekAward p = new SendWeekAward();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, p);
        }
        public int mapid;
        public int rank;
        public string award;
        public SendWeekAward() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            mapid = 0;
            rank = 0;
            award = string.Empty;
        }

        public SendWeekAward( int _mapid_, int _rank_, string _award_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            mapid = _mapid_;
            rank = _rank_;
            // string.Copy throws on null, so award must be non-null. Equals, GetHashCode and
            // ToString all call members on it.
            award = string.Copy(_award_);
        }

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            // The dialog is opened before Flush is sent, so the panel receives its data after
            // TransmitDlg has run.
            GameStart.TransmitDlg(GameStart.weekAwardPanel);
            GameStart.weekAwardPanel.SendMessage("Flush",this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // The copy carries the same map, rank and award values.
            return new SendWeekAward(mapid, rank, award);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            _os_.marshal(mapid);
            _os_.marshal(rank);
            // UTF-8 is used on both sides, in marshal and unmarshal alike.
            _os_.marshal(award, "UTF-8");
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            mapid = _os_.unmarshal_int();
            rank = _os_.unmarshal_int();
            award = _os_.unmarshal_String("UTF-8");
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
                return true;
            if (_o1_ == null)
                return false;
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(SendWeekAward)))
            {
                SendWeekAward _o_ = (SendWeekAward)_o1_;
                if (mapid != _o_.mapid) return false;
                if (rank != _o_.rank) return false;
                if (!award.Equals(_o_.award)) return false;
                return true;
            }
            return false; 
        }

        public override int GetHashCode() 
        {
            int _h_ = 0;
            _h_ += mapid;
            _h_ += rank;
            // The hash is a wrapping sum. For example, mapid 3 and rank 1 give 4 plus the award's
            // hash.
            _h_ += award.GetHashCode();
            return _h_;
        }

        public override System.String ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            _s_.Append(mapid).Append(",");
            _s_.Append(rank).Append(",");
            // The award appears only as "T" plus its length, so "gold" prints as T4.
            _s_.Append("T").Append(award.Length).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
