// Stand-in for the Facebook Unity SDK's namespace Facebook: the platform implementations the
// game's loaders (src/Facebook/*) name, the component factory they use, and HttpMethod.
// The implementations hold no sign-in of their own; FB answers every call as not signed in.
using UnityEngine;

namespace Facebook
{
	public interface IFacebook
	{
	}

	public class AndroidFacebook : MonoBehaviour, IFacebook
	{
	}

	public class CanvasFacebook : MonoBehaviour, IFacebook
	{
	}

	public enum IfNotExist
	{
		AddNew,
		ReturnNull
	}

	public enum HttpMethod
	{
		GET
	}

	// Keeps the SDK's components on one object that lives across level loads.
	public static class FBComponentFactory
	{
		const string HolderName = "FBComponents";

		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
		{
			GameObject holder = GameObject.Find(HolderName);
			if (holder == null)
			{
				if (ifNotExist == IfNotExist.ReturnNull)
					return null;
				holder = new GameObject(HolderName);
				Object.DontDestroyOnLoad(holder);
			}
			T component = holder.GetComponent<T>();
			if (component == null && ifNotExist == IfNotExist.AddNew)
				component = holder.AddComponent<T>();
			return component;
		}
	}
}
