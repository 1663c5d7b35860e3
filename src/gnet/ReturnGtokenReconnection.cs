/*
 * Holds a reconnection reply with a result code and a nonce, laid out on the wire as an int and
 * then Octets. On handling, a result of 50000 tells the Net singleton that the reconnect
 * succeeded. A ReturnGtokenKeyExchange is then built with this nonce and result 50002, and its
 * Process is called directly on the same manager and session. Any other result calls
 * MainStart.Shutdown(true, true).
 */
using GNET.Common;
using GNET.IO;
using System;
using GNET;
namespace gnet
{
    public class ReturnGtokenReconnection : Protocol
    {
        public static readonly int PROTOCOL_TYPE;
        public static readonly int PROTOCOL_SIZE;
        public static readonly int PROTOCOL_PRIO;
        public int result;
        public Octets nonce;
        public ReturnGtokenReconnection()
            : base(ReturnGtokenReconnection.PROTOCOL_TYPE, ReturnGtokenReconnection.PROTOCOL_SIZE, ReturnGtokenReconnection.PROTOCOL_PRIO)
        {
            this.result = 0;
            this.nonce = new Octets();
        }
        public ReturnGtokenReconnection(int _result_, Octets _nonce_)
            : base(ReturnGtokenReconnection.PROTOCOL_TYPE, ReturnGtokenReconnection.PROTOCOL_SIZE, ReturnGtokenReconnection.PROTOCOL_PRIO)
        {
            this.result = _result_;
            // Clone passes its own fields through this constructor.
            this.nonce = new Octets(_nonce_);
        }
        static ReturnGtokenReconnection()
        {
            ReturnGtokenReconnection.PROTOCOL_TYPE = 917612;
            ReturnGtokenReconnection.PROTOCOL_SIZE = 256;
            ReturnGtokenReconnection.PROTOCOL_PRIO = 1;
            ReturnGtokenReconnection returnGtokenReconnection = new ReturnGtokenReconnection();
            Protocol.Register(ReturnGtokenReconnection.PROTOCOL_TYPE, returnGtokenReconnection);
        }
        public override void Process(Manager manager, Session session)
        {
            if (this.result == 50000)
            {
                // ReconnectSuccess runs before the key-exchange object is built and processed.
                Net.Instance.ReconnectSuccess();
                // The object is built with the default constructor, and its fields are set
                // afterwards instead of through the two-argument constructor.
                ReturnGtokenKeyExchange returnGtokenKeyExchange = new ReturnGtokenKeyExchange();
                returnGtokenKeyExchange.nonce = nonce;
                returnGtokenKeyExchange.result = 50002;
                // Process is called in place rather than sent, so this step goes through no
                // network send.
                returnGtokenKeyExchange.Process(manager, session);
            }
            else
            {
                // Every result other than 50000 takes this path; no message is shown first.
                MainStart.Shutdown(true, true);
            }
        }
        public override int getType()
        {
            return ReturnGtokenReconnection.PROTOCOL_TYPE;
        }
        public override object Clone()
        {
            return new ReturnGtokenReconnection(this.result, this.nonce);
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
            // The fields are read in the same order that marshal writes them: result, then nonce.
            this.nonce = _os_.unmarshal_Octets();
            return _os_;
        }
        public override bool Equals(object _o1_)
        {
            if (_o1_ == this)
            {
                return true;
            }
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGtokenReconnection)))
            {
                ReturnGtokenReconnection returnGtokenReconnection = (ReturnGtokenReconnection)_o1_;
                // The nonce is compared through Octets.Equals rather than by reference.
                return this.result == returnGtokenReconnection.result && this.nonce.Equals(returnGtokenReconnection.nonce);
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
            // Only the nonce size is printed. For example, result 50000 with an 8-byte nonce
            // prints "(50000,B8,)".
            stringBuilder.Append("B").Append(this.nonce.size()).Append(",");
            stringBuilder.Append(")");
            return stringBuilder.ToString();
        }
    }
}
