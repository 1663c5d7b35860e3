/*
 * Update overwrites the array behind the given Octets with bytes from one cryptographic generator
 * shared by all instances. Clone returns this same instance.
 */
using System;
namespace GNET.Common.Security
{
	public sealed class Random:Security
	{
		internal Random()
		{
			this.type=0;
		}
		
		static readonly System.Security.Cryptography.RandomNumberGenerator r=System.Security.Cryptography.RandomNumberGenerator.Create();
		
		public override Octets Update(Octets o)
		{
			r.GetBytes(o.array());
			return o;
		}
		
		public override System.Object Clone()
		{
			return this;
		}
	}
}
