/*
 * Receives the server's reply to a match start request and acts on it on the client. A default
 * instance is registered under PROTOCOL_TYPE when the class is first used. The network layer fills
 * an instance through unmarshal, whose field order mirrors marshal, and then calls Process.
 * Process either shows the error for result, or starts the match coroutine through
 * StartMatch.Start, deducts sp from GameUser and, in one case, charges 1000 money. Clone, Equals,
 * GetHashCode and ToString work from the same six fields.
 */
using GNET.IO;
using GNET.Common;
using System;
using System.Text;
using UnityEngine;

namespace gnet {
	public class ReturnStart4Match : Protocol {
		public static System.Random r;
		public static readonly int PROTOCOL_TYPE = 131204;
		public static readonly int PROTOCOL_SIZE = 256000;
		public static readonly int PROTOCOL_PRIO = 1;
		public int mid;
		public short flag;
		public short mapid;
		public short rank;
		public int result;
		public String data;


		public ReturnStart4Match () 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			mid = 0;
			flag = 0;
			mapid = 0;
			rank = 0;
			result = 0;
			data = System.String.Empty;
		}

		/// <summary>
		/// String.Copy throws ArgumentNullException when _data_ is null, so this constructor, and
		/// Clone, which goes through it, need non-null data.
		/// </summary>
		public ReturnStart4Match (int _mid_, short _flag_, short _mapid_, short _rank_, int _result_, String _data_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			mid = _mid_;
			flag = _flag_;
			mapid = _mapid_;
			rank = _rank_;
			result = _result_;
			data = System.String.Copy(_data_);
		}


		// static init method to _repository.
		static ReturnStart4Match () {
			r = new System.Random(Environment.TickCount);
			// A static constructor runs once, before the class is first used. The registered
			// instance comes from the parameterless constructor, so it holds zeros and empty data.
			ReturnStart4Match inst = new ReturnStart4Match();
			Protocol.Register(PROTOCOL_TYPE, inst);
		}

		/// <summary>
		/// ReturnStart4Match processor.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			// Only 50000 continues. Any other code is turned into a message by ServerCodeDB and
			// the waiting panel is hidden; on this path the Loading(false,0) call at the end is
			// never reached.
			if(result != 50000) {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
				MainStart.waitingPanel.gameObject.SetActive(false);
				return;
			}
			// When taskid is below 3, StartMatch.Start receives null instead of the server's data.
			// For example, taskid 2 with a non-empty data still passes null.
			if(GameUser.Instance.taskid < 3)
				data = null;
			// StartCoroutine runs the coroutine up to its first yield before it returns, so that
			// part of StartMatch.Start executes before the deductions below. The -1 takes the slot
			// that the activity reply fills with aid.
			Utils.rm.StartCoroutine (StartMatch.Start (mapid,rank,data,-1));
			if (Utils.dailyFlag) {
				// The cost is read as text and parsed, and int.Parse throws on non-numeric text,
				// which would end Process before the money check and the Loading call. dailyFlag
				// selects property 19 and also bumps the daily counter; otherwise property 17 is
				// used.
				GameUser.Instance.ForceFlushSp (-int.Parse(SystemPropertyDB.getValue(19)));
				DailyHYDView.UpdateDaily (ST_type.ST_DAILY_44, 1);
			} else {
				GameUser.Instance.ForceFlushSp (-int.Parse (SystemPropertyDB.getValue (17)));
			}
			// Both conditions must hold. flag 2 with dailyTimes 0 charges 1000, flag 2 with
			// dailyTimes 1 charges nothing, and flag 1 never charges.
			if(flag == 2 && GameUser.Instance.dailyTimes <=0)
				GameUser.Instance.FlushMoney(-1000);
			MainStart.Loading(false,0);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public override object Clone() {
			return new ReturnStart4Match(mid, flag, mapid, rank, result, data);
		}

		/// <summary>
		/// Writes int, short, short, short, int, then data as UTF-8. unmarshal must read the same
		/// widths in the same order, or every later field is misread.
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
			// This compares GetType exactly rather than using is, so an instance of a subclass
			// never equals one of this class.
			if(_o1_.GetType() == typeof(ReturnStart4Match)) {
				ReturnStart4Match _o_ = (ReturnStart4Match)_o1_;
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
		/// Plain sum of the fields, which wraps on overflow in the default unchecked context. For
		/// example, mid 1, flag 0, mapid 2, rank 3 and result 50000 give 50006 plus data's hash.
		/// Values swapped between fields give the same hash.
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
		/// data appears only as its length after a T, and a comma comes before the closing bracket.
		/// For example, four-character data gives "(1,0,2,3,50000,T4,)".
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
