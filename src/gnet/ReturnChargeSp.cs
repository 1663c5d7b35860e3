/*
 * Handles a one-field reply that carries only a result code. On 50000, Process passes a fixed
 * 150000 to FlushSp and deducts the gem amount read from SystemPropertyDB entry 9. Any other code
 * shows its ServerCodeDB text. The static constructor registers a blank prototype for decoding.
 */
namespace gnet
{
	using GNET.Common;
	using System;
	using System.Text;
	using UnityEngine;

	///
	/// 便捷充能的返回协议
	/// 协议对应的id是：131127
	///
	public class ReturnChargeSp : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131127; // 协议类型

		///
		/// 默认的构造函数
		///
		public ReturnChargeSp()
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
		}

		///
		/// 带有所有成员变量表的构造函数
		///
		public ReturnChargeSp(int _result_)
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
		}

		public static readonly int PROTOCOL_SIZE = 65535; // 协议大小
		public static readonly int PROTOCOL_PRIO = 1; // 协议优先级

		///
		/// 初始化部分协议域数据
		///
		static ReturnChargeSp()
		{
			// 设置协议类型到协议池。
			ReturnChargeSp instance__ = new ReturnChargeSp();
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
			if(result!=50000){
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}else{
				// The 150000 is a literal in this line and does not come from the reply.
				GameUser.Instance.FlushSp(150000);
				// The entry is parsed with int.Parse, which throws on a null or non-numeric
				// string. The value is negated, so an entry of 20 passes -20 to FlushGem.
				GameUser.Instance.FlushGem(-int.Parse(SystemPropertyDB.getValue(9)));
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
			return new ReturnChargeSp(result);
		}

		///
		/// 编码
		///
		/// <param name="_os_">存储编码结果的数据流</param>
		/// <returns>存储编码结果的数据流</returns>
		///
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			// This single int is the whole payload, and unmarshal reads it back the same way.
			_os_.marshal(this.result);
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
			return _os_;
		}

		///
		/// 比较协议各成员变量数据是否一致
		///
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			// The type match is exact, so instances of derived classes never compare equal.
			if(object.ReferenceEquals(_o1_.GetType(), typeof(ReturnChargeSp))) {
				ReturnChargeSp _o_ = (ReturnChargeSp)_o1_;
				if(this.result != _o_.result) return false; 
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
			// The hash is the result code itself, for example 50000.
			_h_ += this.result;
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
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int result; //返回结果
	}
}
