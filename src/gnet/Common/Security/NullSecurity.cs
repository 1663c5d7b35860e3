/*
 * Security type code 1 with no fields of its own; Clone hands back this same instance.
 */
using System;
namespace GNET.Common.Security
{
	public sealed class NullSecurity:Security
	{
		internal NullSecurity()
		{
			this.type=1;
		}
		public override System.Object Clone()
		{
            return this;
		}
	}
}
