/*
 * Processes a single result code. Code 50000 tells the boss panel to hide its cooldown display
 * through Unity's SendMessage, and any other code is shown as error text.
 */
using GNET.Common;
using GNET.IO;
using System.Text;

namespace gnet
{
	public class ReturnReduceCooling : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 851978;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;

		public int result;

		public ReturnReduceCooling()
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
		}

		public ReturnReduceCooling(int _result_)
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
		}

		static ReturnReduceCooling()
		{
			ReturnReduceCooling temp = new ReturnReduceCooling();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}

		public override void Process(Manager manager, Session session)
		{
			// Loading is hidden before the check, so both outcomes clear it.
			MainStart.Loading (false, 0);
			if(result==50000)
			{
				// SendMessage finds the target by method name at runtime. A method named hideCD
				// must exist on a component of the boss panel object.
				GameStart.bossPanel.SendMessage("hideCD");
			}else{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(result),null);
			}
		}

		public override int getType()
		{
			return ReturnReduceCooling.PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnReduceCooling(this.result);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			// Requires the exact runtime type, so a subclass instance never compares equal.
			if (object.ReferenceEquals(_o1_.GetType(), typeof(ReturnReduceCooling))) {
				ReturnReduceCooling _o_ = (ReturnReduceCooling)_o1_;
				if (this.result != _o_.result)
					return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.result;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
