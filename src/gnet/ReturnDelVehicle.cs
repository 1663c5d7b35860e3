/*
 * Handles the reply to deleting a vehicle, carrying the vehicle id and a result code. On any
 * result other than 50000, Process shows the ServerCodeDB text and stops. On 50000 it removes
 * vehicle vid from GameUser.Instance, closes the display panel and switches to the main view.
 */
namespace gnet {
using System.Text;

/*
message.ReturnDelVehicle
 */
public class ReturnDelVehicle : GNET.IO.Protocol
{
	
	public static readonly int PROTOCOL_TYPE = 131179;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;
	public int vid; // 车辆id
	public int result; // 结果
	
	public ReturnDelVehicle() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		vid = 0;
		result = 0;
	}
	
	public ReturnDelVehicle(int _vid_, int _result_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		vid = _vid_;
		result = _result_;
	}
	
	static ReturnDelVehicle() {
		ReturnDelVehicle _static_instance_ = new ReturnDelVehicle();
		Register(PROTOCOL_TYPE, _static_instance_);
	}

	
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) {
		MainStart.Loading(false, 0);
		// Returning here leaves the local vehicle list unchanged whenever the code is not 50000.
		if (result != 50000) {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
			return;
		}
		// The vehicle is removed from local state first, so the display close and the main-view
		// transmit both happen after the removal.
		GameUser.Instance.DelVehicle(vid);
		GameStart.displayPanel.SendMessage("closeDisplay");
		GameStart.Transmit(ViewIndex.MAINVIEW,null,true);
	}

	public override int getType(){
		return PROTOCOL_TYPE;
	}

	public override object Clone() {
		return new ReturnDelVehicle(vid, result);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
		_os_.marshal(vid);
		_os_.marshal(result);
		return _os_;
	}

	/// <summary>
	/// Reads vid then result, the same order marshal writes them; swapping either side would
	/// misread both fields.
	/// </summary>
	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
		vid = _os_.unmarshal_int();
		result = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ != null && _o1_.GetType() == typeof(ReturnDelVehicle)) {
			ReturnDelVehicle _o_ = (ReturnDelVehicle)_o1_;
			if (vid != _o_.vid) return false;
			if (result != _o_.result) return false;
			return true;
		}
		else return false;
	}
	
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += vid;
		_h_ += result;
		return _h_;
	}
	
	public override string ToString() {
		StringBuilder _s_ = new StringBuilder();
		_s_.Append("(");
		_s_.Append(vid).Append(",");
		_s_.Append(result).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}
}
}
