/*
 * Holds a single result code. On handling, whatever the value, the code's text is shown as an
 * error, MainStart.Shutdown(true, false) is called, and the Net singleton is then reset, in that
 * order.
 */
using GNET.Common;
using GNET.IO;
using UnityEngine;
using GNET;
namespace gnet
{
	public class ReturnLogout : Protocol
	{
		public static readonly int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int result;
		public ReturnLogout() : base(ReturnLogout.PROTOCOL_TYPE, ReturnLogout.PROTOCOL_SIZE, ReturnLogout.PROTOCOL_PRIO)
		{
			this.result = 0;
		}
		public ReturnLogout(int _result_) : base(ReturnLogout.PROTOCOL_TYPE, ReturnLogout.PROTOCOL_SIZE, ReturnLogout.PROTOCOL_PRIO)
		{
			this.result = _result_;
		}
		static ReturnLogout()
		{
			ReturnLogout.PROTOCOL_TYPE = 65570;
			ReturnLogout.PROTOCOL_SIZE = 256;
			ReturnLogout.PROTOCOL_PRIO = 1;
			ReturnLogout returnLogout = new ReturnLogout();
			Protocol.Register(ReturnLogout.PROTOCOL_TYPE, returnLogout);
		}
		public override void Process(Manager manager, Session session)
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(this.result), null);
			// The second argument here is false, whereas ReturnLogin's failure branches pass true.
			MainStart.Shutdown(true, false);
			// The reset comes after Shutdown has returned.
			Net.Instance.Reset();
		}
		public override int getType()
		{
			return ReturnLogout.PROTOCOL_TYPE;
		}
		public override object Clone()
		{
			return new ReturnLogout(this.result);
		}
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			return _os_;
		}
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// The single int is read exactly as marshal writes it.
			this.result = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnLogout)))
			{
				ReturnLogout returnLogout = (ReturnLogout)_o1_;
				return this.result == returnLogout.result;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int num = 0;
			// The hash equals result itself.
			return num + this.result;
		}
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			// For example, result 7 prints "(7,)".
			stringBuilder.Append(this.result).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
