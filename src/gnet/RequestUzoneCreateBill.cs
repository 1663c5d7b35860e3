/*
 * Defines a message type with no payload and registers a prototype of itself with GNET.IO.Protocol
 * under PROTOCOL_TYPE. Marshal and unmarshal leave the stream untouched, so the message is
 * identified by its type alone. Process takes no action when an instance is received.
 */
namespace gnet
{
	public class RequestUzoneCreateBill : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 917549;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public RequestUzoneCreateBill()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		/// <summary>
		/// Runs once before the type is first used, so the prototype is registered only after
		/// something touches this class.
		/// </summary>
		static RequestUzoneCreateBill()
		{
			RequestUzoneCreateBill eventargs_ = new RequestUzoneCreateBill ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new RequestUzoneCreateBill ();
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			return _os_;
		}
		/// <summary>
		/// With no fields, any two instances of exactly this type compare equal, which matches the
		/// constant hash of 0 below.
		/// </summary>
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (RequestUzoneCreateBill)))
				return true;
			return false;
		}
		public override int GetHashCode () {
			var _h_ = 0;
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
