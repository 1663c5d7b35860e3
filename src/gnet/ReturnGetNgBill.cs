/*
 * Decodes a reply listing bill order strings. When the result is the success code, it sends one
 * RequestGetCurGem per order through MainStart.manager. The list travels as a count followed by
 * that many UTF-8 strings. unmarshal appends to ngbill rather than replacing it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;
using UnityEngine;

namespace gnet {
	public class ReturnGetNgBill : Protocol {
		public static readonly new int PROTOCOL_TYPE= 917532;
		public static readonly new int PROTOCOL_SIZE = 65535;
		public static readonly new int PROTOCOL_PRIO = 1;
		
		// protocol fileds:
		public int result;
		public List<string> ngbill;
		
		public ReturnGetNgBill() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			ngbill = new List<string>();
		}
		
		public ReturnGetNgBill( int _result_, List<string> _ngbill_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			this.result = _result_;
			// Copies the caller's list, so later changes to the argument do not reach this
			// message; Clone relies on this to give the copy its own list.
			this.ngbill = new List<string>(_ngbill_);
		}
		
		static ReturnGetNgBill() {
			ReturnGetNgBill temp = new ReturnGetNgBill();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}
		
		/// <summary>
		/// On success, an empty list sends nothing. Requests go out in list order, one per entry,
		/// with no check for repeated orders.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			MainStart.Loading (false);
			if (result == 50000) {
				foreach(string order in ngbill){
					MainStart.manager.SendProtocol(new RequestGetCurGem(order));
				}
			} else {
				MainStart.ShowError (ServerCodeDB.GetCodeInfo (result), null);
			}
		}
		
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		
		public override object Clone() {
			return new ReturnGetNgBill( result, ngbill );
		}
		
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal( result );
			_os_.marshal( ngbill.Count );
			foreach ( string _v_ in ngbill )
				_os_.marshal( _v_, "UTF-8" );
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			// The count read first drives the loop; a zero or negative count adds no entries.
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; --_n_) {
				string _v_ = _os_.unmarshal_String("UTF-8");
				ngbill.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(object _o1_) {
			if (_o1_ == this) {
				return true;
			} else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetNgBill))) {
				ReturnGetNgBill _o_ = (ReturnGetNgBill)_o1_;
				if (result != _o_.result) return false;
				if (!Beans.Same(ngbill, _o_.ngbill)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode() {
			int _hash_ = 0;
			_hash_ += result;
			_hash_ += Beans.Hash(ngbill);
			return _hash_;
		}
		
		/// <summary>
		/// Appends the list through its own ToString between the result and a trailing comma.
		/// </summary>
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(ngbill).Append(",");
			return _sb_.Append(")").ToString();
		}
	}
}
