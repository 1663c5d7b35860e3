/*
 * Carries an operation code and a result code from the server. Process always hides the loading
 * indicator. Only when result is 50000 does it log the result as an error and call
 * MainStart.Shutdown; any other result changes nothing else. Wire order is op then result.
 */
using System.Text;
using UnityEngine;

namespace gnet
{
	public class ReturnOperation : GNET.IO.Protocol
	{
		public int op;
		public int result;

		public ReturnOperation()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			op = 0;
			result = 0;
		}

		public ReturnOperation(int _op_, int _result_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			op = _op_;
			result = _result_;
		}

		static ReturnOperation()
		{
			// Registration runs from the static constructor, so it happens the first time the
			// class is used, and PROTOCOL_TYPE is already initialised by then.
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, new ReturnOperation());
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
			MainStart.Loading(false);
			if(result == 50000){ 
				Debug.LogError(result.ToString());
				MainStart.Shutdown();
			}
		}

		public static readonly int PROTOCOL_TYPE =  131082;

		public static readonly int PROTOCOL_SIZE =  65535;

		public static readonly int PROTOCOL_PRIO =  1;

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnOperation(op,result);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(op);
			_os_.marshal(result);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			op = _os_.unmarshal_int();
			result = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType() == typeof(ReturnOperation))
			{
				ReturnOperation _o_ = (ReturnOperation)_o1_;
				if (op != _o_.op) return false;
				if (result != _o_.result) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// The hash is op plus result, so op 2 with result 50000 gives 50002.
			int _h_ = 0;
			_h_ += op;
			_h_ += result;
			return _h_;
		}

		public override string ToString()
		{
			// For op 2 and result 50000 this builds "(2,50000,)", with a trailing comma before the
			// bracket.
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(op).Append(",");
			_s_.Append(result).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
