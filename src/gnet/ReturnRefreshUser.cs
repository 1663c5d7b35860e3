/*
 * Delivers a list of match users: a result code, then a count-prefixed list of MatchUser records.
 * On code 50000 it rebuilds the PVP selection view from this message, then deducts the amount in
 * system property 67 from the user's gems. Other codes only hide the loading indicator; no error
 * is shown.
 */
using System;
using GNET.Common;
using GNET.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

namespace gnet
{
	public class ReturnRefreshUser : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131248;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;

		public int result;
		public List<MatchUser> matchlist = new List<MatchUser>();

		public ReturnRefreshUser()
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.matchlist = new List<MatchUser>();
		}

		public ReturnRefreshUser(int _result_, List<MatchUser> _matchlist_)
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.matchlist = new List<MatchUser>(_matchlist_);
		}

		static ReturnRefreshUser()
		{
			ReturnRefreshUser temp = new ReturnRefreshUser();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}

		public override void Process(Manager manager, Session session)
		{
            MainStart.Loading(false, 0);
			
            #region MyRegion
            if (result == 50000)
            {
                // The view is found by its path under the CDM panel and receives the whole
                // message, so the view reads matchlist itself.
                SelectPeerView view = FuckUtils.FetchControl<SelectPeerView>(GameStart.CDMPanel.transform, "ziyuantab/PVP/tankuang");
                view.buildView(this);

                // int.Parse throws FormatException if the property is not an integer, and by then
                // the view has already been rebuilt. A stored "20" leads to FlushGem(-20).
                int gem = int.Parse(SystemPropertyDB.getValue(67));
                Singleton<GameUser>.Instance.FlushGem(-gem);
            }
            #endregion

        }

		public override int getType()
		{
			return ReturnRefreshUser.PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnRefreshUser(this.result, this.matchlist);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.matchlist.Count);
			foreach (MatchUser x in this.matchlist)
				_os_.marshal(x);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			// Counts down from the decoded length, so zero adds no users. Decoded users are
			// appended to the current list.
			for (int _n_=_os_.unmarshal_int(); _n_ > 0; _n_--) {
				MatchUser _v_ = new MatchUser();
				_v_.unmarshal(_os_);
				this.matchlist.Add(_v_);
			}
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), typeof(ReturnRefreshUser))) {
				ReturnRefreshUser _o_ = (ReturnRefreshUser)_o1_;
				if (this.result != _o_.result)
					return false;
				if (!Beans.Same(this.matchlist, _o_.matchlist))
					return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.result;
			_h_ += Beans.Hash(this.matchlist);
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.result).Append(",");
			// Prints the list's type name, not its users.
			_sb_.Append(this.matchlist).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
