/*
 * Carries a single UTF-8 order id string and registers a blank prototype under PROTOCOL_TYPE.
 * Marshal writes orderid and unmarshal reads it back from the same position. Clone goes through
 * the one-argument constructor, and Process takes no action.
 */
namespace gnet
{
	public class RequestUzoneGetBillGem : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 917551;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public string orderid;
		public RequestUzoneGetBillGem()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			orderid = string.Empty;
		}
		public RequestUzoneGetBillGem(string _orderid_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// string.Copy throws on a null argument, so callers must pass a string here; an empty
			// string is accepted.
			orderid = string.Copy (_orderid_);
		}
		static RequestUzoneGetBillGem()
		{
			RequestUzoneGetBillGem eventargs_ = new RequestUzoneGetBillGem ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new RequestUzoneGetBillGem (orderid);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (orderid, "UTF-8");
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			orderid = _os_.unmarshal_String ("UTF-8");
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			// The exact-type check means a subclass instance never equals this one, even when the
			// orderid matches.
			if (object.ReferenceEquals (_o1_.GetType (), typeof (RequestUzoneGetBillGem))) {
				RequestUzoneGetBillGem _o_ = (RequestUzoneGetBillGem)_o1_;
				if (!orderid.Equals (_o_.orderid)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode () {
			var _h_ = 0;
			_h_ += orderid.GetHashCode ();
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			// Only the length is logged, prefixed with T, so the id itself never appears: orderid
			// "A12" prints as "(T3,)".
			_sb_.Append ("T").Append (orderid.Length).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
