/*
 * Defines a message carrying one integer, aid, that can be written to and read from an
 * OctetsStream. It is registered under its type code so a prototype of it exists. The static
 * constructor registers a default instance once, and marshal and unmarshal must keep the same
 * field order. Clone, Equals and GetHashCode all work from aid alone.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestChargeBattery : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131172;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int aid;

		public RequestChargeBattery() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			aid = 0;
		}

		public RequestChargeBattery(int _aid_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			aid = _aid_;
		}

		/// <summary>
		/// Static field initializers run before this body, so PROTOCOL_TYPE is already set when the
		/// prototype is built and registered.
		/// </summary>
		static RequestChargeBattery() 
		{ 
			RequestChargeBattery instance = new RequestChargeBattery(); 
			Protocol.Register(PROTOCOL_TYPE, instance); 
		} 

		public override void Process(Manager manager, Session session) 
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new RequestChargeBattery(aid);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(aid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			aid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestChargeBattery))
			{
				RequestChargeBattery _o_ = (RequestChargeBattery) _o1_;
				if (aid != _o_.aid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			// The hash is aid itself, e.g. aid 42 hashes to 42.
			_hc_ += aid;
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(aid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
