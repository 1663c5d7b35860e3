/*
 * Defines a registered protocol message with no fields, passing 32 as its size value to the base
 * constructor. The static constructor registers a default prototype. marshal and unmarshal return
 * the stream as given, so this class adds no payload of its own. Every instance equals every other
 * RequestEggsInfos, hashes to 0 and prints as "()".
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestEggsInfos : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131198;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;

		public RequestEggsInfos() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
		}

		static RequestEggsInfos() 
		{ 
			RequestEggsInfos instance = new RequestEggsInfos(); 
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
			// With no state to copy, Clone just returns a fresh default instance.
			return new RequestEggsInfos();
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestEggsInfos))
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
