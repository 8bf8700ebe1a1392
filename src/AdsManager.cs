/*
 * Keeps one persistent ads object that starts Appodeal and Unity Ads, drives the loading bar while
 * Unity Ads starts, and shows rewarded, full-screen and banner ads. Rewarded requests try Unity
 * Ads first and fall back to Appodeal when it is not ready or the show fails; the requesting panel
 * is stored so the later result can reach it.
 */
using System;
using System.Collections;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
	public bool AdsReady
	{
		get
		{
			return this._adsReady;
		}
	}

	private void Awake()
	{
		// The first instance survives scene loads, and any later copy destroys its own object.
		if (!AdsManager.Instance)
		{
			AdsManager.Instance = this;
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			return;
		}
		if (AdsManager.Instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Start()
	{
		Appodeal.initialize(this.AppKey, 1);
		if (Advertisement.isSupported)
		{
			// The editor always uses test mode, whatever the inspector value.
			if (Application.isEditor)
			{
				this.UnityTestMode = true;
			}
			Advertisement.Initialize(this.UnityId, this.UnityTestMode);
			base.StartCoroutine(this.WaitForUnityReady());
			return;
		}
		// Without Unity Ads support the loading bar completes at once and AdsReady stays false.
		MenuManager.Instance.SetLoadingProgress(1f);
	}

	private IEnumerator WaitForUnityReady()
	{
		this._adsTimer = AdsManager.AdsReadyTimeout;
		// Polls every frame until Unity Ads is initialized and ready, or 15 seconds pass; progress
		// is elapsed time over the timeout, so with 12 seconds left it reads (15 - 12) / 15 = 0.2.
		while (!Advertisement.isInitialized || !Advertisement.IsReady())
		{
			this._adsTimer -= Time.deltaTime;
			MenuManager.Instance.SetLoadingProgress((AdsManager.AdsReadyTimeout - this._adsTimer) / AdsManager.AdsReadyTimeout);
			if (this._adsTimer <= 0f)
			{
				// A timeout still marks ads ready and reports the full 15 seconds as the start-up
				// time.
				this._adsReady = true;
				if (AnalyticManager.Instance)
				{
					AnalyticManager.Instance.UnityInitTime(AdsManager.AdsReadyTimeout);
				}
				yield break;
			}
			yield return new WaitForEndOfFrame();
		}
		this._adsReady = true;
		if (AnalyticManager.Instance)
		{
			AnalyticManager.Instance.UnityInitTime(AdsManager.AdsReadyTimeout - this._adsTimer);
		}
		MenuManager.Instance.SetLoadingProgress(1f);
	}

	public void ShowRewardedVideo(RewardedAdPanelScript requester)
	{
		this._lastRequester = requester;
		ShowOptions showOptions = new ShowOptions();
		// HandleShowResult runs later and relies on the _lastRequester stored just above.
		showOptions.resultCallback = this.HandleShowResult;
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo", showOptions);
			return;
		}
		if (AnalyticManager.Instance)
		{
			AnalyticManager.Instance.RewardNotReady();
		}
		if (Appodeal.isLoaded(1))
		{
			Appodeal.show(1);
			// The reward is granted straight after the show call, without waiting for a result.
			this._lastRequester.OnVideoFinished();
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			this._lastRequester.OnVideoFinished();
			if (AnalyticManager.Instance)
			{
				AnalyticManager.Instance.RewardFinished();
			}
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			if (Appodeal.isLoaded(1))
			{
				Appodeal.show(1);
				this._lastRequester.OnVideoFinished();
			}
			break;
		}
	}

	public void ShowInterstitial()
	{
		// The purchased no-ads flag only blocks this ad; rewarded and banner calls ignore it.
		if (BillingManager.NoAds)
		{
			return;
		}
		if (Appodeal.isLoaded(1))
		{
			Appodeal.show(1);
			if (AnalyticManager.Instance)
			{
				AnalyticManager.Instance.InterstitialShown();
			}
		}
	}

	public void ShowBanner(bool show)
	{
		if (!show)
		{
			Appodeal.hide(4);
			return;
		}
		if (Appodeal.isLoaded(4))
		{
			Appodeal.show(8);
		}
	}

	public static AdsManager Instance;

	public string AppKey;

	public string UnityId = "YOUR_UNITY_GAME_ID";

	public bool UnityTestMode;

	private RewardedAdPanelScript _lastRequester;

	private const float AdsReadyTimeout = 15f;

	private float _adsTimer;

	private bool _adsReady;
}
