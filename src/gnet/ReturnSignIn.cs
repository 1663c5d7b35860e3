/*
 * Carries the outcome of a sign-in and forwards it to the sign-in panel. The wire order is result,
 * flag, id, then an Acc object that encodes and decodes itself. Process logs the result and clears
 * the loading indicator. On success it takes the QianDaoPanel component from
 * GameStart.qiandaoPanel, calls DailyHYDView.UpdateDaily with ST_DAILY_41 and 1, and passes this
 * message to the panel's ReturnQD. On failure it shows the server text for the code.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	/// <summary>
	/// 返回玩家签到状态
	/// </summary>
	public class ReturnSignIn : GNET.IO.Protocol
	{
		/// <summary>
		/// 协议类型
		/// </summary>
		public static readonly int PROTOCOL_TYPE = 131153;

		/// <summary>
		/// size最大值
		/// </summary>
		public static readonly int PROTOCOL_SIZE = 65535;

		/// <summary>
		/// 协议优先级
		/// </summary>
		public static readonly int PROTOCOL_PRIO = 1;

		public int result;
		public int flag;
		public int id;
		/// <summary>
		/// Never null after either constructor: the default one builds an empty Acc that unmarshal
		/// fills in place.
		/// </summary>
		public Acc acc;

		///
		/// 默认构造函数
		///
		public ReturnSignIn() : base(ReturnSignIn.PROTOCOL_TYPE, ReturnSignIn.PROTOCOL_SIZE, ReturnSignIn.PROTOCOL_PRIO)
		{
			result = 0;
			flag = 0;
			id = 0;
			acc = new Acc();
		}
		/// <summary>
		/// 用指定值构造的协议
		/// </summary>
		public ReturnSignIn(int _result_, int _flag_, int _id_, Acc _acc_) : base(ReturnSignIn.PROTOCOL_TYPE, ReturnSignIn.PROTOCOL_SIZE, ReturnSignIn.PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.flag = _flag_;
			this.id = _id_;
			// Clones the given Acc so this message owns a separate copy; passing null throws
			// NullReferenceException here.
			this.acc = (Acc)_acc_.Clone();
		}

		/// <summary>
		/// 注册协议
		/// </summary>
		static ReturnSignIn()
		{
			ReturnSignIn _proto_ = new ReturnSignIn();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto_);
		}

		/// <summary>
		/// 协议被接收到时候的逻辑
		/// </summary>
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			UnityEngine.Debug.Log("ReturnSignIn : " + result);
			MainStart.Loading(false);
			if (result == (int)ErrorCode.ERR_SUCCESS)
			{
				QianDaoPanel qd = GameStart.qiandaoPanel.GetComponent<QianDaoPanel>();
				// Runs only on success, before the panel receives the message.
				DailyHYDView.UpdateDaily(ST_type.ST_DAILY_41,1);
				// The panel gets this whole message, so it can read flag, id and acc from it.
				qd.ReturnQD(this);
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
			return new ReturnSignIn(result, flag, id, acc);
		}

		/// <summary>
		/// 协议参数的系列化
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(result);
			_os_.marshal(flag);
			_os_.marshal(id);
			// Acc is written after the three ints as a nested structure through the stream's
			// marshal overload.
			_os_.marshal(acc);
			return _os_;
		}

		/// <summary>
		/// 协议参数的系列反化
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			flag = _os_.unmarshal_int();
			id = _os_.unmarshal_int();
			// Decodes into the existing Acc instance rather than replacing it, relying on the
			// constructor having created one.
			acc.unmarshal(_os_);
			return _os_;
		}

		/// <summary>
		/// 协议是否相等的判断
		/// </summary>
		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(ReturnSignIn))) 
			{
				ReturnSignIn _o_ = (ReturnSignIn)_o1_;
				if (result != _o_.result) return false;
				if (flag != _o_.flag) return false;
				if (id != _o_.id) return false;
				// Acc equality and hashing are delegated to Acc's own Equals and GetHashCode,
				// keeping the two consistent for this message.
				if (!acc.Equals(_o_.acc)) return false;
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
			_hash_ += (int)result;
			_hash_ += (int)flag;
			_hash_ += (int)id;
			_hash_ += (int)acc.GetHashCode();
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
			_sb_.Append(flag).Append(",");
			_sb_.Append(id).Append(",");
			_sb_.Append(acc).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
