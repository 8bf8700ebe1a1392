/*
 * Tracks the quest in progress: markers set CurrentQuest on entry. Ending a quest logs the result,
 * takes the mayor off the mission and clears CurrentQuest. Both log calls read CurrentQuest.Id, so
 * they need a current quest.
 */
using System;
using UnityEngine;

public class QuestManager : MonoBehaviour
{
	private void Awake()
	{
		QuestManager.Instance = this;
	}

	public void OnQuestStart()
	{
		Debug.Log("Quest " + this.CurrentQuest.Id + " started");
	}

	public void OnQuestEnded(bool win)
	{
		Debug.Log("Quest " + this.CurrentQuest.Id + (win ? " won" : " failed"));
		Mayor.Instance.OnMission(false);
		this.CurrentQuest = null;
	}

	public static QuestManager Instance;

	public GameObject QuestStartMarkerPref;

	public QuestBase CurrentQuest;
}
