/*
 * Protocol that carries a server nonce and, when it arrives, starts the client's next login step.
 * The static constructor registers a prototype under PROTOCOL_TYPE, and incoming instances are
 * filled by unmarshal. Process copies the nonce bytes onto the shared client. It then calls
 * CreateRole or Login, depending on which login operation is pending, and those send SignUp or
 * Response.
 */
using System;
using System.Text;
using GNET.IO;
using GNET.Common;

namespace gnet
{
	/// <content>
	/// 挑战请求，SM发送一个随机序列。
	/// </content>
	
	public class Challenge : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 0x10014;
		public static readonly int PROTOCOL_SIZE = 0x100;
		public static readonly int PROTOCOL_PRIO = 0x1;
		static Challenge() 
		{
			Challenge inst_ = new Challenge();
			// The registered prototype is the instance that getType and Clone are used on to
			// recognise and create incoming Challenge messages.
			Register(PROTOCOL_TYPE, inst_);
		}
		
		
		
		///
		/// <content> 默认构造函数.
		/// 
		/// </content>
		///
		public Challenge():base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			nonce = new Octets();
		}
		
		///
		/// <content> 初始化构造函数.
		/// 
		/// </content>
		///
		public Challenge(Octets _nonce_):base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			nonce = new Octets(_nonce_);
		}
		
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session) {
			UnityEngine.Debug.Log ("===================== receive Challenge at:" + UnityEngine.Time.realtimeSinceStartup);
			// Stored before the next step so that the Login or CreateRole path can read it from
			// the client. OnDelSession sets it back to null.
			MainStart.manager.challenge = nonce.getBytes ();
			
            // Create leads to SignUp, while Login or None leads to Login. Any other operation type
            // only stores the nonce.
            if (LoginHelper.Instance.CurrLoginOperateType == LoginOperateType.Create)
                MainStart.manager.CreateRole();
            else if (LoginHelper.Instance.CurrLoginOperateType == LoginOperateType.Login || LoginHelper.Instance.CurrLoginOperateType == LoginOperateType.None)
				MainStart.manager.Login();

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
			return new Challenge(nonce);
		}
		
		///
		/// <content>将数据semantics及其子类的数据semantics写入outputStream.</content>
		///
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(nonce);
			return _os_;
		}
		
		///
		/// <content>从inputStream读取semantics及其子类的数据semantics，覆盖semantics中原来的内容.</content>
		///
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Replaces the nonce rather than appending to it, so the same instance can be
			// unmarshalled more than once.
			nonce = _os_.unmarshal_Octets();
			return _os_;
		}
		
		public override Boolean Equals(Object _o1_)
		{
			if (_o1_ == this)
			   return true;
			if (_o1_ == null)
			   return false;
			// The runtime type must match exactly, so an instance of a subclass never equals a
			// Challenge.
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(Challenge)))
			{
				Challenge _o_ = (Challenge)_o1_;
				if (!nonce.Equals(_o_.nonce)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
	    {
	        int _h_ = 0;
	        _h_ += nonce.GetHashCode();
	        return _h_;
	    }
		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Prints only the nonce length, so a 16-byte nonce prints as "(B16,)".
			_sb_.Append("B").Append(nonce.size()).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		///
		/// <content> 以下是用户自定义数据.</content>
		///
		
		public Octets nonce;
	}
	
}
