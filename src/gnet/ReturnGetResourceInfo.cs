/*
 * Decodes a twelve-integer reply about the resource match and, on success, feeds it to the
 * "ziyuantab" control under GameStart.CDMPanel. Process looks that control up twice with different
 * component types. First the Zhankuang component builds its display from the whole message. Then
 * the RequestStartResourceMatch held by the StartRGMatch component takes this reply's map id.
 * Every field is a 32-bit int on the wire, written and read in declaration order. Adding or moving
 * a field means changing the constructors, marshal, unmarshal, Equals, GetHashCode and ToString
 * together.
 */
using System.Text;
using GNET.Common;
using GNET.IO;
using UnityEngine;

namespace gnet {
	public class ReturnGetResourceInfo : Protocol {
		public static readonly new int PROTOCOL_TYPE= 131236;
		public static readonly new int PROTOCOL_SIZE = 65535;
		public static readonly new int PROTOCOL_PRIO = 1;
		
		// protocol fileds:
		public int result;
		public int teamnum;
		public int selfnum;
		public int bossnum;
		public int win;
		public int wincount;
		public int currentnum;
		public int mapid;
		public int matchflag;
		public int ticketsnum;
		public int rank;
		public int ticketsbuygem; 
		
		public ReturnGetResourceInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			teamnum = 0;
			selfnum = 0;
			bossnum = 0;
			win = 0;
			wincount = 0;
			currentnum = 0;
			mapid = 0;
			matchflag = 0;
			ticketsnum = 0;
			rank = 0;
			ticketsbuygem = 0;
		}
		
		public ReturnGetResourceInfo( int _result_, 
				int _teamnum_, 
				int _selfnum_, 
				int _bossnum_, 
				int _win_, 
				int _wincount_, 
				int _currentnum_, 
				int _mapid_, 
				int _matchflag_, 
				int _ticketsnum_, 
				int _rank_, 
				int _ticketsbuygem_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			this.result = _result_;
			this.teamnum = _teamnum_;
			this.selfnum = _selfnum_;
			this.bossnum = _bossnum_;
			this.win = _win_;
			this.wincount = _wincount_;
			this.currentnum = _currentnum_;
			this.mapid = _mapid_;
			this.matchflag = _matchflag_;
			this.ticketsnum = _ticketsnum_;
			this.rank = _rank_;
			this.ticketsbuygem = _ticketsbuygem_;
		}
		
		static ReturnGetResourceInfo() {
			ReturnGetResourceInfo temp = new ReturnGetResourceInfo();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}
		
		/// <summary>
		/// Any result other than 50000 skips both components and shows the ServerCodeDB message for
		/// that code instead.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			MainStart.Loading (false);
			if (result == 50000) {
				// buildView receives the message itself, so the view reads its fields directly
				// from this instance.
				FuckUtils.FetchControl<Zhankuang>(GameStart.CDMPanel.transform,"ziyuantab").buildView(this);
				RequestStartResourceMatch rsrm=FuckUtils.FetchControl<StartRGMatch>(GameStart.CDMPanel.transform,"ziyuantab").rsrm;
				// The cast keeps only the low 16 bits: mapid 12 stays 12, but 70000 becomes 4464
				// (70000 minus 65536).
				rsrm.mapid=(short)this.mapid;
			}else{
				MainStart.ShowError (ServerCodeDB.GetCodeInfo (result), null);
			} 
		}
		
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		
		public override object Clone() {
			return new ReturnGetResourceInfo( result, teamnum, selfnum, bossnum, win, wincount, currentnum, mapid, matchflag, ticketsnum, rank, ticketsbuygem );
		}
		
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal( result );
			_os_.marshal( teamnum );
			_os_.marshal( selfnum );
			_os_.marshal( bossnum );
			_os_.marshal( win );
			_os_.marshal( wincount );
			_os_.marshal( currentnum );
			_os_.marshal( mapid );
			_os_.marshal( matchflag );
			_os_.marshal( ticketsnum );
			_os_.marshal( rank );
			_os_.marshal( ticketsbuygem );
			return _os_;
		}
		
		/// <summary>
		/// Must read in the same order marshal writes; reading one field out of place shifts every
		/// later value, so swapping win and wincount here would put each value into the other
		/// field.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			teamnum = _os_.unmarshal_int();
			selfnum = _os_.unmarshal_int();
			bossnum = _os_.unmarshal_int();
			win = _os_.unmarshal_int();
			wincount = _os_.unmarshal_int();
			currentnum = _os_.unmarshal_int();
			mapid = _os_.unmarshal_int();
			matchflag = _os_.unmarshal_int();
			ticketsnum = _os_.unmarshal_int();
			rank = _os_.unmarshal_int();
			ticketsbuygem = _os_.unmarshal_int();
			return _os_;
		}
		
		/// <summary>
		/// Matches only an object whose runtime type is exactly this class, so a subclass instance
		/// with equal fields is not equal.
		/// </summary>
		public override bool Equals(object _o1_) {
			if (_o1_ == this) {
				return true;
			} else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetResourceInfo))) {
				ReturnGetResourceInfo _o_ = (ReturnGetResourceInfo)_o1_;
				if (result != _o_.result) return false;
				if (teamnum != _o_.teamnum) return false;
				if (selfnum != _o_.selfnum) return false;
				if (bossnum != _o_.bossnum) return false;
				if (win != _o_.win) return false;
				if (wincount != _o_.wincount) return false;
				if (currentnum != _o_.currentnum) return false;
				if (mapid != _o_.mapid) return false;
				if (matchflag != _o_.matchflag) return false;
				if (ticketsnum != _o_.ticketsnum) return false;
				if (rank != _o_.rank) return false;
				if (ticketsbuygem != _o_.ticketsbuygem) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Plain sum of all twelve fields; int addition wraps past int.MaxValue unless the build
		/// turns on overflow checking.
		/// </summary>
		public override int GetHashCode() {
			int _hash_ = 0;
			_hash_ += result;
			_hash_ += teamnum;
			_hash_ += selfnum;
			_hash_ += bossnum;
			_hash_ += win;
			_hash_ += wincount;
			_hash_ += currentnum;
			_hash_ += mapid;
			_hash_ += matchflag;
			_hash_ += ticketsnum;
			_hash_ += rank;
			_hash_ += ticketsbuygem;
			return _hash_;
		}
		
		/// <summary>
		/// Produces the fields comma-separated in declaration order with a comma before the closing
		/// bracket, e.g. "(50000,1,2,...,0,)".
		/// </summary>
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(teamnum).Append(",");
			_sb_.Append(selfnum).Append(",");
			_sb_.Append(bossnum).Append(",");
			_sb_.Append(win).Append(",");
			_sb_.Append(wincount).Append(",");
			_sb_.Append(currentnum).Append(",");
			_sb_.Append(mapid).Append(",");
			_sb_.Append(matchflag).Append(",");
			_sb_.Append(ticketsnum).Append(",");
			_sb_.Append(rank).Append(",");
			_sb_.Append(ticketsbuygem).Append(",");
			return _sb_.Append(")").ToString();
		}
	}
}
