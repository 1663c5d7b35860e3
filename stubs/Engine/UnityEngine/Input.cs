// Stand-in for Unity's input, immediate-mode GUI and Social API: no touch, no keys, no mouse movement;
// GUILayout draws nothing and no button is ever pressed; Social has no signed-in user.
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Home = 278
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
	}

	public static class GUILayout
	{
		public static void Label(string text) { }
		public static bool Button(string text) { return false; }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public static class Social
	{
		static readonly LocalUser s_LocalUser = new LocalUser();

		public static SocialPlatforms.ILocalUser localUser { get { return s_LocalUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
			{
				callback(false);
			}
		}

		public static void LoadScores(string leaderboardID, Action<SocialPlatforms.IScore[]> callback)
		{
			if (callback != null)
			{
				callback(new SocialPlatforms.IScore[0]);
			}
		}

		public static void ShowLeaderboardUI()
		{
		}

		class LocalUser : SocialPlatforms.ILocalUser
		{
			public bool authenticated { get { return false; } }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
	}

	public interface IScore
	{
	}
}
