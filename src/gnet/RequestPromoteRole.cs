/*
 * Protocol message with two int fields, rid then grade, marshalled in that order and unmarshalled
 * in the same order; changing the order on only one side would put each value in the other's
 * field. The static constructor registers a default instance under PROTOCOL_TYPE.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestPromoteRole : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 131118;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public int rid;

		public int grade;


		public RequestPromoteRole() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			rid = 0;
			grade = 0;
		}

		public RequestPromoteRole(int _rid_, int _grade_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			rid = _rid_;
			grade = _grade_;
		}

		static RequestPromoteRole()
		{
			RequestPromoteRole p = new RequestPromoteRole();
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
			// Clone copies both ints through the two-argument constructor.
			return new RequestPromoteRole(rid, grade);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.rid);
			_os_.marshal(this.grade);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.rid = _os_.unmarshal_int();
			this.grade = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestPromoteRole)))
			{
				RequestPromoteRole _o_ = (RequestPromoteRole)_o1_;
				if (rid != _o_.rid) return false;
				if (grade != _o_.grade) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is a plain sum, so rid 3 with grade 5 and rid 5 with grade 3 both hash to
			// 8, while Equals still tells them apart.
			_h_ += rid;
			_h_ += grade;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			// Each field is followed by a comma: rid 3, grade 5 gives (3,5,).
			_s_.Append(rid).Append(",");
			_s_.Append(grade).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
