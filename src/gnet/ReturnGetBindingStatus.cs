/*
 * Carries a single result code about account binding. unmarshal reads one int, the same one
 * marshal writes. Process clears the loading indicator and branches on the code: SUCCESS,
 * FB_UNBINDING and FB_DEVICE_SNS_INCONSISTENT each drive a different UI step. The static
 * FBSignupEvents.FB_Login flag picks the success path and is reset after every reply.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
    public class ReturnGetBindingStatus : Protocol
    {
        public static readonly int PROTOCOL_TYPE = 786440;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

		public int result;

		/** For client to instantiate an object at random */
		public ReturnGetBindingStatus() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = 0;
		}
		
		/** Instantiate an object with specific entries */
		public ReturnGetBindingStatus(int _result_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = _result_;
		}

		static ReturnGetBindingStatus()
		{
			ReturnGetBindingStatus p = new ReturnGetBindingStatus();
			Protocol.Register(PROTOCOL_TYPE, p);
		}


		public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false, 0);
            UnityEngine.Debug.Log("FBBinding Status:" + result);
            
            if (result == (int)RetrunCode.SUCCESS)
            {
                // With FB_Login false the social panel gets SetData(true); with it true the
                // FBManager singleton is asked to send a login instead.
                if (!FBSignupEvents.FB_Login)
                {
                    GameStart.shejiaoPanel.transform.SendMessage("SetData", true);
                }
                else
                {
                    Singleton<FBManager>.Instance.SendLogin();
                }
            }
            else if (result == (int)RetrunCode.FB_UNBINDING)
            {
         
                // An unbound account opens fbSignPanel through TransmitDlg.
                GameStart.TransmitDlg(GameStart.fbSignPanel);
         
            }
            else if (result == (int)RetrunCode.FB_DEVICE_SNS_INCONSISTENT)
            {

                // This code sends SetData(false) to the social panel, the opposite value from the
                // success path.
                GameStart.shejiaoPanel.transform.SendMessage("SetData", false);
                
            }
 
            // Runs after every branch, including codes none of them match, so a set flag applies
            // to one reply only.
            FBSignupEvents.FB_Login = false;
		}
		
		public override int getType()
		{ 
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
			return new ReturnGetBindingStatus(result);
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
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetBindingStatus)))
			{
				ReturnGetBindingStatus _o_ = (ReturnGetBindingStatus)_o1_;
				if(result != _o_.result) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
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
