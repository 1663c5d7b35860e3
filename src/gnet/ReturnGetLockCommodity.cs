/*
 * Carries the server's reply listing commodity ids as ints, decoded from an OctetsStream. On
 * result 50000, Process gives the list to the TeamStoreView named cdscPanel under CDMPanel. The
 * static constructor registers a default instance under PROTOCOL_TYPE, and unmarshal fills result
 * and commoditylist, which Process then reads. Wire order is result, count, then each int. Any
 * other result is shown as an error after the loading indicator is cleared.
 */
using System;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 消息大小 <=   65536
    public class ReturnGetLockCommodity : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131252;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
        public List<int> commoditylist;// TYPE_ARRAYLIST,TYPE_INT
        public ReturnGetLockCommodity()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            commoditylist = new List<int>();
        }
        public ReturnGetLockCommodity(int _result_, List<int> _commoditylist_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            // Copies the int list, so the clone's list is fully independent of the source.
            commoditylist = new List<int>(_commoditylist_);
        }
        static ReturnGetLockCommodity()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetLockCommodity psm_ReturnGetLockCommodity = new ReturnGetLockCommodity();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetLockCommodity);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
			MainStart.Loading(false,0);
            if (result == 50000)
            {
                // The view is found by the name cdscPanel under CDMPanel's transform.
                TeamStoreView teamStroe = FuckUtils.FetchControl<TeamStoreView>(GameStart.CDMPanel.transform, "cdscPanel");
                // Hands over the list by reference, so the view and this message share one List.
                teamStroe.unlockGoodsIdList = commoditylist;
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
            return new ReturnGetLockCommodity(result, commoditylist);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            // Writes the count first, then each id in list order. unmarshal rebuilds the ids in
            // that same order.
            _os_.marshal(commoditylist.Count);
            foreach (int ele in commoditylist) {
                _os_.marshal(ele);
            }
            // ==============STANDARD_MARSHAL===============
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // ----------解包----------
            // ==============STANDARD_UNMARSHAL===============
            result = _os_.unmarshal_int();
            // Reads the count, then appends that many ints in wire order. A count of 0 or below
            // adds nothing, and duplicate ids are kept as separate entries.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
            {
                int ele = _os_.unmarshal_int();
                commoditylist.Add(ele);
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
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetLockCommodity)))
            {
                ReturnGetLockCommodity _o_ = (ReturnGetLockCommodity)_o1_;
                if (result != _o_.result)
                    return false;
                // Only an instance of exactly this runtime type reaches this point. Beans.Same
                // compares the two lists.
                if (!Beans.Same(commoditylist, _o_.commoditylist))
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
            // Adds result and the list hash, wrapping on overflow.
            _h_ += result;
            _h_ += Beans.Hash(commoditylist);
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("(");
            sb.Append(result).Append(",");
            // Appends the List's ToString, which is its type name and not the ids.
            sb.Append(commoditylist).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
