/*
 * Applies a reply carrying a result code and an accid. On 50000, Process hands accid to the
 * RemoveChipOfAcc component on GameStart.detailPanel and deducts the gem amount read from
 * SystemPropertyDB entry 81. Any other code shows its ServerCodeDB text. The static constructor
 * registers a blank prototype that decoding uses for this PROTOCOL_TYPE.
 */
namespace gnet
{
	using GNET.Common;
	using System;
	using System.Text;
	using UnityEngine;

	///
	/// 购买显卡后可重置阿卡的碎片
	/// 协议对应的id是：131264
	///
	public class ReturnClearAccChip : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131264; // 协议类型

		///
		/// 默认的构造函数
		///
		public ReturnClearAccChip()
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.accid = 0;
		}

		///
		/// 带有所有成员变量表的构造函数
		///
		public ReturnClearAccChip(int _result_, int _accid_)
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.accid = _accid_;
		}

		public static readonly int PROTOCOL_SIZE = 65535; // 协议大小
		public static readonly int PROTOCOL_PRIO = 1; // 协议优先级

		///
		/// 初始化部分协议域数据
		///
		static ReturnClearAccChip()
		{
			// 设置协议类型到协议池。
			ReturnClearAccChip instance__ = new ReturnClearAccChip();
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
			if(result==50000){
				RemoveChipOfAcc rcoa = GameStart.detailPanel.GetComponent<RemoveChipOfAcc>();
				// success(accid) runs before the gem deduction, so the panel is updated first.
				rcoa.success(this.accid);
				// int.Parse throws on a null or non-numeric entry. The value is negated, so an
				// entry of 30 passes -30 to FlushGem.
				GameUser.Instance.FlushGem(-int.Parse(SystemPropertyDB.getValue(81)));
			} else{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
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
			return new ReturnClearAccChip(result, accid);
		}

		///
		/// 编码
		///
		/// <param name="_os_">存储编码结果的数据流</param>
		/// <returns>存储编码结果的数据流</returns>
		///
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.result);
			// The order is result, then accid, and unmarshal reads them in the same order.
			_os_.marshal(this.accid);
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
			this.result = _os_.unmarshal_int();
			this.accid = _os_.unmarshal_int();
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
			if(object.ReferenceEquals(_o1_.GetType(), typeof(ReturnClearAccChip))) {
				ReturnClearAccChip _o_ = (ReturnClearAccChip)_o1_;
				if(this.result != _o_.result) return false; 
				if(this.accid != _o_.accid) return false; 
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
			// This is a plain sum that wraps on overflow, so result 1 with accid 2 hashes the same
			// as result 2 with accid 1.
			_h_ += this.result;
			_h_ += this.accid;
			return _h_;
		}

		///
		/// 打印所有成员变量的内容表示数值用括号包裹以逗号分割,字符串用双引号包裹
		///
		public override System.String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.result).Append(",");
			// The output ends with a comma before the bracket, for example (50000,7,).
			_sb_.Append(this.accid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int result; //返回结果
		public int accid; //英雄车
	}
}
