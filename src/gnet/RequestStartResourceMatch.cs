/*
 * Defines a request message with ints mid, vid and peerid and shorts flag and mapid, registered
 * with Protocol.Register under type 131243 by its static constructor. marshal writes mid, vid,
 * flag, mapid, then peerid, so the short fields sit between ints rather than at the end, and
 * unmarshal must read in exactly that order. Clone rebuilds through the full constructor, and
 * Equals and GetHashCode compare and sum the same five fields.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestStartResourceMatch : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int mid;
		public int vid;
		public short flag;
		public short mapid;
		public int peerid;
		
		public RequestStartResourceMatch() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mid = 0;
			this.vid = 0;
			this.flag = 0;
			this.mapid = 0;
			this.peerid = 0;
		}
		
		public RequestStartResourceMatch(int _mid_, int _vid_, short _flag_, short _mapid_, int _peerid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mid = _mid_;
			this.vid = _vid_;
			this.flag = _flag_;
			this.mapid = _mapid_;
			this.peerid = _peerid_;
		}
		
		static RequestStartResourceMatch()
		{
			// These are set before the default instance is created, since its constructor forwards
			// them to the base.
			PROTOCOL_TYPE = 131243;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestStartResourceMatch instance = new RequestStartResourceMatch();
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
			return new RequestStartResourceMatch(this.mid, this.vid, this.flag, this.mapid, this.peerid);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.mid);
			_os_.marshal(this.vid);
			_os_.marshal(this.flag);
			_os_.marshal(this.mapid);
			_os_.marshal(this.peerid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.mid = _os_.unmarshal_int();
			this.vid = _os_.unmarshal_int();
			// Each read consumes the bytes the matching marshal call wrote, so reading peerid
			// before mapid would misalign every field after it.
			this.flag = _os_.unmarshal_short();
			this.mapid = _os_.unmarshal_short();
			this.peerid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			
			// This is an exact type match through GetType, so a subclass instance never equals a
			// RequestStartResourceMatch, even with identical fields.
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestStartResourceMatch)))
			{
				RequestStartResourceMatch _o_ = (RequestStartResourceMatch)_o1_;
				if (this.mid != _o_.mid)
				{
					return false;
				}
				
				if (this.vid != _o_.vid)
				{
					return false;
				}
				
				if (this.flag != _o_.flag)
				{
					return false;
				}
				
				if (this.mapid != _o_.mapid)
				{
					return false;
				}
				
				if (this.peerid != _o_.peerid)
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
			__h__ += this.mid;
			__h__ += this.vid;
			__h__ += this.flag;
			__h__ += this.mapid;
			__h__ += this.peerid;
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			// Output lists the fields in marshal order with a trailing comma. For example, mid=7,
			// vid=2, flag=0, mapid=3, peerid=9 prints "(7,2,0,3,9,)".
			__sb__.Append(this.mid).Append(",");
			__sb__.Append(this.vid).Append(",");
			__sb__.Append(this.flag).Append(",");
			__sb__.Append(this.mapid).Append(",");
			__sb__.Append(this.peerid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
