/*
 * Handles the key exchange reply. The received nonce first sets up outgoing stream security. A new
 * value is then derived from the user's stored Response and 16 random bytes; it sets up incoming
 * security and is sent back in a KeyExchange. Only when result equals 50000 is a login request
 * carrying the game version sent afterwards. Any other result is only logged. Writing and reading
 * use the order int, then Octets.
 */
using GNET.Common;
using GNET.Common.Security;
using GNET.IO;
using System;
using System.Security.Cryptography;
using UnityEngine;
using GNET;
namespace gnet
{
	public class ReturnKeyExchange : Protocol
	{
		public static readonly int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int result;
		public Octets nonce;
		public ReturnKeyExchange() : base(ReturnKeyExchange.PROTOCOL_TYPE, ReturnKeyExchange.PROTOCOL_SIZE, ReturnKeyExchange.PROTOCOL_PRIO)
		{
			this.result = 0;
			this.nonce = new Octets();
		}
		public ReturnKeyExchange(int _result_, Octets _nonce_) : base(ReturnKeyExchange.PROTOCOL_TYPE, ReturnKeyExchange.PROTOCOL_SIZE, ReturnKeyExchange.PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.nonce = new Octets(_nonce_);
		}
		static ReturnKeyExchange()
		{
			ReturnKeyExchange.PROTOCOL_TYPE = 65567;
			ReturnKeyExchange.PROTOCOL_SIZE = 256;
			ReturnKeyExchange.PROTOCOL_PRIO = 1;
			ReturnKeyExchange returnKeyExchange = new ReturnKeyExchange();
			Protocol.Register(ReturnKeyExchange.PROTOCOL_TYPE, returnKeyExchange);
		}
		/// <summary>
		/// The key is an HMAC-MD5 over the nonce bytes, keyed with the response bytes. The output
		/// is always a 16-byte MD5-sized digest, whatever the input lengths.
		/// </summary>
		protected Octets GenerateKey(Octets response, Octets nonce)
		{
			HMACMD5 hMACMD = new HMACMD5(response.array());
			return new Octets(hMACMD.ComputeHash(nonce.array()));
		}
		protected Octets Setup(Octets response, Session session)
		{
			// A block is resized to 16 and handed to Random.Update, and the result is used as the
			// nonce for GenerateKey.
			GNET.Common.Security.Random random = new GNET.Common.Security.Random();
			Octets octets = new Octets();
			random.Update(octets.resize(16));
			Octets octets2 = this.GenerateKey(response, octets);
			return octets2;
		}
		public override void Process(Manager manager, Session session)
		{
		    Debug.Log("Receive KeyExchange:" + result);
		    // This must run before the next line, which overwrites this.nonce. Swapping the two
		    // lines would set outgoing security from the derived value instead of the server's
		    // nonce.
		    StreamContractHelper.Instance.InitOutSecurity(nonce);
            this.nonce = this.Setup(Singleton<GameUser>.Instance.Response, session);
            // The same derived value sets up incoming security and is sent in the KeyExchange on
            // the next line.
            StreamContractHelper.Instance.InitIputSecurity(nonce);
            MainStart.manager.SendProtocol(new KeyExchange(this.nonce));

		    // The login request is issued after KeyExchange has been sent, so it follows the
		    // security setup in send order.
		    if (50000 == this.result)
		    {
                RequestLogin requestLogin = new RequestLogin();
                requestLogin.version = GameStart.version;
                MainStart.manager.SendProtocol(requestLogin);
		    }
            else
		    {
		        // For any result other than 50000, the security steps above still run, and only
		        // the login request is skipped.
		        Debug.Log("ReturnKeyExchange:Is reconnect");
		    }
		}
		public override int getType()
		{
			return ReturnKeyExchange.PROTOCOL_TYPE;
		}
		public override object Clone()
		{
			return new ReturnKeyExchange(this.result, this.nonce);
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
			// The nonce received here is the one passed to InitOutSecurity when Process runs.
			this.nonce = _os_.unmarshal_Octets();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnKeyExchange)))
			{
				ReturnKeyExchange returnKeyExchange = (ReturnKeyExchange)_o1_;
				return this.result == returnKeyExchange.result && this.nonce.Equals(returnKeyExchange.nonce);
			}
			return false;
		}
		public override int GetHashCode()
		{
			int num = 0;
			num += this.result;
			return num + this.nonce.GetHashCode();
		}
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.result).Append(",");
			// Only the nonce size is printed after "B", never its bytes.
			stringBuilder.Append("B").Append(this.nonce.size()).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
