/*
 * Handles the server's reply to merging an account with FaceBook, which carries only a status
 * code. Process clears loading and shows the code's error text for every result. On success it
 * reads FBSignupEvents.FB_Login to choose between asking for the friend list and closing the
 * FaceBook sign-up and login panels while switching the login type. On failure it logs and shows
 * the text again. FB_Login is cleared at the end on every path.
 */
namespace gnet
{
	using System.Text;

	public class ReturnThaiMergeFb : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917546; //协议类型

		public static readonly int PROTOCOL_SIZE = 65535; //协议大小
		public static readonly int PROTOCOL_PRIO = 1; //协议优先级

		static ReturnThaiMergeFb()
		{
			ReturnThaiMergeFb instance = new ReturnThaiMergeFb();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, instance);
		}

		public int result;

		//构造函数
		public ReturnThaiMergeFb()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = (int)0;
		}

		//构造函数
		public ReturnThaiMergeFb(int _result_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			result = _result_;
		}

		public override string ToString()
		{
			StringBuilder _s = new StringBuilder();

			_s.Append("(");
			_s.Append(this.result).Append(",");

			_s.Append(")");
			return _s.ToString();
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{			
			MainStart.Loading(false,0);
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
			if (result == (int)StatusCode.TARGET_SUCCESS)
			{
				UnityEngine.Debug.Log("Binding Success...");

				// With FB_Login false, only a RequestGetFriendList goes out and the panels stay as
				// they are.
				if(!FBSignupEvents.FB_Login)
				{
					RequestGetFriendList fl = new RequestGetFriendList();	
					MainStart.manager.SendProtocol(fl);
				}else{
				
					GameStart.fbSignPanel.gameObject.SetActive(false);
					GameStart.loginPanel.gameObject.SetActive(false);
					Utils.SetLoginType(LoginType.FaceBook);						
					UnityEngine.Debug.Log("LoginType FaceBook");
				}
			}
			else
			{
				UnityEngine.Debug.Log("Binding Failed..." + result);
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
			}

			// This reset runs after both branches, so a later reply starts with FB_Login false
			// unless something sets it again.
			FBSignupEvents.FB_Login = false;
		}

		// 一般测试用（返回当前对象的类型），实现请参照并保持统一
		public override int getType()
		{
			return ReturnThaiMergeFb.PROTOCOL_TYPE;
		}

		//获取一个类对象的副本
		//可以通过这个副本信息恢复原物
		public override object Clone()
		{
			return new ReturnThaiMergeFb(this.result);
		}

		//获取一个OctetsStream的包信息并写入_os_中
		//Override ：使每个值关联合并为一个新的OctetsStream
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			// The whole payload is one int, so marshal and unmarshal only need to agree on that.
			_os_.marshal(this.result);
			return _os_;
		}

		// Override: 将Package分解
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			return _os_;
		}

		// Test comparison
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}

			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnThaiMergeFb)))
			{
				ReturnThaiMergeFb _o_ = (ReturnThaiMergeFb)_o1_;

				if (this.result != _o_.result) { return false; }

				return true;
			}

			else return false;
		}

		// Return the hash code
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.result;
			return _h_;
		}
	}
}
