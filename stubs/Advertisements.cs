// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad service, only the members that the
// scripts call. Once initialized a test device always has a test ad ready; the host may make none
// ready (ready = false) or choose how the next video ends (result), and reads how many were shown.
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
		public static bool isInitialized, ready = true;
		public static ShowResult result = ShowResult.Finished;
		public static int shown;

		// The Android player supports ads.
		public static bool isSupported {
			get { return true; }
		}

		public static void Initialize (string gameId)
		{
			isInitialized = true;
		}

		public static bool IsReady ()
		{
			return IsReady (null);
		}

		public static bool IsReady (string placementId)
		{
			return isInitialized && ready;
		}

		public static void Show ()
		{
			Show (null, null);
		}

		public static void Show (string placementId)
		{
			Show (placementId, null);
		}

		/// <summary>Shows the ad and reports how it ended; with none ready it fails.</summary>
		public static void Show (string placementId, ShowOptions options)
		{
			bool ok = IsReady (placementId);
			if (ok)
				shown++;
			options?.resultCallback?.Invoke (ok ? result : ShowResult.Failed);
		}
	}
}
