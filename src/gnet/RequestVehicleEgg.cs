/*
 * Carries one int, egg_type, and registers a prototype under PROTOCOL_TYPE when the class is
 * initialized. The value is written and read as a single int through OctetsStream. Clone builds a
 * new instance from the field, and Process takes no action.
 */
namespace gnet
{
	public class RequestVehicleEgg : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131186;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;
		public int egg_type;
		public RequestVehicleEgg()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			egg_type = 0;
		}
		public RequestVehicleEgg(int _egg_type_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			egg_type = _egg_type_;
		}
		static RequestVehicleEgg()
		{
			RequestVehicleEgg eventargs_ = new RequestVehicleEgg ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new RequestVehicleEgg (egg_type);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (egg_type);
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			// Overwrites egg_type on this same instance and returns the stream it was given, so
			// reads can be chained.
			egg_type = _os_.unmarshal_int ();
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (RequestVehicleEgg))) {
				RequestVehicleEgg _o_ = (RequestVehicleEgg)_o1_;
				if (egg_type != _o_.egg_type) return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Equality and hashing both use egg_type alone, so the hash is the value itself: egg_type
		/// 3 hashes to 3.
		/// </summary>
		public override int GetHashCode () {
			var _h_ = 0;
			_h_ += egg_type;
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (egg_type).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
