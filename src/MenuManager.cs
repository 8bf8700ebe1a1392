/*
 * Stores loading progress as a fraction, 1 when done, and logs it as a rounded percentage: 0.456
 * logs "Loading 46%".
 */
using System;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	private void Awake()
	{
		MenuManager.Instance = this;
	}

	public void SetLoadingProgress(float progress)
	{
		this.LoadingProgress = progress;
		Debug.Log("Loading " + Math.Round(progress * 100f) + "%");
	}

	public static MenuManager Instance;

	public float LoadingProgress;
}
