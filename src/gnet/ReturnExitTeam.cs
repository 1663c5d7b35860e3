/*
 * Handles the reply to leaving a team, with a result code and an exit type that the field comment
 * gives as 1 for the leader and 2 for a member. Process always shows the ServerCodeDB text for the
 * code. On 50000 with exittype 1, it clears the stored team and members, pops the current panel
 * and opens cheduiPanel. With any other exittype it requests a fresh member list.
 */
namespace gnet {
using System.Text;

/*
message.ReturnExitTeam
 */
public class ReturnExitTeam : GNET.IO.Protocol
{
	
	public static readonly int PROTOCOL_TYPE = 131226;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;
	public int result;
	public int exittype; // 退出类型： 1 团长 2队员
	
	public ReturnExitTeam() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = 0;
		exittype = 0;
	}
	
	public ReturnExitTeam(int _result_, int _exittype_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = _result_;
		exittype = _exittype_;
	}
	
	static ReturnExitTeam() {
		ReturnExitTeam _static_instance_ = new ReturnExitTeam();
		Register(PROTOCOL_TYPE, _static_instance_);
	}

	
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) {
		MainStart.Loading(false, 0);
		if (result == 50000) {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
			// Only exittype 1 clears the team; any other value, not only 2, takes the refresh
			// branch.
			if(exittype == 1){
				GameUser.Instance.myTeamMem = null;
				GameUser.Instance.myTeamInfo = null;
				GameStart.PopPanel();
				GameStart.Transmit(ViewIndex.cheduiPanel,null,true);
			}else{
				// This reads myTeamInfo.teamid, so myTeamInfo must still be set when a non-1 exit
				// type arrives.
				MainStart.manager.SendProtocol(new RequestGetTeamMemList(GameUser.Instance.myTeamInfo.teamid));
			}
			
			
		} else {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
		}
	}

	public override int getType(){
		return PROTOCOL_TYPE;
	}

	public override object Clone() {
		return new ReturnExitTeam(result, exittype);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
		_os_.marshal(result);
		_os_.marshal(exittype);
		return _os_;
	}

	/// <summary>
	/// Reads result then exittype, mirroring the order marshal writes them.
	/// </summary>
	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
		result = _os_.unmarshal_int();
		exittype = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ != null && _o1_.GetType() == typeof(ReturnExitTeam)) {
			ReturnExitTeam _o_ = (ReturnExitTeam)_o1_;
			if (result != _o_.result) return false;
			if (exittype != _o_.exittype) return false;
			return true;
		}
		else return false;
	}
	
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += result;
		_h_ += exittype;
		return _h_;
	}
	
	public override string ToString() {
		StringBuilder _s_ = new StringBuilder();
		_s_.Append("(");
		_s_.Append(result).Append(",");
		_s_.Append(exittype).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}
}
}
