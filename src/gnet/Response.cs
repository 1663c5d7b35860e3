/*
 * Carries a short platform code, two byte blobs named identity and response, and a UTF-8 uuid
 * string, and registers a prototype under PROTOCOL_TYPE. Marshal writes the four fields in
 * declared order and unmarshal reads them back in that order. The value constructor, which Clone
 * calls, builds new Octets objects from its arguments. Unmarshal assigns both Octets fields from
 * unmarshal_Octets instead of filling the existing objects. Process takes no action.
 */
namespace gnet
{
	public class Response : GNET.IO.Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 65557;
		public static readonly int PROTOCOL_SIZE = 256;
		public static readonly int PROTOCOL_PRIO = 1;
		public short platform;
		public GNET.Common.Octets identity;
		public GNET.Common.Octets response;
		public string uuid;
		public Response()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			platform = 0;
			identity = new GNET.Common.Octets ();
			response = new GNET.Common.Octets ();
			uuid = string.Empty;
		}
		public Response(short _platform_, GNET.Common.Octets _identity_, GNET.Common.Octets _response_, string _uuid_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			platform = _platform_;
			// Each Octets field gets its own new object, so this instance does not hold the
			// caller's Octets references.
			identity = new GNET.Common.Octets (_identity_);
			response = new GNET.Common.Octets (_response_);
			uuid = string.Copy (_uuid_);
		}
		static Response()
		{
			Response eventargs_ = new Response ();
			GNET.IO.Protocol.Register (PROTOCOL_TYPE, eventargs_);
		}
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}
		public override int getType () {
			return PROTOCOL_TYPE;
		}
		public override object Clone () {
			return new Response (platform, identity, response, uuid);
		}
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
			_os_.marshal (platform);
			_os_.marshal (identity);
			_os_.marshal (response);
			_os_.marshal (uuid, "UTF-8");
			return _os_;
		}
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
			platform = _os_.unmarshal_short ();
			identity = _os_.unmarshal_Octets ();
			response = _os_.unmarshal_Octets ();
			uuid = _os_.unmarshal_String ("UTF-8");
			return _os_;
		}
		public override bool Equals (object _o1_) {
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals (_o1_.GetType (), typeof (Response))) {
				Response _o_ = (Response)_o1_;
				if (platform != _o_.platform) return false;
				if (!identity.Equals (_o_.identity)) return false;
				if (!response.Equals (_o_.response)) return false;
				if (!uuid.Equals (_o_.uuid)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode () {
			var _h_ = 0;
			// The short is widened to int before summing; the other terms come from the Octets and
			// string hashes.
			_h_ += (int)platform;
			_h_ += identity.GetHashCode ();
			_h_ += response.GetHashCode ();
			_h_ += uuid.GetHashCode ();
			return _h_;
		}
		public override string ToString () {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder ();
			_sb_.Append ("(");
			_sb_.Append (platform).Append (",");
			// Byte blobs print as B plus their size and the uuid as T plus its length, so contents
			// are never logged: platform 1 with a 4-byte identity, an 8-byte response and a
			// 36-character uuid gives "(1,B4,B8,T36,)".
			_sb_.Append ("B").Append (identity.size ()).Append (",");
			_sb_.Append ("B").Append (response.size ()).Append (",");
			_sb_.Append ("T").Append (uuid.Length).Append (",");
			_sb_.Append (")");
			return _sb_.ToString ();
		}
	}
}
