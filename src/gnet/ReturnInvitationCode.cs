/*
 * Holds a reply with a result code, a code string and three integer counters. Writing and reading
 * use the order result, my_code as UTF-8, max_num, use_num, use_flag. Handling does not look at
 * the fields; it passes the whole reply to returnIC on the InvitationCode component of the options
 * panel.
 */
using GNET.Common;
using GNET.IO;
using System;
using UnityEngine;
namespace gnet
{
	public class ReturnInvitationCode : Protocol
	{
		public static readonly int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int result;
		public string my_code;
		public int max_num;
		public int use_num;
		public int use_flag;
		public ReturnInvitationCode() : base(ReturnInvitationCode.PROTOCOL_TYPE, ReturnInvitationCode.PROTOCOL_SIZE, ReturnInvitationCode.PROTOCOL_PRIO)
		{
			this.result = 0;
			// An empty default keeps Equals, GetHashCode and ToString, which all dereference
			// my_code, from throwing on a default instance.
			this.my_code = string.Empty;
			this.max_num = 0;
			this.use_num = 0;
			this.use_flag = 0;
		}
		public ReturnInvitationCode(int _result_, string _my_code_, int _max_num_, int _use_num_, int _use_flag_) : base(ReturnInvitationCode.PROTOCOL_TYPE, ReturnInvitationCode.PROTOCOL_SIZE, ReturnInvitationCode.PROTOCOL_PRIO)
		{
			this.result = _result_;
			// string.Copy throws on a null argument, so a non-null code must be passed here, and
			// to Clone by way of this constructor.
			this.my_code = string.Copy(_my_code_);
			this.max_num = _max_num_;
			this.use_num = _use_num_;
			this.use_flag = _use_flag_;
		}
		static ReturnInvitationCode()
		{
			ReturnInvitationCode.PROTOCOL_TYPE = 131147;
			ReturnInvitationCode.PROTOCOL_SIZE = 65535;
			ReturnInvitationCode.PROTOCOL_PRIO = 1;
			ReturnInvitationCode returnInvitationCode = new ReturnInvitationCode();
			Protocol.Register(ReturnInvitationCode.PROTOCOL_TYPE, returnInvitationCode);
		}
		public override void Process(Manager manager, Session session)
		{
            // The options panel must carry an InvitationCode component: GetComponent returns null
            // otherwise, and the call on it would throw.
            GameStart.optionPanel.GetComponent<InvitationCode>().returnIC(this);
		}
		public override int getType()
		{
			return ReturnInvitationCode.PROTOCOL_TYPE;
		}
		public override object Clone()
		{
			return new ReturnInvitationCode(this.result, this.my_code, this.max_num, this.use_num, this.use_flag);
		}
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			// The string is encoded under the name "UTF-8", and unmarshal must decode it under the
			// same name.
			_os_.marshal(this.my_code, "UTF-8");
			_os_.marshal(this.max_num);
			_os_.marshal(this.use_num);
			_os_.marshal(this.use_flag);
			return _os_;
		}
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			// The read order must match marshal exactly, with the string in second place between
			// two ints.
			this.my_code = _os_.unmarshal_String("UTF-8");
			this.max_num = _os_.unmarshal_int();
			this.use_num = _os_.unmarshal_int();
			this.use_flag = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnInvitationCode)))
			{
				ReturnInvitationCode returnInvitationCode = (ReturnInvitationCode)_o1_;
				// my_code is compared by string value with Equals, which needs this instance's
				// my_code to be non-null.
				return this.result == returnInvitationCode.result && this.my_code.Equals(returnInvitationCode.my_code) && this.max_num == returnInvitationCode.max_num && this.use_num == returnInvitationCode.use_num && this.use_flag == returnInvitationCode.use_flag;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int num = 0;
			num += this.result;
			num += this.my_code.GetHashCode();
			num += this.max_num;
			num += this.use_num;
			// The hash is the sum of the four ints and the string hash, with wrapping addition.
			return num + this.use_flag;
		}
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.result).Append(",");
			// Only the code's length is printed. For example, result 0, code "AB12", max 5, used 2
			// and flag 1 print "(0,T4,5,2,1,)".
			stringBuilder.Append("T").Append(this.my_code.Length).Append(",");
			stringBuilder.Append(this.max_num).Append(",");
			stringBuilder.Append(this.use_num).Append(",");
			stringBuilder.Append(this.use_flag).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
