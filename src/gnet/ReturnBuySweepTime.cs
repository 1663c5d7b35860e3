/*
 * Decodes the single result code the server returns for a sweep-time purchase. On 50000, Process
 * calls buySuccess on the sweep panel's component. On any other code it shows the error text and
 * clears the loading indicator; the success path does not clear it here.
 */
namespace gnet
{
	using System;
	using GNET.IO;
	using GNET.Common;
	using System.Text;

	public class ReturnBuySweepTime : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917510;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;
		
		/// <summary>
		/// Runs before the type is first used and registers one prototype instance under
		/// PROTOCOL_TYPE.
		/// </summary>
		static ReturnBuySweepTime()
		{
			ReturnBuySweepTime instance = new ReturnBuySweepTime();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public ReturnBuySweepTime() 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
		}

		public ReturnBuySweepTime(int _result_) 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
		}

		public override void Process(Manager manager, Session session)
		{
			if (result == 50000)
			{
				GameStart.saodangPanel.GetComponent<RequestSaoDang>().buySuccess();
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

		public override Object Clone()
		{
			return new ReturnBuySweepTime(result);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Only result travels on the wire, as a single int.
			_os_.marshal(this.result);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			result = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnBuySweepTime)))
			{
				ReturnBuySweepTime _o_ = (ReturnBuySweepTime)_o1_;
				if (result != _o_.result) return false;
				return true;
			} 
			else return false;
		}
		
		/// <summary>
		/// The hash is just result, for example 50000, which matches Equals comparing only result.
		/// </summary>
		public override int GetHashCode()
		{
			int _hc = 0;
			_hc += result;
			return _hc;
		}

		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// The output is (result,), for example (50000,).
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
