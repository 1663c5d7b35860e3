/*
 * Measures elapsed whole seconds of UTC wall time since construction or Reset. GetTime truncates,
 * so a start at 100.9 s and a read at 101.1 s report 1 second.
 */
namespace GNET.Common
{
	using System;
	
	public class WatchDog
	{
		long t;
		
		public WatchDog()
		{
			t = GetTime();
		}
		
		static  readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		
		public static long GetTime()
		{
			return (long) (DateTime.UtcNow - epoch).TotalSeconds;
		}
        
		public long Elapse()
		{
			return GetTime() - t;
		}
		
		public void Reset()
		{
			t = GetTime();
		}
	}
}
