/*
 * Receives a result code plus an Acc object and, in Process, either shows an error or hands itself
 * to a UI object. The default constructor creates the Acc, and unmarshal fills that same object in
 * place through acc.unmarshal rather than replacing it. The value constructor, which Clone uses,
 * stores acc.Clone() instead of the argument it was given.
 */
namespace gnet
{
	public class ReturnAccEgg : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131201;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int result;
		public Acc acc;
		public ReturnAccEgg()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;
			acc = new Acc ();
		}
		public ReturnAccEgg(int _result_, Acc _acc_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			acc = (Acc)_acc_.Clone ();
		}
		static ReturnAccEgg()
		{
			ReturnAccEgg eventargs_ = new ReturnAccEgg ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading (false, 0);
			// Any result other than 50000 shows the ServerCodeDB text and returns before the panel
			// lookup is reached.
			if (result != 50000) {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
				return;
			}
			// Transform.Find needs a child named niudanpanel under shangchengPanel. Unity's
			// SendMessage then calls a playEgg method on that object's components, passing this
			// message as the argument.
			GameStart.shangchengPanel.transform.Find ("niudanpanel").SendMessage ("playEgg", this);
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new ReturnAccEgg (result, acc);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (result);
			_os_.marshal (acc);
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			result = _os_.unmarshal_int ();
			acc.unmarshal (_os_);
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (ReturnAccEgg))) {
				ReturnAccEgg _o_ = (ReturnAccEgg)_o1_;
				if (result != _o_.result) return false;
				if (!acc.Equals (_o_.acc)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode () {
			var _h_ = 0;
			_h_ += result;
			_h_ += acc.GetHashCode ();
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (result).Append (",");
			_sb_.Append (acc).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
