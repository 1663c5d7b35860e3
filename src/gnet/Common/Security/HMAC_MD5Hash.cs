/*
 * Implements HMAC over MD5 in three steps. SetParameter turns the key into 64-byte inner and outer
 * pads and feeds the inner pad into an MD5Hash. Update streams message bytes into that inner hash.
 * Final hashes the outer pad followed by the inner digest. SetParameter must run before any
 * Update.
 */
using System;
namespace GNET.Common.Security
{
	public sealed class HMAC_MD5Hash:Security
	{
		Octets k_opad=new Octets(64);
		MD5Hash md5hash=new MD5Hash();
		
		internal HMAC_MD5Hash()
		{
			this.type=4;
		}
		public override System.Object Clone()
		{
			HMAC_MD5Hash obj=new HMAC_MD5Hash();
			obj.k_opad.replace(this.k_opad).reserve(64);
			obj.md5hash=(MD5Hash)this.md5hash.Clone();
			return obj;
		}
        
		public override void  SetParameter(Octets param)
		{
			Octets kbuf=new Octets(64);
			int len=param.size();
			
			if(len>64)
			{
				// Keys longer than 64 bytes are first replaced by their 16-byte MD5 digest, so len
				// then counts the digest bytes.
				Octets tmp=MD5Hash.Digest(param);
				kbuf.replace(tmp);
				k_opad.replace(tmp);
				len=tmp.size();
			}
			else
			{
				kbuf.replace(param);
				k_opad.replace(param);
			}
			
			int i;
			
			for(i=0; i<len; i++)
			{
				kbuf.setByte(i,(byte)(kbuf.getByte(i)^0x36));
				k_opad.setByte(i,(byte)(k_opad.getByte(i)^0x5c));
			}
			
			// Past the key, each byte is the bare pad value, as if the key were padded with zeros;
			// a 20-byte key gives key^pad in bytes 0–19 and the pad byte in 20–63.
			for(; i<64; i++)
			{
				kbuf.setByte(i,0x36);
				k_opad.setByte(i,0x5c);
			}
			
			kbuf.resize(64);
			k_opad.resize(64);
			md5hash.Update(kbuf);
		}
        
		public override Octets Update(Octets o)
		{
			md5hash.Update(o);
			return o;
		}
		
		public override Octets Final(Octets digest)
		{
			md5hash.Final(digest);
			
			MD5Hash md5hash2=new MD5Hash();
			md5hash2.Update(k_opad);
			md5hash2.Update(digest);
			return md5hash2.Final(digest);
		}
	}
}
