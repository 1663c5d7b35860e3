// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass, the bridge to Android Java
// plug-ins (MyCard and HuaWei payment, the web view, local notifications). There is no Java
// side on this machine: calls do nothing, so no payment is started or reported, no page opens
// and no notification is scheduled. A value read back is default(T), except that a Java
// object read back is a blank object of the same kind, whose calls do nothing.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject()
		{
		}

		public void Call(string methodName, params object[] args)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject();
			return default(T);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
