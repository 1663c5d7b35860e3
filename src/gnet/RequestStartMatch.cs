/*
 * Defines a request message carrying three int fields and three short fields that the Protocol
 * framework can serialize, copy and compare. Its static constructor builds one default instance
 * and hands it to Protocol.Register under type 131120. marshal and unmarshal write and read the
 * six fields in one fixed order, and that order is the wire layout. Clone, Equals, GetHashCode and
 * ToString all cover the same six fields.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestStartMatch : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int mid;
		public int uid;
		public int vid;
		public short flag;
		public short mapid;
		public short rank;
		
		public RequestStartMatch() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mid = 0;
			this.uid = 0;
			this.vid = 0;
			this.flag = 0;
			this.mapid = 0;
			this.rank = 0;
		}
		
		public RequestStartMatch(int _mid_, int _uid_, int _vid_, short _flag_, short _mapid_, short _rank_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.mid = _mid_;
			this.uid = _uid_;
			this.vid = _vid_;
			this.flag = _flag_;
			this.mapid = _mapid_;
			this.rank = _rank_;
		}
		
		static RequestStartMatch()
		{
			// The three constants must be set before the instance below is built, because the
			// instance constructor passes them to the base. Built earlier, it would hand the base
			// zeros.
			PROTOCOL_TYPE = 131120;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestStartMatch instance = new RequestStartMatch();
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
			return new RequestStartMatch(this.mid, this.uid, this.vid, this.flag, this.mapid, this.rank);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.mid);
			_os_.marshal(this.uid);
			_os_.marshal(this.vid);
			// flag, mapid and rank are declared short, so the short overload of marshal is chosen
			// here and unmarshal_short must read them back. Changing any of them to int would
			// change the layout both sides must agree on.
			_os_.marshal(this.flag);
			_os_.marshal(this.mapid);
			_os_.marshal(this.rank);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.mid = _os_.unmarshal_int();
			this.uid = _os_.unmarshal_int();
			this.vid = _os_.unmarshal_int();
			this.flag = _os_.unmarshal_short();
			this.mapid = _os_.unmarshal_short();
			this.rank = _os_.unmarshal_short();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestStartMatch)))
			{
				RequestStartMatch _o_ = (RequestStartMatch)_o1_;
				if (this.mid != _o_.mid)
				{
					return false;
				}
				
				if (this.uid != _o_.uid)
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
				
				if (this.rank != _o_.rank)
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
			// The hash is a plain sum of the fields. For example, mid=1, uid=2, vid=3, flag=0,
			// mapid=4, rank=5 gives 15, and instances equal under Equals always produce the same
			// sum.
			__h__ += this.mid;
			__h__ += this.uid;
			__h__ += this.vid;
			__h__ += this.flag;
			__h__ += this.mapid;
			__h__ += this.rank;
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.mid).Append(",");
			__sb__.Append(this.uid).Append(",");
			__sb__.Append(this.vid).Append(",");
			__sb__.Append(this.flag).Append(",");
			__sb__.Append(this.mapid).Append(",");
			__sb__.Append(this.rank).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
