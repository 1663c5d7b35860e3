/*
 * Protocol that carries a server error report: two ids, an error code, a command code and a text
 * message. It registers a prototype under PROTOCOL_TYPE. Marshal and unmarshal use the same field
 * order, and Equals, GetHashCode and ToString compare or show the fields by value. Process is
 * empty, so receiving this message changes no client state here.
 */
using System;
using System.Text;
using GNET.IO;
using GNET.Common;

namespace gnet
{
	/// <content>
	/// 协议处理出错时，服务器会返回错误信息。
	/// 
	/// 只有明确这个协议的处理不会引起加密状态改变（断开，认证通过等）
	/// </content>
	
	public class ErrorInfo : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 0x1000B;
		public static readonly int PROTOCOL_SIZE = 0x100;
		public static readonly int PROTOCOL_PRIO = 0x1;
		static ErrorInfo() 
		{
			ErrorInfo inst_ = new ErrorInfo();
			Register(PROTOCOL_TYPE, inst_);
		}
		
		
		
		///
		/// <content> 默认构造函数.
		/// 
		/// </content>
		///
		public ErrorInfo():base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// The defaults give zero codes and an empty message, so Equals, GetHashCode and
			// ToString have no null field to dereference.
			localid = (int)0;
			serverid = (int)0;
			error = (int)0;
			cmd = (short)0;
			msg = String.Empty;
		}
		
		///
		/// <content> 初始化构造函数.
		/// 
		/// </content>
		///
		public ErrorInfo(int _localid_,int _serverid_,int _error_,short _cmd_,String _msg_):base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			localid = (int)_localid_;
			serverid = (int)_serverid_;
			error = (int)_error_;
			cmd = (short)_cmd_;
			// String.Copy throws ArgumentNullException when _msg_ is null, so callers must pass a
			// string, even an empty one.
			msg = String.Copy(_msg_);
		}

		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session) {
			
		}

		///
		/// <content>用来创建子类的实例.</content>
		///
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new ErrorInfo(localid, serverid, error, cmd, msg);
		}
		
		///
		/// <content>将数据semantics及其子类的数据semantics写入outputStream.</content>
		///
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Wire order: int localid, int serverid, int error, short cmd, then msg as a UTF-8
			// string. unmarshal must read the fields in exactly this order.
			_os_.marshal(localid);
			_os_.marshal(serverid);
			_os_.marshal(error);
			_os_.marshal(cmd);
			_os_.marshal(msg, "UTF-8");
			return _os_;
		}
		
		///
		/// <content>从inputStream读取semantics及其子类的数据semantics，覆盖semantics中原来的内容.</content>
		///
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			localid = _os_.unmarshal_int();
			serverid = _os_.unmarshal_int();
			error = _os_.unmarshal_int();
			cmd = _os_.unmarshal_short();
			// The message is decoded as UTF-8 to match marshal.
			msg = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override Boolean Equals(Object _o1_)
		{
			if (_o1_ == this)
			   return true;
			if (_o1_ == null)
			   return false;
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(ErrorInfo)))
			{
				ErrorInfo _o_ = (ErrorInfo)_o1_;
				if (localid != _o_.localid) return false;
				if (serverid != _o_.serverid) return false;
				if (error != _o_.error) return false;
				if (cmd != _o_.cmd) return false;
				if (!msg.Equals(_o_.msg)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
	    {
	        int _h_ = 0;
	        _h_ += localid;
	        _h_ += serverid;
	        _h_ += error;
	        // The short is widened to int before it is added. For example, ids 1 and 2, error 3
	        // and cmd 4 give 10 plus the hash of msg.
	        _h_ += cmd;
	        _h_ += msg.GetHashCode();
	        return _h_;
	    }
		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(localid).Append(",");
			_sb_.Append(serverid).Append(",");
			_sb_.Append(error).Append(",");
			_sb_.Append(cmd).Append(",");
			// The message is shown only by its length, so error 5 with cmd 7 and message "oops" on
			// ids 1 and 2 prints "(1,2,5,7,T4,)".
			_sb_.Append("T").Append(msg.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		///
		/// <content> 以下是用户自定义数据.</content>
		///
		
		public int localid;
		public int serverid;
		public int error;
		public short cmd;
		public String msg;
	}
	
}
