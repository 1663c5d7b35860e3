/*
 * Handles the reply to a reconnection attempt. Result 50000 marks the network layer as
 * reconnected, then runs the regular key-exchange handling with the returned nonce. Any other
 * result shuts the client down.
 */
using System;
using GNET.Common;
using GNET.IO;
using System.Text;

namespace gnet
{
	public class ReturnReconnection : Protocol
	{
		public static readonly int PROTOCOL_TYPE = 65569;
		public static readonly int PROTOCOL_SIZE = 256;
		public static readonly int PROTOCOL_PRIO = 1;

		public int result;
		public Octets nonce;

		public ReturnReconnection()
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = 0;
			this.nonce = new Octets();
		}

		public ReturnReconnection(int _result_, Octets _nonce_)
			:base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.nonce = new Octets(_nonce_);
		}

		static ReturnReconnection()
		{
			ReturnReconnection temp = new ReturnReconnection();
			Protocol.Register(PROTOCOL_TYPE, temp);
		}

		#region logic
		public override void Process(Manager manager, Session session)
		{
			if(this.result == 50000)
			{
				Net.Instance.ReconnectSuccess();
				// ReconnectSuccess runs first. This line then builds a ReturnKeyExchange carrying
				// this nonce and result 50002, and calls its Process directly on the same manager
				// and session.
				new ReturnKeyExchange(){nonce = this.nonce, result = 50002}.Process(manager,session);
			}
			else
			{
				MainStart.Shutdown(true, true);
			}
		}
		#endregion

		public override int getType()
		{
			return ReturnReconnection.PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new ReturnReconnection(this.result, this.nonce);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.nonce);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			this.nonce = _os_.unmarshal_Octets();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
				return true;
			if (_o1_ == null)
				return false;
			if (object.ReferenceEquals(_o1_.GetType(), typeof(ReturnReconnection))) {
				ReturnReconnection _o_ = (ReturnReconnection)_o1_;
				if (this.result != _o_.result)
					return false;
				if (!this.nonce.Equals(_o_.nonce))
					return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			_h_ += this.result;
			// Adds result to the nonce's own hash.
			_h_ += this.nonce.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(this.result).Append(",");
			// Logs only the nonce length after a "B", for example "(50000,B16,)" for 16 bytes, so
			// the nonce bytes never appear in the text.
			_sb_.Append("B").Append(this.nonce.size()).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
