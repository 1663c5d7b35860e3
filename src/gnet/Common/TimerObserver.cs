/*
 * Converts Unity frame time into one-second ticks; Update must be called every frame, and it
 * notifies the singleton's observers each time a full second has built up.
 */
using System.Threading;
namespace GNET.Common
{
	public class TimerObserver:Observable
	{
		private bool polling;
		private float interval;
		private Timer timer;
        
		public TimerObserver():base()
		{
            polling = true;
            interval = 0;
		}
        
        private static readonly TimerObserver instance = new TimerObserver();
		
		public static TimerObserver GetInstance()
		{
			return instance;
		}
        
		public void Update()
		{
            interval += UnityEngine.Time.deltaTime;
            if (polling && interval >= 1)
            {
                instance.changed = true;
                instance.notifyObservers();
                // Subtracting one keeps the remainder: with 0.4 s frames, three frames give 1.2,
                // one notification fires and 0.2 carries over. A 2.5 s stall still notifies only
                // once, leaving 1.5 to fire on the next call.
                interval--;
            }
		}
        
		public void StopTimer()
		{
            interval = 0;
			polling=false;
		}
	}
}
