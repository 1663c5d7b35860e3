/*
 * Carries the result of opening an egg: a result code, the item type and id won, its Acc
 * attributes and the egg type. Process reads the static flag SheJiaoPanel.sj_egg to choose the
 * receiver. When the flag is false, the shop's niudanpanel gets playEgg; when it is true, the
 * shejiao panel gets ReturnGetEgg. The flag is reset to false on both the error path and the
 * normal path, so each setting of it applies to one reply only.
 */
namespace gnet {
using System;
using System.Text;

/*
message.ReturnEgg
 */
public class ReturnEgg : GNET.IO.Protocol
{
	
	public static readonly int PROTOCOL_TYPE = 131135;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;
	public int result;
	public int item_type; // 物品类型
	public int item; // 物品
	public Acc acc; // 附加属性
	public int egg_type; // 彩蛋类型
	
	public ReturnEgg() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = 0;
		item_type = 0;
		item = 0;
		acc = new Acc();
		egg_type = 0;
	}
	
	public ReturnEgg(int _result_, int _item_type_, int _item_, Acc _acc_, int _egg_type_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = _result_;
		item_type = _item_type_;
		item = _item_;
		acc = (Acc)_acc_.Clone();
		egg_type = _egg_type_;
	}
	
	static ReturnEgg() {
		ReturnEgg _static_instance_ = new ReturnEgg();
		Register(PROTOCOL_TYPE, _static_instance_);
	}

	
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) {
		//接收返回信息并处理
		MainStart.Loading(false, 0);
		// On an error code the flag is cleared before returning, so a failed reply does not route
		// the next reply to the social panel.
		if (result != 50000) {
			SheJiaoPanel.sj_egg = false;
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
			return;
		}
		// SendMessage calls the named method by name on that object's components, with this
		// message as the argument.
		if (!SheJiaoPanel.sj_egg) {
			GameStart.shangchengPanel.transform.Find("niudanpanel").SendMessage("playEgg",this);
		} else {
			GameStart.shejiaoPanel.transform.SendMessage("ReturnGetEgg", this);
		}
		
		SheJiaoPanel.sj_egg = false;
	}

	public override int getType(){
		return PROTOCOL_TYPE;
	}

	public override object Clone() {
		return new ReturnEgg(result, item_type, item, acc, egg_type);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
		_os_.marshal(result);
		_os_.marshal(item_type);
		_os_.marshal(item);
		_os_.marshal(acc);
		_os_.marshal(egg_type);
		return _os_;
	}

	/// <summary>
	/// Field order here must match marshal: three ints, then the Acc filled in place, then
	/// egg_type.
	/// </summary>
	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
		result = _os_.unmarshal_int();
		item_type = _os_.unmarshal_int();
		item = _os_.unmarshal_int();
		acc.unmarshal(_os_);
		egg_type = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ != null && _o1_.GetType() == typeof(ReturnEgg)) {
			ReturnEgg _o_ = (ReturnEgg)_o1_;
			if (result != _o_.result) return false;
			if (item_type != _o_.item_type) return false;
			if (item != _o_.item) return false;
			if (!acc.Equals(_o_.acc)) return false;
			if (egg_type != _o_.egg_type) return false;
			return true;
		}
		else return false;
	}
	
	/// <summary>
	/// Adds the fields and acc's own hash; overflow wraps in the default unchecked context.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += result;
		_h_ += item_type;
		_h_ += item;
		_h_ += acc.GetHashCode();
		_h_ += egg_type;
		return _h_;
	}
	
	public override string ToString() {
		StringBuilder _s_ = new StringBuilder();
		_s_.Append("(");
		_s_.Append(result).Append(",");
		_s_.Append(item_type).Append(",");
		_s_.Append(item).Append(",");
		_s_.Append(acc).Append(",");
		_s_.Append(egg_type).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}
}
}
