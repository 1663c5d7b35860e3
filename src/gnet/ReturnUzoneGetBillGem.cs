/*
 * Carries the server's answer about a bill's gem payout: a result code, a gem amount and an order
 * id. Process always hides the loading overlay first. When result is 50000 it calls FlushGem with
 * billgem, shows the text for code 111 and removes the order id that ReturnUzoneCreateBill stored
 * on the SDK manager. Any other code shows the text for that code. On the wire the message is two
 * ints followed by a UTF-8 string.
 */
namespace gnet
{
    public class ReturnUzoneGetBillGem : GNET.IO.Protocol
	{
        public static readonly int PROTOCOL_TYPE = 917552;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        static ReturnUzoneGetBillGem()
        {
            ReturnUzoneGetBillGem p = new ReturnUzoneGetBillGem();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, p);
        }
        public int result;
        public int billgem;
        public string orderid;
        public ReturnUzoneGetBillGem() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            billgem = 0;
            orderid = string.Empty;
        }

        public ReturnUzoneGetBillGem( int _result_, int _billgem_, string _orderid_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            billgem = _billgem_;
            // string.Copy rejects null, so orderid must be non-null. Equals and GetHashCode call
            // members on it without checking.
            orderid = string.Copy(_orderid_);
        }

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            // Hiding the overlay before the branch means both outcomes clear it.
            MainStart.Loading(false);
            if (result == 50000)
            {
                //支付成功ok
                UnityEngine.Debug.LogError("success  billgem = " + billgem+"  orderid = "+orderid);
                Singleton<GameUser>.Instance.FlushGem(billgem);
                //显示支付成功
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(111));
                //移除订单号
                HuaWeiSDKManager.removeOrderId(HuaWeiSDKManager.orderid);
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
            return new ReturnUzoneGetBillGem(result, billgem, orderid);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // The order is result, billgem, orderid. unmarshal reads them back in the same order.
            _os_.marshal(result);
            _os_.marshal(billgem);
            _os_.marshal(orderid, "UTF-8");
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            billgem = _os_.unmarshal_int();
            orderid = _os_.unmarshal_String("UTF-8");
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
                return true;
            if (_o1_ == null)
                return false;
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnUzoneGetBillGem)))
            {
                ReturnUzoneGetBillGem _o_ = (ReturnUzoneGetBillGem)_o1_;
                if (result != _o_.result) return false;
                if (billgem != _o_.billgem) return false;
                if (!orderid.Equals(_o_.orderid)) return false;
                return true;
            }
            return false; 
        }

        public override int GetHashCode() 
        {
            // The int sum wraps on overflow. For example, result 50000, billgem 100 and an empty
            // orderid give 50100 plus the empty string's hash.
            int _h_ = 0;
            _h_ += result;
            _h_ += billgem;
            _h_ += orderid.GetHashCode();
            return _h_;
        }

        public override System.String ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            _s_.Append(result).Append(",");
            _s_.Append(billgem).Append(",");
            // The order id is shown only as "T" plus its length.
            _s_.Append("T").Append(orderid.Length).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
