/*
 * Finishes role creation on the client. A result other than 50000 only shows its ServerCodeDB
 * text. On 50000, Process resets the GameUser singleton and seeds the scene's TimeCount with the
 * server timestamp. It then sends a fixed series of Request protocols, one after another, and only
 * at the end sets Net.Instance.CanReconnect. id is decoded and kept for Equals, hashing and
 * printing, but Process never reads it.
 */
namespace gnet
{
	using GNET.Common;
	using System;
	using System.Text;
	using UnityEngine;

	///
	/// 创建角色请求
	/// 协议对应的id是：131117
	///
	public class ReturnCreateRole : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131117; // 协议类型

		///
		/// 默认的构造函数
		///
		public ReturnCreateRole()
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.id = 0;
			this.result = 0;
			this.timestamp = 0;
		}

		///
		/// 带有所有成员变量表的构造函数
		///
		public ReturnCreateRole(int _id_, int _result_, long _timestamp_)
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.id = _id_;
			this.result = _result_;
			this.timestamp = _timestamp_;
		}

		public static readonly int PROTOCOL_SIZE = 65535; // 协议大小
		public static readonly int PROTOCOL_PRIO = 1; // 协议优先级

		///
		/// 初始化部分协议域数据
		///
		static ReturnCreateRole()
		{
			// 设置协议类型到协议池。
			ReturnCreateRole instance__ = new ReturnCreateRole();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance__);
		}

		///
		/// 协议处理器, 派发到游戏管理器,
		/// 游戏管理器提供健壮性保证。
		///   游戏中一般继承GNET.IO.Manager来实现游戏管理器,
		///   然后统一到这里处理协议。
		///
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false,0);
			if(result != 50000){
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}else{
				//重置单例
				GameUser.Instance.Reset();
				// GameObject.Find looks up only active objects by path, so "Common/time" must
				// exist and be active for GetComponent to be reached on a real object.
				TimeCount counter = GameObject.Find("Common/time").GetComponent<TimeCount>();
				counter.timestamp = timestamp;
				counter.initTime();
				RequestGetTaskInfo gti = new RequestGetTaskInfo();
				MainStart.manager.SendProtocol(gti);
				
				//获取活动信息
				RequestGetActivityInfo activity = new RequestGetActivityInfo();
				MainStart.manager.SendProtocol(activity);
				
				//新请求发送boss获取消息,原来是通过accinfo发送过来
				Utils.showBoss=false;
				RequestOpenBoss ro = new RequestOpenBoss();
				MainStart.manager.SendProtocol(ro);
				
				//发送获取累计登陆奖励
				RequestRoleInfo ri = new RequestRoleInfo();
				ri.flag = 0;
				MainStart.manager.SendProtocol(ri);
				
				//邮件信息
				RequestMails rm = new RequestMails();
				// mailid is read after GameUser.Instance.Reset, so it takes whatever value Reset
				// leaves in place.
				rm.mailid=GameUser.Instance.mailid;
				MainStart.manager.SendProtocol(rm);

				RequestDailyRankInfo dri = new RequestDailyRankInfo();
				MainStart.manager.SendProtocol(dri);

				//玩家金币足球带售卖信息
				RequestApStore apis = new RequestApStore();
				MainStart.manager.SendProtocol(apis);
				//查询免费孵蛋剩余次数
				RequestFreeEggTime rfet = new RequestFreeEggTime ();
				MainStart.manager.SendProtocol(rfet);

				// These requests go out with no fields set here, in the order written.
				MainStart.manager.SendProtocol (new RequestUserMatchRate ()); 

				MainStart.manager.SendProtocol (new RequestInvitationCode ());

				MainStart.manager.SendProtocol (new RequestGetLuck ());

				MainStart.manager.SendProtocol (new RequestNeedGem ());

				MainStart.manager.SendProtocol(new RequestGetVipLevel());

				// Team info is requested with argument 0, the same call the team creation reply
				// makes.
				MainStart.manager.SendProtocol(new RequestGetTeamInfo(0));

				RequestGetBuyStatus gbs = new RequestGetBuyStatus();
				MainStart.manager.SendProtocol(gbs);

				// CanReconnect is set only on success, and only after every request above has been
				// sent.
				Net.Instance.CanReconnect = true;
			}
		}

		///
		/// 获取协议的类型
		///
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		///
		/// 拷贝当前协议实例
		///
		public override System.Object Clone()
		{
			// 深度拷贝自己并返回。
			return new ReturnCreateRole(id, result, timestamp);
		}

		///
		/// 编码
		///
		/// <param name="_os_">存储编码结果的数据流</param>
		/// <returns>存储编码结果的数据流</returns>
		///
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.id);
			_os_.marshal(this.result);
			// timestamp is written as a long, and unmarshal reads it with unmarshal_long to stay
			// aligned.
			_os_.marshal(this.timestamp);
			return _os_;
		}

		///
		/// 解码
		///
		/// <param name="_os_">提供被解码数据的数据流</param>
		/// <returns>提供被解码数据的数据流</returns>
		///
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.id = _os_.unmarshal_int();
			this.result = _os_.unmarshal_int();
			this.timestamp = _os_.unmarshal_long();
			return _os_;
		}

		///
		/// 比较协议各成员变量数据是否一致
		///
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			// The type match is exact, so derived class instances never compare equal.
			if(object.ReferenceEquals(_o1_.GetType(), typeof(ReturnCreateRole))) {
				ReturnCreateRole _o_ = (ReturnCreateRole)_o1_;
				if(this.id != _o_.id) return false; 
				if(this.result != _o_.result) return false; 
				if(this.timestamp != _o_.timestamp) return false; 
				return true;
			}
			return false;
		}

		///
		/// 计算协议各成员变量数据的hash(快速计算)
		///
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.id;
			_h_ += this.result;
			// Only the low 32 bits of timestamp enter the sum, so 4294967297 adds 1.
			_h_ += (int)this.timestamp;
			return _h_;
		}

		///
		/// 打印所有成员变量的内容表示数值用括号包裹以逗号分割,字符串用双引号包裹
		///
		public override System.String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.id).Append(",");
			_sb_.Append(this.result).Append(",");
			// With id 3, result 50000 and timestamp 100, the output is (3,50000,100,).
			_sb_.Append(this.timestamp).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int id; //角色id
		public int result; //返回结果
		public long timestamp; //unix 时间戳(秒)
	}
}
