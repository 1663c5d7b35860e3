/*
 * Decodes the server reply to an item or vehicle purchase and updates the local user to match. The
 * wire order is int result, int goodid, short count, short paytype, int price. Because unmarshal
 * reads count and paytype with unmarshal_short, their width is part of the format. On 50000,
 * Process picks a branch from goodid's leading digits and either adds parts or installs a vehicle.
 * It then deducts the price and shows the purchase message. Other codes only show their error
 * text.
 */
namespace gnet
{
	using System;
	using GNET.IO;
	using GNET.Common;
	using System.Text;	

	public class ReturnBuyItem : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 1048578;
		public static readonly int PROTOCOL_SIZE = 512;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;
		
		public int goodid;
		public Int16 count;
		public Int16 paytype;
		public int price;
		
		static ReturnBuyItem()
		{
			ReturnBuyItem instance = new ReturnBuyItem();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public ReturnBuyItem() 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.goodid = 0;
			this.count = 0;
			this.paytype = 0;
			this.price = 0;
		}

		public ReturnBuyItem(int _result_, int _goodid_, Int16 _count_, Int16 _paytype_, int _price_) 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.goodid = _goodid_;
			this.count = _count_;
			this.paytype = _paytype_;
			this.price = _price_;
		}

		public override void Process(Manager manager, Session session)
		{
			UnityEngine.Debug.Log("Return Buy Item:" + goodid + ", count:" + count + ", paytype:" + paytype + ", price:" + price);
			
			if (result == 50000)
			{
				// Integer division picks the branch: goodid 1234 gives type 0 (parts) and 20015
				// gives type 2 (vehicle). Any other type skips both branches but still pays below.
				int type = goodid / 10000;
				if (type == 0)
				{
					// Adds one new part per unit. A count of zero or less adds nothing, yet the
					// price is still deducted below.
					for (int i = 0; i < count; ++i)
					{
						Acc _acc = new Acc();
						_acc.id = goodid;
						CarPart part = CarPartDB.GetPart(_acc.id);
						// Only positive stats from the part table are copied, into property slots
						// 1 and 2.
						if (part.maxPower > 0.0f)
						{
							_acc.property[1] = part.maxPower;
						}
						if (part.maxEndure > 0.0f)
						{
							_acc.property[2] = part.maxEndure;
						}
						
						int aid = Singleton<GameUser>.Instance.MaxAid();
	
						// The preference key is the two ids' strings joined together. For example,
						// aid 12 and id 3 give the key "123".
						UnityEngine.PlayerPrefs.SetInt(aid.ToString() + Singleton<GameUser>.Instance.m_br.id.ToString(), 1);
						
						Singleton<GameUser>.Instance.m_vehicles.accs.Add(aid, _acc);
						// Each unit added takes one from accslot[0].
						Singleton<GameUser>.Instance.m_vehicles.accslot[0] -= 1;
					}
					
					FuckUtils.UpdateCarPartScroll(0);
				}
				else if(type == 2)
				{
					Car car = CarDB.GetCar(goodid);
					if (car == null)
					{
						MainStart.ShowError(ServerCodeDB.GetCodeInfo(20001), null);
						// Returns at once, so neither the price deduction nor the closing Loading
						// call runs.
						return;
					}
					try
					{
						string[] parts = car.defParts.Split('|');
						Singleton<GameUser>.Instance.InstallVehicle(goodid, parts);
					}
					catch (Exception e)
					{
						MainStart.ShowError(e.Message, null);
					}
				}
				
				// paytype 0 charges money; every other value charges gems.
				if (paytype == 0)
				{
					Singleton<GameUser>.Instance.FlushMoney(-price);
				}
				else
				{
					Singleton<GameUser>.Instance.FlushGem(-price);
				}
				
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.BUY_OK), null);
			}
			else
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
			
			MainStart.Loading(false, 0);
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new ReturnBuyItem(result, goodid, count, paytype, price);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.goodid);
			_os_.marshal(this.count);
			_os_.marshal(this.paytype);
			_os_.marshal(this.price);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			goodid = _os_.unmarshal_int();
			count = _os_.unmarshal_short();
			paytype = _os_.unmarshal_short();
			price = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnBuyItem)))
			{
				ReturnBuyItem _o_ = (ReturnBuyItem)_o1_;
				if (result != _o_.result) return false;
				if (goodid != _o_.goodid) return false;
				if (count != _o_.count) return false;
				if (paytype != _o_.paytype) return false;
				if (price != _o_.price) return false;
				return true;
			} 
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _hc = 0;
			_hc += result;
			_hc += goodid;
			_hc += count;
			_hc += paytype;
			_hc += price;
			return _hc;
		}

		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(goodid).Append(",");
			_sb_.Append(count).Append(",");
			_sb_.Append(paytype).Append(",");
			_sb_.Append(price).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
