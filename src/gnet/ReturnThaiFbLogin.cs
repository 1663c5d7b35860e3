/*
 * Carries the server's reply to a FaceBook login: a status code, a server timestamp and a user id,
 * written and read in that order. Process looks only at the result. It clears the loading
 * indicator, then on success switches the client's login type to FaceBook, and on failure shows
 * the text ServerCodeDB gives for the code.
 */
namespace gnet
{
	using System.Text;

	public class ReturnThaiFbLogin : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917542; //协议类型

		public static readonly int PROTOCOL_SIZE = 65535; //协议大小
		public static readonly int PROTOCOL_PRIO = 1; //协议优先级

		/// <summary>
		/// Registers a prototype instance under PROTOCOL_TYPE the first time the type is used.
		/// </summary>
		static ReturnThaiFbLogin()
		{
			ReturnThaiFbLogin instance = new ReturnThaiFbLogin();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance);
		}

		public int result;
		public long timestamp;
		public int userid;

		//构造函数
		public ReturnThaiFbLogin()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = (int)0;
			timestamp = (long)0;
			userid = (int)0;
		}

		//构造函数
		public ReturnThaiFbLogin(int _result_, long _timestamp_, int _userid_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result =  _result_;
			timestamp =  _timestamp_;
			userid =  _userid_;
		}

		public override string ToString()
		{
			StringBuilder _s = new StringBuilder();

			_s.Append("(");
			_s.Append(this.result).Append(",");
			_s.Append(this.timestamp).Append(",");
			_s.Append(this.userid).Append(",");

			_s.Append(")");
			return _s.ToString();
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{			
			MainStart.Loading(false,0);
			if (result == (int)StatusCode.TARGET_SUCCESS)
			{
				UnityEngine.Debug.Log("TaiFB Login Success...");	
				Utils.SetLoginType(LoginType.FaceBook);				
			}
			else
			{
				UnityEngine.Debug.Log("Tai Login Failed...");
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
			}
		}

		// 一般测试用（返回当前对象的类型），实现请参照并保持统一
		public override int getType()
		{
			return ReturnThaiFbLogin.PROTOCOL_TYPE;
		}

		//获取一个类对象的副本
		//可以通过这个副本信息恢复原物
		public override object Clone()
		{
			return new ReturnThaiFbLogin(this.result, this.timestamp, this.userid);
		}

		//获取一个OctetsStream的包信息并写入_os_中
		//Override ：使每个值关联合并为一个新的OctetsStream
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.timestamp);
			_os_.marshal(this.userid);

			return _os_;
		}

		// Override: 将Package分解
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			// Field order must match marshal: result, timestamp, userid. This differs from
			// ReturnThaiCreateRole, which puts the id first.
			this.result = _os_.unmarshal_int();
			this.timestamp = _os_.unmarshal_long();
			this.userid = _os_.unmarshal_int();

			return _os_;
		}

		// Test comparison
		public override bool Equals(object _o1_)
		{
			// Reference equality returns early, before any field is compared.
			if (_o1_ == this)
			{
				return true;
			}

			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnThaiFbLogin)))
			{
				ReturnThaiFbLogin _o_ = (ReturnThaiFbLogin)_o1_;

				if (this.result != _o_.result) { return false; }
				if (this.timestamp != _o_.timestamp) { return false; }
				if (this.userid != _o_.userid) { return false; }

				return true;
			}

			else return false;
		}

		// Return the hash code
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.result;
			// Only the low 32 bits of the timestamp enter the sum.
			_h_ += ((int)this.timestamp);
			_h_ += this.userid;

			return _h_;
		}
	}
}
