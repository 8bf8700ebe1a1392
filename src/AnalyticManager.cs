/*
 * Reports game events for analytics by logging each event name followed by its values. Awake
 * publishes the component through the static Instance.
 */
using System;
using UnityEngine;

public class AnalyticManager : MonoBehaviour
{
	private void Awake()
	{
		AnalyticManager.Instance = this;
	}

	public void UnityInitTime(float seconds)
	{
		this.Report("UnityInitTime", seconds);
	}

	public void RewardNotReady()
	{
		this.Report("RewardNotReady");
	}

	public void RewardFinished()
	{
		this.Report("RewardFinished");
	}

	public void InterstitialShown()
	{
		this.Report("InterstitialShown");
	}

	public void StageBegin(int questId, int stageId)
	{
		this.Report("StageBegin", questId, stageId);
	}

	/// <summary>
	/// The values are joined with spaces, so StageBegin(1, 2) logs "Analytics: StageBegin 1 2" and
	/// UnityInitTime(15f) ends in "15".
	/// </summary>
	private void Report(string eventName, params object[] values)
	{
		Debug.Log("Analytics: " + eventName + " " + string.Join(" ", values));
	}

	public static AnalyticManager Instance;
}
