/*
 * Defines a two-field request message, mapid then vid, both ints, registered under type 917507 by
 * the static constructor. The same field order runs through marshal, unmarshal, Clone, Equals,
 * GetHashCode and ToString. marshal and unmarshal must keep that order to stay compatible.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestSweepMatch : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		/// <summary>
		/// Unlike in the match requests above, mapid here is an int, so it travels through the int
		/// overloads rather than the short ones.
		/// </summary>
		public int mapid;
		public int vid;
		
		public RequestSweepMatch() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mapid = 0;
			this.vid = 0;
		}
		
		public RequestSweepMatch(int _mapid_, int _vid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mapid = _mapid_;
			this.vid = _vid_;
		}
		
		static RequestSweepMatch()
		{
			PROTOCOL_TYPE = 917507;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestSweepMatch instance = new RequestSweepMatch();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public override void Process(Manager manager, Session session)
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public override object Clone()
		{
			return new RequestSweepMatch(this.mapid, this.vid);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.mapid);
			_os_.marshal(this.vid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.mapid = _os_.unmarshal_int();
			this.vid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestSweepMatch)))
			{
				RequestSweepMatch _o_ = (RequestSweepMatch)_o1_;
				if (this.mapid != _o_.mapid)
				{
					return false;
				}
				
				if (this.vid != _o_.vid)
				{
					return false;
				}
				
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int __h__ = 0;
			// The hash is the sum of both fields, so mapid=5, vid=3 and mapid=3, vid=5 both hash
			// to 8; Equals still tells them apart.
			__h__ += this.mapid;
			__h__ += this.vid;
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			// Prints "(5,3,)" for mapid=5, vid=3.
			__sb__.Append(this.mapid).Append(",");
			__sb__.Append(this.vid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
