/*
 * Carries a gem value and a result code. Process hides the loading indicator, then passes gem to
 * GameUser.SetGemBuyGoldPrice when result is 50000; otherwise it shows the text ServerCodeDB gives
 * for result. Unlike the neighbouring messages, gem precedes result on the wire, in both marshal
 * and unmarshal.
 */
using System.Text;

namespace gnet
{
	public class ReturnNeedGem : GNET.IO.Protocol
	{
		public int gem;
		public int result;

		public ReturnNeedGem()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			gem = 0;
			result = 0;
		}

		public ReturnNeedGem(int _gem_, int _result_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			gem = _gem_;
			result = _result_;
		}

		static ReturnNeedGem()
		{
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, new ReturnNeedGem());
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false);
			if (result == 50000) {
				Singleton<GameUser>.Instance.SetGemBuyGoldPrice(gem);
			} else {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result), null);
			}
		}

		public static readonly int PROTOCOL_TYPE =  917518;

		public static readonly int PROTOCOL_SIZE =  65535;

		public static readonly int PROTOCOL_PRIO =  1;

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnNeedGem(gem,result);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(gem);
			_os_.marshal(result);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			gem = _os_.unmarshal_int();
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType() == typeof(ReturnNeedGem))
			{
				ReturnNeedGem _o_ = (ReturnNeedGem)_o1_;
				if (gem != _o_.gem) return false;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash is the plain sum of the fields, so gem 3 with result 50000 hashes to 50003,
			// as does gem 50003 with result 0; equal objects still hash equally.
			int _h_ = 0;
			_h_ += gem;
			_h_ += result;
			return _h_;
		}

		public override string ToString()
		{
			// For gem 3 and result 50000 this builds "(3,50000,)", with a trailing comma before
			// the closing bracket.
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(gem).Append(",");
			_s_.Append(result).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
