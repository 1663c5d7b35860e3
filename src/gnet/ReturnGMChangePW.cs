/*
 * Holds a reply made of an int result and a UTF-8 text message. The static constructor registers a
 * default instance under PROTOCOL_TYPE. unmarshal reads result then msg, and marshal writes them
 * in the same order. Process leaves the decoded values unused.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnGMChangePW : Protocol
	{		
        public static readonly int PROTOCOL_TYPE = 196612;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1; 
	 
		
		public int result;
		public string msg;

		/** For client to instantiate an object at random */
		public ReturnGMChangePW() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = 0;
			// Starts as an empty string rather than null, so Equals, GetHashCode and ToString,
			// which call members of msg, work on a default instance.
			msg = string.Empty;
		}
		
		/** Instantiate an object with specific entries */
		public ReturnGMChangePW(int _result_, string _msg_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = _result_;
			// string.Copy gives this instance a separate string object with the same text.
			msg = string.Copy(_msg_);
		}

		static ReturnGMChangePW()
		{
			ReturnGMChangePW p = new ReturnGMChangePW();
			Protocol.Register(PROTOCOL_TYPE, p);
		}

		/** Process the protocol. This method is called when the protocol is received. */
		public override void Process(Manager manager, Session session)
        {
		}
		
		public override int getType()
		{ 
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
			return new ReturnGMChangePW(result, msg);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
            // Encoded as UTF-8; unmarshal must name the same encoding to read the text back.
            _os_.marshal(msg, "UTF-8");
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
            msg = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if(_o1_ == this) return true;
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGMChangePW)))
			{
				ReturnGMChangePW _o_ = (ReturnGMChangePW)_o1_;
				if(result != _o_.result) return false;
				if(!msg.Equals(_o_.msg)) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			_h_ += msg.GetHashCode();
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
            // Only the message length is printed, prefixed by T, e.g. result 0 and msg "abc" give
            // "(0,T3,)".
            _sb_.Append("T").Append(msg.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
