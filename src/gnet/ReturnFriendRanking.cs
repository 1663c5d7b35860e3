/*
 * Carries a ranking reply made of a map id and a list of Rank entries. unmarshal decodes the id,
 * an int count and that many Rank beans, mirroring marshal. Process clears the loading indicator
 * and hands the data to one of three panels, chosen by static request flags on paihangpanel and
 * EventPanel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnFriendRanking : Protocol
	{		
        public static readonly int PROTOCOL_TYPE = 786446;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;
		
		public int mapid;
		public List<Rank> ranks;

		/** For client to instantiate an object at random */
		public ReturnFriendRanking() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			mapid = 0;
			ranks = new List<Rank>();
		}
		
		/** Instantiate an object with specific entries */
		public ReturnFriendRanking(int _mapid_, List<Rank> _ranks_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			mapid = _mapid_;
			// new List copies the references, so later changes to _ranks_ do not reach this
			// instance, but the Rank objects themselves are shared.
			ranks = new List<Rank>(_ranks_);
		}

		static ReturnFriendRanking()
		{
			ReturnFriendRanking p = new ReturnFriendRanking();
			Protocol.Register(PROTOCOL_TYPE, p);
		}

		/** Process the protocol. This method is called when the protocol is received. */
		public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false, 0);
            UnityEngine.Debug.Log("ReturnFriendRanking...");
            // The paihangpanel flag is tested first, so if both flags are set it wins and the
            // EventPanel flag stays set for a later reply; only the flag that matched is cleared.
            // With neither flag set the data goes to the OnRisaiInit panel. All three receive
            // RANKING_DISTANCE as the ranking type.
            if (paihangpanel.phb_request)
            {
                paihangpanel.phb_request = false;
                GameStart.paimingPanel.GetComponent<paihangpanel>().FlushRank(mapid, ranks, (int)rankingtype.RANKING_DISTANCE);
            }
            else if (EventPanel.event_request)
            {
                EventPanel.event_request = false;
                GameStart.eventPanel.GetComponent<EventPanel>().FlushRank(mapid, ranks, (int)rankingtype.RANKING_DISTANCE);
            }
            else
            {
                GameStart.risaiPanel.GetComponent<OnRisaiInit>().FlushRank(mapid, ranks, (int)rankingtype.RANKING_DISTANCE);
            }
            
		}
		
		public override int getType()
		{ 
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
			return new ReturnFriendRanking(mapid,ranks);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(mapid);
			// The count goes before the entries so unmarshal knows how many Rank beans to read.
			_os_.marshal(ranks.Count);
			foreach(Rank _v_ in ranks)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			mapid = _os_.unmarshal_int();
			// A count of zero or below reads nothing; entries are appended to the current list,
			// which the default constructor leaves empty.
			for(int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_) {
				Rank v = new Rank();
				v.unmarshal(_os_);
				ranks.Add(v);
			}
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if(_o1_ == this) return true;
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnFriendRanking)))
			{
				ReturnFriendRanking _o_ = (ReturnFriendRanking)_o1_;
				if(mapid != _o_.mapid) return false;
				if(!Beans.Same(this.ranks, _o_.ranks)) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += mapid;
			_h_ += Beans.Hash(ranks);
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(mapid).Append(",");
			// Appends the list object's own ToString, not its entries.
			_sb_.Append(ranks).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
