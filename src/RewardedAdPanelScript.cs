/*
 * Counts rewards: each finished video adds one and hides the panel.
 */
using System;
using UnityEngine;

public class RewardedAdPanelScript : MonoBehaviour
{
	public void OnVideoFinished()
	{
		this.Rewards++;
		base.gameObject.SetActive(false);
	}

	public int Rewards;
}
