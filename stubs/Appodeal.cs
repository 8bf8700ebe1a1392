// Plain stand-in for the Appodeal SDK: ads load once it is initialized with an app key; Showing is
// the ad type on screen, 0 for none.
namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public static int Showing;
		private static string _appKey;

		public static void initialize(string appKey, int adTypes) => _appKey = appKey;

		public static bool isLoaded(int adTypes) => !string.IsNullOrEmpty(_appKey);

		public static void show(int adTypes)
		{
			Showing = adTypes;
			UnityEngine.Debug.Log("Appodeal shows ad type " + adTypes);
		}

		public static void hide(int adTypes) => Showing = 0;
	}
}
