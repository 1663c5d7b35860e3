/*
 * Receives a result, a good type, a short count and an Acc, and registers a prototype under
 * PROTOCOL_TYPE. On result 50000, Process forwards the whole message to the shejiaoPanel object
 * through Unity's SendMessage and calls DailyHYDView.UpdateDaily with ST_type.ST_DAILY_45 and 1;
 * any other result shows the ServerCodeDB text. Marshal writes int, int, short, then Acc, and
 * unmarshal reads them in the same order, filling the existing acc in place.
 */
namespace gnet
{
	public class ReturnAcceptGift : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 786444;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int result;
		public int goodtype;
		public short count;
		public Acc acc;
		public ReturnAcceptGift()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;
			goodtype = 0;
			count = 0;
			acc = new Acc ();
		}
		public ReturnAcceptGift(int _result_, int _goodtype_, short _count_, Acc _acc_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			goodtype = _goodtype_;
			count = _count_;
			// Stores acc.Clone() rather than the caller's object; Clone below gets its own Acc the
			// same way.
			acc = (Acc)_acc_.Clone ();
		}
		static ReturnAcceptGift()
		{
			ReturnAcceptGift eventargs_ = new ReturnAcceptGift ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading (false, 0);
			if (result == 50000) {
				// SendMessage invokes a method named ReturnAcceptGift on the components of the
				// shejiaoPanel object, passing this message.
				GameStart.shejiaoPanel.transform.SendMessage("ReturnAcceptGift",this);
				DailyHYDView.UpdateDaily(ST_type.ST_DAILY_45,1);
			}else{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new ReturnAcceptGift (result, goodtype, count, acc);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (result);
			_os_.marshal (goodtype);
			_os_.marshal (count);
			_os_.marshal (acc);
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			result = _os_.unmarshal_int ();
			goodtype = _os_.unmarshal_int ();
			// count is read as a short to match the short written by marshal; reading an int here
			// would shift the Acc that follows.
			count = _os_.unmarshal_short ();
			acc.unmarshal (_os_);
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (ReturnAcceptGift))) {
				ReturnAcceptGift _o_ = (ReturnAcceptGift)_o1_;
				if (result != _o_.result) return false;
				if (goodtype != _o_.goodtype) return false;
				if (count != _o_.count) return false;
				if (!acc.Equals (_o_.acc)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode () {
			var _h_ = 0;
			_h_ += result;
			_h_ += goodtype;
			// The short count is widened to int before it is added to the running sum.
			_h_ += (int)count;
			_h_ += acc.GetHashCode ();
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (result).Append (",");
			_sb_.Append (goodtype).Append (",");
			_sb_.Append (count).Append (",");
			_sb_.Append (acc).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
