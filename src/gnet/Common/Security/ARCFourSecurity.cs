namespace GNET.Common.Security
{
	/// <summary>
	/// RC4. SetParameter runs the key schedule over the key's size() bytes; each Update XORs the
	/// next bytes of the key stream over the data in place, so successive calls continue one
	/// stream.
	/// </summary>
	public sealed class ARCFourSecurity : Security
	{
		byte[] perm = new byte[256];
		int index1;
		int index2;
		
		public ARCFourSecurity()
		{
			this.type = 2;
		}
		
		public override object Clone()
		{
			ARCFourSecurity obj = new ARCFourSecurity();
			obj.perm = (byte[])perm.Clone();
			obj.index1 = index1;
			obj.index2 = index2;
			return obj;
		}
		
		public override void SetParameter(Octets key)
		{
			int len = key.size();
			for (int i = 0; i < 256; i++)
				perm[i] = (byte)i;
			int j = 0;
			for (int i = 0; i < 256; i++)
			{
				j = (j + perm[i] + key.getByte(i % len)) & 0xFF;
				byte t = perm[i];
				perm[i] = perm[j];
				perm[j] = t;
			}
			index1 = 0;
			index2 = 0;
		}
		
		public override Octets Update(Octets o)
		{
			byte[] data = o.array();
			int n = o.size();
			for (int k = 0; k < n; k++)
			{
				index1 = (index1 + 1) & 0xFF;
				index2 = (index2 + perm[index1]) & 0xFF;
				byte t = perm[index1];
				perm[index1] = perm[index2];
				perm[index2] = t;
				data[k] ^= perm[(perm[index1] + perm[index2]) & 0xFF];
			}
			return o;
		}
	}
}
