namespace GNET.Common
{
	/// <summary>
	/// A unit of work for ThreadPool or a session's own queue.
	/// </summary>
	public abstract class Runnable
	{
		protected int priority;
		
		protected Runnable(int priority)
		{
			this.priority = priority;
		}
		
		public abstract void run();
	}
}
