/*
 * Carries a server reply made of an int result code and two long time values. The static
 * constructor registers a default instance under PROTOCOL_TYPE. unmarshal reads result, time_nor
 * and time_adv in that order, and marshal writes them in the same order, so the two must change
 * together. Process then either shows the error text for a failing code or copies both times onto
 * the TimeCount component of the "Common/time" scene object.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnFreeEggTime : Protocol
	{		
        public static readonly int PROTOCOL_TYPE = 131181;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;


        public long time_nor;
        public long time_adv;

		/** For client to instantiate an object at random */
		public ReturnFreeEggTime() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = 0;
            time_nor = 0;
            time_adv = 0;
		}
		
		/** Instantiate an object with specific entries */
		public ReturnFreeEggTime(int _result_, long _time_nor_, long _time_adv_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = _result_;
            time_nor = _time_nor_;
            time_adv = _time_adv_;
		}

		/// <summary>
		/// C# runs this once, before the first instance is built or a static member is read,
		/// handing a default instance to Protocol.Register under PROTOCOL_TYPE.
		/// </summary>
		static ReturnFreeEggTime()
		{
			ReturnFreeEggTime p = new ReturnFreeEggTime();
			Protocol.Register(PROTOCOL_TYPE, p);
		}

		/** Process the protocol. This method is called when the protocol is received. */
        public override void Process(Manager manager, Session session)
        {
            // Any code other than SUCCESS only shows the looked-up message and leaves the
            // TimeCount stamps as they were.
            if (result != (int)RetrunCode.SUCCESS)
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
            }
            else
            {

                TimeCount timeoo = UnityEngine.GameObject.Find("Common/time").GetComponent<TimeCount>();
                // If the object has no TimeCount component, the stamps are simply not updated.
                if (timeoo != null)
                {
                    timeoo.egg_nor_stamp = time_nor;
                    timeoo.egg_adv_stamp = time_adv;
                }

            }		
		}
		
		public override int getType()
		{ 
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
            return new ReturnFreeEggTime(result, time_nor, time_adv);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
            _os_.marshal(time_nor);
            _os_.marshal(time_adv);
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
            time_nor = _os_.unmarshal_long();
            time_adv = _os_.unmarshal_long();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if(_o1_ == this) return true;
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnFreeEggTime)))
			{
                ReturnFreeEggTime _o_ = (ReturnFreeEggTime)_o1_;
				if(result != _o_.result) return false;
                if (time_nor != _o_.time_nor) return false;
                if (time_adv != _o_.time_adv) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
            // The casts keep only the low 32 bits of each long in the default unchecked context,
            // e.g. time_nor = 4294967297 adds 1, and the int sum may wrap; equal objects still
            // hash alike.
            _h_ += (int)time_nor;
            _h_ += (int)time_adv;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			// Each value is followed by a comma, so result 0 and times 5 and 6 print as
			// "(0,5,6,)".
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
            _sb_.Append(time_nor).Append(",");
            _sb_.Append(time_adv).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
