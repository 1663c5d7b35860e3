/*
 * Handles the server's reply to starting a resource match. A default instance is registered under
 * PROTOCOL_TYPE at class load, and unmarshal reads the fields in marshal's order. Process clears
 * the loading indicator and, only on result 50000, starts the match coroutine with -2 as its
 * fourth argument and sets two shared values: Utils.resourcesFlag and GameUser's
 * teamResourcesMatchType. On any other result no error is shown and nothing is deducted.
 */
using GNET.IO;
using GNET.Common;
using System;
using System.Text;
using UnityEngine;

namespace gnet {
	public class ReturnStartResourceMatch : Protocol {
		public static readonly int PROTOCOL_TYPE = 131244;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int mid;
		public short flag;
		public short mapid;
		public short rank;
		public int result;
		public String data;


		public ReturnStartResourceMatch () 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			mid = 0;
			flag = 0;
			mapid = 0;
			rank = 0;
			result = 0;
			data = System.String.Empty;
		}

		/// <summary>
		/// String.Copy throws on a null _data_, which Clone passes through unchanged.
		/// </summary>
		public ReturnStartResourceMatch (int _mid_, short _flag_, short _mapid_, short _rank_, int _result_, String _data_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			mid = _mid_;
			flag = _flag_;
			mapid = _mapid_;
			rank = _rank_;
			result = _result_;
			data = System.String.Copy(_data_);
		}

		static ReturnStartResourceMatch () {
			// Runs once, on first use of the class, and registers a default-valued instance.
			ReturnStartResourceMatch inst = new ReturnStartResourceMatch();
			Protocol.Register(PROTOCOL_TYPE, inst);
		}

		/// <summary>
		/// ReturnStartResourceMatch processor.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			// Cleared first, so the indicator goes away on every outcome. When result is not
			// 50000, this call is the only effect of Process.
			MainStart.Loading(false,0);
			if(result == 50000) {
				// -2 takes the slot where ReturnStartMatch passes -1 and ReturnStartActivityMatch
				// passes aid.
				Utils.rm.StartCoroutine (StartMatch.Start (mapid, rank, data, -2));
				// Both assignments come after StartCoroutine, whose code up to its first yield has
				// already run. That first part of StartMatch.Start therefore still sees the
				// previous resourcesFlag and teamResourcesMatchType.
				Utils.resourcesFlag = true;
				// flag is stored exactly as received; no range check is made.
				GameUser.Instance.teamResourcesMatchType = flag;
			}
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public override object Clone() {
			return new ReturnStartResourceMatch(mid, flag, mapid, rank, result, data);
		}

		/// <summary>
		/// Writes int, short, short, short, int, then UTF-8 data. unmarshal reads back in this same
		/// order.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(mid);
			_os_.marshal(flag);
			_os_.marshal(mapid);
			_os_.marshal(rank);
			_os_.marshal(result);
			_os_.marshal(data, "UTF-8");

        return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			mid = _os_.unmarshal_int();
			flag = _os_.unmarshal_short();
			mapid = _os_.unmarshal_short();
			rank = _os_.unmarshal_short();
			result = _os_.unmarshal_int();
			data = _os_.unmarshal_String("UTF-8");

			return _os_;
		}

		public override bool Equals(object _o1_) {
			if(_o1_ == this) return true;
			if(_o1_ == null) return false;
			if(_o1_.GetType() == typeof(ReturnStartResourceMatch)) {
				ReturnStartResourceMatch _o_ = (ReturnStartResourceMatch)_o1_;
				if(mid != _o_.mid) return false;
				if(flag != _o_.flag) return false;
				if(mapid != _o_.mapid) return false;
				if(rank != _o_.rank) return false;
				if(result != _o_.result) return false;
				if(!data.Equals(_o_.data)) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sum of all fields with unchecked wraparound. For example, mid 0, flag 1, mapid 5, rank 2
		/// and result 50000 give 50008 plus data's hash.
		/// </summary>
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += mid;
			_h_ += flag;
			_h_ += mapid;
			_h_ += rank;
			_h_ += result;
			_h_ += data.GetHashCode();
			return _h_;
		}

		/// <summary>
		/// Shows data only as "T" plus its length, followed by a trailing comma before ")".
		/// </summary>
		public override String ToString() {
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(mid).Append(",");
			_s_.Append(flag).Append(",");
			_s_.Append(mapid).Append(",");
			_s_.Append(rank).Append(",");
			_s_.Append(result).Append(",");
			_s_.Append("T").Append(data.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
