/*
 * A map marker that starts its linked quest. When the player's collider enters, the quest becomes
 * QuestManager's current one and Begin runs; any other collider is ignored. LinkQuest must come
 * first.
 */
using System;
using UnityEngine;

public class QuestMarker : MonoBehaviour
{
	public void LinkQuest(QuestBase quest)
	{
		this._quest = quest;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject != PlayerControl.Instance.gameObject)
		{
			return;
		}
		QuestManager.Instance.CurrentQuest = this._quest;
		this._quest.Begin();
	}

	private QuestBase _quest;
}
