/*
 * Handles the reply to removing a friend, which carries one result code. Process clears loading
 * and always shows the ServerCodeDB text for the code, whatever it is. Only for 50000 does it also
 * ask the SheJiaoPanel component on GameStart.shejiaoPanel to redraw the game friend list.
 */
namespace gnet {
using System.Text;

/*
message.ReturnDelFriend
 */
public class ReturnDelFriend : GNET.IO.Protocol
{
	
	public static readonly int PROTOCOL_TYPE = 786454;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;
	public int result; // 结果
	
	public ReturnDelFriend() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = 0;
	}
	
	public ReturnDelFriend(int _result_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = _result_;
	}
	
	static ReturnDelFriend() {
		ReturnDelFriend _static_instance_ = new ReturnDelFriend();
		Register(PROTOCOL_TYPE, _static_instance_);
	}

	
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) {
		//接收返回信息并处理
		MainStart.Loading(false, 0);
		// Both branches show the same message. The branch only decides whether the friend list is
		// refreshed, and that refresh needs shejiaoPanel to carry a SheJiaoPanel component.
		if (result == 50000) {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
			GameStart.shejiaoPanel.GetComponent<SheJiaoPanel>().ShowGameFriend();
		} else {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
		}
		
	}

	public override int getType(){
		return PROTOCOL_TYPE;
	}

	public override object Clone() {
		return new ReturnDelFriend(result);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
		_os_.marshal(result);
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
		result = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ != null && _o1_.GetType() == typeof(ReturnDelFriend)) {
			ReturnDelFriend _o_ = (ReturnDelFriend)_o1_;
			if (result != _o_.result) return false;
			return true;
		}
		else return false;
	}
	
	/// <summary>
	/// The hash is the result code itself, matching Equals, which compares only that field.
	/// </summary>
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += result;
		return _h_;
	}
	
	public override string ToString() {
		StringBuilder _s_ = new StringBuilder();
		_s_.Append("(");
		_s_.Append(result).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}
}
}
