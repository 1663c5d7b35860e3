/*
 * Protocol message holding a list of ints, accidlist, followed by one int, newaccid. On the wire
 * the list is sent as an int count and then each element, after which newaccid is sent. unmarshal
 * reads back exactly this layout. The static constructor registers a prototype. Clone goes through
 * the copying constructor, so a clone does not share the source's list. Equality and hashing hand
 * the list to the Beans helpers.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Collections.Generic;
using System.Text;
using GNET;

namespace gnet {
    public class RequestReplaceAccChip : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131265; //协议类型
        public static readonly int PROTOCOL_SIZE = 64; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        /// <summary>
        /// Both the initializer and the default constructor assign an empty list, so accidlist
        /// starts out non-null.
        /// </summary>
        public List<int> accidlist = new List<int> { }; //加成芯片列表
        public int newaccid; //新加成芯片

        // 构造函数

        public RequestReplaceAccChip() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            accidlist = new List<int> { };
            newaccid = 0;
        }

        public RequestReplaceAccChip(List<int> _accidlist_, int _newaccid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            // Copies the elements into a new list. A null argument makes the List<int> constructor
            // throw ArgumentNullException.
            this.accidlist = new List<int>(_accidlist_);
            this.newaccid = _newaccid_;
        }

        static RequestReplaceAccChip() {
            RequestReplaceAccChip _proto = new RequestReplaceAccChip();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestReplaceAccChip(this.accidlist, this.newaccid);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            // The count goes first so the reader knows how many ints belong to the list. For
            // example, [4, 9] with newaccid 2 is written as 2, 4, 9, 2.
            _os_.marshal(accidlist.Count);
            foreach (int _v_ in accidlist) {
                _os_.marshal(_v_);
            }
            _os_.marshal(newaccid);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            // Reads the count, then that many ints; a count of zero or less reads no elements.
            // Each value is appended to whatever accidlist already holds, so decoding into a fresh
            // instance yields exactly the list that was sent.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; --_size_) {
                int _v_;
                _v_ = _os_.unmarshal_int();
                accidlist.Add(_v_);
            }
            newaccid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestReplaceAccChip))) {
                RequestReplaceAccChip _o_ = (RequestReplaceAccChip)_o1_;
                // List comparison is delegated to Beans.Same, and the result decides equality
                // together with newaccid.
                if (!Beans.Same(this.accidlist, _o_.accidlist)) {
                    return false;
                }
                if (!this.newaccid.Equals(_o_.newaccid)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            // The list's hash comes from Beans.Hash and is added to newaccid's value.
            _h_ += Beans.Hash(accidlist);
            _h_ += newaccid.GetHashCode();
            return _h_;
        }

        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // StringBuilder.Append(object) calls List<int>.ToString, which gives the type name
            // rather than the elements.
            _sb_.Append(accidlist).Append(",");
            _sb_.Append(newaccid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
