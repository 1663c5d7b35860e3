/*
 * Receives the server's reply to a normal match start and turns it into client state. A default
 * instance is registered under PROTOCOL_TYPE when the class is first used. unmarshal reads the six
 * fields in the same order marshal writes them, and Process then acts on them. On result 50000 it
 * starts StartMatch.Start, deducts a configured sp cost that depends on dailyFlag, and may charge
 * 1000 money; otherwise it shows the error. The remaining overrides all work on the same six
 * fields.
 */
using GNET.IO;
using GNET.Common;
using System;
using System.Text;
using UnityEngine;

namespace gnet {
	public class ReturnStartMatch : Protocol {
		public static System.Random r;
		public static readonly int PROTOCOL_TYPE = 131121;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int mid;
		public short flag;
		public short mapid;
		public short rank;
		public int result;
		public String data;


		public ReturnStartMatch () 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			mid = 0;
			flag = 0;
			mapid = 0;
			rank = 0;
			result = 0;
			data = System.String.Empty;
		}

		/// <summary>
		/// String.Copy throws on a null _data_, so Clone, which calls this constructor, needs
		/// non-null data.
		/// </summary>
		public ReturnStartMatch (int _mid_, short _flag_, short _mapid_, short _rank_, int _result_, String _data_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			mid = _mid_;
			flag = _flag_;
			mapid = _mapid_;
			rank = _rank_;
			result = _result_;
			data = System.String.Copy(_data_);
		}

		static ReturnStartMatch () {
			r = new System.Random(Environment.TickCount);
			// The static constructor runs once, before first use. The registered instance holds
			// the defaults from the parameterless constructor.
			ReturnStartMatch inst = new ReturnStartMatch();
			Protocol.Register(PROTOCOL_TYPE, inst);
		}

		/// <summary>
		/// ReturnStartMatch processor.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			// Any result except 50000 is reported via ServerCodeDB and returns early. On that path
			// only the waiting panel is hidden; Loading(false,0) is not called.
			if(result != 50000) {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
				MainStart.waitingPanel.gameObject.SetActive(false);
				return;
			}
			// A taskid below 3 replaces data with null before it reaches StartMatch.Start. For
			// example, taskid 0 always passes null.
			if(GameUser.Instance.taskid < 3)
				data = null;
			// The fourth argument is -1 here. StartCoroutine executes the coroutine up to its
			// first yield immediately, so that part runs before the sp and money changes.
			Utils.rm.StartCoroutine (StartMatch.Start (mapid,rank,data,-1));
			if (Utils.dailyFlag) {
				// int.Parse throws if the stored property text is not a number, which stops
				// Process before the money check and Loading. With dailyFlag set, property 19 is
				// charged and the daily counter goes up by 1; without it, property 17 is charged.
				GameUser.Instance.ForceFlushSp (-int.Parse(SystemPropertyDB.getValue(19)));
				DailyHYDView.UpdateDaily (ST_type.ST_DAILY_44, 1);
			} else {
				GameUser.Instance.ForceFlushSp (-int.Parse (SystemPropertyDB.getValue (17)));
			}
			// The charge applies only for flag 2 together with dailyTimes at or below 0. For
			// example, dailyTimes -1 still charges 1000.
			if(flag == 2 && GameUser.Instance.dailyTimes <=0)
				GameUser.Instance.FlushMoney(-1000);
			MainStart.Loading(false,0);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public override object Clone() {
			return new ReturnStartMatch(mid, flag, mapid, rank, result, data);
		}

		/// <summary>
		/// Field widths and order on the wire: int, short, short, short, int, then data as UTF-8.
		/// unmarshal depends on this exact sequence.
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
			if(_o1_.GetType() == typeof(ReturnStartMatch)) {
				ReturnStartMatch _o_ = (ReturnStartMatch)_o1_;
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
		/// Adds the fields together, wrapping silently on overflow. For example, mid 7, flag 2,
		/// mapid 1, rank 0 and result 50000 give 50010 plus data's hash.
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
		/// Only the length of data is shown, after a T. For example: "(7,2,1,0,50000,T0,)" for
		/// empty data.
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
