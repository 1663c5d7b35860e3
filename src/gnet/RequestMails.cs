/*
 * Protocol message holding one int, mailid, serialized as a single int; Equals, GetHashCode, Clone
 * and ToString all work on that one field, and the static constructor registers a default instance
 * under PROTOCOL_TYPE.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestMails : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 131100;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public int mailid;


		public RequestMails() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// A default instance carries mailid 0, and the registered prototype is built this way.
			mailid = 0;
		}

		public RequestMails(int _mailid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			mailid = _mailid_;
		}

		static RequestMails()
		{
			RequestMails p = new RequestMails();
			Register(PROTOCOL_TYPE, p);
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new RequestMails(mailid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.mailid);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			// Reads back exactly what marshal wrote, one int, overwriting the current mailid.
			this.mailid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestMails)))
			{
				RequestMails _o_ = (RequestMails)_o1_;
				if (mailid != _o_.mailid) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is mailid itself, so equal ids always hash alike, e.g. mailid 42 hashes to
			// 42.
			_h_ += mailid;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			// The trailing comma is kept even for a single field: mailid 42 prints as (42,).
			_s_.Append(mailid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
