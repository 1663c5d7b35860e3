/*
 * Carries the server's answer to a blueprint request: a result code, the blueprint id, the
 * produced item's type and id, and its Acc attributes. Process clears loading. When result is
 * 50000 it passes the whole message to the BluePrintControl found under GameStart.BlueprintPanel;
 * otherwise it shows the ServerCodeDB text. acc is set by both constructors, and unmarshal fills
 * that same object in place.
 */
namespace gnet {
using System;
using System.Text;

/*
message.ReturnDesign
 */
public class ReturnDesign : GNET.IO.Protocol
{
	
	public static readonly int PROTOCOL_TYPE = 131167;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;
	public int result;
	public int id; // 设计图的id
	public int item_type; // 物品类型
	public int item_id; // 物品id
	public Acc acc; // 饰品属性
	
	public ReturnDesign() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = 0;
		id = 0;
		item_type = 0;
		item_id = 0;
		acc = new Acc();
	}
	
	public ReturnDesign(int _result_, int _id_, int _item_type_, int _item_id_, Acc _acc_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = _result_;
		id = _id_;
		item_type = _item_type_;
		item_id = _item_id_;
		// Clones the given Acc so this message owns its own attributes; a null Acc would throw
		// here.
		acc = (Acc)_acc_.Clone();
	}
	
	static ReturnDesign() {
		ReturnDesign _static_instance_ = new ReturnDesign();
		Register(PROTOCOL_TYPE, _static_instance_);
	}

	
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) {
		//接收返回信息并处理
		MainStart.Loading(false, 0);
		if (result == 50000) {
			// GetComponentInChildren searches the panel and its children, and the control receives
			// this message object itself, not a copy.
			GameStart.BlueprintPanel.transform.GetComponentInChildren<BluePrintControl>().makeBlueprint(this);
		}else {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
		}
	}

	public override int getType(){
		return PROTOCOL_TYPE;
	}

	public override object Clone() {
		return new ReturnDesign(result, id, item_type, item_id, acc);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
		_os_.marshal(result);
		_os_.marshal(id);
		_os_.marshal(item_type);
		_os_.marshal(item_id);
		_os_.marshal(acc);
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
		result = _os_.unmarshal_int();
		id = _os_.unmarshal_int();
		item_type = _os_.unmarshal_int();
		item_id = _os_.unmarshal_int();
		// acc is filled in place rather than replaced, so it must already exist, which both
		// constructors ensure.
		acc.unmarshal(_os_);
		return _os_;
	}
	
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ != null && _o1_.GetType() == typeof(ReturnDesign)) {
			ReturnDesign _o_ = (ReturnDesign)_o1_;
			if (result != _o_.result) return false;
			if (id != _o_.id) return false;
			if (item_type != _o_.item_type) return false;
			if (item_id != _o_.item_id) return false;
			// Compares acc with Acc.Equals, relying on acc being non-null as the constructors
			// leave it.
			if (!acc.Equals(_o_.acc)) return false;
			return true;
		}
		else return false;
	}
	
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += result;
		_h_ += id;
		_h_ += item_type;
		_h_ += item_id;
		_h_ += acc.GetHashCode();
		return _h_;
	}
	
	public override string ToString() {
		StringBuilder _s_ = new StringBuilder();
		_s_.Append("(");
		_s_.Append(result).Append(",");
		_s_.Append(id).Append(",");
		_s_.Append(item_type).Append(",");
		_s_.Append(item_id).Append(",");
		_s_.Append(acc).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}
}
}
