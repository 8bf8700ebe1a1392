/*
 * Runs one quest as an ordered list of stages: AddStage builds them, Begin starts the first, each
 * stage calls NextStage when its events are done, and finishing the last stage leads to End. Scene
 * children named "Stage N" are switched on while their stage runs, and temporary objects
 * registered during the quest are destroyed when it ends. Init must supply the reward before a
 * winning End shows it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class QuestBase : MonoBehaviour
{
	public int CurrentStageId
	{
		get
		{
			return this.CurrentStage.Id;
		}
	}

	public Vector3 StartPosition
	{
		get
		{
			return this._markerPosition.position;
		}
	}

	public int Id
	{
		get
		{
			return this.QuestId;
		}
	}

	public void ShowQuestMarker()
	{
		// Only one marker exists at a time, and Begin destroys it.
		if (this._questMarkerObj)
		{
			return;
		}
		this._questMarkerObj = UnityEngine.Object.Instantiate(QuestManager.Instance.QuestStartMarkerPref);
		this._questMarkerObj.transform.position = this._markerPosition.position;
		this._questMarkerObj.GetComponent<QuestMarker>().LinkQuest(this);
	}

	public void Init(QuestReward reward)
	{
		this._reward = reward;
	}

	public void Begin()
	{
		// With no stages nothing starts and the marker stays in place.
		if (!this.Stages.Any())
		{
			return;
		}
		this.BeginStage(this.Stages[0]);
		this._questZoneBorder.Init(this, PlayerControl.Instance.transform);
		Mayor.Instance.OnMission(true);
		QuestManager.Instance.OnQuestStart();
		if (this._questMarkerObj)
		{
			UnityEngine.Object.Destroy(this._questMarkerObj);
		}
	}

	public void BeginStage(QuestStage stage)
	{
		this.ActivateStageObjects(stage.Id, true);
		this.CurrentStage = stage;
		this.CurrentStage.Begin();
	}

	private void ActivateStageObjects(int stageId, bool activate = true)
	{
		// Children are numbered from 1, so stage Id 0 maps to "Stage 1"; a missing child is
		// ignored.
		Transform stageObjects = base.transform.Find("Stage " + (stageId + 1));
		if (stageObjects)
		{
			stageObjects.gameObject.SetActive(activate);
		}
	}

	public virtual void AddStage(StageData stageData)
	{
		this.Stages.Add(new QuestStage(stageData, this));
	}

	public void OnDialogEnded()
	{
		if (this.CurrentStage != null)
		{
			this.CurrentStage.ShowDialog(false);
		}
	}

	public void OnEventOccurred(string eventType)
	{
		if (this.CurrentStage != null)
		{
			this.CurrentStage.OnEventOccurred(eventType);
		}
	}

	public void NextStage()
	{
		int stageIndex = this.Stages.IndexOf(this.CurrentStage);
		// Deactivation uses the list position, whereas BeginStage activates by the stage Id.
		this.ActivateStageObjects(stageIndex, false);
		// With three stages, finishing index 2 ends the quest as won; otherwise the stage at index
		// + 1 begins.
		if (stageIndex >= this.Stages.Count - 1)
		{
			base.StartCoroutine(this.End(true));
			return;
		}
		this.BeginStage(this.Stages[stageIndex + 1]);
	}

	public virtual IEnumerator End(bool win, GameObject warningObj = null)
	{
		// A loss shows the failure screen at once, and a win waits the same 2 seconds before its
		// panel.
		if (!win)
		{
			int stageIndex = this.Stages.IndexOf(this.CurrentStage);
			this.ActivateStageObjects(stageIndex, false);
			this.CurrentStage.OnQuestFailed();
			UIManager.Instance.OnMissionFailed(EndType.MissionFailed);
		}
		yield return new WaitForSeconds(2f);
		if (win)
		{
			UIManager.Instance.ShowQuestCompletePanel(this._reward);
		}
		else
		{
			QuestManager.Instance.OnQuestEnded(false);
		}
		// After the delay, both outcomes destroy the spawned objects and hide the zone border.
		this.ClearTempStuff();
		this._questZoneBorder.gameObject.SetActive(false);
		if (warningObj)
		{
			warningObj.SetActive(false);
		}
	}

	public void AddTempStuff(GameObject tempObj)
	{
		// Duplicates are ignored, so each object is destroyed only once.
		if (this._tempStuff.Contains(tempObj))
		{
			return;
		}
		this._tempStuff.Add(tempObj);
	}

	private void ClearTempStuff()
	{
		foreach (GameObject obj in this._tempStuff)
		{
			UnityEngine.Object.Destroy(obj);
		}
		this._tempStuff.Clear();
	}

	private GameObject _questMarkerObj;

	protected QuestStage CurrentStage;

	[SerializeField]
	private Transform _markerPosition;

	[SerializeField]
	private QuestZoneBorder _questZoneBorder;

	private QuestReward _reward;

	[SerializeField]
	protected int QuestId;

	protected List<QuestStage> Stages = new List<QuestStage>();

	[SerializeField]
	private List<GameObject> _tempStuff = new List<GameObject>();
}
