/*
 * Each time this object is enabled it spawns its prefab here and hands the copy to the current
 * quest, which destroys it when the quest ends.
 */
using System;
using UnityEngine;

public class Spawner : MonoBehaviour
{
	private void OnEnable()
	{
		this.Spawn();
	}

	private void Spawn()
	{
		QuestManager.Instance.CurrentQuest.AddTempStuff(UnityEngine.Object.Instantiate(this._somethingToSpawn, base.transform.position, Quaternion.identity));
	}

	[SerializeField]
	private GameObject _somethingToSpawn;
}
