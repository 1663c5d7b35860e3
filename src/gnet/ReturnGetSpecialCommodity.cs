/*
 * Decodes a reply with two int-to-int maps and a commodity type. On success it deducts gems for
 * type 2, passes both maps to the TeamStoreView under the "cdscPanel" control, then rebuilds that
 * view's list. Each map goes on the wire as a count followed by key/value int pairs: commodity
 * first, then buystatus, then commoditytype. marshal and unmarshal must keep that order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;
using UnityEngine;

namespace gnet {
	public class ReturnGetSpecialCommodity : Protocol {
		public static readonly new int PROTOCOL_TYPE= 131254;
		public static readonly new int PROTOCOL_SIZE = 65535;
		public static readonly new int PROTOCOL_PRIO = 1;
		
		// protocol fileds:
		public int result;
		public Dictionary<int,int> commodity;
		public Dictionary<int,int> buystatus;
		public int commoditytype;
		
		public ReturnGetSpecialCommodity() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			commodity = new Dictionary<int,int>();
			buystatus = new Dictionary<int,int>();
			commoditytype = 0;
		}
		
		public ReturnGetSpecialCommodity( int _result_, Dictionary<int,int> _commodity_, Dictionary<int,int> _buystatus_, int _commoditytype_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			this.result = _result_;
			// Copies both maps so Clone's result does not share dictionaries with the original.
			this.commodity = new Dictionary<int,int>(_commodity_);
			this.buystatus = new Dictionary<int,int>(_buystatus_);
			this.commoditytype = _commoditytype_;
		}
		
		static ReturnGetSpecialCommodity() {
			ReturnGetSpecialCommodity temp = new ReturnGetSpecialCommodity();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}
		
		public override void Process(Manager manager, Session session) {
			MainStart.Loading (false);
			if (result == 50000) {
				if(commoditytype==2){
					// The deduction is the negated integer parsed from system property 77, e.g. a
					// value of "30" calls FlushGem(-30). int.Parse throws if the property is not
					// an integer, and the view is then never updated.
					Singleton<GameUser>.Instance.FlushGem(-int.Parse(SystemPropertyDB.getValue(77)));
				}
				TeamStoreView tsv = FuckUtils.FetchControl<TeamStoreView>(GameStart.CDMPanel.transform,"cdscPanel");
				// The view receives these dictionaries by reference, not copies. Both are assigned
				// before BulidNosale so the rebuild sees the new pair.
				tsv.noSaleMap=commodity;
				tsv.noSaleBuyMap=buystatus;
				tsv.BulidNosale();  
			}else{
				MainStart.ShowError (ServerCodeDB.GetCodeInfo (result), null);
			} 
		}
		
		public override int getType() {
			return PROTOCOL_TYPE;
		}
		
		public override object Clone() {
			return new ReturnGetSpecialCommodity( result, commodity, buystatus, commoditytype );
		}
		
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal( result );
			_os_.marshal( commodity.Count );
			foreach ( KeyValuePair<int,int> _v_ in commodity ) {
				_os_.marshal( _v_.Key );
				_os_.marshal( _v_.Value );
			}
			_os_.marshal( buystatus.Count );
			foreach ( KeyValuePair<int,int> _v_ in buystatus ) {
				_os_.marshal( _v_.Key );
				_os_.marshal( _v_.Value );
			}
			_os_.marshal( commoditytype );
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			// Dictionary.Add throws ArgumentException on a repeated key, so a reply listing the
			// same key twice fails decoding; a count of zero adds nothing.
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; --_n_) {
				int _key_ = _os_.unmarshal_int();
				int _value_ = _os_.unmarshal_int();
				commodity.Add(_key_, _value_);
			}
			for (int _n_ = _os_.unmarshal_int(); _n_ > 0; --_n_) {
				int _key_ = _os_.unmarshal_int();
				int _value_ = _os_.unmarshal_int();
				buystatus.Add(_key_, _value_);
			}
			commoditytype = _os_.unmarshal_int();
			return _os_;
		}
		
		/// <summary>
		/// Requires the exact runtime type, compares the maps through Beans.Same and the ints
		/// directly, and returns false at the first mismatch.
		/// </summary>
		public override bool Equals(object _o1_) {
			if (_o1_ == this) {
				return true;
			} else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetSpecialCommodity))) {
				ReturnGetSpecialCommodity _o_ = (ReturnGetSpecialCommodity)_o1_;
				if (result != _o_.result) return false;
				if (!Beans.Same(commodity, _o_.commodity)) return false;
				if (!Beans.Same(buystatus, _o_.buystatus)) return false;
				if (commoditytype != _o_.commoditytype) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode() {
			int _hash_ = 0;
			_hash_ += result;
			_hash_ += Beans.Hash(commodity);
			_hash_ += Beans.Hash(buystatus);
			_hash_ += commoditytype;
			return _hash_;
		}
		
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(commodity).Append(",");
			_sb_.Append(buystatus).Append(",");
			_sb_.Append(commoditytype).Append(",");
			return _sb_.Append(")").ToString();
		}
	}
}
