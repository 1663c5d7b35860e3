// Stand-in for UnityEngine.Debug (to the console) and UnityEngine.Time (advanced by Engine.Step).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void Log(object message, Object context)
		{
			Log(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogWarning(object message, Object context)
		{
			LogWarning(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}

		public static void LogException(Exception exception, Object context)
		{
			LogException(exception);
		}
	}

	public static class Time
	{
		static float s_DeltaTime;
		static float s_Time;
		static float s_Realtime;
		static int s_FrameCount;
		static float s_TimeScale = 1f;

		public static float deltaTime { get { return s_DeltaTime; } }
		public static float time { get { return s_Time; } }
		/// <summary>
		/// This grows only by each Step's unscaled frameTime, not by the wall clock that Unity
		/// reads, so neither the time a Step takes nor the gap between Steps is counted.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_Realtime; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = Math.Max(0f, value); }
		}

		internal static void Advance(float step)
		{
			s_FrameCount++;
			s_DeltaTime = step * s_TimeScale;
			s_Time += s_DeltaTime;
			s_Realtime += step;
		}
	}
}
