/*
 * Delivers TeamRank entries for a team's members and shows them in a grid. The network layer fills
 * an instance with unmarshal: result, then a count and that many TeamRank beans, each decoding
 * itself. Process then runs. On result 50000 it gives this instance to the TeamMemberRankGrid on
 * the paiweitab child of GameStart.CDMPanel and rebuilds that grid; other results go to the error
 * dialog.
 */
using GNET.IO;
using GNET.Common;
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace gnet {
	using URLList = System.Collections.Generic.List<gnet.TeamRank>;
	
	public class ReturnTeamMemberRank : Protocol {
		public static readonly int PROTOCOL_TYPE = 131230;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int result;
		public URLList ranks;

		public ReturnTeamMemberRank () 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			ranks = new URLList();
		}

		/// <summary>
		/// The list itself is new, but its TeamRank objects are the same ones held by _ranks_.
		/// </summary>
		public ReturnTeamMemberRank (int _result_, URLList _ranks_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			result = _result_;
			ranks = new URLList(_ranks_);
		}

		static ReturnTeamMemberRank () {
			ReturnTeamMemberRank inst = new ReturnTeamMemberRank();
			Protocol.Register(PROTOCOL_TYPE, inst);
		}

		/// <summary>
		/// ReturnTeamMemberRank processor.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			// The loading indicator is cleared before the branch, on both outcomes.
			MainStart.Loading(false,0);
			// The grid receives a reference to this instance, not a copy, so later changes to
			// ranks are visible through it.
			if(result == 50000) {
				// The reply is assigned before buildGrid runs, as ReturnTeamRank does for its grid.
				FuckUtils.FetchControl<TeamMemberRankGrid>(GameStart.CDMPanel.transform,"paiweitab").mReturnTeamMemberRank = this;
				FuckUtils.FetchControl<TeamMemberRankGrid>(GameStart.CDMPanel.transform,"paiweitab").buildGrid();
			}else {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public override object Clone() {
			return new ReturnTeamMemberRank(result,ranks);
		}

		/// <summary>
		/// Writes result, then the list count, then each TeamRank. unmarshal reads back in this
		/// order.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(result);
			_os_.marshal(ranks.Count);
			foreach(TeamRank _v_ in ranks) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			
			// A zero or negative count adds nothing. Entries are appended to whatever ranks
			// already holds.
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
			if(_o1_.GetType() == typeof(ReturnTeamMemberRank)) {
				ReturnTeamMemberRank _o_ = (ReturnTeamMemberRank)_o1_;
				if(result != _o_.result) return false;
				if(!Beans.Same(ranks, _o_.ranks)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// For example, result 50000 with a list whose Beans.Hash is h gives 50000 + h, wrapping on
		/// overflow.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += result;
			_h_ += Beans.Hash(ranks);
			return _h_;
		}

		/// <summary>
		/// ranks is appended through List's ToString, which prints the type name, not the rows.
		/// </summary>
		public override String ToString() {
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(result).Append(",");
			_s_.Append(ranks).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
