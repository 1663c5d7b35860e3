/*
 * Encodes a single integer, vid, as a registered protocol message whose default prototype is
 * registered by the static constructor. marshal writes vid and unmarshal reads it back as one int.
 * Clone builds a new instance from vid, and equality, hashing and ToString depend only on that
 * field.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestDelVehicle : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131178;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int vid;

		public RequestDelVehicle() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			vid = 0;
		}

		public RequestDelVehicle(int _vid_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			vid = _vid_;
		}

		static RequestDelVehicle() 
		{ 
			RequestDelVehicle instance = new RequestDelVehicle(); 
			// Registration happens once, when the runtime first initializes the type, using a
			// default instance whose vid is 0.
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
			return new RequestDelVehicle(vid);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(vid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			vid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			// Exact type check: a subclass is never equal.
			if (_o1_.GetType() == typeof(RequestDelVehicle))
			{
				RequestDelVehicle _o_ = (RequestDelVehicle) _o1_;
				if (vid != _o_.vid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			// vid is used as the hash directly, so vid 12 hashes to 12, and equal messages always
			// share a hash.
			_hc_ += vid;
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(vid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
