/*
 * Carries the server's reply with a list of MatchHistoryInfo entries, decoded from an
 * OctetsStream. On result 50000, Process hands the whole message to the TeamMamberResoucesHistroy
 * component under CDMPanel. The static constructor registers a default instance under
 * PROTOCOL_TYPE. unmarshal fills result and matchlist, and Process reads result to choose between
 * the component and an error popup. Wire order is result, count, then each entry.
 */
using System;
using System.Collections.Generic;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 消息大小 <=   65536
    public class ReturnGetMatchList : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131250;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
        public List<MatchHistoryInfo> matchlist;// TYPE_TREESET,TYPE_BEAN
        public ReturnGetMatchList()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            matchlist = new List<MatchHistoryInfo>();
        }
        public ReturnGetMatchList(int _result_, List<MatchHistoryInfo> _matchlist_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            // Copies the list into a new List, while the MatchHistoryInfo objects stay shared with
            // the source.
            matchlist = new List<MatchHistoryInfo>(_matchlist_);
        }
        static ReturnGetMatchList()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetMatchList psm_ReturnGetMatchList = new ReturnGetMatchList();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetMatchList);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
            MainStart.Loading(false,0);
            if (result == 50000)
            {
                // The component is found by the path ziyuantab/zhankuan/sv under CDMPanel's
                // transform. It is given this message itself, not a copy.
                TeamMamberResoucesHistroy zz = FuckUtils.FetchControl<TeamMamberResoucesHistroy>(GameStart.CDMPanel.transform, "ziyuantab/zhankuan/sv");
                zz.mReturnGetMatchList = this;
            }

            else
            {
                // Codes other than 50000 are shown through ServerCodeDB.GetCodeInfo and
                // MainStart.ShowError.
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
            return new ReturnGetMatchList(result, matchlist);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            // Writes the entries in list order after their count. unmarshal appends them back in
            // that same order.
            _os_.marshal(matchlist.Count);
            foreach (MatchHistoryInfo ele in matchlist) {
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
            // Reads the count, then decodes that many MatchHistoryInfo entries into matchlist.
            // Zero or a negative count reads none.
            for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
            {
                MatchHistoryInfo ele = new MatchHistoryInfo();
                ele.unmarshal(_os_);
                matchlist.Add(ele);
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
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetMatchList)))
            {
                ReturnGetMatchList _o_ = (ReturnGetMatchList)_o1_;
                if (result != _o_.result)
                    return false;
                // Only exact ReturnGetMatchList instances get here. Beans.Same compares the two
                // lists.
                if (!Beans.Same(matchlist, _o_.matchlist))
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
            _h_ += Beans.Hash(matchlist);
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("(");
            sb.Append(result).Append(",");
            // Appends the List's ToString, which is its type name.
            sb.Append(matchlist).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
