using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : SceneTest
{
	private AdsManager Ads => AdsManager.Instance;

	[Fact]
	public void LaterAdsManagerDestroysItself()
	{
		AdsManager first = this.Ads;
		// Awake runs inside AddComponent, so a false result means the second manager is already
		// destroyed.
		Assert.False(new GameObject().AddComponent<AdsManager>());
		Assert.Same(first, this.Ads);
	}

	[Fact]
	public void LoadingProgressesUntilThePlacementIsReady()
	{
		Engine.PlayFrame(0.25f);
		Assert.False(this.Ads.AdsReady);
		// After one frame, loading is expected to be partway, between 1% and 99%.
		Assert.InRange(MenuManager.Instance.LoadingProgress, 0.01f, 0.99f);
		Program.Play(1f);
		Assert.True(this.Ads.AdsReady);
		Assert.Equal(1f, MenuManager.Instance.LoadingProgress);
		// The trailing newline makes the match exact, so a logged 1.25 would fail.
		Assert.True(this.Logged("UnityInitTime 1\n"));
	}

	[Fact]
	public void LoadingTimesOutAfter15Seconds()
	{
		// An empty game id keeps the stub's IsReady false forever, so only the timeout can end
		// loading.
		this.Ads.UnityId = "";
		// 14.75 s is 59 frames, one short of the timeout. The 60th frame reaches 15 s.
		Program.Play(14.75f);
		Assert.False(this.Ads.AdsReady);
		Engine.PlayFrame(0.25f);
		Assert.True(this.Ads.AdsReady);
		Assert.True(this.Logged("UnityInitTime 15"));
	}

	[Fact]
	public void WithoutUnityAdsLoadingEndsAtOnceAndAdsStayNotReady()
	{
		// Without Unity Ads, loading is expected to finish in the first frame, while AdsReady
		// stays false even past the 15 s timeout.
		Advertisement.isSupported = false;
		Engine.PlayFrame(0.25f);
		Assert.Equal(1f, MenuManager.Instance.LoadingProgress);
		Program.Play(16f);
		Assert.False(this.Ads.AdsReady);
	}

	/// <summary>
	/// Each row gives how the video was watched, the Appodeal key, whether Unity Ads is ready, and
	/// the expected rewards. A failed video still rewards when a key exists.
	/// </summary>
	[Theory]
	[InlineData(ShowResult.Finished, "key", true, 1)]
	[InlineData(ShowResult.Skipped, "key", true, 0)]
	[InlineData(ShowResult.Failed, "key", true, 1)]
	[InlineData(ShowResult.Failed, "", true, 0)]
	[InlineData(ShowResult.Finished, "key", false, 1)]
	[InlineData(ShowResult.Finished, "", false, 0)]
	public void RewardedVideoRewardsByHowItWasWatchedOrFallsBackToAppodeal(ShowResult watched, string appKey, bool unityReady, int rewards)
	{
		this.Ads.AppKey = appKey;
		// 1.5 s is six frames, past the stub's one-second readiness; 0.25 s is one frame and not
		// ready.
		Program.Play(unityReady ? 1.5f : 0.25f);
		Advertisement.ViewerResult = watched;
		RewardedAdPanelScript panel = new GameObject().AddComponent<RewardedAdPanelScript>();
		this.Ads.ShowRewardedVideo(panel);
		Assert.Equal(rewards, panel.Rewards);
		// RewardFinished is expected only for a finished Unity video, and RewardNotReady only when
		// Unity Ads is not ready.
		Assert.Equal(unityReady && watched == ShowResult.Finished, this.Logged("RewardFinished"));
		Assert.Equal(!unityReady, this.Logged("RewardNotReady"));
	}

	[Fact]
	public void InterstitialShowsThroughAppodealUnlessNoAds()
	{
		Engine.PlayFrame(0.25f);
		BillingManager.NoAds = true;
		this.Ads.ShowInterstitial();
		// Showing stays 0 because nothing is shown while NoAds is set. The test then expects type
		// 1 for the interstitial.
		Assert.Equal(0, Appodeal.Showing);
		BillingManager.NoAds = false;
		this.Ads.ShowInterstitial();
		Assert.Equal(1, Appodeal.Showing);
		Assert.True(this.Logged("InterstitialShown"));
	}

	[Fact]
	public void BannerShowsAndHides()
	{
		// One frame is played first so the scene's Start messages have run.
		Engine.PlayFrame(0.25f);
		this.Ads.ShowBanner(true);
		Assert.Equal(8, Appodeal.Showing);
		this.Ads.ShowBanner(false);
		Assert.Equal(0, Appodeal.Showing);
	}
}
