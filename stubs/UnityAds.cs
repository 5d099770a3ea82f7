// Stand-in for the Unity Ads plugin; no ad service is here. Supported, ready once initialized; a video
// that Show plays ends Finished on the next frame, or as a test sets answer.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		// How the next video ends.
		public static ShowResult answer = ShowResult.Finished;

		static Advertisement()
		{
			Engine.Resetting += () =>
			{
				initialized = false;
				answer = ShowResult.Finished;
			};
		}

		public static bool isSupported => true;

		public static void Initialize(string gameId)
		{
			initialized = true;
			Debug.Log("Unity Ads: initialized for " + gameId);
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static void Show(ShowOptions options)
		{
			ShowResult result = answer;
			Debug.Log("Unity Ads: video shown, " + result);
			Engine.Later(() => options.resultCallback(result));
		}
	}
}
