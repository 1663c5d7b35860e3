using System;
using System.Collections.Generic;
namespace GNET.Common.Security
{
	/// <summary>
	/// A transform applied to a session's bytes: a cipher, a hash or nothing. Kinds are made by
	/// name with Create, each a clone of a registered prototype.
	/// </summary>
	public abstract class Security : ICloneable
	{
		protected int type;
		
		static readonly Dictionary<string, Security> map = new Dictionary<string, Security>();
		
		static Security()
		{
			map["RANDOM"] = new Random();
			map["NULLSECURITY"] = new NullSecurity();
			map["ARCFOURSECURITY"] = new ARCFourSecurity();
			map["MD5HASH"] = new MD5Hash();
			map["HMAC_MD5HASH"] = new HMAC_MD5Hash();
		}
		
		public abstract object Clone();
		
		public virtual void SetParameter(Octets param)
		{
		}
		
		public virtual Octets Update(Octets o)
		{
			return o;
		}
		
		public virtual Octets Final(Octets o)
		{
			return o;
		}
		
		/// <summary>
		/// A fresh instance of the named kind (upper or lower case), or null for an unknown name.
		/// </summary>
		public static Security Create(string name)
		{
			Security stub;
			return map.TryGetValue(name.ToUpperInvariant(), out stub) ? (Security)stub.Clone() : null;
		}
	}
}
