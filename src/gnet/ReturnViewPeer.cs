/*
 * Carries another player's profile for viewing: result, phase, rank and score, that player's
 * Vehicles bean, and an int-to-int gift map. On the wire this is four ints, the vehicles bean, a
 * count, then that many key/value int pairs. When result is 50000, the static flag
 * SheJiaoPanel.sjks picks the receiver. If the flag is false, the view switches to DISPLAYVIEW and
 * the display panel gets initOtherPlayer. If it is true, the flag is cleared and the social panel
 * gets RightPanelBottom. Any other code shows the ServerCodeDB text.
 */
namespace gnet
{
    public class ReturnViewPeer : GNET.IO.Protocol
	{
        public static readonly int PROTOCOL_TYPE = 131157;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        static ReturnViewPeer()
        {
            ReturnViewPeer p = new ReturnViewPeer();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, p);
        }
        public int result;
        public int phase;
        public int rank;
        public int score;
        public Vehicles vehicles;
        public System.Collections.Generic.Dictionary<int, int> gifts;
        public ReturnViewPeer() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            phase = 0;
            rank = 0;
            score = 0;
            vehicles = new Vehicles();
            gifts = new System.Collections.Generic.Dictionary<int, int>();
        }

        public ReturnViewPeer( int _result_, int _phase_, int _rank_, int _score_, Vehicles _vehicles_, System.Collections.Generic.Dictionary<int, int> _gifts_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            phase = _phase_;
            rank = _rank_;
            score = _score_;
            vehicles = (Vehicles)_vehicles_.Clone();
            // The map is copied into a new Dictionary and the bean is cloned, so later changes to
            // the caller's objects do not reach this message.
            gifts = new System.Collections.Generic.Dictionary<int, int>(_gifts_);
        }

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {
            // The overlay is hidden before any branch, so every outcome clears it.
            MainStart.Loading(false);
            if (result == 50000)
            {
                if (vehicles != null)//sjks判断舍角中心是否打开
                {
                    if (!SheJiaoPanel.sjks)
                    {
                        // The view switch is issued before the message is sent to displayPanel.
                        GameStart.Transmit(ViewIndex.DISPLAYVIEW);
                        // SendMessage calls the named method on the components of the panel's
                        // GameObject and passes this message as the single argument.
                        GameStart.displayPanel.transform.SendMessage("initOtherPlayer", this);
                    }
                    else
                    {
                        // Clearing the flag makes it act once. A later reply goes to the display
                        // view unless the flag is set to true again.
                        SheJiaoPanel.sjks = false;
                        GameStart.shejiaoPanel.transform.SendMessage("RightPanelBottom", this);
                    }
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
            return new ReturnViewPeer(result, phase, rank, score, vehicles, gifts);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            _os_.marshal(result);
            _os_.marshal(phase);
            _os_.marshal(rank);
            _os_.marshal(score);
            _os_.marshal(vehicles);
            // The count comes first so unmarshal knows how many pairs to read. Dictionary
            // enumeration order is not defined, so equal maps may write their pairs in different
            // orders.
            _os_.marshal(gifts.Count);
            foreach (System.Collections.Generic.KeyValuePair<int, int> _e_ in gifts)
            {
                _os_.marshal(_e_.Key);
                _os_.marshal(_e_.Value);
            }
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            phase = _os_.unmarshal_int();
            rank = _os_.unmarshal_int();
            score = _os_.unmarshal_int();
            // The bean is filled in place, so the instance created by the constructor must exist
            // before decoding.
            vehicles.unmarshal(_os_);
            {
            	// The loop runs size times, and a count of 0 or less reads nothing. Dictionary.Add
            	// throws ArgumentException on a duplicate key, and the pairs are added to any
            	// entries already present.
            	int size = _os_.unmarshal_int();
            	for (;size > 0;--size)
            	{
            		int _k_ = _os_.unmarshal_int();
            		int _v_ = _os_.unmarshal_int();
            		gifts.Add(_k_, _v_);
            	}
            }
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
                return true;
            if (_o1_ == null)
                return false;
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnViewPeer)))
            {
                ReturnViewPeer _o_ = (ReturnViewPeer)_o1_;
                if (result != _o_.result) return false;
                if (phase != _o_.phase) return false;
                if (rank != _o_.rank) return false;
                if (score != _o_.score) return false;
                if (!vehicles.Equals(_o_.vehicles)) return false;
                if (!GNET.Common.Beans.Same(gifts, _o_.gifts)) return false;
                return true;
            }
            return false; 
        }

        public override int GetHashCode() 
        {
            int _h_ = 0;
            _h_ += result;
            _h_ += phase;
            _h_ += rank;
            _h_ += score;
            // The bean and map hashes are added to the int fields, and the sum wraps on overflow.
            _h_ += vehicles.GetHashCode();
            _h_ += GNET.Common.Beans.Hash(gifts);
            return _h_;
        }

        public override System.String ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            _s_.Append(result).Append(",");
            _s_.Append(phase).Append(",");
            _s_.Append(rank).Append(",");
            _s_.Append(score).Append(",");
            _s_.Append(vehicles).Append(",");
            // Dictionary does not override ToString, so this appends the type name rather than the
            // entries.
            _s_.Append(gifts).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
