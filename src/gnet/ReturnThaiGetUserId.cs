/*
 * Carries a status code and a user id, both written and read as ints in the order result, userid.
 * On success Process copies the id into TaiPlay.uid and then calls TaiPlay.OpenURL2. On failure it
 * shows the error text for the code.
 */
namespace gnet
{
	using System.Text;

	public class ReturnThaiGetUserId : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917548; //协议类型

		public static readonly int PROTOCOL_SIZE = 65535; //协议大小
		public static readonly int PROTOCOL_PRIO = 1; //协议优先级

		static ReturnThaiGetUserId()
		{
			ReturnThaiGetUserId instance = new ReturnThaiGetUserId();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance);
		}

		public int result;
		public int userid;

		//构造函数
		public ReturnThaiGetUserId()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = (int)0;
			userid = (int)0;
		}

		//构造函数
		public ReturnThaiGetUserId(int _result_, int _userid_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
			userid = _userid_;
		}

		public override string ToString()
		{
			StringBuilder _s = new StringBuilder();

			_s.Append("(");
			_s.Append(this.result).Append(",");
			_s.Append(this.userid).Append(",");

			_s.Append(")");
			return _s.ToString();
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			// The loading indicator is cleared first on both paths, so a failure never leaves it
			// showing behind the error.
			MainStart.Loading(false,0);
			if (result == (int)StatusCode.TARGET_SUCCESS)
			{
				TaiPlay.uid = this.userid;
				TaiPlay.OpenURL2();
			}
			else
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
			}
		}

		// 一般测试用（返回当前对象的类型），实现请参照并保持统一
		public override int getType()
		{
			return ReturnThaiGetUserId.PROTOCOL_TYPE;
		}

		//获取一个类对象的副本
		//可以通过这个副本信息恢复原物
		public override object Clone()
		{
			return new ReturnThaiGetUserId(this.result, this.userid);
		}

		//获取一个OctetsStream的包信息并写入_os_中
		//Override ：使每个值关联合并为一个新的OctetsStream
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.userid);

			return _os_;
		}

		// Override: 将Package分解
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			this.userid = _os_.unmarshal_int();

			return _os_;
		}

		// Test comparison
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}

			// Comparing GetType with typeof rules out subclasses, unlike an is test.
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnThaiGetUserId)))
			{
				ReturnThaiGetUserId _o_ = (ReturnThaiGetUserId)_o1_;

				if (this.result != _o_.result) { return false; }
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
			// The hash is a plain sum, so result 1 with userid 2 and result 2 with userid 1 both
			// give 3. Equals still tells them apart.
			_h_ += this.userid;

			return _h_;
		}
	}
}
