/*
 * Handles the server's reply to an account registration. marshal and unmarshal share the order
 * cid, sid, id, result, with result last. Process clears the loading indicator. On failure it logs
 * and shows the message, switches to SIGNUPVIEW, calls MainStart.Shutdown(false) and returns
 * early. On success it saves LoginHelper's user name and password locally, then sends them through
 * FakeClient.SimClient.SendResponse.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	/// <summary>
	/// 返回注册
	/// </summary>
	public class ReturnSignUp : GNET.IO.Protocol
	{
		/// <summary>
		/// 协议类型
		/// </summary>
		public static readonly int PROTOCOL_TYPE = 65562;

		/// <summary>
		/// size最大值
		/// </summary>
		public static readonly int PROTOCOL_SIZE = 256;

		/// <summary>
		/// 协议优先级
		/// </summary>
		public static readonly int PROTOCOL_PRIO = 1;

		/// <summary>
		/// Decoded and compared with the other fields, but Process does not read cid, sid or id.
		/// </summary>
		public int cid;
		public int sid;
		public int id;
		/// <summary>
		/// Decoded fourth, after cid, sid and id; Process reads only this field.
		/// </summary>
		public int result;

		///
		/// 默认构造函数
		///
		public ReturnSignUp() : base(ReturnSignUp.PROTOCOL_TYPE, ReturnSignUp.PROTOCOL_SIZE, ReturnSignUp.PROTOCOL_PRIO)
		{
			cid = 0;
			sid = 0;
			id = 0;
			result = 0;
		}
		/// <summary>
		/// 用指定值构造的协议
		/// </summary>
		public ReturnSignUp(int _cid_, int _sid_, int _id_, int _result_) : base(ReturnSignUp.PROTOCOL_TYPE, ReturnSignUp.PROTOCOL_SIZE, ReturnSignUp.PROTOCOL_PRIO)
		{
			this.cid = _cid_;
			this.sid = _sid_;
			this.id = _id_;
			this.result = _result_;
		}

		/// <summary>
		/// 注册协议
		/// </summary>
		static ReturnSignUp()
		{
			ReturnSignUp _proto_ = new ReturnSignUp();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto_);
		}

		/// <summary>
		/// 协议被接收到时候的逻辑
		/// </summary>
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false);
			// The failure case is handled first and returns, so the code below runs only on
			// success.
			if (result != (int)ErrorCode.ERR_SUCCESS)
			{
				UnityEngine.Debug.Log("Return Sign Up: ," + result);
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
				// The view switch comes before Shutdown, so the sign-up screen is requested while
				// the failure is shown.
				GameStart.Transmit(ViewIndex.SIGNUPVIEW);
				MainStart.Shutdown(false);
				return;
			}
            // Account and password are the ones the sign-up was sent with, whichever sign-up
            // panel (Chinese, English, Thai) they were typed into.
            string acc = LoginHelper.Instance.UserName;
			string pass = LoginHelper.Instance.Password;
			// Stored locally before being sent on, using the same two strings read from
			// LoginHelper.
			Utils.SaveLocalAccountInfo(acc, pass);
			FakeClient.SimClient.SendResponse(acc, pass);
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
			return new ReturnSignUp(cid, sid, id, result);
		}

		/// <summary>
		/// 协议参数的系列化
		/// </summary>
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Field order on the wire; unmarshal reads the same four ints in the same sequence.
			_os_.marshal(cid);
			_os_.marshal(sid);
			_os_.marshal(id);
			_os_.marshal(result);
			return _os_;
		}

		/// <summary>
		/// 协议参数的系列反化
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			cid = _os_.unmarshal_int();
			sid = _os_.unmarshal_int();
			id = _os_.unmarshal_int();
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
			if (_o1_.GetType().Equals(typeof(ReturnSignUp))) 
			{
				ReturnSignUp _o_ = (ReturnSignUp)_o1_;
				if (cid != _o_.cid) return false;
				if (sid != _o_.sid) return false;
				if (id != _o_.id) return false;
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
			_hash_ += (int)cid;
			_hash_ += (int)sid;
			_hash_ += (int)id;
			// Plain sum, e.g. cid 1, sid 2, id 3, result 0 gives 6.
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
			_sb_.Append(cid).Append(",");
			_sb_.Append(sid).Append(",");
			_sb_.Append(id).Append(",");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
