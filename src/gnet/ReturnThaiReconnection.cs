/*
 * Handles the server's answer to a reconnect attempt: a status code and a nonce. On success it
 * tells Net the reconnect worked, then feeds the nonce through ReturnThaiKeyExchange.Process to
 * rebuild stream security. On failure it shuts the client down through MainStart.Shutdown.
 */
namespace gnet
{

	using System;
	using System.Text;

	public class ReturnThaiReconnection : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917558; //协议类型

		public static readonly int PROTOCOL_SIZE = 256; //协议大小
		public static readonly int PROTOCOL_PRIO = 1; //协议优先级

		static ReturnThaiReconnection()
		{
			ReturnThaiReconnection instance = new ReturnThaiReconnection();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance);
		}

		public int result;
		public GNET.Common.Octets nonce;

		//构造函数
		public ReturnThaiReconnection()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = (int)0;
			nonce = new GNET.Common.Octets();
		}

		//构造函数
		public ReturnThaiReconnection(int _result_, GNET.Common.Octets _nonce_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			nonce = new GNET.Common.Octets(_nonce_);
		}

		// 一般测试用（返回当前对象的类型），实现请参照并保持统一
		public override int getType()
		{
			return ReturnThaiReconnection.PROTOCOL_TYPE;
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            if (this.result == (int)StatusCode.TARGET_SUCCESS)
            {
                // ReconnectSuccess runs before the re-key, so the ThaiKeyExchange sent by the call
                // below follows it.
                Net.Instance.ReconnectSuccess();

                ReturnThaiKeyExchange rtke = new ReturnThaiKeyExchange();
                // The nonce reference is shared, not copied. The key exchange's Process later
                // replaces its own field with the derived key, which leaves this object's nonce
                // untouched.
                rtke.nonce = this.nonce;
                // TARGET_DOESNOT_EXIST sends the key exchange down its non-success branch, which
                // only logs. The stored credentials are therefore not resent as a new login or
                // register.
                rtke.result = (int)StatusCode.TARGET_DOESNOT_EXIST;
                rtke.Process(manager, session);
            }
            else
            {
				MainStart.Shutdown(true, true);
            }
        }

		//获取一个类对象的副本
		//可以通过这个副本信息恢复原物
		public override object Clone()
		{
			return new ReturnThaiReconnection(this.result, this.nonce);
		}

		//获取一个OctetsStream的包信息并写入_os_中
		//Override ：使每个值关联合并为一个新的OctetsStream
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.nonce);

			return _os_;
		}

		// Override: 将Package分解
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			this.nonce = _os_.unmarshal_Octets();

			return _os_;
		}

		// Test comparison
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}

			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnThaiReconnection)))
			{
				ReturnThaiReconnection _o_ = (ReturnThaiReconnection)_o1_;

				if (this.result != _o_.result) { return false; }
				if (!this.nonce.Equals(_o_.nonce)) { return false; }

				return true;
			}

			else return false;
		}

		// Return the hash code
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.result;
			_h_ += this.nonce.GetHashCode();

			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();

			_s_.Append("(");
			_s_.Append(result).Append(",");
			// Only the nonce's size is printed, prefixed with B, so a 16-byte nonce shows as B16
			// and its bytes never reach the log.
			_s_.Append("B").Append(nonce.size()).Append(",");
			
			_s_.Append(")");

			return _s_.ToString();
		}
	}
}
