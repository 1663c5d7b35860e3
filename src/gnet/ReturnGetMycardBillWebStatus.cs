/*
 * Decodes a server reply carrying a result code and a bill status. On arrival it hides the loading
 * indicator and hands the status to the myCardEvent component on the detail panel. A prototype
 * instance is registered under PROTOCOL_TYPE when the type is first touched. marshal and unmarshal
 * must keep the same field order, result then billstatus, for the bytes to round-trip.
 */
using System.Text;
using GNET.Common;
using GNET.IO;
using UnityEngine;

namespace gnet {
	public class ReturnGetMycardBillWebStatus : Protocol {
		public static readonly new int PROTOCOL_TYPE= 917536;
		public static readonly new int PROTOCOL_SIZE = 65535;
		public static readonly new int PROTOCOL_PRIO = 1;
		
		// protocol fileds:
		public int result;
		public int billstatus;
		
		public ReturnGetMycardBillWebStatus() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			billstatus = 0;
		}
		
		public ReturnGetMycardBillWebStatus( int _result_, int _billstatus_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			this.result = _result_;
			this.billstatus = _billstatus_;
		}
		
		static ReturnGetMycardBillWebStatus() {
			ReturnGetMycardBillWebStatus temp = new ReturnGetMycardBillWebStatus();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}
		
		/// <summary>
		/// Only a result of 50000 takes the success path. There, status is written to the component
		/// before SetPanel runs, so the panel is built from this reply's value. Any other code is
		/// turned into a message through ServerCodeDB and shown.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			MainStart.Loading (false);
			if (result == 50000) {
				Debug.Log("mycard_in");
				myCardEvent mce= GameStart.myCardxiangxiPanel.gameObject.GetComponent<myCardEvent>();
				mce.status=this.billstatus;
				mce.SetPanel();
			} else {
				MainStart.ShowError (ServerCodeDB.GetCodeInfo (result), null);
			}
		}
		
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		
		public override object Clone() {
			return new ReturnGetMycardBillWebStatus( result, billstatus );
		}
		
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal( result );
			_os_.marshal( billstatus );
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			billstatus = _os_.unmarshal_int();
			return _os_;
		}
		
		/// <summary>
		/// Matches only an object whose runtime type is exactly this class, then compares both
		/// ints.
		/// </summary>
		public override bool Equals(object _o1_) {
			if (_o1_ == this) {
				return true;
			} else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetMycardBillWebStatus))) {
				ReturnGetMycardBillWebStatus _o_ = (ReturnGetMycardBillWebStatus)_o1_;
				if (result != _o_.result) return false;
				if (billstatus != _o_.billstatus) return false;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Sums the two fields, so result 50000 with billstatus 3 hashes to 50003; different pairs
		/// with the same sum share a hash.
		/// </summary>
		public override int GetHashCode() {
			int _hash_ = 0;
			_hash_ += result;
			_hash_ += billstatus;
			return _hash_;
		}
		
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(billstatus).Append(",");
			return _sb_.Append(")").ToString();
		}
	}
}
