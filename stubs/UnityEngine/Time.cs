// Stand-in for UnityEngine.Time: a fixed step per frame (Engine.FrameTime) scaled by timeScale; real time is frame time too.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		internal static void Advance(float fStep)
		{
			++frameCount;
			unscaledDeltaTime = fStep;
			deltaTime = fStep * timeScale;
			time += deltaTime;
			unscaledTime += fStep;
		}
		internal static void Reset()
		{
			deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}
}
