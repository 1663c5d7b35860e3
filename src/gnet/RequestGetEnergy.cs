/*
 * Defines a message carrying one integer id, registered under its type code with the Protocol
 * registry and written to an OctetsStream as a single int.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetEnergy : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 917511;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public int id;

		static RequestGetEnergy()
		{
			RequestGetEnergy obj = new RequestGetEnergy();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		public RequestGetEnergy() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			id	= 0;
		}

		public RequestGetEnergy(int _id_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			id	= _id_;
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		/// <summary>
		/// Copies id into a new instance, so changes to the clone's public field leave the original
		/// as it was.
		/// </summary>
		public override System.Object Clone()
		{
			return new RequestGetEnergy(this.id);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(id);
			return _os_;
		}

		/// <summary>
		/// Overwrites id in place and returns the same stream, so reads can be chained.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			id							= _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetEnergy)))
			{
				RequestGetEnergy _o_ = (RequestGetEnergy)_o1_;
				if (id != _o_.id) return false;
				return true;
			}

			return false;
		}
		/// <summary>
		/// The hash is the id itself: id 42 hashes to 42, which matches Equals comparing only id.
		/// </summary>
		public override int GetHashCode()
        {
			int _h_ = 0;
			_h_ += id;
			return _h_;
        }
		/// <summary>
		/// Prints (42,) for that id, with a trailing comma after the field.
		/// </summary>
		public override string ToString()
        {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(id).Append(",");
			_s_.Append(")");
			return _s_.ToString();
        }
	}
}
