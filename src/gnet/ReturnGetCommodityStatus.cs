/*
 * Carries the server's reply that maps commodity keys to status values and decodes it from an
 * OctetsStream. When result is 50000, Process logs every pair and hands the map to the
 * TeamStoreView named cdscPanel under CDMPanel. The static constructor registers a default
 * instance under PROTOCOL_TYPE. unmarshal fills result and commoditystatus, which Process then
 * reads. Wire order is result, pair count, then a key and a value for each pair.
 */
using System;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 消息大小 <=   65536
    public class ReturnGetCommodityStatus : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131270;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
        public Dictionary<int, int> commoditystatus;// TYPE_HASHMAP,TYPE_INT,TYPE_INT
        public ReturnGetCommodityStatus()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            commoditystatus = new Dictionary<int, int>();
        }
        public ReturnGetCommodityStatus(int _result_, Dictionary<int, int> _commoditystatus_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            // Copies the entries into a new Dictionary. Keys and values are both ints, so the copy
            // fully separates this message from the source.
            commoditystatus = new Dictionary<int, int>(_commoditystatus_);
        }
        static ReturnGetCommodityStatus()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetCommodityStatus psm_ReturnGetCommodityStatus = new ReturnGetCommodityStatus();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetCommodityStatus);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
			MainStart.Loading(false,0);
            if (result == 50000)
            {
                // The view is looked up by name under CDMPanel's transform and may come back null.
                // The logging loop below runs whether or not it was found.
                TeamStoreView teamStroe = FuckUtils.FetchControl<TeamStoreView>(GameStart.CDMPanel.transform, "cdscPanel");
                foreach (KeyValuePair<int, int> pair in commoditystatus) {
                    // Each key is cast to TeamStoreUnlockType only so that its enum name can be
                    // printed. A key with no defined member prints as its plain number.
                    TeamStoreUnlockType type = (TeamStoreUnlockType)pair.Key;
                    string str = type.ToString();
                    UnityEngine.Debug.Log(str + ":" + pair.Value);
                }
                if (teamStroe != null) {
                    // Assigns the map by reference, so the view and this message share one
                    // Dictionary.
                    teamStroe.commodityStatus = commoditystatus;
                }
            }
            else
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }

        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // ----------克隆复制----------
            return new ReturnGetCommodityStatus(result, commoditystatus);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            // Pairs are written in the Dictionary's enumeration order. Rebuilding the map in
            // unmarshal does not depend on that order.
            _os_.marshal(commoditystatus.Count);
            foreach (KeyValuePair<int, int> ele in commoditystatus) {
                _os_.marshal(ele.Key);
                _os_.marshal(ele.Value);
            }
            // ==============STANDARD_MARSHAL===============
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // ----------解包----------
            // ==============STANDARD_UNMARSHAL===============
            result = _os_.unmarshal_int();
            // Reads the count, then that many key/value int pairs. Dictionary.Add throws
            // ArgumentException if a key repeats. A count of 0 or below reads no pairs.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
            {
                int _k_ = _os_.unmarshal_int();
                int _v_ = _os_.unmarshal_int();
                commoditystatus.Add(_k_, _v_);
            }
            // ==============STANDARD_UNMARSHAL===============
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            // ----------_equals方法----------
            // ==============STANDARD_EQUALS===============
            if (_o1_ == this)
                return true;
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetCommodityStatus)))
            {
                ReturnGetCommodityStatus _o_ = (ReturnGetCommodityStatus)_o1_;
                if (result != _o_.result)
                    return false;
                // Only an instance of exactly this runtime type gets here. Beans.Same compares the
                // two maps.
                if (!Beans.Same(commoditystatus, _o_.commoditystatus))
                    return false;
                return true;
            }
            // ==============STANDARD_EQUALS===============
            return false;
        }

        public override int GetHashCode()
        {
            // ----------_Code___方法----------
            int _h_ = 0;
            // Adds result and the map hash, wrapping on overflow. Both parts come from the fields
            // Equals checks.
            _h_ += result;
            _h_ += Beans.Hash(commoditystatus);
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("(");
            sb.Append(result).Append(",");
            // Appends the Dictionary's ToString, which is its type name and not its pairs.
            sb.Append(commoditystatus).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
