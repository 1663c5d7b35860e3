/*
 * Handles the repair reply. For code 50000 it runs the GameUser repair and then passes the
 * message's money amount to FlushMoney, while any other code is shown as error text. The message
 * also carries aid and a long timestamp, marshalled in field order after each other.
 */
using GNET.Common;
using GNET.IO;
using System.Text;
using UnityEngine;

namespace gnet
{
	public class ReturnRepair : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131175;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;

		public int aid;
		public int result;
		public int money;
		public long timestamp;

		public ReturnRepair()
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.aid = 0;
			this.result = 0;
			this.money = 0;
			this.timestamp = (long)0;
		}

		public ReturnRepair(int _aid_, int _result_, int _money_, long _timestamp_)
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.aid = _aid_;
			this.result = _result_;
			this.money = _money_;
			this.timestamp = _timestamp_;
		}

		static ReturnRepair()
		{
			ReturnRepair temp = new ReturnRepair();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}

		public override void Process(Manager manager, Session session)
		{
			MainStart.Loading (false, 0);
			if(result!=50000)
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
			}else{
				Debug.Log("shoufei "+money);
				// Repair runs before FlushMoney, and money is passed as received: a value of 300
				// goes in as 300.
				Singleton<GameUser>.Instance .Repair();
				Singleton<GameUser>.Instance.FlushMoney(money);
			}
		}

		public override int getType()
		{
			return ReturnRepair.PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnRepair(this.aid, this.result, this.money, this.timestamp);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.aid);
			_os_.marshal(this.result);
			_os_.marshal(this.money);
			// timestamp is the only 64-bit field. It is written with the long overload and read
			// back with unmarshal_long.
			_os_.marshal(this.timestamp);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.aid = _os_.unmarshal_int();
			this.result = _os_.unmarshal_int();
			this.money = _os_.unmarshal_int();
			this.timestamp = _os_.unmarshal_long();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			// Requires the exact runtime type, so a subclass instance never compares equal.
			if (object.ReferenceEquals(_o1_.GetType(), typeof(ReturnRepair))) {
				ReturnRepair _o_ = (ReturnRepair)_o1_;
				if (this.aid != _o_.aid)
					return false;
				if (this.result != _o_.result)
					return false;
				if (this.money != _o_.money)
					return false;
				if (this.timestamp != _o_.timestamp)
					return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.aid;
			_h_ += this.result;
			_h_ += this.money;
			// The cast keeps only the low 32 bits, so timestamps 5 and 4294967301 add the same
			// amount.
			_h_ += (int)this.timestamp;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.aid).Append(",");
			_sb_.Append(this.result).Append(",");
			_sb_.Append(this.money).Append(",");
			_sb_.Append(this.timestamp).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
