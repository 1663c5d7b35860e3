/*
 * Reports the outcome of raising a role to a new grade and, on result 50000, applies the cost and
 * refreshes the role views. Process records grade in GameUser.m_gift.gifts under rid and charges
 * the user. It then calls FlushRole and refreshes the racerdetailEvents page on the role detail
 * panel; other results only show the ServerCodeDB text. Wire order is rid, grade, result.
 */
using System.Text;
using UnityEngine;

namespace gnet
{
	public class ReturnPromoteRole : GNET.IO.Protocol
	{
		public int rid;
		public int grade;
		public int result;

		public ReturnPromoteRole()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			rid = 0;
			grade = 0;
			result = 0;
		}

		public ReturnPromoteRole(int _rid_, int _grade_, int _result_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			rid = _rid_;
			grade = _grade_;
			result = _result_;
		}

		static ReturnPromoteRole()
		{
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, new ReturnPromoteRole());
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false);
			if (result == 50000) {
				Singleton<GameUser>.Instance.m_gift.gifts[rid] = grade;
				// Grade 1 charges the role's own price from RoleDB: money when price is positive,
				// otherwise its gem value, followed by BuildRole.
				if(grade == 1) {
					Role r = RoleDB.GetRole(rid);
					if(r != null) {
						int price = r.price;
						if(price > 0) { // 金币
							Singleton<GameUser>.Instance.FlushMoney(-price);
						} else { // 钻石
							price = r.gem;
							Singleton<GameUser>.Instance.FlushGem(-price);
						}
						Singleton<GameUser>.Instance.BuildRole();
					} else {
						Debug.LogError("can not find role:" + rid);
						// This return comes after gifts has already been updated, and skips
						// FlushRole and the page refresh.
						return;
					}
				} else {
					// Other grades cost grade*200-300 in money: grade 2 costs 100, grade 3 costs
					// 300 and grade 4 costs 500.
					int price = grade*200 - 300;
					Singleton<GameUser>.Instance.FlushMoney(-price);
				}
				Singleton<GameUser>.Instance.FlushRole(rid);
				// The detail panel must carry a racerdetailEvents component; otherwise
				// GetComponent returns null and this call throws.
				GameStart.roledetailPanel.gameObject.GetComponent<racerdetailEvents>().FlushPage(rid);
			} else {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}

		public static readonly int PROTOCOL_TYPE =  131119;

		public static readonly int PROTOCOL_SIZE =  65535;

		public static readonly int PROTOCOL_PRIO =  1;

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnPromoteRole(rid,grade,result);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(rid);
			_os_.marshal(grade);
			_os_.marshal(result);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			rid = _os_.unmarshal_int();
			grade = _os_.unmarshal_int();
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType() == typeof(ReturnPromoteRole))
			{
				ReturnPromoteRole _o_ = (ReturnPromoteRole)_o1_;
				if (rid != _o_.rid) return false;
				if (grade != _o_.grade) return false;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += rid;
			_h_ += grade;
			_h_ += result;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(rid).Append(",");
			_s_.Append(grade).Append(",");
			_s_.Append(result).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
