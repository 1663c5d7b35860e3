/*
 * Carries a team ranking reply made of result, a rank, a score and a list of TeamRank rows.
 * unmarshal reads these in the same order marshal writes them. Process then clears the loading
 * indicator. On result 50000 it stores this instance on the TeamRankGrid component of the
 * paiweitab child of GameStart.CDMPanel and calls that grid's buildGrid; other results are shown
 * through ServerCodeDB.
 */
using GNET.IO;
using GNET.Common;
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace gnet {
	using URLList = System.Collections.Generic.List<gnet.TeamRank>;

	public class ReturnTeamRank : Protocol {
		public static readonly int PROTOCOL_TYPE = 131228;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int result;
		public int rank;
		public int score;
		public URLList ranks;


		public ReturnTeamRank () 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			rank = 0;
			score = 0;
			ranks = new URLList();
		}

		/// <summary>
		/// Only the list is copied; the TeamRank rows in it are shared with _ranks_.
		/// </summary>
		public ReturnTeamRank (int _result_, int _rank_, int _score_, URLList _ranks_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			result = _result_;
			rank = _rank_;
			score = _score_;
			ranks = new URLList(_ranks_);
		}

		static ReturnTeamRank () {
			ReturnTeamRank inst = new ReturnTeamRank();
			Protocol.Register(PROTOCOL_TYPE, inst);
		}

		/// <summary>
		/// ReturnTeamRank processor.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			// Runs before the result check, so loading ends on both outcomes.
			MainStart.Loading(false,0);
			if(result == 50000) {
				// This searches the same child name as ReturnTeamMemberRank, but each reply looks
				// up its own component type there. The instance is stored before buildGrid is
				// called.
				FuckUtils.FetchControl<TeamRankGrid>(GameStart.CDMPanel.transform,"paiweitab").mReturnTeamRank = this;
				FuckUtils.FetchControl<TeamRankGrid>(GameStart.CDMPanel.transform,"paiweitab").buildGrid();
			}else{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public override object Clone() {
			return new ReturnTeamRank(result, rank, score, ranks);
		}

		/// <summary>
		/// Wire order is int result, int rank, int score, list count, then each TeamRank bean.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(result);
			_os_.marshal(rank);
			_os_.marshal(score);
			_os_.marshal(ranks.Count);
			foreach(TeamRank _v_ in ranks) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			rank = _os_.unmarshal_int();
			score = _os_.unmarshal_int();
			
			// A count of zero or less reads no rows. Rows are appended to the existing list.
			for(int _c_ = _os_.unmarshal_int(); _c_ > 0;--_c_) {
				TeamRank _v_ = new TeamRank();
				_v_.unmarshal(_os_);
				ranks.Add(_v_);
			}

			return _os_;
		}

		public override bool Equals(object _o1_) {
			if(_o1_ == this) return true;
			if(_o1_ == null) return false;
			if(_o1_.GetType() == typeof(ReturnTeamRank)) {
				ReturnTeamRank _o_ = (ReturnTeamRank)_o1_;
				if(result != _o_.result) return false;
				if(rank != _o_.rank) return false;
				if(score != _o_.score) return false;
				if(!Beans.Same(ranks, _o_.ranks)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// For example, result 50000, rank 3 and score 120 give 50123 plus Beans.Hash(ranks), with
		/// unchecked wraparound.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += result;
			_h_ += rank;
			_h_ += score;
			_h_ += Beans.Hash(ranks);
			return _h_;
		}

		/// <summary>
		/// Prints "(result,rank,score,&lt;list type name&gt;,)", because List's ToString gives the
		/// type name rather than the rows.
		/// </summary>
		public override String ToString() {
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(result).Append(",");
			_s_.Append(rank).Append(",");
			_s_.Append(score).Append(",");
			_s_.Append(ranks).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
