/*
 * Protocol message with a single nonce, registered under PROTOCOL_TYPE. It has the same shape as
 * GtokenKeyExchange but is a separate message type. marshal writes the nonce as one Octets value
 * and unmarshal replaces it with the value read. Process is empty, so handling a received instance
 * is left to other code, while Clone, Equals and GetHashCode all depend on the nonce alone.
 */
using System;
using System.Text;
using GNET.IO;
using GNET.Common;

namespace gnet
{
	/// <content>
	/// 用来建立KEY, 这个协议是不加密的.
	/// SM发送的第一个协议是KeyExchange/GtokenKeyExchange，在Nonce中包含以下信息
	/// [截止时间:8][Ip:4][KeyExchange/GtokenKeyExchange流水号:4], Ip是client自己看到的地址,
	/// 同样的Nonce被用来计算contex-nocne.
	/// 原始设计的时候是根据Ip来做些验证的,后来考虑到很多客户使用了代理,无法使用这种
	/// 方式来验证,所以现在已经取消这种验证行为.
	/// 保留这个格式主要为了兼容性的需要.
	/// server在处理KeyExchange之前不会发送任何数据，
	/// client发送的第一个KeyExchange/GtokenKeyExchange中也包含类似的信息.
	/// </content>
	
	public class KeyExchange : GNET.IO.Protocol
	{	
		public static readonly int PROTOCOL_TYPE = 0x10018;
		public static readonly int PROTOCOL_SIZE = 0x100;
		public static readonly int PROTOCOL_PRIO = 0x1;
		static KeyExchange() 
		{
			// The registered prototype lets the protocol layer match this type id and create new
			// instances through Clone.
			KeyExchange inst_ = new KeyExchange();
			Register(PROTOCOL_TYPE, inst_);
		}
		
		
		
		///
		/// <content> 默认构造函数.
		/// 
		/// </content>
		///
		public KeyExchange():base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			nonce = new Octets();
		}
		
		///
		/// <content> 初始化构造函数.
		/// 
		/// </content>
		///
		public KeyExchange(Octets _nonce_):base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// Clone goes through this constructor, passing the current nonce.
			nonce = new Octets(_nonce_);
		}
		
		public override void Process (GNET.IO.Manager manager, GNET.IO.Session session) {}
		
		///
		/// <content>用来创建子类的实例.</content>
		///
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new KeyExchange(nonce);
		}
		
		///
		/// <content>将数据semantics及其子类的数据semantics写入outputStream.</content>
		///
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// The body is a single Octets value, and unmarshal reads back exactly that.
			_os_.marshal(nonce);
			return _os_;
		}
		
		///
		/// <content>从inputStream读取semantics及其子类的数据semantics，覆盖semantics中原来的内容.</content>
		///
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Replaces the old nonce, so repeated unmarshalling does not add data on top of it.
			nonce = _os_.unmarshal_Octets();
			return _os_;
		}
		
		public override Boolean Equals(Object _o1_)
		{
			if (_o1_ == this)
			   return true;
			if (_o1_ == null)
			   return false;
			// Compares the exact runtime type, so a GtokenKeyExchange with the same nonce is not
			// equal.
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(KeyExchange)))
			{
				KeyExchange _o_ = (KeyExchange)_o1_;
				if (!nonce.Equals(_o_.nonce)) return false;
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
	    {
	        int _h_ = 0;
	        _h_ += nonce.GetHashCode();
	        return _h_;
	    }
		public override String ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Shows the byte count only, so an 8-byte nonce prints as "(B8,)".
			_sb_.Append("B").Append(nonce.size()).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
		
		///
		/// <content> 以下是用户自定义数据.</content>
		///
		
		public Octets nonce;
	}
	
}
