/*
 * Handles the server's reply to starting an activity match. A default instance is registered under
 * PROTOCOL_TYPE when the class is first used. unmarshal fills the seven fields in wire order, and
 * Process then either reports the error for result or launches StartMatch.Start with aid as its
 * fourth argument and deducts money and sp. The loading indicator is cleared at the start of
 * Process on both outcomes. The sp cost is a fixed number chosen by edition, not a value read from
 * SystemPropertyDB.
 */
using GNET.IO;
using GNET.Common;
using System;
using System.Text;
using UnityEngine;

namespace gnet {
	public class ReturnStartActivityMatch : Protocol {
		public static readonly int PROTOCOL_TYPE = 917524;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int aid;
		public short flag;
		public int mid;
		public short mapid;
		public short rank;
		public int result;
		public String data;
		

		public ReturnStartActivityMatch () 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			aid = 0;
			flag = 0;
			mid = 0;
			mapid = 0;
			rank = 0;
			result = 0;
			data = System.String.Empty;
		}

		public ReturnStartActivityMatch (int _aid_, short _flag_, int _mid_, short _mapid_, short _rank_, int _result_, String _data_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			aid = _aid_;
			flag = _flag_;
			mid = _mid_;
			mapid = _mapid_;
			rank = _rank_;
			result = _result_;
			// String.Copy rejects a null _data_ with ArgumentNullException; Clone passes data
			// through here.
			data = System.String.Copy(_data_);
		}

		

		static ReturnStartActivityMatch () {
			// Runs once, at first use of the class. The instance registered here is built with the
			// parameterless constructor, so it holds zeros and empty data.
			ReturnStartActivityMatch inst = new ReturnStartActivityMatch();
			Protocol.Register(PROTOCOL_TYPE, inst);
		}

		/// <summary>
		/// ReturnStartActivityMatch processor.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			// Cleared before the branch, so the indicator is dismissed whether or not result is
			// 50000.
			MainStart.Loading(false,0);
			Debug.Log("ReturnStartActivityMatch : " + result);
			if(result == 50000) {
				// aid fills the fourth argument, where ReturnStartMatch passes -1 and
				// ReturnStartResourceMatch passes -2. The coroutine runs up to its first yield
				// before the charges below are applied.
				Utils.rm.StartCoroutine (StartMatch.Start (mapid,rank,data,aid));
				// On 50000 the 1000 charge applies with no further condition, unlike the flag and
				// dailyTimes check in ReturnStartMatch.
				GameUser.Instance.FlushMoney(-1000);
				// sp is 3 by default and 5 when Utils.Edition is 1, so Edition 2 deducts 3. This
				// path calls FlushSp, not ForceFlushSp.
				int sp = 3;
				if(Utils.Edition == 1)
					sp = 5;
				GameUser.Instance.FlushSp(-sp);
			}else{
				// Every result other than 50000 lands here, and the waiting panel is hidden as
				// well.
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
				MainStart.waitingPanel.gameObject.SetActive(false);
			}
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public override object Clone() {
			return new ReturnStartActivityMatch(aid, flag, mid, mapid, rank, result, data);
		}

		/// <summary>
		/// Wire order is int aid, short flag, int mid, short mapid, short rank, int result, then
		/// UTF-8 data. mid comes after flag here, and unmarshal keeps exactly this order.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(aid);
			_os_.marshal(flag);
			_os_.marshal(mid);
			_os_.marshal(mapid);
			_os_.marshal(rank);
			_os_.marshal(result);
			_os_.marshal(data, "UTF-8");

        return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			aid = _os_.unmarshal_int();
			flag = _os_.unmarshal_short();
			mid = _os_.unmarshal_int();
			mapid = _os_.unmarshal_short();
			rank = _os_.unmarshal_short();
			result = _os_.unmarshal_int();
			data = _os_.unmarshal_String("UTF-8");

			return _os_;
		}

		public override bool Equals(object _o1_) {
			if(_o1_ == this) return true;
			if(_o1_ == null) return false;
			if(_o1_.GetType() == typeof(ReturnStartActivityMatch)) {
				ReturnStartActivityMatch _o_ = (ReturnStartActivityMatch)_o1_;
				if(aid != _o_.aid) return false;
				if(flag != _o_.flag) return false;
				if(mid != _o_.mid) return false;
				if(mapid != _o_.mapid) return false;
				if(rank != _o_.rank) return false;
				if(result != _o_.result) return false;
				if(!data.Equals(_o_.data)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sums all seven fields with unchecked wraparound. For example, aid 4, flag 1, mid 2,
		/// mapid 3, rank 0 and result 50000 give 50010 plus data's hash.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += aid;
			_h_ += flag;
			_h_ += mid;
			_h_ += mapid;
			_h_ += rank;
			_h_ += result;
			_h_ += data.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Produces "(aid,flag,mid,mapid,rank,result,T&lt;data length&gt;,)". The text of data is
		/// never printed.
		/// </summary>
		public override String ToString() {
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(aid).Append(",");
			_s_.Append(flag).Append(",");
			_s_.Append(mid).Append(",");
			_s_.Append(mapid).Append(",");
			_s_.Append(rank).Append(",");
			_s_.Append(result).Append(",");
			_s_.Append("T").Append(data.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
