/*
 * Decodes a ranking reply from a map id and a count-prefixed list of Rank records. On processing,
 * it hands that list to the view whose request marker is set. Each consumer clears its own marker
 * here, so a view must set it again before it asks for ranks again.
 */
using System;
using GNET.Common;
using GNET.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace gnet
{
	/// <summary>
	/// Reply carrying a ranking list for one map; the same message feeds four different lists,
	/// chosen by which request flag is set.
	/// </summary>
	public class ReturnRanks : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131133;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;

		public int mapid;
		public List<Rank> ranks = new List<Rank>();

		public ReturnRanks()
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mapid = 0;
			this.ranks = new List<Rank>();
		}

		public ReturnRanks(int _mapid_, List<Rank> _ranks_)
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mapid = _mapid_;
			this.ranks = new List<Rank>(_ranks_);
		}

		/// <summary>
		/// A static constructor runs once, before the first instance or static member is used, so
		/// this type registers at most once.
		/// </summary>
		static ReturnRanks()
		{
			ReturnRanks temp = new ReturnRanks();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}

		public override void Process(Manager manager, Session session)
		{
			// Hides the loading indicator before any branch, so it clears however the reply is
			// routed.
			MainStart.Loading (false, 0);
			Debug.Log ("ReturnRanks...");
			// Flags are checked in order and cleared before use, so only one panel takes each
			// reply; with none set the reply always goes to the risai panel.
			if (paihangpanel.phb_request) 
			{
				paihangpanel.phb_request = false;
				GameStart.paimingPanel.GetComponent<paihangpanel> ().FlushRank (this.mapid, this.ranks, 0);
			} 
			else if(EventPanel.event_request)
			{
				EventPanel.event_request=false;
				GameStart.eventPanel.GetComponent<EventPanel> ().FlushRank (this.mapid, this.ranks, 0);
			}
			else if (CycleGrid.request != null)
			{
				CycleGrid grid = CycleGrid.request;
				CycleGrid.request = null;
				// Positions are 1-based and follow list order, so the third Rank becomes item 3.
				// BuildItem runs only after every item has been added.
				for (int i = 0; i < this.ranks.Count; i++)
					grid.AddItem(new RankItem(this.ranks[i].uid, this.ranks[i].name, this.ranks[i].time, i + 1));
				grid.BuildItem();
			}
			else {
				GameStart.risaiPanel.GetComponent<OnRisaiInit> ().FlushRank (this.mapid, this.ranks, 0);
			}
		}

		public override int getType()
		{
			return ReturnRanks.PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnRanks(this.mapid, this.ranks);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.mapid);
			// The count goes before the entries so unmarshal knows how many Rank records follow.
			// Two ranks give mapid, 2, then both records.
			_os_.marshal(this.ranks.Count);
			foreach (Rank x in this.ranks)
				_os_.marshal(x);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.mapid = _os_.unmarshal_int();
			// Counts down from the decoded length, so a count of zero or less adds nothing.
			// Decoded entries are appended to the current list.
			for (int _n_=_os_.unmarshal_int(); _n_ > 0; _n_--) {
				Rank _v_ = new Rank();
				_v_.unmarshal(_os_);
				this.ranks.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			// Requires the exact runtime type, so a subclass instance never compares equal.
			if (object.ReferenceEquals(_o1_.GetType(), typeof(ReturnRanks))) {
				ReturnRanks _o_ = (ReturnRanks)_o1_;
				if (this.mapid != _o_.mapid)
					return false;
				if (!Beans.Same(this.ranks, _o_.ranks))
					return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Sums the parts: a mapid of 3 and a list hash of 10 give 13.
			int _h_ = 0;
			_h_ += this.mapid;
			_h_ += Beans.Hash(this.ranks);
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.mapid).Append(",");
			_sb_.Append(this.ranks).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
