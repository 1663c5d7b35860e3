/*
 * Defines a message carrying one integer team id, registered with the Protocol registry under its
 * type code and carried on an OctetsStream as a single int. Equality, hashing and printing all
 * reduce to that one value.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetResourceInfo : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 131235;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public int teamid;

		static RequestGetResourceInfo()
		{
			RequestGetResourceInfo obj = new RequestGetResourceInfo();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		/// <summary>
		/// Defaults teamid to 0, so the registered prototype and a freshly made instance hold a
		/// known value before unmarshal fills it.
		/// </summary>
		public RequestGetResourceInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			teamid	= 0;
		}

		public RequestGetResourceInfo(int _teamid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			teamid	= _teamid_;
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			return new RequestGetResourceInfo(this.teamid);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(teamid);
			return _os_;
		}

		/// <summary>
		/// Reads the int back into this instance in place and returns the same stream, so reads can
		/// be chained.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			teamid						= _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetResourceInfo)))
			{
				RequestGetResourceInfo _o_ = (RequestGetResourceInfo)_o1_;
				if (teamid != _o_.teamid) return false;
				return true;
			}

			return false;
		}
		/// <summary>
		/// The hash equals teamid, so a teamid of 7 hashes to 7.
		/// </summary>
		public override int GetHashCode()
        {
			int _h_ = 0;
			_h_ += teamid;
			return _h_;
        }
		/// <summary>
		/// A teamid of 7 prints as (7,).
		/// </summary>
		public override string ToString()
        {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(teamid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
        }
	}
}
