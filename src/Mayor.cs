/*
 * Holds whether the mayor is on a mission. QuestManager clears the flag when a quest ends.
 */
using System;
using UnityEngine;

public class Mayor : MonoBehaviour
{
	private void Awake()
	{
		Mayor.Instance = this;
	}

	public void OnMission(bool onMission)
	{
		this.IsOnMission = onMission;
	}

	public static Mayor Instance;

	public bool IsOnMission;
}
