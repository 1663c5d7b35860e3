/*
 * Carries a result code and a list of friend names as UTF-8 strings. unmarshal reads the code, an
 * int count and that many strings, mirroring marshal. Process clears the loading indicator and, on
 * SUCCESS, passes the list to the SheJiaoPanel component; on any other code it shows the error
 * text instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnGetAddFriendList : Protocol
	{
        public static readonly int PROTOCOL_TYPE = 786456;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1; 
		
		public int result;
		public List<string> friendlist;

		/** For client to instantiate an object at random */
		public ReturnGetAddFriendList() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = 0;
			friendlist = new List<string>();
		}
		
		/** Instantiate an object with specific entries */
		public ReturnGetAddFriendList(int _result_, List<string> _friendlist_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = _result_;
			// Copies the list container; strings are immutable, so sharing the elements has no
			// effect on this instance.
			friendlist = new List<string>(_friendlist_);
		}

		static ReturnGetAddFriendList()
		{
			ReturnGetAddFriendList p = new ReturnGetAddFriendList();
			Protocol.Register(PROTOCOL_TYPE, p);
		}

		/** Process the protocol. This method is called when the protocol is received. */
		public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false, 0);
            // The panel receives the list only on SUCCESS; on failure it is not touched.
            if (result == (int)RetrunCode.SUCCESS)
                GameStart.shejiaoPanel.GetComponent<SheJiaoPanel>().SetAddFriendList(friendlist);
            else
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
            }
		}
		
		public override int getType()
		{ 
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
			return new ReturnGetAddFriendList(result,friendlist);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
			_os_.marshal(friendlist.Count);
			foreach(string _v_ in friendlist)
			{
				// Each name follows the count as a UTF-8 string.
				_os_.marshal(_v_, "UTF-8");
			}
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			// With a count of 0 or less the list stays as it was; new names are appended, not
			// substituted.
			for(int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_) {
				string v = _os_.unmarshal_String("UTF-8");
				friendlist.Add(v);
			}
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if(_o1_ == this) return true;
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetAddFriendList)))
			{
				ReturnGetAddFriendList _o_ = (ReturnGetAddFriendList)_o1_;
				if(result != _o_.result) return false;
				// Beans.Same compares the two lists of names.
				if(!Beans.Same(this.friendlist, _o_.friendlist)) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			_h_ += Beans.Hash(friendlist);
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			// Prints the list object's ToString rather than the names.
			_sb_.Append(friendlist).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
