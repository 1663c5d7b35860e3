/*
 * Protocol that carries one UTF-8 text message from the server. It registers a prototype under its
 * type id. marshal and unmarshal each handle just that string. On arrival, Process shows the text
 * in the notify panel, except during a race, when the message is ignored. Clone, Equals and
 * GetHashCode all depend on the message text alone.
 */
using System;
using System.Text;
using GNET.IO;
using GNET.Common;

namespace gnet
{
	/// <content>
	/// 系统广播消息
	/// </content>
	
	public class NotifySystemMessage : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 0x20040;
		public static readonly int PROTOCOL_SIZE = 0xFFFF;
		public static readonly int PROTOCOL_PRIO = 0x1;
		static NotifySystemMessage() 
		{
			NotifySystemMessage inst_ = new NotifySystemMessage();
			Register(PROTOCOL_TYPE, inst_);
		}
		
		
		
		///
		/// <content> 默认构造函数.
		/// 
		/// </content>
		///
		public NotifySystemMessage():base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// The default is empty rather than null, so Equals, GetHashCode and ToString can read
			// msg safely.
			msg = String.Empty;
		}
		
		///
		/// <content> 初始化构造函数.
		/// 
		/// </content>
		///
		public NotifySystemMessage(String _msg_):base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// String.Copy throws ArgumentNullException on a null argument.
			msg = String.Copy(_msg_);
		}

        public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            // While racing, the message is dropped and the panel is not opened.
            if (!GameMatch.isRacing)
            {

                UnityEngine.GameObject obj = GameStart.notifyPanel.gameObject;
                // The panel object is activated before the component check, so it becomes visible
                // even when no notifypanel component is present.
                obj.SetActive(true);
                notifypanel np = obj.GetComponent<notifypanel>();
                if (np != null)
                {
                    // SendMessage calls "Notify" on the panel object's scripts and passes the
                    // text.
                    obj.SendMessage("Notify", msg);
                }
            }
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
			return new NotifySystemMessage(msg);
		}
		
		///
		/// <content>将数据semantics及其子类的数据semantics写入outputStream.</content>
		///
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The body is a single UTF-8 string, and unmarshal decodes it with the same charset.
			_os_.marshal(msg, "UTF-8");
			return _os_;
		}
		
		///
		/// <content>从inputStream读取semantics及其子类的数据semantics，覆盖semantics中原来的内容.</content>
		///
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			msg = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override Boolean Equals(Object _o1_)
		{
			if (_o1_ == this)
			   return true;
			if (_o1_ == null)
			   return false;
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(NotifySystemMessage)))
			{
				NotifySystemMessage _o_ = (NotifySystemMessage)_o1_;
				// string.Equals is an ordinal, case-sensitive comparison, so "Hi" and "hi" are
				// different messages.
				if (!msg.Equals(_o_.msg)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
	    {
	        int _h_ = 0;
	        _h_ += msg.GetHashCode();
	        return _h_;
	    }
		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Prints only the text length, so "hello" prints as "(T5,)".
			_sb_.Append("T").Append(msg.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		///
		/// <content> 以下是用户自定义数据.</content>
		///
		
		public String msg;
	}
	
}
