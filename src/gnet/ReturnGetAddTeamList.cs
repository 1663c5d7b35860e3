/*
 * Carries a result code and a list of TeamMem entries. unmarshal reads the code, an int count and
 * that many TeamMem beans, matching marshal. Process hides the request red mark on CDMPanel, then
 * on SUCCESS gives the list to the WaitAddListGrid component, rebuilds the grid and shows the red
 * mark again when the list has entries; a failing code shows its error text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnGetAddTeamList : Protocol
	{
        public static readonly int PROTOCOL_TYPE = 131222;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1; 
		
		public int result;
		public List<TeamMem> list;

		/** For client to instantiate an object at random */
		public ReturnGetAddTeamList() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = 0;
			list = new List<TeamMem>();
		}
		
		/** Instantiate an object with specific entries */
		public ReturnGetAddTeamList(int _result_, List<TeamMem> _list_) : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			result = _result_;
			// The list is copied, but the TeamMem objects are the caller's.
			list = new List<TeamMem>(_list_);
		}

		static ReturnGetAddTeamList()
		{
			ReturnGetAddTeamList p = new ReturnGetAddTeamList();
			Protocol.Register(PROTOCOL_TYPE, p);
		}

		/** Process the protocol. This method is called when the protocol is received. */
        public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false, 0);
            // Hiding the mark first means it stays visible only when this reply succeeds with at
            // least one entry; a failure or an empty list leaves it hidden.
            NGUITools.SetActive(GameStart.CDMPanel.transform.Find("buttonlist/shenqing/redmark").gameObject, false);
            // Looked up before the result check but used only on success.
            WaitAddListGrid waitAddListGrid = GameStart.CDMPanel.GetComponent<WaitAddListGrid>();
            if (result == (int)RetrunCode.SUCCESS)
            {
                // The grid gets the list reference itself, and it must be assigned before
                // buildGrid, which rebuilds from it.
                waitAddListGrid.teamMemList = list;
                waitAddListGrid.buildGrid();

                if (list != null && list.Count > 0)
                {
                    NGUITools.SetActive(GameStart.CDMPanel.transform.Find("buttonlist/shenqing/redmark").gameObject, true);
                }
            }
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
			return new ReturnGetAddTeamList(result, list);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
			// Count first, then each TeamMem, the layout unmarshal expects.
			_os_.marshal(list.Count);
			foreach (TeamMem _v_ in list)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			// Entries are appended; a count of zero or less leaves the list unchanged.
			for(int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_) {
				TeamMem v = new TeamMem();
				v.unmarshal(_os_);
				list.Add(v);
			}
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if(_o1_ == this) return true;
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetAddTeamList)))
			{
				ReturnGetAddTeamList _o_ = (ReturnGetAddTeamList)_o1_;
				if(result != _o_.result) return false;
				if(!Beans.Same(this.list, _o_.list)) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			_h_ += Beans.Hash(list);
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(list).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
