/*
 * Carries a vehicle egg draw result: four ints (result, item type, id, luck) written and read in
 * that order. When result is 50000, Process looks up the EggCarSuccess component under the shop
 * panel and passes it the whole message, so the component reads the fields directly. Any other
 * code shows the ServerCodeDB text. The loading overlay is hidden in either case.
 */
namespace gnet
{
    public class ReturnVehicleEgg : GNET.IO.Protocol
	{
        public static readonly int PROTOCOL_TYPE = 131187;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        static ReturnVehicleEgg()
        {
            ReturnVehicleEgg p = new ReturnVehicleEgg();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, p);
        }
        public int result;
        public int item_type;
        public int id;
        public int luck;
        public ReturnVehicleEgg() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            item_type = 0;
            id = 0;
            luck = 0;
        }

        public ReturnVehicleEgg( int _result_, int _item_type_, int _id_, int _luck_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            item_type = _item_type_;
            id = _id_;
            luck = _luck_;
        }

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            // The overlay is cleared before branching, so both success and error paths leave it
            // hidden.
            MainStart.Loading(false);
            if (result == 50000)
            {
                // The child path is resolved relative to shangchengPanel's transform, so it must
                // match that object's hierarchy exactly, including the panel and child names.
                EggCarSuccess niudanSuccess = GameStart.shangchengPanel.transform.Find("niudanpanel/cheNiuDan").GetComponent<EggCarSuccess>();
                // The message itself is passed rather than copies of its fields, so EggResult sees
                // item_type, id and luck as decoded.
                niudanSuccess.EggResult(this);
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
            return new ReturnVehicleEgg(result, item_type, id, luck);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // Four ints are written in the same order unmarshal reads them. Reordering them
            // changes the wire format.
            _os_.marshal(result);
            _os_.marshal(item_type);
            _os_.marshal(id);
            _os_.marshal(luck);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            item_type = _os_.unmarshal_int();
            id = _os_.unmarshal_int();
            luck = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
                return true;
            if (_o1_ == null)
                return false;
            // The comparison requires the exact runtime type, so an instance of a subclass never
            // compares equal.
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnVehicleEgg)))
            {
                ReturnVehicleEgg _o_ = (ReturnVehicleEgg)_o1_;
                if (result != _o_.result) return false;
                if (item_type != _o_.item_type) return false;
                if (id != _o_.id) return false;
                if (luck != _o_.luck) return false;
                return true;
            }
            return false; 
        }

        public override int GetHashCode() 
        {
            int _h_ = 0;
            // The hash is the plain sum of the fields. For example, result 50000, item_type 1, id
            // 2 and luck 3 give 50006. Different field sets with the same sum therefore collide.
            _h_ += result;
            _h_ += item_type;
            _h_ += id;
            _h_ += luck;
            return _h_;
        }

        public override System.String ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // Each int is followed by a comma, so the example above prints "(50000,1,2,3,)".
            _s_.Append(result).Append(",");
            _s_.Append(item_type).Append(",");
            _s_.Append(id).Append(",");
            _s_.Append(luck).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
