/*
 * Defines a message with two integers, teamid and leadid, and registers a prototype of itself with
 * the Protocol registry under its type code. Both fields are written to and read from an
 * OctetsStream in the same fixed order. Equality, hashing and the text form all use both fields.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetAddTeamList : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 131221;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public int teamid;
		public int leadid;

		/// <summary>
		/// Runs before the first instance is made or a static member is used, and after the static
		/// fields above are set, so Register always receives the final PROTOCOL_TYPE. Until then
		/// this type is not registered.
		/// </summary>
		static RequestGetAddTeamList()
		{
			RequestGetAddTeamList obj = new RequestGetAddTeamList();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		public RequestGetAddTeamList() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			teamid	= 0;
			leadid	= 0;
		}

		public RequestGetAddTeamList(int _teamid_, int _leadid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			teamid	= _teamid_;
			leadid	= _leadid_;
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			return new RequestGetAddTeamList(this.teamid, this.leadid);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(teamid);
			_os_.marshal(leadid);
			return _os_;
		}

		/// <summary>
		/// Reads in the order marshal writes, teamid then leadid. Changing one order without the
		/// other swaps the two values.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			teamid						= _os_.unmarshal_int();
			leadid						= _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetAddTeamList)))
			{
				RequestGetAddTeamList _o_ = (RequestGetAddTeamList)_o1_;
				if (teamid != _o_.teamid) return false;
				if (leadid != _o_.leadid) return false;
				return true;
			}

			return false;
		}
		public override int GetHashCode()
        {
			int _h_ = 0;
			_h_ += teamid;
			_h_ += leadid;
			return _h_;
        }
		public override string ToString()
        {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(teamid).Append(",");
			_s_.Append(leadid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
        }
	}
}
