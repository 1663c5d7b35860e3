/*
 * Carries the reward reply for a sweep and passes it directly to the SaoDangSuccess component on
 * GameStart.saodangPanel. The payload is a result code plus three collections: a map from int to
 * float, a list of ints and a list of Acc beans. On the wire, each collection is written as a
 * count followed by its entries. unmarshal appends into the collections created by the
 * parameterless constructor, so decoding twice into one instance accumulates entries. Equality and
 * hashing go through Beans.Same and Beans.Hash.
 */
using GNET.IO;
using GNET.Common;
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace gnet {
	using SheBeiEquip = System.Collections.Generic.Dictionary<System.Int32, System.Single>;
	using AccList = System.Collections.Generic.List<System.Int32>;
	using ZhuangbeiAccList = System.Collections.Generic.List<gnet.Acc>;

	public class ReturnSweepMatch : Protocol {
		public static readonly int PROTOCOL_TYPE = 917508;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int result;
		public SheBeiEquip awards;
		public AccList get;
		public ZhuangbeiAccList getacc;

		public ReturnSweepMatch () 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
			result = 0;
			awards = new SheBeiEquip();
			get = new AccList();
			getacc = new ZhuangbeiAccList();
		}

		/// <summary>
		/// These copies are shallow. The dictionary and the int list get their own entries, but the
		/// new getacc list holds the same Acc objects as _getacc_, so Clone shares them with its
		/// source.
		/// </summary>
		public ReturnSweepMatch (int _result_, SheBeiEquip _awards_, AccList _get_, ZhuangbeiAccList _getacc_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {

			result = _result_;
			awards = new SheBeiEquip(_awards_);
			get = new AccList(_get_);
			getacc = new ZhuangbeiAccList(_getacc_);
		}

		static ReturnSweepMatch () {
			ReturnSweepMatch inst = new ReturnSweepMatch();
			Protocol.Register(PROTOCOL_TYPE, inst);
		}

		/// <summary>
		/// ReturnSweepMatch processor.
		/// </summary>
		public override void Process(Manager manager, Session session) {
			// result is not checked here; SaoDangSuccess.success receives the whole instance,
			// result included.
			GameStart.saodangPanel.GetComponent<SaoDangSuccess>().success(this);
		}

		public override int getType() {
			return PROTOCOL_TYPE;
		}

		public override object Clone() {
			return new ReturnSweepMatch(result, awards, get, getacc);
		}

		/// <summary>
		/// Each collection is prefixed by its Count. For example, two awards and no gets write
		/// result, 2, k1, v1, k2, v2, 0, then getacc's count and its beans.
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(result);
			_os_.marshal(awards.Count);
			foreach(KeyValuePair<int, float> _v_ in awards) {
				_os_.marshal(_v_.Key);
				_os_.marshal(_v_.Value);
			}
			_os_.marshal(get.Count);
			foreach(int _v_ in get) {
				_os_.marshal(_v_);
			}
			_os_.marshal(getacc.Count);
			foreach(Acc _v_ in getacc) {
				_os_.marshal(_v_);
			}
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_) {
			result = _os_.unmarshal_int();
			
			// The count is read once, and the loop runs while it is positive, so a zero or
			// negative count yields no entries. Dictionary.Add throws ArgumentException on a
			// repeated key, which aborts the rest of the decode.
			for(int _c_ = _os_.unmarshal_int(); _c_ > 0;--_c_) {
				int _k_ = _os_.unmarshal_int();
				float _v_ = _os_.unmarshal_float();
				awards.Add(_k_, _v_);
			}
			
			for(int _c_ = _os_.unmarshal_int(); _c_ > 0;--_c_) {
				int _v_ = _os_.unmarshal_int();
				get.Add(_v_);
			}
			
			// Each Acc decodes itself from the stream. Its own unmarshal must consume exactly what
			// its marshal wrote, or the fields after it shift.
			for(int _c_ = _os_.unmarshal_int(); _c_ > 0;--_c_) {
				Acc _v_ = new Acc();
				_v_.unmarshal(_os_);
				getacc.Add(_v_);
			}

			return _os_;
		}

		public override bool Equals(object _o1_) {
			if(_o1_ == this) return true;
			if(_o1_ == null) return false;
			if(_o1_.GetType() == typeof(ReturnSweepMatch)) {
				ReturnSweepMatch _o_ = (ReturnSweepMatch)_o1_;
				if(result != _o_.result) return false;
				if(!Beans.Same(awards, _o_.awards)) return false;
				if(!Beans.Same(get, _o_.get)) return false;
				if(!Beans.Same(getacc, _o_.getacc)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += result;
			_h_ += Beans.Hash(awards);
			_h_ += Beans.Hash(get);
			_h_ += Beans.Hash(getacc);
			return _h_;
		}

		/// <summary>
		/// The collections are appended through their own ToString, which for Dictionary and List
		/// gives the type name rather than the entries.
		/// </summary>
		public override String ToString() {
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(result).Append(",");
			_s_.Append(awards).Append(",");
			_s_.Append(get).Append(",");
			_s_.Append(getacc).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
