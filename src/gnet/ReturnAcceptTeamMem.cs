/*
 * Receives a result, a uid and an accepttype as three ints, and registers a prototype under
 * PROTOCOL_TYPE. Process clears loading and shows the ServerCodeDB text for result in either
 * branch. On 50000 it then sends a RequestGetAddTeamList through MainStart.manager, built from the
 * player's current team id and the id of GameUser.Instance.m_br. Marshal and unmarshal both keep
 * the order result, uid, accepttype.
 */
namespace gnet
{
	public class ReturnAcceptTeamMem : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131224;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int result;
		public int uid;
		public int accepttype;
		public ReturnAcceptTeamMem()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;
			uid = 0;
			accepttype = 0;
		}
		public ReturnAcceptTeamMem(int _result_, int _uid_, int _accepttype_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			uid = _uid_;
			accepttype = _accepttype_;
		}
		static ReturnAcceptTeamMem()
		{
			ReturnAcceptTeamMem eventargs_ = new ReturnAcceptTeamMem ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading (false, 0);
			// Only 50000 leads to a follow-up request; any other code shows its message and stops.
			if (result == 50000) {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
				// GameUser.Instance.myTeamInfo and m_br must be set when this runs, because both
				// are dereferenced to build the follow-up request.
				MainStart.manager.SendProtocol(new RequestGetAddTeamList(GameUser.Instance.myTeamInfo.teamid,GameUser.Instance.m_br.id));
			}else{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new ReturnAcceptTeamMem (result, uid, accepttype);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (result);
			_os_.marshal (uid);
			_os_.marshal (accepttype);
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			result = _os_.unmarshal_int ();
			uid = _os_.unmarshal_int ();
			accepttype = _os_.unmarshal_int ();
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (ReturnAcceptTeamMem))) {
				ReturnAcceptTeamMem _o_ = (ReturnAcceptTeamMem)_o1_;
				if (result != _o_.result) return false;
				if (uid != _o_.uid) return false;
				if (accepttype != _o_.accepttype) return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Sums the three ints: result 50000, uid 7 and accepttype 1 hash to 50008.
		/// </summary>
		public override int GetHashCode () {
			var _h_ = 0;
			_h_ += result;
			_h_ += uid;
			_h_ += accepttype;
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (result).Append (",");
			_sb_.Append (uid).Append (",");
			_sb_.Append (accepttype).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
