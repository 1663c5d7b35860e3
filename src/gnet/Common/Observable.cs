using System.Collections.Generic;
namespace GNET.Common
{
	public interface Observer
	{
		void update(Observable o, object arg);
	}
	
	/// <summary>
	/// Observers are told only when changed is set; notifying clears it.
	/// </summary>
	public class Observable
	{
		public bool changed;
		readonly List<Observer> observers = new List<Observer>();
		
		public void addObserver(Observer o)
		{
			lock (observers)
			{
				if (!observers.Contains(o))
					observers.Add(o);
			}
		}
		
		public void notifyObservers()
		{
			Observer[] list;
			lock (observers)
			{
				if (!changed)
					return;
				changed = false;
				list = observers.ToArray();
			}
			foreach (Observer o in list)
				o.update(this, null);
		}
	}
}
