// Plain stand-in for the Unity Ads SDK: placements are ready 1 s after Initialize with a game id;
// Show answers with ViewerResult, how the viewer watched.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;
		public static ShowResult ViewerResult = ShowResult.Finished;
		private static string _gameId;
		private static float _initTime;

		public static void Initialize(string gameId, bool testMode) => (isInitialized, _gameId, _initTime) = (true, gameId, Time.time);

		public static bool IsReady(string placementId = null) => isInitialized && !string.IsNullOrEmpty(_gameId) && Time.time >= _initTime + 1f;

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads shows " + placementId + ": " + ViewerResult);
			options.resultCallback(ViewerResult);
		}
	}
}
