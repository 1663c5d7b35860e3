/*
 * Processes the server's verdict on a stored receipt. For any result other than 12017, Process
 * rewrites the receipt list kept in PlayerPrefs under Utils.RECIPT and drops the entry whose id
 * equals data. It then reacts to the code: 50000 closes the panel label, adds awards as gems,
 * shows message 111 and requests VIP level and match rate; 12016 stays silent; any other code
 * shows its ServerCodeDB text. A result of 12017 leaves the list untouched and only hides loading.
 */
namespace gnet
{
	using GNET.Common;
	using System;
	using System.Text;
	using UnityEngine;

	///
	/// 核对发票的返回
	/// 协议对应的id是：131125
	///
	public class ReturnCheckReceipt : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131125; // 协议类型

		///
		/// 默认的构造函数
		///
		public ReturnCheckReceipt()
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.awards = 0;
			this.data = 0;
		}

		///
		/// 带有所有成员变量表的构造函数
		///
		public ReturnCheckReceipt(int _result_, int _awards_, long _data_)
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.awards = _awards_;
			this.data = _data_;
		}

		public static readonly int PROTOCOL_SIZE = 65535; // 协议大小
		public static readonly int PROTOCOL_PRIO = 1; // 协议优先级

		///
		/// 初始化部分协议域数据
		///
		static ReturnCheckReceipt()
		{
			// 设置协议类型到协议池。
			ReturnCheckReceipt instance__ = new ReturnCheckReceipt();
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
			if(result!=12017){
				string receipt = PlayerPrefs.GetString(Utils.RECIPT, string.Empty);
				string[] array = receipt.Split(new char[]
					{
						'|'
					});
				receipt = string.Empty;
				// Entries are joined by '|', and each has two parts joined by '^'. For example,
				// stored "a^5|b^7|" with data 5 splits into "a^5", "b^7" and a trailing empty
				// string. The empty one has one part and is dropped, and "a^5" matches and is
				// dropped, leaving "b^7|".
				foreach (string text in array)
				{
					string[] array2 = text.Split(new char[]
						{
							'^'
						});
					// Malformed entries are discarded, not carried over, when the list is
					// rewritten.
					if (array2.Length != 2)
						continue;
					if (array2[1] == this.data.ToString())
						continue;
					receipt = receipt + text + "|";
				}
				// Save writes the pruned list to disk at once instead of waiting for the
				// application to quit.
				PlayerPrefs.SetString(Utils.RECIPT, receipt);
				PlayerPrefs.Save();
				if(result == 50000){
					chongzhipanelEvent cpe = GameStart.chongzhiPanel.GetComponent<chongzhipanelEvent>();
					// If the chongzhipanelEvent component is missing, only the label close is
					// skipped; the gems and follow-up requests still go out.
					if(cpe != null){
						cpe.closeLabel();
					}
					GameUser.Instance.FlushGem(this.awards);
					MainStart.ShowError(ServerCodeDB.GetCodeInfo(111), null);
					MainStart.manager.SendProtocol(new RequestGetVipLevel());
					MainStart.manager.SendProtocol (new RequestUserMatchRate ());
				}else if(result != 12016){
					MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
				}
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
			return new ReturnCheckReceipt(result, awards, data);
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
			_os_.marshal(this.awards);
			_os_.marshal(this.data);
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
			this.awards = _os_.unmarshal_int();
			// data is a long on the wire, so it must be read with unmarshal_long.
			this.data = _os_.unmarshal_long();
			return _os_;
		}

		///
		/// 比较协议各成员变量数据是否一致
		///
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if(object.ReferenceEquals(_o1_.GetType(), typeof(ReturnCheckReceipt))) {
				ReturnCheckReceipt _o_ = (ReturnCheckReceipt)_o1_;
				if(this.result != _o_.result) return false; 
				if(this.awards != _o_.awards) return false; 
				if(this.data != _o_.data) return false; 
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
			_h_ += this.awards;
			// Only the low 32 bits of data enter the sum.
			_h_ += (int)this.data;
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
			_sb_.Append(this.awards).Append(",");
			_sb_.Append(this.data).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}

		public int result; //返回结果
		public int awards; //奖励
		public long data; //数据
	}
}
