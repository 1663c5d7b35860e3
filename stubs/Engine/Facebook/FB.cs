// Stand-in for the Facebook Unity SDK's FB and FBResult (sign-in and the Graph API).
// No Facebook service is reached from this machine: Init completes, nobody is ever signed in,
// and every Login or API call answers with an FBResult whose Error is set.
using System;
using System.Collections.Generic;
using Facebook;

public static class FB
{
	const string NotSignedIn = "not signed in";

	static bool initialized;

	public static bool IsInitialized
	{
		get { return initialized; }
	}

	public static bool IsLoggedIn
	{
		get { return false; }
	}

	public static void Init(Action onInitComplete)
	{
		initialized = true;
		if (onInitComplete != null)
			onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		if (callback != null)
			callback(new FBResult(string.Empty, NotSignedIn));
	}

	public static void API(string query, HttpMethod method, Action<FBResult> callback, Dictionary<string, string> formData = null)
	{
		if (callback != null)
			callback(new FBResult(string.Empty, NotSignedIn));
	}

	// Base of a loader that hands FB a platform implementation built into the game.
	public abstract class CompiledFacebookLoader : UnityEngine.MonoBehaviour
	{
		protected abstract IFacebook fb { get; }
	}

	// Base of a loader that names its platform implementation by class name.
	public abstract class RemoteFacebookLoader : UnityEngine.MonoBehaviour
	{
		protected abstract string className { get; }
	}
}

public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }

	// Null when the call succeeded.
	public string Error { get; private set; }
}
