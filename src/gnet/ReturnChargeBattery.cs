/*
 * Decodes the server's answer to a battery charge and applies it to the user. unmarshal reads aid,
 * result, money and timestamp in the order marshal writes them. For any result other than 50000,
 * Process shows that code's ServerCodeDB text. On 50000 it logs the amount, calls ChargePower and
 * passes money to FlushMoney. The static constructor registers a blank prototype under
 * PROTOCOL_TYPE.
 */
namespace gnet
{
	using GNET.Common;
	using System;
	using System.Text;
	using UnityEngine;

	///
	/// 返回充电
	/// 协议对应的id是：131173
	///
	public class ReturnChargeBattery : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131173; // 协议类型

		///
		/// 默认的构造函数
		///
		public ReturnChargeBattery()
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.aid = 0;
			this.result = 0;
			this.money = 0;
			this.timestamp = 0;
		}

		///
		/// 带有所有成员变量表的构造函数
		///
		public ReturnChargeBattery(int _aid_, int _result_, int _money_, long _timestamp_)
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.aid = _aid_;
			this.result = _result_;
			this.money = _money_;
			this.timestamp = _timestamp_;
		}

		public static readonly int PROTOCOL_SIZE = 65535; // 协议大小
		public static readonly int PROTOCOL_PRIO = 1; // 协议优先级

		///
		/// 初始化部分协议域数据
		///
		static ReturnChargeBattery()
		{
			// 设置协议类型到协议池。
			ReturnChargeBattery instance__ = new ReturnChargeBattery();
			// The static initializers for PROTOCOL_SIZE and PROTOCOL_PRIO have already run here,
			// so the prototype is built with their values.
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
				Debug.Log("shoufei "+ money);
				// ChargePower runs before the money update. aid and timestamp are decoded but not
				// read in this handler.
				GameUser.Instance.ChargePower();
				GameUser.Instance.FlushMoney(money);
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
			return new ReturnChargeBattery(aid, result, money, timestamp);
		}

		///
		/// 编码
		///
		/// <param name="_os_">存储编码结果的数据流</param>
		/// <returns>存储编码结果的数据流</returns>
		///
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.aid);
			_os_.marshal(this.result);
			_os_.marshal(this.money);
			// timestamp is written as a long, so unmarshal must read it with unmarshal_long to
			// stay aligned.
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
			this.aid = _os_.unmarshal_int();
			this.result = _os_.unmarshal_int();
			this.money = _os_.unmarshal_int();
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
			// The type match is exact, so an instance of a derived class never compares equal.
			if(object.ReferenceEquals(_o1_.GetType(), typeof(ReturnChargeBattery))) {
				ReturnChargeBattery _o_ = (ReturnChargeBattery)_o1_;
				if(this.aid != _o_.aid) return false; 
				if(this.result != _o_.result) return false; 
				if(this.money != _o_.money) return false; 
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
			_h_ += this.aid;
			_h_ += this.result;
			_h_ += this.money;
			// The cast keeps only the low 32 bits, so a timestamp of 4294967297 adds 1. The sum
			// wraps on overflow.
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
			_sb_.Append(this.aid).Append(",");
			_sb_.Append(this.result).Append(",");
			_sb_.Append(this.money).Append(",");
			// The output ends with a comma before the closing bracket, for example
			// (1,50000,200,0,).
			_sb_.Append(this.timestamp).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int aid; //阿卡id
		public int result; //结果
		public int money; //金额
		public long timestamp; //timestamp
	}
}
