// Stand-in for Unity's AndroidJavaObject and AndroidJavaClass, the bridge to Android Java
// plug-ins (MyCard and HuaWei payment, the web view, local notifications). There is no Java
// side on this machine: calls do nothing (static calls are only listed, in StaticCalls), so no
// payment is started or reported, no page opens and no notification is scheduled. A value read
// back is default(T), except that a Java object read back is a blank object of the same kind,
// whose calls do nothing.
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

		/// <summary>The static calls asked of Java classes, as "class.method(arg, ...)", in order.</summary>
		public static readonly System.Collections.Generic.List<string> StaticCalls = new System.Collections.Generic.List<string>();
		internal string m_ClassName;

		public void CallStatic(string methodName, params object[] args)
		{
			StaticCalls.Add(m_ClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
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
			m_ClassName = className;
		}
	}
}
