/*
 * Carries six int fields (day, flag, item_level, id, vip_level, multiple) and writes them to an
 * OctetsStream as six ints in declared order. unmarshal reads them back in that same order. Clone,
 * Equals, GetHashCode and ToString each cover all six fields.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet {
	public class SignInAwards : ICloneable, Marshal {
		public int day; // 索引
		public int flag; // 标志位（0未领取，1已领取）
		public int item_level; // 道具数量
		public int id; // 道具ID
		public int vip_level; // VIP要求等级
		public int multiple; // 奖励倍率
		public SignInAwards() {
			day = (int)0;
			flag = (int)0;
			item_level = (int)0;
			id = (int)0;
			vip_level = (int)0;
			multiple = (int)0;
		}
		public SignInAwards(int _day_, int _flag_, int _item_level_, int _id_, int _vip_level_, int _multiple_) {
			day = _day_;
			flag = _flag_;
			item_level = _item_level_;
			id = _id_;
			vip_level = _vip_level_;
			multiple = _multiple_;
		}
		public object Clone() {
			return new SignInAwards(day, flag, item_level, id, vip_level, multiple);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			// All six fields share one type, so swapping two of them here or in unmarshal would
			// silently exchange their values rather than fail.
			_os_.marshal(day);
			_os_.marshal(flag);
			_os_.marshal(item_level);
			_os_.marshal(id);
			_os_.marshal(vip_level);
			_os_.marshal(multiple);
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			// Reads overwrite every field, so no reset is needed before reuse.
			day = _os_.unmarshal_int();
			flag = _os_.unmarshal_int();
			item_level = _os_.unmarshal_int();
			id = _os_.unmarshal_int();
			vip_level = _os_.unmarshal_int();
			multiple = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(SignInAwards))) {
				SignInAwards _o_ = (SignInAwards)_o1_;
				if (day != _o_.day) return false;
				if (flag != _o_.flag) return false;
				if (item_level != _o_.item_level) return false;
				if (id != _o_.id) return false;
				if (vip_level != _o_.vip_level) return false;
				if (multiple != _o_.multiple) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			// The hash is a plain sum, so different records can collide; for example, day 1 with
			// flag 0 and day 0 with flag 1 hash the same, and Equals then tells them apart.
			_h_ += day;
			_h_ += flag;
			_h_ += item_level;
			_h_ += id;
			_h_ += vip_level;
			_h_ += multiple;
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Every field prints as a number followed by a comma, for example "(3,1,5,100,0,2,)".
			_sb_.Append(day).Append(",");
			_sb_.Append(flag).Append(",");
			_sb_.Append(item_level).Append(",");
			_sb_.Append(id).Append(",");
			_sb_.Append(vip_level).Append(",");
			_sb_.Append(multiple).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
