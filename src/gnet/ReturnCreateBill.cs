/*
 * Handles the server's reply to a bill creation. On 50000, Process stores cp_txid in PlayTools and
 * calls MaCardManager.BuyGem, leaving the loading view up. On any other code it hides loading,
 * shows the ServerCodeDB text and cancels a pending flushGem invoke on GameStart.chongzhiPanel.
 * Strings travel as UTF-8, and unmarshal reads the fields in the order marshal writes them.
 */
namespace gnet
{
	using GNET.Common;
	using System;
	using System.Text;
	using UnityEngine;

	///
	/// 创建充值账单
	/// 协议对应的id是：917528
	///
	public class ReturnCreateBill : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917528; // 协议类型

		///
		/// 默认的构造函数
		///
		public ReturnCreateBill()
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.cp_txid = string.Empty;
			this.realm_id = string.Empty;
			this.character_id = string.Empty;
		}

		///
		/// 带有所有成员变量表的构造函数
		///
		public ReturnCreateBill(int _result_, string _cp_txid_, string _realm_id_, string _character_id_)
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			// string.Copy throws ArgumentNullException on null, so every string argument must be
			// non-null. Clone passes the current fields through this constructor.
			this.cp_txid = string.Copy(_cp_txid_);
			this.realm_id = string.Copy(_realm_id_);
			this.character_id = string.Copy(_character_id_);
		}

		public static readonly int PROTOCOL_SIZE = 65535; // 协议大小
		public static readonly int PROTOCOL_PRIO = 1; // 协议优先级

		///
		/// 初始化部分协议域数据
		///
		static ReturnCreateBill()
		{
			// 设置协议类型到协议池。
			ReturnCreateBill instance__ = new ReturnCreateBill();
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
			if(result == 50000){
				PlayTools.cp_txid = cp_txid;
				// The argument order differs from the field order: PlayTools.currentProduct sits
				// third and realm_id goes last.
				MaCardManager.BuyGem(cp_txid,character_id,PlayTools.currentProduct,realm_id);
			}else{
				// Loading is hidden only on failure. On success it stays visible after BuyGem is
				// called.
				MainStart.Loading(false,0);
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
				// CancelInvoke with a method name stops pending Invoke calls of that name on the
				// component, and does nothing when none are queued.
				GameStart.chongzhiPanel.CancelInvoke("flushGem");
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
			return new ReturnCreateBill(result, cp_txid, realm_id, character_id);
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
			// Each string is written as UTF-8, so unmarshal_String must use the same encoding to
			// rebuild it.
			_os_.marshal(this.cp_txid, "UTF-8");
			_os_.marshal(this.realm_id, "UTF-8");
			_os_.marshal(this.character_id, "UTF-8");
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
			this.cp_txid = _os_.unmarshal_String("UTF-8");
			this.realm_id = _os_.unmarshal_String("UTF-8");
			this.character_id = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		///
		/// 比较协议各成员变量数据是否一致
		///
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if(object.ReferenceEquals(_o1_.GetType(), typeof(ReturnCreateBill))) {
				ReturnCreateBill _o_ = (ReturnCreateBill)_o1_;
				if(this.result != _o_.result) return false; 
				// String.Equals compares ordinally, so a difference in case makes two bills
				// unequal.
				if(!this.cp_txid.Equals(_o_.cp_txid)) return false; 
				if(!this.realm_id.Equals(_o_.realm_id)) return false; 
				if(!this.character_id.Equals(_o_.character_id)) return false; 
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
			_h_ += this.result;
			_h_ += this.cp_txid.GetHashCode();
			_h_ += this.realm_id.GetHashCode();
			_h_ += this.character_id.GetHashCode();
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
			// Only each string's length is printed, after a T, not its text; a cp_txid of "abc"
			// shows as T3.
			_sb_.Append("T").Append(this.cp_txid.Length).Append(",");
			_sb_.Append("T").Append(this.realm_id.Length).Append(",");
			_sb_.Append("T").Append(this.character_id.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int result; //返回结果
		public string cp_txid; //订单号
		public string realm_id; //服务器id
		public string character_id; //角色id
	}
}
