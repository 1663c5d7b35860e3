/*
 * Defines the AwardType codes and the message that reports an opened award: a result, an award
 * type, an integer value and an Acc record. On result 50000, Process casts award to AwardType and
 * updates the user through GameUser according to the type. It then sends playById with this
 * message to bossFanpai.t; any other result shows the ServerCodeDB text instead. Wire order is
 * result, award, value, then the Acc fields.
 */
using System;
using System.Text;
using UnityEngine;

namespace gnet
{
	public enum AwardType {
		Award_Money = 11,
		Award_Gem = 12,
		Award_Ap_Chip_Egg = 13,
		Award_Vehicle = 14,
		Award_Normal_Egg = 21,
		Award_Advance_Egg = 22,
		Award_Rare_Egg = 23,
		Award_Design_Egg = 24,
	}
	public class ReturnOpenAward : GNET.IO.Protocol
	{
		public int result;
		public int award;
		public int value;
		public Acc acc;

		public ReturnOpenAward()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = 0;
			award = 0;
			value = 0;
			acc = new Acc();
		}

		public ReturnOpenAward(int _result_, int _award_, int _value_, Acc _acc_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			award = _award_;
			value = _value_;
			// _acc_ must not be null, since Clone is called on it; the stored copy comes from
			// Acc.Clone rather than sharing the argument.
			acc = (Acc)_acc_.Clone();
		}

		static ReturnOpenAward()
		{
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, new ReturnOpenAward());
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@:" + award);
			MainStart.Loading(false);
			if (result == 50000) {
				// An award code outside AwardType matches no case, changes nothing, and still
				// reaches playById.
				switch((AwardType)award) {
				case AwardType.Award_Money:
					Singleton<GameUser>.Instance.FlushMoney(value);
					break;
				case AwardType.Award_Gem:
					Singleton<GameUser>.Instance.FlushGem(value);
					break;
				case AwardType.Award_Ap_Chip_Egg:
					Singleton<GameUser>.Instance.FlushChip(value, 1);
					break;
				case AwardType.Award_Vehicle:
					// The vehicle case returns before playById when no car slot is left or CarDB
					// has no such car, showing the matching retcode text.
					if(Singleton<GameUser>.Instance.GetLeftCarSlot() <= 0) {
						MainStart.ShowError(ServerCodeDB.GetCodeInfo((int)retcode.RETCODE_carsOutOfMax), null);
						return;
					}
					Car cdb = CarDB.GetCar(value);
					if(cdb == null) {
						MainStart.ShowError(ServerCodeDB.GetCodeInfo((int)retcode.RETCODE_CARids_err), null);
						return;
					}
					try {
						// defParts is split on '|', so "a|b|c" yields three entries passed along
						// with the car id. Any exception here is shown as an error, and the flow
						// still continues to playById.
						string[] defs = cdb.defParts.Split('|');
						Singleton<GameUser>.Instance.InstallVehicle(value, defs);
					} catch (Exception e) {
						MainStart.ShowError(e.Message, null);
					}
					break;
				case AwardType.Award_Normal_Egg:
				case AwardType.Award_Advance_Egg:
				case AwardType.Award_Rare_Egg:
					// The three egg types install acc only while an accessory slot is free; with
					// none left nothing is installed, but playById still runs.
					if(Singleton<GameUser>.Instance.GetLeftAccSlot() > 0) {
						Singleton<GameUser>.Instance.InstallPart(acc);
					}
					break;
				case AwardType.Award_Design_Egg:
					Singleton<GameUser>.Instance.FlushDesigns(value, 1);
					break;
				}
				bossFanpai.t.SendMessage("playById", this);
			} else {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}

		public static readonly int PROTOCOL_TYPE =  851976;

		public static readonly int PROTOCOL_SIZE =  65535;

		public static readonly int PROTOCOL_PRIO =  1;

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnOpenAward(result,award,value,acc);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(result);
			_os_.marshal(award);
			_os_.marshal(value);
			_os_.marshal(acc);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			award = _os_.unmarshal_int();
			value = _os_.unmarshal_int();
			// acc is filled in place, so the Acc created by the default constructor must exist
			// before unmarshal runs.
			acc.unmarshal(_os_);
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType() == typeof(ReturnOpenAward))
			{
				ReturnOpenAward _o_ = (ReturnOpenAward)_o1_;
				if (result != _o_.result) return false;
				if (award != _o_.award) return false;
				if (value != _o_.value) return false;
				if (!acc.Equals(_o_.acc)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += result;
			_h_ += award;
			_h_ += value;
			_h_ += acc.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(result).Append(",");
			_s_.Append(award).Append(",");
			_s_.Append(value).Append(",");
			_s_.Append(acc).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
