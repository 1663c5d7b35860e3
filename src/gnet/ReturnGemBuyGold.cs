/*
 * Carries the reply to a gem-for-gold exchange: gems spent, gold gained, the next gem price and a
 * result code. unmarshal reads the four ints in the order gem, gold, nextgem, result, matching
 * marshal. On SUCCESS Process updates the GameUser singleton, opens the haoyouliwuPanel reward
 * view showing the gold amount, plays its tween if present and reports one step to DailyHYDView;
 * otherwise it shows the error text for the code.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class ReturnGemBuyGold : Protocol
	{
        public static readonly int PROTOCOL_TYPE = 917520;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;
		
		public int gem;
		public int gold;
		public int nextgem;
		public int result;

		/** For client to instantiate an object at random */
		public ReturnGemBuyGold() : base(PROTOCOL_TYPE,PROTOCOL_SIZE, PROTOCOL_PRIO){
			gem = 0;
			gold = 0;
			nextgem = 0;
			result = 0;
		}

        /// <summary>
        /// Takes the fields in wire order, the same order marshal writes them.
        /// </summary>
        public ReturnGemBuyGold(int _gem_, int _gold_, int _nextgem_, int _result_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
			gem = _gem_;
			gold = _gold_;
			nextgem = _nextgem_;
			result = _result_;
		}

		static ReturnGemBuyGold()
		{
			ReturnGemBuyGold p = new ReturnGemBuyGold();
			Protocol.Register(PROTOCOL_TYPE, p);
		}

		/** Process the protocol. This method is called when the protocol is received. */
        public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false, 0);
            if (result == (int)RetrunCode.SUCCESS)
            {
                // nextgem is stored as the price for the following purchase before the balances
                // are updated.
                Singleton<GameUser>.Instance.SetGemBuyGoldPrice(nextgem);
                // gem is passed negated and gold as is, e.g. gem = 20 and gold = 1000 call
                // FlushGem(-20) and FlushMoney(1000).
                Singleton<GameUser>.Instance.FlushGem(-gem);
                Singleton<GameUser>.Instance.FlushMoney(gold);

                NGUITools.SetActive(GameStart.haoyouliwuPanel.gameObject, true);
                UnityEngine.Transform ctrans = GameStart.haoyouliwuPanel.transform;
                // The label shows the gold amount as text, the sprite name is cleared, and the
                // gold icon is shown while the gem icon is hidden, so the shared reward view
                // displays gold only.
                ctrans.FetchControl<UILabel>("jiangli/gemandgold").text = gold + "";
                ctrans.FetchControl<UISprite>("jiangli/lvsebiaoqian").spriteName = "";
                NGUITools.SetActive(ctrans.Find("jiangli/gemandgold/gold").gameObject, true);
                NGUITools.SetActive(ctrans.Find("jiangli/gemandgold/gem").gameObject, false);
                UIPlayTween _playTween = ctrans.GetComponent<UIPlayTween>();
                // Without a UIPlayTween component the panel still appears, only without the tween.
                if (_playTween != null)
                    _playTween.Play(true);
                // Counts one unit toward the ST_DAILY_14 daily entry, on success only.
                DailyHYDView.UpdateDaily(ST_type.ST_DAILY_14, 1);
            }
            else
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
                MainStart.Loading(false, 0);
            }
        }
		
		public override int getType()
		{ 
			return PROTOCOL_TYPE;
		}
		
		public override System.Object Clone()
		{
            return new ReturnGemBuyGold(gem, gold, nextgem, result);
		}
		
		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(gem);
			_os_.marshal(gold);
			_os_.marshal(nextgem);
			_os_.marshal(result);
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			gem = _os_.unmarshal_int();
			gold = _os_.unmarshal_int();
			nextgem = _os_.unmarshal_int();
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if(_o1_ == this) return true;
			else if(_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGemBuyGold)))
			{
				ReturnGemBuyGold _o_ = (ReturnGemBuyGold)_o1_;
				if(gem != _o_.gem) return false;
				if(gold != _o_.gold) return false;
				if(nextgem != _o_.nextgem) return false;
				if(result != _o_.result) return false;
				return true;
			}
			else return false;
		}
		
		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += gem;
			_h_ += gold;
			_h_ += nextgem;
			// Plain int sum that wraps on overflow; e.g. 20, 1000, 25 and 0 hash to 1045.
			_h_ += result;
			return _h_;
		}
		
		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(gem).Append(",");
			_sb_.Append(gold).Append(",");
			_sb_.Append(nextgem).Append(",");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
