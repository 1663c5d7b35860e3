/*
 * Decodes the server reply to a cp purchase and applies it to the local user. Fields are written
 * and read in the order result, vid, point, money. On result 50000, Process deducts money, adds
 * point and refreshes the cp panel; any other code shows that code's error text. The loading
 * indicator is cleared first in either case.
 */
namespace gnet
{
	using System;
	using GNET.IO;
	using GNET.Common;
	using System.Text;

	public class ReturnBuyCp : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131131;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;
		public int vid;
		public int point;
		public int money;
		
		static ReturnBuyCp()
		{
			ReturnBuyCp instance = new ReturnBuyCp();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public ReturnBuyCp() 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.vid = 0;
			this.point = 0;
			this.money = 0;
		}

		public ReturnBuyCp(int _result_, int _vid_, int _point_, int _money_) 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.vid = _vid_;
			this.point = _point_;
			this.money = _money_;
		}

		public override void Process(Manager manager, Session session)
		{
			MainStart.Loading(false, 0);
			
			if (result == 50000)
			{
				// Money falls by the amount and cp rises by point. For example, money 100 and
				// point 10 give -100 money and +10 cp. vid is not used here.
				Singleton<GameUser>.Instance.FlushMoney(-money);				
				Singleton<GameUser>.Instance.FlushCp(point);
				GameStart.cpPanel.GetComponent<cppanel>().Flush();
			}
			else
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null); 
				return;
			}			
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new ReturnBuyCp(result, vid, point, money);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.vid);
			_os_.marshal(this.point);
			_os_.marshal(this.money);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			vid = _os_.unmarshal_int();
			point = _os_.unmarshal_int();
			money = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(Object _o1_)
		{
			// Requires the exact runtime type, so an instance of a subclass never compares equal.
			// Every field must also match.
			if (_o1_ == this) return true;
			else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnBuyCp)))
			{
				ReturnBuyCp _o_ = (ReturnBuyCp)_o1_;
				if (result != _o_.result) return false;
				if (vid != _o_.vid) return false;
				if (point != _o_.point) return false;
				if (money != _o_.money) return false;
				return true;
			} 
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _hc = 0;
			// Plain sum of the fields. For example, (50000, 2, 10, 100) hashes to 50112, and equal
			// objects always get equal sums.
			_hc += result;
			_hc += vid;
			_hc += point;
			_hc += money;
			return _hc;
		}

		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Each value is followed by a comma, so the output looks like (50000,2,10,100,).
			_sb_.Append(result).Append(",");
			_sb_.Append(vid).Append(",");
			_sb_.Append(point).Append(",");
			_sb_.Append(money).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
