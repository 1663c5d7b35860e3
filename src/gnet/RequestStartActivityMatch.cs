/*
 * Protocol message with six fields sent in the order aid, flag, mid, vid, mapid, rank. Here the
 * short flag sits between the ints on the wire, unlike RequestStart4Match. marshal and unmarshal
 * mirror that order exactly. The static constructor registers a prototype under PROTOCOL_TYPE.
 * Clone, Equals, GetHashCode and ToString cover all six fields.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestStartActivityMatch : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 917523; //协议类型
        public static readonly int PROTOCOL_SIZE = 65535; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public int aid; //配置ID
        public short flag; //标志
        public int mid; //比赛ID
        public int vid; //赛车Tid
        public short mapid; //地图
        public short rank; //参加段位

        // 构造函数

        public RequestStartActivityMatch() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            aid = 0;
            flag = 0;
            mid = 0;
            vid = 0;
            mapid = 0;
            rank = 0;
        }

        /// <summary>
        /// The parameter order matches the wire order, including flag in second place, and Clone
        /// passes its values in this same sequence.
        /// </summary>
        public RequestStartActivityMatch(int _aid_, short _flag_, int _mid_, int _vid_, short _mapid_, short _rank_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.aid = _aid_;
            this.flag = _flag_;
            this.mid = _mid_;
            this.vid = _vid_;
            this.mapid = _mapid_;
            this.rank = _rank_;
        }

        /// <summary>
        /// Runs when the class is first initialized. Its static fields are already assigned, so the
        /// registered prototype uses the real type number.
        /// </summary>
        static RequestStartActivityMatch() {
            RequestStartActivityMatch _proto = new RequestStartActivityMatch();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestStartActivityMatch(this.aid, this.flag, this.mid, this.vid, this.mapid, this.rank);
        }

        /// <summary>
        /// flag is written second, between aid and mid. A peer reading all ints first would
        /// misplace every field after aid.
        /// </summary>
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(aid);
            _os_.marshal(flag);
            _os_.marshal(mid);
            _os_.marshal(vid);
            _os_.marshal(mapid);
            _os_.marshal(rank);
            return _os_;
        }

        /// <summary>
        /// Pairs each field with the matching read call, unmarshal_int for ints and unmarshal_short
        /// for shorts, in the order marshal wrote them.
        /// </summary>
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            aid = _os_.unmarshal_int();
            flag = _os_.unmarshal_short();
            mid = _os_.unmarshal_int();
            vid = _os_.unmarshal_int();
            mapid = _os_.unmarshal_short();
            rank = _os_.unmarshal_short();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // Only an object of exactly this type can be equal. Fields are checked in wire order,
            // stopping at the first mismatch.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestStartActivityMatch))) {
                RequestStartActivityMatch _o_ = (RequestStartActivityMatch)_o1_;
                if (!this.aid.Equals(_o_.aid)) {
                    return false;
                }
                if (!this.flag.Equals(_o_.flag)) {
                    return false;
                }
                if (!this.mid.Equals(_o_.mid)) {
                    return false;
                }
                if (!this.vid.Equals(_o_.vid)) {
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
            // The hash sums all six values, with the shorts widened to int. For example, aid 7,
            // flag 1, mid 2, vid 3, mapid 4 and rank 5 give 22. The sum wraps silently on
            // overflow.
            int _h_ = 0;
            _h_ += aid.GetHashCode();
            _h_ += flag;
            _h_ += mid.GetHashCode();
            _h_ += vid.GetHashCode();
            _h_ += mapid;
            _h_ += rank;
            return _h_;
        }

        public override string ToString() {
            // The example values above print as "(7,1,2,3,4,5,)", following wire order with a
            // trailing comma.
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(aid).Append(",");
            _sb_.Append(flag).Append(",");
            _sb_.Append(mid).Append(",");
            _sb_.Append(vid).Append(",");
            _sb_.Append(mapid).Append(",");
            _sb_.Append(rank).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
