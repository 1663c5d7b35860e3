/*
 * Holds a server reply with a result code and two item lists. The static constructor registers one
 * instance under its type number. Writing and reading use the same order: result first, then each
 * list as a count followed by its items. On handling, the loading indicator is hidden. When result
 * equals 50000, one panel is hidden and another is shown and passed this reply; any other result
 * shows that code's text as an error.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace gnet
{
	public class ReturnGoldTenEggs : Protocol
	{
		public static readonly int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		/// <summary>
		/// Result code from the server; Process compares it with 50000 to choose between showing
		/// the panel and showing an error.
		/// </summary>
		public int result;
		public List<Award> get;
		public List<Acc> getacc;
		public ReturnGoldTenEggs() : base(ReturnGoldTenEggs.PROTOCOL_TYPE, ReturnGoldTenEggs.PROTOCOL_SIZE, ReturnGoldTenEggs.PROTOCOL_PRIO)
		{
			this.result = 0;
			this.get = new List<Award>();
			this.getacc = new List<Acc>();
		}
		public ReturnGoldTenEggs(int _result_, List<Award> _get_, List<Acc> _getacc_) : base(ReturnGoldTenEggs.PROTOCOL_TYPE, ReturnGoldTenEggs.PROTOCOL_SIZE, ReturnGoldTenEggs.PROTOCOL_PRIO)
		{
			this.result = _result_;
			// The lists are copied so later changes to the caller's lists do not reach this reply,
			// but the Award and Acc objects are shared; a null list argument makes the List
			// constructor throw.
			this.get = new List<Award>(_get_);
			this.getacc = new List<Acc>(_getacc_);
		}
		static ReturnGoldTenEggs()
		{
			ReturnGoldTenEggs.PROTOCOL_TYPE = 131272;
			ReturnGoldTenEggs.PROTOCOL_SIZE = 65535;
			ReturnGoldTenEggs.PROTOCOL_PRIO = 1;
			// The registered default instance is created only after the three static fields are
			// set, because the instance constructor passes them to the base.
			ReturnGoldTenEggs returnGoldTenEggs = new ReturnGoldTenEggs();
			Protocol.Register(ReturnGoldTenEggs.PROTOCOL_TYPE, returnGoldTenEggs);
		}
		public override void Process(Manager manager, Session session)
		{
		    MainStart.Loading(false, 0);
		    if(result == 50000)
		    {
		        // This path must exist under the shop panel: Transform.Find returns null when it
		        // does not, and reading gameObject would then throw.
		        GameObject temp = GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject;
                temp.SetActive(false);
                // Only a panel that is found is shown and handed this reply; SendMessage calls
                // SetTenEggs on the components of its game object.
                UIPanel tempPanel = FuckUtils.FetchControl<UIPanel>(GameStart.shangchengPanel.transform, "niudanpanel/shilianchou");
                if (null != tempPanel)
                {
                    tempPanel.gameObject.SetActive(true);
                    tempPanel.gameObject.SendMessage("SetTenEggs", this);  
                }
                // Both loops only log the received items and change nothing.
                foreach (Award item in get)
                {
                    Debug.Log("get:" + item);
                }
                foreach (Acc item in getacc)
                {
                    Debug.Log("acc:" + item.id);
                }
		    }
		    else
		    {
		        MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
		    }
		}
		public override int getType()
		{
			return ReturnGoldTenEggs.PROTOCOL_TYPE;
		}
		public override object Clone()
		{
			return new ReturnGoldTenEggs(this.result, this.get, this.getacc);
		}
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Wire order is result, the count of get and each Award, then the count of getacc and
			// each Acc; unmarshal must read in exactly this order.
			_os_.marshal(this.result);
			_os_.marshal(this.get.Count);
			foreach (Award current in this.get)
			{
				_os_.marshal(current);
			}
			_os_.marshal(this.getacc.Count);
			foreach (Acc current2 in this.getacc)
			{
				_os_.marshal(current2);
			}
			return _os_;
		}
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			// Each count is read once and counted down, so a zero or negative count adds no items.
			// Items are appended, so an instance that is read twice keeps its earlier entries.
			for (int i = _os_.unmarshal_int(); i > 0; i--)
			{
				Award award = new Award();
				award.unmarshal(_os_);
				this.get.Add(award);
			}
			for (int j = _os_.unmarshal_int(); j > 0; j--)
			{
				Acc acc = new Acc();
				acc.unmarshal(_os_);
				this.getacc.Add(acc);
			}
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGoldTenEggs)))
			{
				ReturnGoldTenEggs returnGoldTenEggs = (ReturnGoldTenEggs)_o1_;
				return this.result == returnGoldTenEggs.result && Beans.Same(this.get, returnGoldTenEggs.get) && Beans.Same(this.getacc, returnGoldTenEggs.getacc);
			}
			return false;
		}
		public override int GetHashCode()
		{
			int num = 0;
			num += this.result;
			// The hash is the sum of result and both list hashes, and int addition wraps on
			// overflow under C#'s default unchecked context.
			num += Beans.Hash(this.get);
			return num + Beans.Hash(this.getacc);
		}
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.result).Append(",");
			// Appending a List calls its ToString, which for List<T> gives the type name rather
			// than the items.
			stringBuilder.Append(this.get).Append(",");
			stringBuilder.Append(this.getacc).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
