/*
 * Carries one int result that sets GameUser's isFirstBlood flag. unmarshal reads the int that
 * marshal writes. Process clears the loading indicator and maps 0 to true and 1 to false.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnGetBuyStatus : Protocol
	{
        public static readonly int PROTOCOL_TYPE = 131191;
        /// <summary>
        /// The size passed to the base here is 128, smaller than the 65535 the other replies use.
        /// </summary>
        public static readonly int PROTOCOL_SIZE = 128;
        public static readonly int PROTOCOL_PRIO = 1;

		public int result;

		/** For client to instantiate an object at random */
		public ReturnGetBuyStatus() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = 0;
		}
		
		/** Instantiate an object with specific entries */
		public ReturnGetBuyStatus(int _result_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = _result_;
		}

		static ReturnGetBuyStatus()
		{
			ReturnGetBuyStatus p = new ReturnGetBuyStatus();
			Protocol.Register(PROTOCOL_TYPE, p);
		}

		/** Process the protocol. This method is called when the protocol is received. */
		public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false, 0);
            // Only 0 and 1 change isFirstBlood; any other value leaves it as it was and shows no
            // error.
            if (result == 0)    //First Bood
            {
                Singleton<GameUser>.Instance.isFirstBlood = true;
            }
            else if (result == 1)   //Not First Buy
            {
                Singleton<GameUser>.Instance.isFirstBlood = false;
            }
        }
		
		public override int getType()
		{ 
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
			return new ReturnGetBuyStatus(result);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if(_o1_ == this) return true;
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetBuyStatus)))
			{
				ReturnGetBuyStatus _o_ = (ReturnGetBuyStatus)_o1_;
				if(result != _o_.result) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			// The hash is just the result value, e.g. 1 hashes to 1.
			_h_ += result;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
