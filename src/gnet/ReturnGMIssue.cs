/*
 * Holds a reply of an int result code and a UTF-8 message. The static constructor registers a
 * prototype for PROTOCOL_TYPE. The stream order is result then msg in both marshal and unmarshal.
 * Process does nothing with the decoded data.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnGMIssue : Protocol
	{		
        public static readonly int PROTOCOL_TYPE = 196610;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;  
	 
		
		public int result;
		public string msg;

		/** For client to instantiate an object at random */
		public ReturnGMIssue() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = 0;
			// The empty string keeps msg non-null for the default instance, which Equals,
			// GetHashCode and ToString depend on because they call members of msg.
			msg = string.Empty;
		}
		
		/** Instantiate an object with specific entries */
		public ReturnGMIssue(int _result_, string _msg_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = _result_;
			// A new string object with the same text is stored, not the caller's instance.
			msg = string.Copy(_msg_);
		}

		static ReturnGMIssue()
		{
			ReturnGMIssue p = new ReturnGMIssue();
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
			return new ReturnGMIssue(result, msg);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
            // The encoding name here must match the one used in unmarshal.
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
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGMIssue)))
			{
				ReturnGMIssue _o_ = (ReturnGMIssue)_o1_;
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
            // The text is not printed, only "T" followed by its length, e.g. result 2 and msg
            // "hello" give "(2,T5,)".
            _sb_.Append("T").Append(msg.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
