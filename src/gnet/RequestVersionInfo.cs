/*
 * Carries a float version number and registers a prototype under PROTOCOL_TYPE. The value is
 * written with the float overload of marshal and read back with unmarshal_float. Clone, Equals and
 * GetHashCode all work on that one field, and Process takes no action.
 */
namespace gnet
{
	public class RequestVersionInfo : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 65571;
		public static readonly int PROTOCOL_SIZE = 256;
		public static readonly int PROTOCOL_PRIO = 1;
		public float version;
		public RequestVersionInfo()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = 0f;
		}
		public RequestVersionInfo(float _version_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = _version_;
		}
		static RequestVersionInfo()
		{
			RequestVersionInfo eventargs_ = new RequestVersionInfo ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new RequestVersionInfo (version);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (version);
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			version = _os_.unmarshal_float ();
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (RequestVersionInfo))) {
				RequestVersionInfo _o_ = (RequestVersionInfo)_o1_;
				// Compares with the float != operator, so the values must match exactly rather
				// than within a tolerance.
				if (version != _o_.version) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode () {
			var _h_ = 0;
			// Hashes the raw IEEE-754 bit pattern of version instead of truncating it: 1.0f has
			// bits 0x3F800000 and hashes to 1065353216, while 1.5f hashes to 1069547520.
			_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(version), 0);
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			// Appends through StringBuilder's float overload, which formats the number using the
			// current culture.
			_sb_.Append (version).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
