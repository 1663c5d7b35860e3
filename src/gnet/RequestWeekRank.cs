/*
 * Carries one int uid and registers a prototype under PROTOCOL_TYPE when the class is initialized.
 * Marshal and unmarshal move that one int through OctetsStream, Clone copies it into a new
 * instance, and Process takes no action.
 */
namespace gnet
{
	public class RequestWeekRank : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131137;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;
		public int uid;
		public RequestWeekRank()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			uid = 0;
		}
		public RequestWeekRank(int _uid_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			uid = _uid_;
		}
		/// <summary>
		/// The registered instance is built with the default constructor, so its uid is 0.
		/// </summary>
		static RequestWeekRank()
		{
			RequestWeekRank eventargs_ = new RequestWeekRank ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new RequestWeekRank (uid);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (uid);
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			uid = _os_.unmarshal_int ();
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			// Equality requires the exact runtime type and then the same uid. GetHashCode returns
			// the uid itself, so equal instances hash alike.
			if (object.ReferenceEquals (_o1_.GetType (), typeof (RequestWeekRank))) {
				RequestWeekRank _o_ = (RequestWeekRank)_o1_;
				if (uid != _o_.uid) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode () {
			var _h_ = 0;
			_h_ += uid;
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (uid).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
