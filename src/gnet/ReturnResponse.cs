/*
 * Handles the server's reply to a login attempt and decides whether the session carries on. Only
 * result crosses the wire. Process logs the code first. On success it sends RequestKeyExchange. On
 * ERR_VERSION_NOT_UPTODATE it shows the message with a callback that opens the URL stored under
 * SysProperty.AppStoreUrl and calls Shutdown(false). On any other code it shows the message and
 * calls Shutdown() at once.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	/// <summary>
	/// 回复登陆
	/// </summary>
	public class ReturnResponse : GNET.IO.Protocol
	{
		/// <summary>
		/// 协议类型
		/// </summary>
		public static readonly int PROTOCOL_TYPE = 65565;

		/// <summary>
		/// size最大值
		/// </summary>
		public static readonly int PROTOCOL_SIZE = 256;

		/// <summary>
		/// 协议优先级
		/// </summary>
		public static readonly int PROTOCOL_PRIO = 1;

		/// <summary>
		/// Three outcomes hang on this value: ERR_SUCCESS, ERR_VERSION_NOT_UPTODATE, and everything
		/// else.
		/// </summary>
		public int result;

		///
		/// 默认构造函数
		///
		public ReturnResponse() : base(ReturnResponse.PROTOCOL_TYPE, ReturnResponse.PROTOCOL_SIZE, ReturnResponse.PROTOCOL_PRIO)
		{
			result = 0;
		}
		/// <summary>
		/// 用指定值构造的协议
		/// </summary>
		public ReturnResponse(int _result_) : base(ReturnResponse.PROTOCOL_TYPE, ReturnResponse.PROTOCOL_SIZE, ReturnResponse.PROTOCOL_PRIO)
		{
			this.result = _result_;
		}

		/// <summary>
		/// 注册协议
		/// </summary>
		static ReturnResponse()
		{
			ReturnResponse _proto_ = new ReturnResponse();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto_);
		}

		/// <summary>
		/// 协议被接收到时候的逻辑
		/// </summary>
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			// Logged before branching, so every code, failures included, reaches the log.
			UnityEngine.Debug.Log("Receive Response:" + result);
			if (result == (int)ErrorCode.ERR_SUCCESS)
			{
				// The key exchange is started only after a success code; nothing else in this
				// branch touches the UI.
				MainStart.manager.SendProtocol(new RequestKeyExchange());
			}
            else if (result == (int)ErrorCode.ERR_VERSION_NOT_UPTODATE)
            {
                // Opening the URL and shutting down sit in the callback passed to ShowError rather
                // than running here.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), () =>
                {
                    // The address comes from SystemPropertyDB at the moment the callback runs, not
                    // when the reply arrives.
                    UnityEngine.Application.OpenURL(SystemPropertyDB.getValue(SysProperty.AppStoreUrl));
                    MainStart.Shutdown(false);
                });
            }
			else
			{
                // No callback is passed here, and Shutdown is called right after ShowError with no
                // argument, unlike the false passed in the version branch.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
				MainStart.Shutdown();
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
			return new ReturnResponse(result);
		}

		/// <summary>
		/// 协议参数的系列化
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(result);
			return _os_;
		}

		/// <summary>
		/// 协议参数的系列反化
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// One int both ways; the layout must match marshal.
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
			if (_o1_.GetType().Equals(typeof(ReturnResponse))) 
			{
				ReturnResponse _o_ = (ReturnResponse)_o1_;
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
