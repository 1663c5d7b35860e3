using System;
namespace GNET.Common
{
	/// <summary>
	/// Runs each task once on a worker thread of the runtime's pool. A task that throws is
	/// reported and does not stop the others.
	/// </summary>
	public static class ThreadPool
	{
		/// <summary>
		/// Applies [ThreadPool] threads = n from Conf: at least n workers start without delay.
		/// </summary>
		public static void LoadConfig()
		{
			int n;
			if (int.TryParse(Conf.GetInstance().find("ThreadPool", "threads"), out n) && n > 0)
			{
				int workers, io;
				System.Threading.ThreadPool.GetMinThreads(out workers, out io);
				System.Threading.ThreadPool.SetMinThreads(Math.Max(n, workers), io);
			}
		}
		
		public static void AddTask(Runnable task)
		{
			System.Threading.ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					task.run();
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}
			});
		}
	}
}
