/*
 * Delivers the player's ranking data: phase, rank, scores, challenges, wins and a list of
 * PhaseItemBean records. Process keeps the latest message in the static rr, then uses
 * Utils.flushRankPos to choose what to update. A value of 1 opens the ranking view, passes the
 * data to LianSaiView and resets the flag to 0. A value of 0 updates the RankScore widgets on the
 * main and map panels. Marshal and unmarshal share one order: five ints, then a count-prefixed
 * PhaseItemBean list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace gnet
{
	public class ReturnRankResult : GNET.IO.Protocol
	{
		/// <summary>
		/// Replaced on every Process call, before the flushRankPos check, so it always holds the
		/// most recently processed message.
		/// </summary>
		public static ReturnRankResult rr;
		public int phase;
		public int rank;
		public int scores;
		public int challenges;
		public int wins;
		public System.Collections.Generic.List<PhaseItemBean> all;

		public ReturnRankResult()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			phase = 0;
			rank = 0;
			scores = 0;
			challenges = 0;
			wins = 0;
			all = new System.Collections.Generic.List<PhaseItemBean>();
		}

		public ReturnRankResult(int _phase_, int _rank_, int _scores_, int _challenges_, int _wins_, System.Collections.Generic.List<PhaseItemBean> _all_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			phase = _phase_;
			rank = _rank_;
			scores = _scores_;
			challenges = _challenges_;
			wins = _wins_;
			all = new System.Collections.Generic.List<PhaseItemBean>(_all_);
		}

		static ReturnRankResult()
		{
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, new ReturnRankResult());
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false);
			rr = this;
			// Any flag value other than 1 or 0 leaves the UI untouched, and only rr is updated.
			if(Utils.flushRankPos == 1){
				GameStart.Transmit(ViewIndex.TIANTIVIEW, null, true);
				GameObject gameobject = GameStart.liansaiPanel.gameObject;
				LianSaiView lsview = gameobject.GetComponent<LianSaiView>();
				lsview.SendMessage("SetData", this);
				
				// Resetting to 0 means the next rank message, unless the flag is set to 1 again,
				// updates the score widgets instead of reopening the view.
				Utils.flushRankPos = 0;
			}else if(Utils.flushRankPos == 0){
				// Both RankScore components are found by fixed paths under the main and map
				// panels; if a path changes, Find returns null and the GetComponent call throws.
				RankScore[] rss=new RankScore[2];
				rss[0]=GameStart.mainPanel.transform.Find("right/moshiqiehuan/tanchu/fenshu").GetComponent<RankScore>();
				rss[1]=GameStart.mapPanel.transform.Find("moshiqiehuan/tanchu/fenshu").GetComponent<RankScore>();
				foreach(RankScore each in rss){
					each.SetScore(this);
				}
			}
		}

		public static readonly int PROTOCOL_TYPE =  131155;

		public static readonly int PROTOCOL_SIZE =  65535;

		public static readonly int PROTOCOL_PRIO =  1;

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnRankResult(phase,rank,scores,challenges,wins,all);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(phase);
			_os_.marshal(rank);
			_os_.marshal(scores);
			_os_.marshal(challenges);
			_os_.marshal(wins);
			_os_.marshal(all.Count);
			foreach (PhaseItemBean _v_ in all)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			phase = _os_.unmarshal_int();
			rank = _os_.unmarshal_int();
			scores = _os_.unmarshal_int();
			challenges = _os_.unmarshal_int();
			wins = _os_.unmarshal_int();
			// Items are appended to the existing list; a count of zero or less adds none.
			for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				PhaseItemBean _v_ = new PhaseItemBean();
				_v_.unmarshal(_os_);
				all.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType() == typeof(ReturnRankResult))
			{
				ReturnRankResult _o_ = (ReturnRankResult)_o1_;
				if (phase != _o_.phase) return false;
				if (rank != _o_.rank) return false;
				if (scores != _o_.scores) return false;
				if (challenges != _o_.challenges) return false;
				if (wins != _o_.wins) return false;
				if (!GNET.Common.Beans.Same(all, _o_.all)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += phase;
			_h_ += rank;
			_h_ += scores;
			_h_ += challenges;
			_h_ += wins;
			_h_ += GNET.Common.Beans.Hash(all);
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(phase).Append(",");
			_s_.Append(rank).Append(",");
			_s_.Append(scores).Append(",");
			_s_.Append(challenges).Append(",");
			_s_.Append(wins).Append(",");
			// The list is appended as its type name, so the string shows no item details.
			_s_.Append(all).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
