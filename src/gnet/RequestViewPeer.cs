/*
 * Carries a map id, a uid and a UTF-8 nickname, and registers a prototype under PROTOCOL_TYPE.
 * Marshal writes map, uid, then nickname, and unmarshal reads them back in that same order, so the
 * two methods must change together to keep the wire layout in step. Clone goes through the
 * three-argument constructor, and Process takes no action.
 */
namespace gnet
{
	public class RequestViewPeer : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131156;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int map;
		public int uid;
		public string nickname;
		public RequestViewPeer()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			map = 0;
			uid = 0;
			nickname = string.Empty;
		}
		public RequestViewPeer(int _map_, int _uid_, string _nickname_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			map = _map_;
			uid = _uid_;
			// string.Copy throws on null, so a nickname must be supplied; Clone depends on this
			// field never being null.
			nickname = string.Copy (_nickname_);
		}
		static RequestViewPeer()
		{
			RequestViewPeer eventargs_ = new RequestViewPeer ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new RequestViewPeer (map, uid, nickname);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (map);
			_os_.marshal (uid);
			_os_.marshal (nickname, "UTF-8");
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			map = _os_.unmarshal_int ();
			uid = _os_.unmarshal_int ();
			nickname = _os_.unmarshal_String ("UTF-8");
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (RequestViewPeer))) {
				RequestViewPeer _o_ = (RequestViewPeer)_o1_;
				if (map != _o_.map) return false;
				if (uid != _o_.uid) return false;
				if (!nickname.Equals (_o_.nickname)) return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Sums the fields; int addition wraps in an unchecked context, so large ids do not throw.
		/// Equal objects still hash alike, because all three fields feed both Equals and this
		/// method.
		/// </summary>
		public override int GetHashCode () {
			var _h_ = 0;
			_h_ += map;
			_h_ += uid;
			_h_ += nickname.GetHashCode ();
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (map).Append (",");
			_sb_.Append (uid).Append (",");
			// Logs the nickname only as T plus its length, so "Ann" prints as T3.
			_sb_.Append ("T").Append (nickname.Length).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
