/*
 * Protocol message with six fields: three ints (mid, uid, vid) followed by three shorts (flag,
 * mapid, rank). The wire layout is that same order, and marshal and unmarshal mirror each other
 * field for field. The static constructor registers a prototype under PROTOCOL_TYPE. Clone passes
 * all six values to the full constructor. Equals and GetHashCode cover every field, so equal
 * messages always hash alike.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestStart4Match : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131203; //协议类型
        public static readonly int PROTOCOL_SIZE = 65535; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public int mid; //匹配的比赛ID
        public int uid; //玩家ID
        public int vid; //赛车Tid
        public short flag; //标志
        public short mapid; //地图ID
        public short rank; //参加段位

        public RequestStart4Match() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            mid = 0;
            uid = 0;
            vid = 0;
            flag = 0;
            mapid = 0;
            rank = 0;
        }

        /// <summary>
        /// The parameters follow field and wire order, and Clone depends on this order when it
        /// passes the current values.
        /// </summary>
        public RequestStart4Match(int _mid_, int _uid_, int _vid_, short _flag_, short _mapid_, short _rank_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.mid = _mid_;
            this.uid = _uid_;
            this.vid = _vid_;
            this.flag = _flag_;
            this.mapid = _mapid_;
            this.rank = _rank_;
        }

        /// <summary>
        /// Runs once, on first initialization of the class, and registers a default instance keyed
        /// by PROTOCOL_TYPE.
        /// </summary>
        static RequestStart4Match() {
            RequestStart4Match _proto = new RequestStart4Match();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestStart4Match(this.mid, this.uid, this.vid, this.flag, this.mapid, this.rank);
        }

        /// <summary>
        /// The wire order is mid, uid, vid, then flag, mapid, rank. Moving any line here without
        /// the matching line in unmarshal would shift every later value a peer decodes.
        /// </summary>
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(mid);
            _os_.marshal(uid);
            _os_.marshal(vid);
            _os_.marshal(flag);
            _os_.marshal(mapid);
            _os_.marshal(rank);
            return _os_;
        }

        /// <summary>
        /// Reads the ints with unmarshal_int and the shorts with unmarshal_short, in the same
        /// sequence marshal writes them.
        /// </summary>
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            mid = _os_.unmarshal_int();
            uid = _os_.unmarshal_int();
            vid = _os_.unmarshal_int();
            flag = _os_.unmarshal_short();
            mapid = _os_.unmarshal_short();
            rank = _os_.unmarshal_short();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // Requires exactly this type, then compares the fields in declaration order and
            // returns false at the first one that differs.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestStart4Match))) {
                RequestStart4Match _o_ = (RequestStart4Match)_o1_;
                if (!this.mid.Equals(_o_.mid)) {
                    return false;
                }
                if (!this.uid.Equals(_o_.uid)) {
                    return false;
                }
                if (!this.vid.Equals(_o_.vid)) {
                    return false;
                }
                if (!this.flag.Equals(_o_.flag)) {
                    return false;
                }
                if (!this.mapid.Equals(_o_.mapid)) {
                    return false;
                }
                if (!this.rank.Equals(_o_.rank)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            // The hash is a plain sum: the ints add their own values and the shorts widen to int.
            // For example, mid 1, uid 2, vid 3, flag 0, mapid 4 and rank 5 give 15. The sum wraps
            // silently on overflow.
            int _h_ = 0;
            _h_ += mid.GetHashCode();
            _h_ += uid.GetHashCode();
            _h_ += vid.GetHashCode();
            _h_ += flag;
            _h_ += mapid;
            _h_ += rank;
            return _h_;
        }

        public override string ToString() {
            // The example values above print as "(1,2,3,0,4,5,)", with a comma after every field.
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(mid).Append(",");
            _sb_.Append(uid).Append(",");
            _sb_.Append(vid).Append(",");
            _sb_.Append(flag).Append(",");
            _sb_.Append(mapid).Append(",");
            _sb_.Append(rank).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
