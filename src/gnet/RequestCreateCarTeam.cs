/*
 * Carries two strings, teamimage and teamname, as a registered protocol message encoded in UTF-8.
 * The static constructor registers a default prototype, and the two-argument constructor copies
 * both strings; Clone reuses that constructor. marshal writes teamimage before teamname and
 * unmarshal reads them in that same order, so the two methods must change together. Equality needs
 * both strings equal, the hash sums their hashes, and ToString shows only their lengths.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestCreateCarTeam : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131209;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public String teamimage;
		public String teamname;

		public RequestCreateCarTeam() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			teamimage = string.Empty;
			teamname = string.Empty;
		}

		public RequestCreateCarTeam(String _teamimage_, String _teamname_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			// If either argument is null, string.Copy throws, so this constructor cannot leave a
			// field null.
			teamimage = string.Copy(_teamimage_);
			teamname = string.Copy(_teamname_);
		}

		static RequestCreateCarTeam() 
		{ 
			RequestCreateCarTeam instance = new RequestCreateCarTeam(); 
			Protocol.Register(PROTOCOL_TYPE, instance); 
		} 

		public override void Process(Manager manager, Session session) 
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new RequestCreateCarTeam(teamimage, teamname);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(teamimage, "UTF-8");
			_os_.marshal(teamname, "UTF-8");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			teamimage = _os_.unmarshal_String("UTF-8");
			teamname = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestCreateCarTeam))
			{
				RequestCreateCarTeam _o_ = (RequestCreateCarTeam) _o1_;
				if (!teamimage.Equals(_o_.teamimage)) return false;
				if (!teamname.Equals(_o_.teamname)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			_hc_ += teamimage.GetHashCode();
			_hc_ += teamname.GetHashCode();
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// For teamimage "a.png" and teamname "Reds" the result is "(T5,T4,)".
			_sb_.Append("T").Append(teamimage.Length).Append(",");
			_sb_.Append("T").Append(teamname.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
