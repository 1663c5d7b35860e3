/*
 * Keeps every Update in a growing buffer and hashes the whole buffer with System MD5 only at
 * Final. Final then clears the buffer so the instance can start a new message. Digest hashes a
 * single Octets in one call.
 */
using System;
using System.Security.Cryptography;
namespace GNET.Common.Security
{
	public sealed class MD5Hash:Security
	{
		readonly MD5 md5 = MD5.Create ();
		Octets context=new Octets();
		
		internal MD5Hash()
		{
			this.type=3;
		}
		public override System.Object Clone()
		{
			MD5Hash obj=new MD5Hash();
			obj.context.replace(this.context);
			return obj;
		}
        
		public override Octets Update(Octets o)
		{ 
			context.insert(context.size(), o);
			return o;
		}
        
		public override Octets Final(Octets digest)
		{
            digest.replace(md5.ComputeHash(context.getBytes()));
			context.clear();
			return digest;
		}
		
		public static Octets Digest(Octets o)
		{		
			try
			{
                return new Octets(MD5.Create ().ComputeHash(o.getBytes()));
			}
			catch(Exception)
			{
				// Any hashing error yields an empty Octets rather than an exception.
				return new Octets();
			}
		}
	}
}
