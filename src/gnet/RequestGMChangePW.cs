/*
 * Defines a message of two UTF-8 strings and an int, registered under a fixed type code by the
 * static constructor on first use of the class. marshal writes username, password and then mode,
 * and unmarshal reads them back in that order. Equals and GetHashCode cover all three fields.
 * ToString reports only the string lengths, so the text itself never appears in its output.
 */
using UnityEngine;
using System;
using GNET.IO;
using GNET.Common;

namespace gnet
{
public class RequestGMChangePW : GNET.IO.Protocol
{
	#region properties
	public string username;
	public string password;
	public int mode;
	#endregion

	public static readonly int	PROTOCOL_TYPE;
	public static readonly int	PROTOCOL_SIZE;
	public static readonly int	PROTOCOL_PRIO;

	public RequestGMChangePW() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		username = (string)string.Empty;
		password = (string)string.Empty;
		mode = (int)0;
	}
	public RequestGMChangePW(
		string _username_,
		string _password_,
		int _mode_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		// string.Copy throws ArgumentNullException for null, so both strings must be non-null; the
		// parameterless constructor uses empty strings for the same reason.
		username = (string)string.Copy(_username_);
		password = (string)string.Copy(_password_);
		mode = (int)_mode_;
	}

	/// <summary>
	/// The constants are assigned before the prototype is created because the instance constructor
	/// forwards them to the base class.
	/// </summary>
	static RequestGMChangePW()
	{
		PROTOCOL_TYPE = 196611;
		PROTOCOL_SIZE = 65535;
		PROTOCOL_PRIO = 1;
		RequestGMChangePW _xa_ = new RequestGMChangePW();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, _xa_);
	}

	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
	{
	}

	public override int getType() { return PROTOCOL_TYPE; }
	
	public override object Clone()
	{
		return new RequestGMChangePW(
				username,
				password,
				mode);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		// Each string is encoded as UTF-8 on the stream; the int comes last, matching unmarshal's
		// read order.
		_os_.marshal(username, "UTF-8");
		_os_.marshal(password, "UTF-8");
		_os_.marshal(mode);
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		username = _os_.unmarshal_String("UTF-8");
		password = _os_.unmarshal_String("UTF-8");
		mode = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o_)
	{
		if (_o_ == this) return true;
		if (_o_ != null &&
			_o_.GetType() == typeof(RequestGMChangePW))
		{
			RequestGMChangePW _oth_ = (RequestGMChangePW)_o_;
			// string.Equals is an ordinal comparison, so case differences make the messages
			// unequal.
			if (!username.Equals(_oth_.username)) return false;
			if (!password.Equals(_oth_.password)) return false;
			if (mode != _oth_.mode) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.username.GetHashCode();
		_h_ += this.password.GetHashCode();
		_h_ += this.mode;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder("(");
		// Prints T plus the character count instead of the text: username "alice", password
		// "secret12" and mode 2 print as (T5,T8,2,).
		_s_.Append("T").Append(username.Length).Append(",");
		_s_.Append("T").Append(password.Length).Append(",");
		_s_.Append(mode).Append(",");
		return _s_.Append(")").ToString();
	}
}
}
