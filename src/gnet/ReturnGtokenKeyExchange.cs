/*
 * Holds a result code and a nonce byte block. Writing and reading use the order int, then Octets.
 * Equality uses result together with Octets.Equals on the nonce. Text output shows only the
 * nonce's size.
 */
using GNET.Common;
using GNET.IO;
using System;
namespace gnet
{
	public class ReturnGtokenKeyExchange : Protocol
	{
		public static readonly int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int result;
		public Octets nonce;
		public ReturnGtokenKeyExchange() : base(ReturnGtokenKeyExchange.PROTOCOL_TYPE, ReturnGtokenKeyExchange.PROTOCOL_SIZE, ReturnGtokenKeyExchange.PROTOCOL_PRIO)
		{
			this.result = 0;
			this.nonce = new Octets();
		}
		public ReturnGtokenKeyExchange(int _result_, Octets _nonce_) : base(ReturnGtokenKeyExchange.PROTOCOL_TYPE, ReturnGtokenKeyExchange.PROTOCOL_SIZE, ReturnGtokenKeyExchange.PROTOCOL_PRIO)
		{
			this.result = _result_;
			// Clone passes its own nonce through this constructor, so a clone is built in the same
			// way as any other caller-supplied instance.
			this.nonce = new Octets(_nonce_);
		}
		static ReturnGtokenKeyExchange()
		{
			ReturnGtokenKeyExchange.PROTOCOL_TYPE = 917608;
			ReturnGtokenKeyExchange.PROTOCOL_SIZE = 256;
			ReturnGtokenKeyExchange.PROTOCOL_PRIO = 1;
			ReturnGtokenKeyExchange returnGtokenKeyExchange = new ReturnGtokenKeyExchange();
			Protocol.Register(ReturnGtokenKeyExchange.PROTOCOL_TYPE, returnGtokenKeyExchange);
		}
		public override void Process(Manager manager, Session session)
		{
		}
		public override int getType()
		{
			return ReturnGtokenKeyExchange.PROTOCOL_TYPE;
		}
		public override object Clone()
		{
			return new ReturnGtokenKeyExchange(this.result, this.nonce);
		}
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			// unmarshal reads these fields back in the same order: result, then nonce.
			_os_.marshal(this.nonce);
			return _os_;
		}
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			// The nonce field is replaced by whatever unmarshal_Octets returns, not filled in
			// place.
			this.nonce = _os_.unmarshal_Octets();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGtokenKeyExchange)))
			{
				ReturnGtokenKeyExchange returnGtokenKeyExchange = (ReturnGtokenKeyExchange)_o1_;
				// The nonce is compared through Octets.Equals rather than by reference.
				return this.result == returnGtokenKeyExchange.result && this.nonce.Equals(returnGtokenKeyExchange.nonce);
			}
			return false;
		}
		public override int GetHashCode()
		{
			int num = 0;
			num += this.result;
			// The hash is result plus the nonce's own hash.
			return num + this.nonce.GetHashCode();
		}
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.result).Append(",");
			// Only the nonce length is printed after "B". For example, result 5 with a 16-byte
			// nonce prints "(5,B16,)".
			stringBuilder.Append("B").Append(this.nonce.size()).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
