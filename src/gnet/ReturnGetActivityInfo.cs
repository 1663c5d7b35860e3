/*
 * Carries a result code and a list of ActivityAward entries. unmarshal reads the code, an int
 * count and that many ActivityAward beans, and marshal writes them in the same order. On SUCCESS
 * Process publishes the list as the static EventPanel.events and logs its size; otherwise it shows
 * the error text for the code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnGetActivityInfo : Protocol
	{
        public static readonly int PROTOCOL_TYPE = 917522;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1; 
		
		public int result;
		public List<ActivityAward> activityinfo;

		/** For client to instantiate an object at random */
		public ReturnGetActivityInfo() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = 0;
			activityinfo = new List<ActivityAward>();
		}
		
		/** Instantiate an object with specific entries */
		public ReturnGetActivityInfo(int _result_, List<ActivityAward> _activityinfo_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = _result_;
			// The list container is copied, but the ActivityAward objects are shared with the
			// caller.
			activityinfo = new List<ActivityAward>(_activityinfo_);
		}

		static ReturnGetActivityInfo()
		{
			ReturnGetActivityInfo p = new ReturnGetActivityInfo();
			Protocol.Register(PROTOCOL_TYPE, p);
		}

		/** Process the protocol. This method is called when the protocol is received. */
		public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false, 0);
            UnityEngine.Debug.Log("GetEventInfo : "  + result);
            if (result == (int)RetrunCode.SUCCESS)
            {
                // The decoded list itself is stored, not a copy, so EventPanel.events and
                // activityinfo are the same object afterwards.
                EventPanel.events = activityinfo;
                UnityEngine.Debug.Log("Action List : " + EventPanel.events.Count);
            }
            else
            {
                // On failure EventPanel.events keeps whatever it held before.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
            }
			
		}
		
		public override int getType()
		{ 
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
			return new ReturnGetActivityInfo(result,activityinfo);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
			// The count precedes the entries so the reader knows how many to decode.
			_os_.marshal(activityinfo.Count);
			foreach(ActivityAward _v_ in activityinfo)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			// A non-positive count adds nothing; decoded entries are appended to the existing
			// list, which starts empty on a default instance.
			for(int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_) {
				ActivityAward v = new ActivityAward();
				v.unmarshal(_os_);
				activityinfo.Add(v);
			}
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if(_o1_ == this) return true;
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetActivityInfo)))
			{
				ReturnGetActivityInfo _o_ = (ReturnGetActivityInfo)_o1_;
				if(result != _o_.result) return false;
				if(!Beans.Same(this.activityinfo, _o_.activityinfo)) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			_h_ += Beans.Hash(activityinfo);
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			// Prints the list object's ToString, not its entries.
			_sb_.Append(activityinfo).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
