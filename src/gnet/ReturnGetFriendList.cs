/*
 * Carries the server's friend-list reply, made of a givegifttime int and a list of FriendInfo,
 * decoded from an OctetsStream. On result 50000, Process hands the whole message to the
 * SheJiaoPanel component. The static constructor registers a default instance under PROTOCOL_TYPE.
 * unmarshal fills result, givegifttime and friendlist in wire order, and Process reads result to
 * choose between the panel and an error popup. Both paths clear the loading indicator and write a
 * debug log line first.
 */
using System;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 协议ID   >=   12 * 65536 = 786432
    // 消息大小 <=   65536
    public class ReturnGetFriendList : GNET.IO.Protocol
    {
        /// <summary>
        /// 786438 is 6 above the 786432 lower bound noted above.
        /// </summary>
        public static readonly int PROTOCOL_TYPE = 786438;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
		public int givegifttime;//TYPE_INT
		public List<FriendInfo> friendlist;// TYPE_BEAN
        public ReturnGetFriendList()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
			givegifttime = 0;
            friendlist = new List<FriendInfo>();
        }
        /// <summary>
        /// The parameter order (result, givegifttime, list) matches the call in Clone. Both leading
        /// parameters are ints, so swapping them would still compile.
        /// </summary>
        public ReturnGetFriendList(int _result_,int _givegifttime_, List<FriendInfo> _friendlist_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
			givegifttime = _givegifttime_;
			// Copies the list into a new List, so later changes to the caller's list do not reach
			// this message. The FriendInfo entries stay shared.
			friendlist = new List<FriendInfo>(_friendlist_);
        }
        static ReturnGetFriendList()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetFriendList psm_ReturnGetFriendList = new ReturnGetFriendList();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetFriendList);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
			MainStart.Loading(false,0);
            if (this.result == 50000)
            {
                UnityEngine.Debug.Log("GetFriendList Success...");
                // SetFriendList receives this message and reads its fields. The component is
                // looked up on shejiaoPanel on each reply.
                GameStart.shejiaoPanel.GetComponent<SheJiaoPanel>().SetFriendList(this);
            }
            else {
                UnityEngine.Debug.Log("GetFriendList Failed...");
                // Codes other than 50000 go through ServerCodeDB.GetCodeInfo to
                // MainStart.ShowError.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(this.result));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // ----------克隆复制----------
            return new ReturnGetFriendList(result,givegifttime, friendlist);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            // givegifttime sits between result and the list count, so unmarshal must read it
            // second.
            _os_.marshal(givegifttime);
            _os_.marshal(friendlist.Count);
            foreach (FriendInfo ele in friendlist) {
                _os_.marshal(ele);
            }
            // ==============STANDARD_MARSHAL===============
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // ----------解包----------
            // ==============STANDARD_UNMARSHAL===============
            result = _os_.unmarshal_int();
            givegifttime = _os_.unmarshal_int();
            // Reads the count, then decodes that many FriendInfo entries and appends them. Zero or
            // a negative count adds nothing to the list.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
            {
                FriendInfo ele = new FriendInfo();
                ele.unmarshal(_os_);
                friendlist.Add(ele);
            }
            // ==============STANDARD_UNMARSHAL===============
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            // ----------_equals方法----------
            // ==============STANDARD_EQUALS===============
            if (_o1_ == this)
                return true;
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetFriendList)))
            {
                ReturnGetFriendList _o_ = (ReturnGetFriendList)_o1_;
                if (result != _o_.result)
                    return false;
                if (givegifttime != _o_.givegifttime)
                    return false;
                if (!Beans.Same(friendlist, _o_.friendlist))
                    return false;
                return true;
            }
            // ==============STANDARD_EQUALS===============
            return false;
        }

        public override int GetHashCode()
        {
            // ----------_Code___方法----------
            int _h_ = 0;
            // Adds the two ints and the list hash, wrapping on overflow. For example, result 50000
            // and givegifttime 3 give 50003 plus the list hash.
            _h_ += result;
            _h_ += givegifttime;
            _h_ += Beans.Hash(friendlist);
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("(");
            sb.Append(result).Append(",");
            sb.Append(givegifttime).Append(",");
            sb.Append(friendlist).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
