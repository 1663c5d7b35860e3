/*
 * Decodes a reply holding a result code and a task id and, on success, stores the id on the
 * GameUser singleton. The two ints are written and read as result then taskid.
 */
using System.Text;
using GNET.Common;
using GNET.IO;
using UnityEngine;

namespace gnet {
	public class ReturnGetTaskInfo : Protocol {
		public static readonly new int PROTOCOL_TYPE= 917514;
		public static readonly new int PROTOCOL_SIZE = 65535;
		public static readonly new int PROTOCOL_PRIO = 1;
		
		// protocol fileds:
		public int result;
		public int taskid;
		
		public ReturnGetTaskInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			taskid = 0;
		}
		
		public ReturnGetTaskInfo( int _result_, int _taskid_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			this.result = _result_;
			this.taskid = _taskid_;
		}
		
		static ReturnGetTaskInfo() {
			ReturnGetTaskInfo temp = new ReturnGetTaskInfo();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}
		
		/// <summary>
		/// A result other than 50000 only clears the loading indicator: no error is shown and
		/// GameUser.taskid keeps its previous value.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			MainStart.Loading (false);
			if (result == 50000) {
				Singleton<GameUser>.Instance.taskid=this.taskid;
			}
		}
		
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		
		public override object Clone() {
			return new ReturnGetTaskInfo( result, taskid );
		}
		
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal( result );
			_os_.marshal( taskid );
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			taskid = _os_.unmarshal_int();
			return _os_;
		}
		
		/// <summary>
		/// Requires the exact runtime type, then compares result and taskid.
		/// </summary>
		public override bool Equals(object _o1_) {
			if (_o1_ == this) {
				return true;
			} else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetTaskInfo))) {
				ReturnGetTaskInfo _o_ = (ReturnGetTaskInfo)_o1_;
				if (result != _o_.result) return false;
				if (taskid != _o_.taskid) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Sums both fields, e.g. result 50000 with taskid 12 gives 50012.
		/// </summary>
		public override int GetHashCode() {
			int _hash_ = 0;
			_hash_ += result;
			_hash_ += taskid;
			return _hash_;
		}
		
		/// <summary>
		/// Output has a trailing comma before the bracket, e.g. "(50000,12,)".
		/// </summary>
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(taskid).Append(",");
			return _sb_.Append(")").ToString();
		}
	}
}
