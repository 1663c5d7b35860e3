/*
 * Receives an int result. In Process it clears loading and shows the ServerCodeDB text for that
 * result; on 50000 it also asks SheJiaoPanel to refresh through UpdateGetAddFriendList. Only the
 * single int is marshalled, and equality and hashing use it alone.
 */
namespace gnet
{
	public class ReturnAcceptFriend : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 786452;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int result;
		public ReturnAcceptFriend()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;
		}
		public ReturnAcceptFriend(int _result_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
		}
		static ReturnAcceptFriend()
		{
			ReturnAcceptFriend eventargs_ = new ReturnAcceptFriend ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading (false, 0);
			// Both branches show the message for result; the 50000 branch differs only by the
			// refresh that follows.
			if (result == 50000) {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
				// GetComponent<SheJiaoPanel> on GameStart.shejiaoPanel must find that component,
				// because its return value is used without a check.
				GameStart.shejiaoPanel.GetComponent<SheJiaoPanel>().UpdateGetAddFriendList();
			}else{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new ReturnAcceptFriend (result);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (result);
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			result = _os_.unmarshal_int ();
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (ReturnAcceptFriend))) {
				ReturnAcceptFriend _o_ = (ReturnAcceptFriend)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// The hash is the result itself, so result 50000 hashes to 50000.
		/// </summary>
		public override int GetHashCode () {
			var _h_ = 0;
			_h_ += result;
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (result).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
