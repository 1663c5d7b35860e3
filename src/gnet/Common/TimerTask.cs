/*
 * Runs Runnables after a delay counted in ticks. The singleton subscribes to TimerObserver, and
 * each notification advances elapse by one and hands every due task to ThreadPool. AddTask files
 * each task under the tick on which it falls due. Both paths share one lock, so filing and
 * dispatching never overlap.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace GNET.Common
{
	public class TimerTask:Observer
	{
		long elapse;	//second
		SortedDictionary<long, LinkedList<Runnable>> tasks=new SortedDictionary<long, LinkedList<Runnable>>();
		
		
		private TimerTask()
		{
			TimerObserver.GetInstance().addObserver(this);
		}
		
        static TimerTask instance=new TimerTask();
		
		object ilock = new object();
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "protecting the member method instead")]
		public void update(Observable o, System.Object arg)
		{
			lock(ilock){
			elapse ++;
			int count=tasks.Count;
			long[] keys=new long[count];			
			// The keys are copied first because entries are removed inside the loop; the sorted
			// order lets the loop stop at the first key still in the future.
			tasks.Keys.CopyTo(keys, 0);
			
			foreach(long key in keys)
			{
				if (key>elapse)
					break;
				LinkedList<Runnable> tl=tasks[key];
				foreach(Runnable t in tl)
				{
					ThreadPool.AddTask(t);
				}
				tl.Clear();
				tasks.Remove(key);
			}
			}
		}
		
		public void AddTask(Runnable task, long waitsecds)
		{
			lock(ilock){
			// With elapse at 10, a wait of 3 files the task under key 13, which runs on the update
			// that raises elapse to 13. A wait of 0 or less runs on the next update.
			long key=waitsecds+elapse;
			LinkedList<Runnable> runnables;
			if (!tasks.TryGetValue(key, out runnables))
			{
				runnables=new LinkedList<Runnable>();
				runnables.AddLast(task);
				tasks.Add(key, runnables);
			}
			else
				runnables.AddLast(task);
			}
		}
		
		public static void AddTimerTask(Runnable task, long waitsecds)
		{
			instance.AddTask(task, waitsecds);
		}
	}
}
