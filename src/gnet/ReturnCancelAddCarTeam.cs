/*
 * Carries the server's result code for cancelling a car team join request. The code is registered,
 * serialized as a single int, and compared and hashed by that value alone. Process takes no action
 * on it, so receiving this reply changes no client state and shows nothing.
 */
namespace gnet
{
	using System;
	using GNET.IO;
	using GNET.Common;
	using System.Text;

	public class ReturnCancelAddCarTeam : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131216;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		
		public int result;
		
		static ReturnCancelAddCarTeam()
		{
			ReturnCancelAddCarTeam instance = new ReturnCancelAddCarTeam();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public ReturnCancelAddCarTeam() 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
		}

		public ReturnCancelAddCarTeam(int _result_) 
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
		}

		/// <summary>
		/// Empty: the decoded result is neither shown nor acted on.
		/// </summary>
		public override void Process(Manager manager, Session session)
		{
			
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new ReturnCancelAddCarTeam(result);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Reads the same single int that marshal writes, so the two stay in step.
			result = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnCancelAddCarTeam)))
			{
				ReturnCancelAddCarTeam _o_ = (ReturnCancelAddCarTeam)_o1_;
				if (result != _o_.result) return false;
				return true;
			} 
			else return false;
		}
		
		public override int GetHashCode()
		{
			// The hash equals result, for example 0 for a default instance.
			int _hc = 0;
			_hc += result;
			return _hc;
		}

		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
