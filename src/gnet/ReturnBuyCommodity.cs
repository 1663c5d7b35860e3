/*
 * Decodes a server reply to a commodity purchase and routes it by result code. The static
 * constructor registers a prototype under PROTOCOL_TYPE. marshal and unmarshal write and read
 * result, commodityid and acc in that same order, so the two must change together. Process first
 * clears the loading indicator. On 50000 it hands the whole message to the team store view. On
 * 70027 or 70023 it shows the error text and requests the special commodity list again. Any other
 * code only shows its error text.
 */
namespace gnet
{
	using System;
	using GNET.IO;
	using GNET.Common;
	using System.Text;
	
	public class ReturnBuyCommodity : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131256;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;
		public int commodityid;
		public Acc acc;
		
		static ReturnBuyCommodity()
		{
			ReturnBuyCommodity instance = new ReturnBuyCommodity();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public ReturnBuyCommodity() 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.commodityid = 0;
			this.acc = new Acc();
		}

		public ReturnBuyCommodity(int _result_, int _commodityid_, Acc _acc_) 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.commodityid = _commodityid_;
			// Stores the clone of the given Acc rather than the caller's reference, so the copy
			// made by Clone below also gets its own Acc.
			this.acc = (Acc)(_acc_.Clone());
		}

		public override void Process(Manager manager, Session session)
		{
			MainStart.Loading(false, 0);
			if (result == 50000)
			{
				TeamStoreView tsv = FuckUtils.FetchControl<TeamStoreView>(GameStart.CDMPanel.transform, "cdscPanel");
				tsv.save(this);
			}
			else if (result == 70027 || result == 70023)
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
				MainStart.manager.SendProtocol(new RequestGetSpecialCommodity(1));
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
			return new ReturnBuyCommodity(result, commodityid, acc);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.commodityid);
			_os_.marshal(this.acc);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			commodityid = _os_.unmarshal_int();
			// Reads into the Acc the constructor created, so acc must already be non-null when
			// unmarshal runs.
			acc.unmarshal(_os_);
			return _os_;
		}
		
		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnBuyCommodity)))
			{
				ReturnBuyCommodity _o_ = (ReturnBuyCommodity)_o1_;
				if (result != _o_.result) return false;
				if (commodityid != _o_.commodityid) return false;
				if (!acc.Equals(_o_.acc)) return false;
				return true;
			} 
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _hc = 0;
			_hc += result;
			_hc += commodityid;
			// Sums the fields with wrapping int addition. For example, result 50000 and
			// commodityid 7 give 50007 plus the Acc hash.
			_hc += acc.GetHashCode();
			return _hc;
		}

		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(commodityid).Append(",");
			_sb_.Append(acc).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
