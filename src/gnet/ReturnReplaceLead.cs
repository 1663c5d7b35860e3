/*
 * Handles the server's reply to a team change request; the payload is a single result code. After
 * the static constructor registers the type, unmarshal fills result and Process reacts. Process
 * clears the loading indicator first. On success it requests fresh team info and the member list,
 * closes the top panel and shows the text for the code. On failure it shows only that text.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	/// <summary>
	/// 更换队长返回
	/// </summary>
	public class ReturnReplaceLead : GNET.IO.Protocol
	{
		/// <summary>
		/// 协议类型
		/// </summary>
		public static readonly int PROTOCOL_TYPE = 131234;

		/// <summary>
		/// size最大值
		/// </summary>
		public static readonly int PROTOCOL_SIZE = 65535;

		/// <summary>
		/// 协议优先级
		/// </summary>
		public static readonly int PROTOCOL_PRIO = 1;

		/// <summary>
		/// Checked against ErrorCode.ERR_SUCCESS; either way its text is shown through
		/// ServerCodeDB.
		/// </summary>
		public int result;

		///
		/// 默认构造函数
		///
		public ReturnReplaceLead() : base(ReturnReplaceLead.PROTOCOL_TYPE, ReturnReplaceLead.PROTOCOL_SIZE, ReturnReplaceLead.PROTOCOL_PRIO)
		{
			result = 0;
		}
		/// <summary>
		/// 用指定值构造的协议
		/// </summary>
		public ReturnReplaceLead(int _result_) : base(ReturnReplaceLead.PROTOCOL_TYPE, ReturnReplaceLead.PROTOCOL_SIZE, ReturnReplaceLead.PROTOCOL_PRIO)
		{
			this.result = _result_;
		}

		/// <summary>
		/// 注册协议
		/// </summary>
		static ReturnReplaceLead()
		{
			ReturnReplaceLead _proto_ = new ReturnReplaceLead();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto_);
		}

		/// <summary>
		/// 协议被接收到时候的逻辑
		/// </summary>
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			// Cleared before branching, so neither outcome leaves the indicator showing.
			MainStart.Loading(false);
			if (result == (int)ErrorCode.ERR_SUCCESS)
			{
				// Team info is requested with 0 as the argument. The member list request uses the
				// teamid already cached in myTeamInfo, not a value from this message.
				MainStart.manager.SendProtocol(new RequestGetTeamInfo(0));
				MainStart.manager.SendProtocol(new RequestGetTeamMemList(Singleton<GameUser>.Instance.myTeamInfo.teamid));
				GameStart.PopPanel();
				// The success code is also passed to ShowError, so the text registered for it is
				// displayed after the panel closes.
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
			else
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}

		/// <summary>
		/// 获取协议类型
		/// </summary>
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// 进行自身的深度克隆
		/// </summary>
		public override object Clone() 
		{
			return new ReturnReplaceLead(result);
		}

		/// <summary>
		/// 协议参数的系列化
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The only field both ways; marshal and unmarshal must keep the same single-int
			// layout.
			_os_.marshal(result);
			return _os_;
		}

		/// <summary>
		/// 协议参数的系列反化
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}

		/// <summary>
		/// 协议是否相等的判断
		/// </summary>
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(ReturnReplaceLead))) 
			{
				ReturnReplaceLead _o_ = (ReturnReplaceLead)_o1_;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 求协议的hashcode
		/// </summary>
		public override int GetHashCode() 
		{
			int _hash_ = 0;
			// With one field the hash equals result, e.g. result 7 hashes to 7.
			_hash_ += (int)result;
			return _hash_;
		}

		/// <summary>
		/// 把协议按照字符串方式输出
		/// </summary>
		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder(); 
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
