/*
 * Handles the server's reply to an account deletion, which carries a single result code. Process
 * turns off the loading state. For any result other than 50000 it shows the matching ServerCodeDB
 * text and then calls MainStart.Shutdown; a result of 50000 does nothing further.
 */
namespace gnet {
using System.Text;

/*
message.ReturnDelAcc
 */
public class ReturnDelAcc : GNET.IO.Protocol
{
	
	public static readonly int PROTOCOL_TYPE = 131176;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;
	public int result; // 结果
	
	public ReturnDelAcc() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = 0;
	}
	
	public ReturnDelAcc(int _result_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = _result_;
	}
	
	/// <summary>
	/// Registers a prototype under PROTOCOL_TYPE when the class is first used, which is how
	/// received packets of this type are tied to this class.
	/// </summary>
	static ReturnDelAcc() {
		ReturnDelAcc _static_instance_ = new ReturnDelAcc();
		Register(PROTOCOL_TYPE, _static_instance_);
	}

	
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) {
		//接收返回信息并处理
		MainStart.Loading(false, 0);
		if (result != 50000) {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
			MainStart.Shutdown(true,true);
			return;
		}
	}

	public override int getType(){
		return PROTOCOL_TYPE;
	}

	public override object Clone() {
		return new ReturnDelAcc(result);
	}

	/// <summary>
	/// The wire form is just the one int, and unmarshal must read it back the same way.
	/// </summary>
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
		else if (_o1_ != null && _o1_.GetType() == typeof(ReturnDelAcc)) {
			ReturnDelAcc _o_ = (ReturnDelAcc)_o1_;
			if (result != _o_.result) return false;
			return true;
		}
		else return false;
	}
	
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
