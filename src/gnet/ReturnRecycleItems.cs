/*
 * Carries the outcome of recycling items: a code, money and gem amounts, and one Acc. On code
 * 50000 the whole message goes to the HeChengPanel, which reads those values itself. Otherwise the
 * panel gets its error callback and the code's text is shown.
 */
using System;
using GNET.Common;
using GNET.IO;
using System.Text;
using UnityEngine;

namespace gnet
{
	public class ReturnRecycleItems : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131143;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;

		public int retcode;
		public int money;
		public int gem;
		public Acc equipment;

		public ReturnRecycleItems()
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.retcode = 0;
			this.money = 0;
			this.gem = 0;
			// The default instance always holds an Acc. unmarshal relies on this, because it
			// decodes into this existing object rather than creating one.
			this.equipment = new Acc();
		}

		public ReturnRecycleItems(int _retcode_, int _money_, int _gem_, Acc _equipment_)
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.retcode = _retcode_;
			this.money = _money_;
			this.gem = _gem_;
			// Clone passes through here, so the new message holds the Acc returned by
			// equipment.Clone.
			this.equipment = (Acc)_equipment_.Clone();
		}

		static ReturnRecycleItems()
		{
			ReturnRecycleItems temp = new ReturnRecycleItems();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}

		public override void Process(Manager manager, Session session)
		{
            Debug.Log("read recycle items : " + retcode);
			MainStart.Loading (false, 0);
			// Fetched before branching because both paths call into the panel.
			HeChengPanel heCheng=GameStart.hechengPanel.GetComponent<HeChengPanel>();
			if(this.retcode==50000)
			{
				heCheng.ReturnHuiShou(this);
			}else{
				// On failure the panel is notified first, then the error text for retcode is
				// shown.
				heCheng.ReturnHuiShouErr();
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(retcode),null);
			}
		}

		public override int getType()
		{
			return ReturnRecycleItems.PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnRecycleItems(this.retcode, this.money, this.gem, this.equipment);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Field order must match unmarshal: retcode, money, gem, then the Acc.
			_os_.marshal(this.retcode);
			_os_.marshal(this.money);
			_os_.marshal(this.gem);
			_os_.marshal(this.equipment);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.retcode = _os_.unmarshal_int();
			this.money = _os_.unmarshal_int();
			this.gem = _os_.unmarshal_int();
			this.equipment.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), typeof(ReturnRecycleItems))) {
				ReturnRecycleItems _o_ = (ReturnRecycleItems)_o1_;
				if (this.retcode != _o_.retcode)
					return false;
				if (this.money != _o_.money)
					return false;
				if (this.gem != _o_.gem)
					return false;
				if (!this.equipment.Equals(_o_.equipment))
					return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.retcode;
			_h_ += this.money;
			_h_ += this.gem;
			// Sums all four: retcode 50000, money 10, gem 0 and an equipment hash of 5 give 50015.
			_h_ += this.equipment.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.retcode).Append(",");
			_sb_.Append(this.money).Append(",");
			_sb_.Append(this.gem).Append(",");
			_sb_.Append(this.equipment).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
