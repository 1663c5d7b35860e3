/*
 * Defines a message of two ints followed by three UTF-8 strings, registered with GNET.IO.Protocol
 * under a fixed type code when the class is first used. marshal writes flag, count, username,
 * title and mail in that order and unmarshal reads the same sequence, so the two must change
 * together. Equals and GetHashCode cover all five fields, and ToString shows the strings only by
 * length.
 */
using UnityEngine;
using System;
using GNET.IO;
using GNET.Common;

namespace gnet
{
public class RequestGMIssue : GNET.IO.Protocol
{
	#region properties
	public int flag;
	public int count;
	public string username;
	public string title;
	public string mail;
	#endregion

	public static readonly int	PROTOCOL_TYPE;
	public static readonly int	PROTOCOL_SIZE;
	public static readonly int	PROTOCOL_PRIO;

	public RequestGMIssue() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		flag = (int)0;
		count = (int)0;
		// Empty strings rather than null keep Equals, GetHashCode and ToString from dereferencing
		// null.
		username = (string)string.Empty;
		title = (string)string.Empty;
		mail = (string)string.Empty;
	}
	public RequestGMIssue(
		int _flag_,
		int _count_,
		string _username_,
		string _title_,
		string _mail_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		flag = (int)_flag_;
		count = (int)_count_;
		// string.Copy throws ArgumentNullException for a null argument, so every string passed in
		// must be non-null.
		username = (string)string.Copy(_username_);
		title = (string)string.Copy(_title_);
		mail = (string)string.Copy(_mail_);
	}

	/// <summary>
	/// Constants come first because building the prototype passes them to the base constructor.
	/// </summary>
	static RequestGMIssue()
	{
		PROTOCOL_TYPE = 196609;
		PROTOCOL_SIZE = 65535;
		PROTOCOL_PRIO = 1;
		RequestGMIssue _xa_ = new RequestGMIssue();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, _xa_);
	}

	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
	{
	}

	public override int getType() { return PROTOCOL_TYPE; }
	
	public override object Clone()
	{
		return new RequestGMIssue(
				flag,
				count,
				username,
				title,
				mail);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		// The ints are written before the strings; unmarshal depends on this exact order to split
		// the stream.
		_os_.marshal(flag);
		_os_.marshal(count);
		_os_.marshal(username, "UTF-8");
		_os_.marshal(title, "UTF-8");
		_os_.marshal(mail, "UTF-8");
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		flag = _os_.unmarshal_int();
		count = _os_.unmarshal_int();
		username = _os_.unmarshal_String("UTF-8");
		title = _os_.unmarshal_String("UTF-8");
		mail = _os_.unmarshal_String("UTF-8");
		return _os_;
	}

	public override bool Equals(object _o_)
	{
		if (_o_ == this) return true;
		if (_o_ != null &&
			_o_.GetType() == typeof(RequestGMIssue))
		{
			RequestGMIssue _oth_ = (RequestGMIssue)_o_;
			if (flag != _oth_.flag) return false;
			if (count != _oth_.count) return false;
			// Strings are compared with ordinal string.Equals, so case and exact characters must
			// match.
			if (!username.Equals(_oth_.username)) return false;
			if (!title.Equals(_oth_.title)) return false;
			if (!mail.Equals(_oth_.mail)) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.flag;
		_h_ += this.count;
		_h_ += this.username.GetHashCode();
		_h_ += this.title.GetHashCode();
		_h_ += this.mail.GetHashCode();
		// Sums the two ints and three string hashes; overflow wraps in the default unchecked
		// context.
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder("(");
		_s_.Append(flag).Append(",");
		_s_.Append(count).Append(",");
		// Only the lengths of the strings are printed: a title of "Hi" shows as T2.
		_s_.Append("T").Append(username.Length).Append(",");
		_s_.Append("T").Append(title.Length).Append(",");
		_s_.Append("T").Append(mail.Length).Append(",");
		return _s_.Append(")").ToString();
	}
}
}
