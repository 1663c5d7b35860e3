/*
 * Carries the server's reply to role creation: a role id, a status code and a server timestamp,
 * serialized in that order. On a non-success code Process shows the error and stops. On success it
 * resets the GameUser singleton and seeds the scene's TimeCount clock with the server timestamp.
 * It then sends a burst of request protocols that load tasks, activities, boss state, role info,
 * mail, ranks and other account data.
 */
namespace gnet
{
	using System.Text;

	public class ReturnThaiCreateRole : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917544; //协议类型

		public static readonly int PROTOCOL_SIZE = 65535; //协议大小
		public static readonly int PROTOCOL_PRIO = 1; //协议优先级

		static ReturnThaiCreateRole()
		{
			ReturnThaiCreateRole instance = new ReturnThaiCreateRole();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance);
		}

		public int id;//角色id
		public int result;
		public long timestamp;

		//构造函数
		public ReturnThaiCreateRole()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			id = (int)0;
			result = (int)0;
			timestamp = (long)0;
		}

		//构造函数
		public ReturnThaiCreateRole(int _id_, int _result_, long _timestamp_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			id = _id_;
			result = _result_;
			timestamp = _timestamp_;
			
		}

		public override string ToString()
		{
			StringBuilder _s = new StringBuilder();

			_s.Append("(");
			_s.Append(this.id).Append(",");
			_s.Append(this.result).Append(",");
			_s.Append(this.timestamp).Append(",");

			_s.Append(")");
			return _s.ToString();
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false, 0);
			if (this.result != (int)StatusCode.TARGET_SUCCESS)
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(this.result), null);
				// The early return keeps a failed creation from resetting the user or sending any
				// follow-up request.
				return;
			}

			// Reset runs before the mail request below reads mailid, so that request carries
			// whatever value the reset leaves.
			Singleton<GameUser>.Instance.Reset();
			UnityEngine.Debug.LogError("tai create role");

			// GameObject.Find looks up the object at the path Common/time. It must exist and carry
			// a TimeCount, or this line fails before any request is sent.
			TimeCount clock = UnityEngine.GameObject.Find("Common/time").GetComponent<TimeCount>();
			clock.timestamp = this.timestamp;
			// initTime is called only after the timestamp is assigned, so it works from the
			// server's value.
			clock.initTime();

			MainStart.manager.SendProtocol(new RequestGetTaskInfo());
			MainStart.manager.SendProtocol(new RequestGetActivityInfo());

			// Cleared before the boss request leaves, so any later code that reads Utils.showBoss
			// sees false until something sets it again.
			Utils.showBoss = false;
			MainStart.manager.SendProtocol(new RequestOpenBoss());

			RequestRoleInfo roleInfo = new RequestRoleInfo();
			roleInfo.flag = 0;
			MainStart.manager.SendProtocol(roleInfo);

			RequestMails mails = new RequestMails();
			mails.mailid = Singleton<GameUser>.Instance.mailid;
			MainStart.manager.SendProtocol(mails);

			MainStart.manager.SendProtocol(new RequestDailyRankInfo());
			MainStart.manager.SendProtocol(new RequestApStore());
			MainStart.manager.SendProtocol(new RequestFreeEggTime());
			MainStart.manager.SendProtocol(new RequestUserMatchRate());
			MainStart.manager.SendProtocol(new RequestInvitationCode());
			MainStart.manager.SendProtocol(new RequestGetLuck());
			MainStart.manager.SendProtocol(new RequestNeedGem());
			MainStart.manager.SendProtocol(new RequestGetVipLevel());
			MainStart.manager.SendProtocol(new RequestGetBuyStatus());
		}

		// 一般测试用（返回当前对象的类型），实现请参照并保持统一
		public override int getType()
		{
			return ReturnThaiCreateRole.PROTOCOL_TYPE;
		}

		//获取一个类对象的副本
		//可以通过这个副本信息恢复原物
		public override object Clone()
		{
			return new ReturnThaiCreateRole(this.id, this.result, this.timestamp);
		}

		//获取一个OctetsStream的包信息并写入_os_中
		//Override ：使每个值关联合并为一个新的OctetsStream
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.id);
			_os_.marshal(this.result);
			_os_.marshal(this.timestamp);

			return _os_;
		}

		// Override: 将Package分解
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			// Reads must follow marshal's order: an int, an int, then a long.
			this.id = _os_.unmarshal_int();
			this.result = _os_.unmarshal_int();
			this.timestamp = _os_.unmarshal_long();

			return _os_;
		}

		// Test comparison
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}

			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnThaiCreateRole)))
			{
				ReturnThaiCreateRole _o_ = (ReturnThaiCreateRole)_o1_;

				if (this.id != _o_.id) { return false; }
				if (this.result != _o_.result) { return false; }
				if (this.timestamp != _o_.timestamp) { return false; }

				return true;
			}

			else return false;
		}

		// Return the hash code
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.id;
			_h_ += this.result;
			// The cast keeps only the low 32 bits of the timestamp, so timestamps that differ only
			// above bit 31 hash alike. For example, 4294967301 and 5 both add 5.
			_h_ += ((int)this.timestamp);

			return _h_;
		}
	}
}
