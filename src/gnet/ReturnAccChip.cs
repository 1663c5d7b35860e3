/*
 * Receives an int result and acts on it in Process, after registering a prototype under
 * PROTOCOL_TYPE. Process calls MainStart.Loading(false, 0) first. It then runs
 * QiangHuaDetail.insertionChip222 when result is 50000 and shows the ServerCodeDB text for any
 * other value. Marshalling moves only the single int.
 */
namespace gnet
{
	public class ReturnAccChip : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131163;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int result;
		public ReturnAccChip()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;
		}
		public ReturnAccChip(int _result_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
		}
		static ReturnAccChip()
		{
			ReturnAccChip eventargs_ = new ReturnAccChip ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
			// Called before the branch, so it runs whatever the result is.
			MainStart.Loading (false, 0);
			if (result == 50000) {
				QiangHuaDetail.insertionChip222();
			}else{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new ReturnAccChip (result);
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
			if (object.ReferenceEquals (_o1_.GetType (), typeof (ReturnAccChip))) {
				ReturnAccChip _o_ = (ReturnAccChip)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}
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
