/*
 * Holds a reply with a result code ret and a number num, written and read as two ints in that
 * order. On handling, the loading indicator is hidden first. When ret equals 50000,
 * GameUser.FlushGem receives num, message 111 is shown, the recharge panel's label is closed if
 * its component is present, and two follow-up requests are sent. Any other ret shows that code's
 * text as an error. Both paths then overwrite the stored "android_json" preference.
 */
using GNET.Common;
using GNET.IO;
using UnityEngine;
namespace gnet
{
	public class ReturnGooglePlayVerify : Protocol
	{
		public static readonly int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int ret;
		public int num;
		public ReturnGooglePlayVerify() : base(ReturnGooglePlayVerify.PROTOCOL_TYPE, ReturnGooglePlayVerify.PROTOCOL_SIZE, ReturnGooglePlayVerify.PROTOCOL_PRIO)
		{
			this.ret = 0;
			this.num = 0;
		}
		public ReturnGooglePlayVerify(int _ret_, int _num_) : base(ReturnGooglePlayVerify.PROTOCOL_TYPE, ReturnGooglePlayVerify.PROTOCOL_SIZE, ReturnGooglePlayVerify.PROTOCOL_PRIO)
		{
			this.ret = _ret_;
			this.num = _num_;
		}
		static ReturnGooglePlayVerify()
		{
			ReturnGooglePlayVerify.PROTOCOL_TYPE = 131185;
			ReturnGooglePlayVerify.PROTOCOL_SIZE = 32;
			ReturnGooglePlayVerify.PROTOCOL_PRIO = 1;
			ReturnGooglePlayVerify returnGooglePlayVerify = new ReturnGooglePlayVerify();
			Protocol.Register(ReturnGooglePlayVerify.PROTOCOL_TYPE, returnGooglePlayVerify);
		}
		public override void Process(Manager manager, Session session)
		{
			MainStart.Loading(false, 0);
            if (this.ret == 50000)
            {
                // The gem update happens before the message and the follow-up requests, so
                // anything they show already reflects num.
                Singleton<GameUser>.Instance.FlushGem(this.num);
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(111), null);
                // GetComponent returns null when the panel has no such component, so closeLabel is
                // called only when one is found.
                chongzhipanelEvent chongzhipanelEvent = GameStart.chongzhiPanel.GetComponent<chongzhipanelEvent>();
                if (chongzhipanelEvent != null)
                {
                    chongzhipanelEvent.closeLabel();
                }
                // Both requests are sent only in the 50000 branch, after the panel has been
                // handled.
                MainStart.manager.SendProtocol(new RequestGetVipLevel());
                MainStart.manager.SendProtocol(new RequestUserMatchRate());
            }
            else
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(this.ret), null);
            }
            // This line sits outside both branches, so the stored value is replaced whether or not
            // ret matched.
            PlayerPrefs.SetString("android_json", null);
		}
		public override int getType()
		{
			return ReturnGooglePlayVerify.PROTOCOL_TYPE;
		}
		public override object Clone()
		{
			return new ReturnGooglePlayVerify(this.ret, this.num);
		}
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.ret);
			_os_.marshal(this.num);
			return _os_;
		}
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.ret = _os_.unmarshal_int();
			// Fields are read in the same int, int order that marshal writes them.
			this.num = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGooglePlayVerify)))
			{
				ReturnGooglePlayVerify returnGooglePlayVerify = (ReturnGooglePlayVerify)_o1_;
				return this.ret == returnGooglePlayVerify.ret && this.num == returnGooglePlayVerify.num;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int num = 0;
			num += this.ret;
			// For example, ret 50000 and num 30 give a hash of 50030.
			return num + this.num;
		}
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.ret).Append(",");
			stringBuilder.Append(this.num).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
