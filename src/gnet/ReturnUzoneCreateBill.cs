/*
 * Carries the server's reply to a bill-creation request: a result code, an order id and a realm
 * id, written to and read from an OctetsStream in that fixed order. When result is 50000, Process
 * builds a dash-joined payment string from the order id, the currently selected product id and
 * that product's entry in the SDK manager's price map. It passes the string to toPlay, stores the
 * order id on the SDK manager and hides the loading overlay. Any other code hides the overlay and
 * shows the text that ServerCodeDB holds for that code. The static constructor registers an
 * instance under PROTOCOL_TYPE the first time the class is used.
 */
namespace gnet
{
    public class ReturnUzoneCreateBill : GNET.IO.Protocol
	{
        public static readonly int PROTOCOL_TYPE = 917550;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        static ReturnUzoneCreateBill()
        {
            ReturnUzoneCreateBill p = new ReturnUzoneCreateBill();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, p);
        }
        public int result;
        public string orderid;
        public string realmid;
        public ReturnUzoneCreateBill() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            orderid = string.Empty;
            realmid = string.Empty;
        }

        public ReturnUzoneCreateBill( int _result_, string _orderid_, string _realmid_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            // string.Copy throws ArgumentNullException on null, so both strings must be non-null.
            // Keeping the fields non-null is what lets Equals, GetHashCode and ToString call
            // members on them without checks.
            orderid = string.Copy(_orderid_);
            realmid = string.Copy(_realmid_);
        }

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            if (result == 50000)
            {
                UnityEngine.Debug.LogError(" QU58628Kf0702s6m0w3f8BoI0o6G4638918ei433  orderid = " + orderid+"   realmid = "+realmid);
                HuaWeiProduce p = HuaWeiProduceDB.Get(HuaWeiPlayItem.currentProductId);
                string[] str = new string[3];
                // TryGetValue replaces str with the stored array, or with null when the product id
                // is missing, so the array allocated on the line above is never read. The format
                // below reads index 2 once and index 1 twice.
                HuaWeiSDKManager.priceMap.TryGetValue(HuaWeiPlayItem.currentProductId, out str);
                // Seven dash-separated fields are joined: order id, product id, str[2], str[1],
                // str[1] again, the literal "1", and a comma-separated key=value tail. For orderid
                // "A", product "p" and str {"x","y","z"}, the result is
                // "A-p-z-y-y-1-nikename=<nick>,realmid=<realm>,productId=p".
                string s = string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}", new string[] { orderid, HuaWeiPlayItem.currentProductId, str[2], str[1], str[1], "1", "nikename=" + Singleton<GameUser>.Instance.GetBasicRole.nickname + ",realmid=" + realmid +",productId="+ HuaWeiPlayItem.currentProductId });
                HuaWeiSDKManager.toPlay(s);
                // The stored order id is the value that ReturnUzoneGetBillGem later passes to
                // removeOrderId.
                HuaWeiSDKManager.orderid = orderid;
                MainStart.Loading(false, 0);
            }
            else
            {
                MainStart.Loading(false, 0);
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            return new ReturnUzoneCreateBill(result, orderid, realmid);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // The write order here must match the read order in unmarshal, because the stream
            // holds no field tags. Both strings use UTF-8.
            _os_.marshal(result);
            _os_.marshal(orderid, "UTF-8");
            _os_.marshal(realmid, "UTF-8");
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            orderid = _os_.unmarshal_String("UTF-8");
            realmid = _os_.unmarshal_String("UTF-8");
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
                return true;
            if (_o1_ == null)
                return false;
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnUzoneCreateBill)))
            {
                ReturnUzoneCreateBill _o_ = (ReturnUzoneCreateBill)_o1_;
                if (result != _o_.result) return false;
                if (!orderid.Equals(_o_.orderid)) return false;
                if (!realmid.Equals(_o_.realmid)) return false;
                return true;
            }
            return false; 
        }

        public override int GetHashCode() 
        {
            // Field hashes are summed with int addition, which wraps on overflow in the default
            // unchecked context.
            int _h_ = 0;
            _h_ += result;
            _h_ += orderid.GetHashCode();
            _h_ += realmid.GetHashCode();
            return _h_;
        }

        public override System.String ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            _s_.Append(result).Append(",");
            // Strings are logged only as "T" plus their length, so "abc" prints as T3 and the id
            // text never appears.
            _s_.Append("T").Append(orderid.Length).Append(",");
            _s_.Append("T").Append(realmid.Length).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
