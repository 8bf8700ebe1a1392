/*
 * Fails the quest when the player leaves its zone. Init links the quest and the player's transform
 * and shows the border. On exit of that transform, End(false) runs as a coroutine owned by the
 * quest; any other collider is ignored.
 */
using System;
using UnityEngine;

public class QuestZoneBorder : MonoBehaviour
{
	public void Init(QuestBase quest, Transform player)
	{
		this._quest = quest;
		this._player = player;
		base.gameObject.SetActive(true);
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.transform != this._player)
		{
			return;
		}
		this._quest.StartCoroutine(this._quest.End(false));
	}

	private QuestBase _quest;

	private Transform _player;
}
