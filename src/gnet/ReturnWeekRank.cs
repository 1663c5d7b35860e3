/*
 * Carries weekly rank data for one map: a map id, a CP cap, an int-to-float record map and a list
 * of Rank beans. On the wire this is two ints, then a count and key/float pairs, then a count and
 * that many Rank beans. Process repackages the fields as a ReturnDailyRankInfo and sends it
 * through the panel's setDailyUI handler, so weekly results reuse the daily display path. It then
 * hides the loading overlay and logs the map id and cap.
 */
namespace gnet
{
    public class ReturnWeekRank : GNET.IO.Protocol
	{
        public static readonly int PROTOCOL_TYPE = 131138;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        static ReturnWeekRank()
        {
            ReturnWeekRank p = new ReturnWeekRank();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, p);
        }
        public int mapid;
        public int maxcp;
        public System.Collections.Generic.Dictionary<int, float> records;
        public System.Collections.Generic.List<Rank> ranks;
        public ReturnWeekRank() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            mapid = 0;
            maxcp = 0;
            records = new System.Collections.Generic.Dictionary<int, float>();
            ranks = new System.Collections.Generic.List<Rank>();
        }

        public ReturnWeekRank( int _mapid_, int _maxcp_, System.Collections.Generic.Dictionary<int, float> _records_, System.Collections.Generic.List<Rank> _ranks_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            mapid = _mapid_;
            maxcp = _maxcp_;
            // New collections are built so that adding or removing entries in the caller's map or
            // list does not change this message.
            records = new System.Collections.Generic.Dictionary<int, float>(_records_);
            ranks = new System.Collections.Generic.List<Rank>(_ranks_);
        }

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            // The panel is filled before the loading overlay is hidden, so the overlay covers the
            // update. The panel reads the daily form: the week's CP cap is its CP condition.
            GameStart.risaiPanel.SendMessage("setDailyUI",new ReturnDailyRankInfo(mapid, (int)RisaitiaojianType.DAILY_RANK_CP, maxcp, records, ranks));
            MainStart.Loading(false);
            // The log runs after the panel update and overlay change, so it records values that
            // have already been displayed.
            UnityEngine.Debug.Log("_______________________maxcp:" + maxcp + "__mapid" + mapid);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // The copy goes through the constructor, so it gets its own collection instances.
            return new ReturnWeekRank(mapid, maxcp, records, ranks);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            _os_.marshal(mapid);
            _os_.marshal(maxcp);
            // Each collection is written as a count followed by its elements. unmarshal depends on
            // this prefix to know where the records end and the ranks begin.
            _os_.marshal(records.Count);
            foreach (System.Collections.Generic.KeyValuePair<int, float> _e_ in records)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            _os_.marshal(ranks.Count);
            foreach (Rank _v_ in ranks)
            {
                _os_.marshal(_v_);
            }
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            mapid = _os_.unmarshal_int();
            maxcp = _os_.unmarshal_int();
            {
            	// The loop reads size key/float pairs, and a count of 0 or less reads none. Add
            	// throws on a duplicate key and appends to existing entries.
            	int size = _os_.unmarshal_int();
            	for (;size > 0;--size)
            	{
            		int _k_ = _os_.unmarshal_int();
            		float _v_ = _os_.unmarshal_float();
            		records.Add(_k_, _v_);
            	}
            }
            {
            	// The rank count is read only after all record pairs are consumed, which matches
            	// the write order.
            	int size = _os_.unmarshal_int();
            	for (;size > 0;--size)
            	{
            		// A new Rank is created for each element and filled in place from the stream.
            		Rank _v_ = new Rank();
            		_v_.unmarshal(_os_);
            		ranks.Add(_v_);
            	}
            }
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
                return true;
            if (_o1_ == null)
                return false;
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnWeekRank)))
            {
                ReturnWeekRank _o_ = (ReturnWeekRank)_o1_;
                if (mapid != _o_.mapid) return false;
                if (maxcp != _o_.maxcp) return false;
                // Beans.Same handles both collections, and the int fields are compared first.
                if (!GNET.Common.Beans.Same(records, _o_.records)) return false;
                if (!GNET.Common.Beans.Same(ranks, _o_.ranks)) return false;
                return true;
            }
            return false; 
        }

        public override int GetHashCode() 
        {
            int _h_ = 0;
            _h_ += mapid;
            _h_ += maxcp;
            // The two collection hashes are added to the int sum, and the total wraps on overflow.
            _h_ += GNET.Common.Beans.Hash(records);
            _h_ += GNET.Common.Beans.Hash(ranks);
            return _h_;
        }

        public override System.String ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            _s_.Append(mapid).Append(",");
            _s_.Append(maxcp).Append(",");
            // Neither collection type overrides ToString, so these appends show type names rather
            // than contents.
            _s_.Append(records).Append(",");
            _s_.Append(ranks).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
