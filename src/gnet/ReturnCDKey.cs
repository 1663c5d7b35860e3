/*
 * Decodes the server reply to a CD key redemption: a result code and a count-prefixed list of
 * awards. On 50000, Process replaces BuildShowItemsGrid's shared award list with these awards,
 * saves them through that class and shows the items panel. Other codes show their error text. The
 * loading indicator is cleared first.
 */
namespace gnet
{
	using System;
	using GNET.IO;
	using GNET.Common;
	using System.Collections.Generic;
	using System.Text;

	public class ReturnCDKey : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131193;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;
		public List<TelsavanHuaiDeLWYAward> awards;
		
		static ReturnCDKey()
		{
			ReturnCDKey instance = new ReturnCDKey();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public ReturnCDKey() 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.awards = new List<TelsavanHuaiDeLWYAward>();
		}

		public ReturnCDKey(int _result_, List<TelsavanHuaiDeLWYAward> _awards_) 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			// Copies the list itself, so later changes to the caller's list don't show up here.
			// The award objects themselves are shared.
			this.awards = new List<TelsavanHuaiDeLWYAward>(_awards_);
		}

		public override void Process(Manager manager, Session session)
		{
			MainStart.Loading(false, 0);
			if (result == 50000)
			{
				// Cleared first so the panel lists only this reply's awards, not earlier ones.
				BuildShowItemsGrid.dataList.Clear();
				foreach(TelsavanHuaiDeLWYAward award in awards)
				{
					BuildShowItemsGrid.dataList.Add(award);
				}
				BuildShowItemsGrid.saveTelsavanHuaiDeLWYAward(BuildShowItemsGrid.dataList);

				NGUITools.SetActive(GameStart.itemsPanel.gameObject, true);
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

		public override Object Clone()
		{
			return new ReturnCDKey(result, awards);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			// The count is written before the entries so that unmarshal knows how many to read.
			_os_.marshal(this.awards.Count);
			foreach (TelsavanHuaiDeLWYAward _v_ in this.awards)
			{
				_os_.marshal(_v_);
			}
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			// Appends to the current list rather than replacing it. A count of zero or less reads
			// no entries; for example, count 3 reads three awards in order.
			for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_)
			{
				TelsavanHuaiDeLWYAward _v_ = new TelsavanHuaiDeLWYAward();
				_v_.unmarshal(_os_);
				awards.Add(_v_);
			}
			return _os_;
		}
		
		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnCDKey)))
			{
				ReturnCDKey _o_ = (ReturnCDKey)_o1_;
				if (result != _o_.result) return false;
				if (!Beans.Same(awards, _o_.awards)) return false;
				return true;
			} 
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _hc = 0;
			_hc += result;
			_hc += Beans.Hash(awards);
			return _hc;
		}

		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(awards).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
