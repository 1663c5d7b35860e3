/// <summary>
/// Lazily creates one shared T on first read using double-checked locking; the setter replaces it
/// without locking.
/// </summary>
public class Singleton<T> where T : new()
{
	private static object syncRoot = new object();
	private static T instance;
	public static T Instance {
		get {
			if (instance == null) {
				lock (syncRoot) {
					if (instance == null)
						instance = new T();
				}
			}
			return instance;
		}
		set{ instance = value;}
	}

	public Singleton() {}

}
