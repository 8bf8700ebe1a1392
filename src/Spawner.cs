using System;
using UnityEngine;

public class Spawner : MonoBehaviour
{
	/// <summary>
	/// Spawns on every enable. A current quest must exist.
	/// </summary>
	private void OnEnable()
	{
		this.Spawn();
	}

	private void Spawn()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this._somethingToSpawn, base.transform.position, Quaternion.identity);
		QuestManager.Instance.CurrentQuest.AddTempStuff(gameObject);
	}

	[SerializeField]
	private GameObject _somethingToSpawn;
}
