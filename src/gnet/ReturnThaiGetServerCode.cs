/*
 * Carries a status code and a server code string sent as UTF-8. On success Process stores the
 * string in TaiPlay.ServerCode and then calls TaiPlay.OpenURL3, so the code is in place before
 * that call runs. On failure it shows the error text for the code.
 */
namespace gnet
{

	using System;
	using System.Text;

	public class ReturnThaiGetServerCode : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917560; //协议类型

		public static readonly int PROTOCOL_SIZE = 256; //协议大小
		public static readonly int PROTOCOL_PRIO = 1; //协议优先级

		static ReturnThaiGetServerCode()
		{
			ReturnThaiGetServerCode instance = new ReturnThaiGetServerCode();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance);
		}

		public int result;
		public string servercode;

		//构造函数
		public ReturnThaiGetServerCode()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = (int)0;
			servercode = string.Empty;
		}

		//构造函数
		public ReturnThaiGetServerCode(int _result_, string _servercode_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			// string.Copy makes a separate string instance and throws on null, so Clone needs a
			// non-null servercode.
			servercode = string.Copy(_servercode_);
		}

		// 一般测试用（返回当前对象的类型），实现请参照并保持统一
		public override int getType()
		{
			return ReturnThaiGetServerCode.PROTOCOL_TYPE;
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false,0);
			if (result == (int)StatusCode.TARGET_SUCCESS)
			{
				TaiPlay.ServerCode = this.servercode;
				TaiPlay.OpenURL3();
			}
			else
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
			}
		}

		//获取一个类对象的副本
		//可以通过这个副本信息恢复原物
		public override object Clone()
		{
			return new ReturnThaiGetServerCode(this.result, this.servercode);
		}

		//获取一个OctetsStream的包信息并写入_os_中
		//Override ：使每个值关联合并为一个新的OctetsStream
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.result);
			// The string goes out as UTF-8 bytes, and unmarshal decodes it with the same encoding
			// name. The two must agree, or non-ASCII codes come back altered.
			_os_.marshal(this.servercode, "UTF-8");

			return _os_;
		}

		//Override: 将Package分解
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			this.servercode = _os_.unmarshal_String("UTF-8");

			return _os_;
		}

		// Test comparison
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}

			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnThaiGetServerCode)))
			{
				ReturnThaiGetServerCode _o_ = (ReturnThaiGetServerCode)_o1_;

				if (this.result != _o_.result) { return false; }
				// String.Equals with a string argument is an ordinal, case-sensitive comparison.
				if (!this.servercode.Equals(_o_.servercode)) { return false; }

				return true;
			}

			else return false;
		}

		// Return the hash code
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.result;
			_h_ += this.servercode.GetHashCode();

			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(result).Append(",");
			// Only the length is printed, prefixed with T, so the code itself never appears in log
			// output; a 6-character code prints as T6.
			_s_.Append("T").Append(servercode.Length).Append(",");

			_s_.Append(")");

			return _s_.ToString();
		}
	}
}
