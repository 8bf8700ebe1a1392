/*
 * Runs one stage: it shows an optional dialog, then a tip and StartAction, and counts matching
 * events; when the count reaches zero it hides the tip, raises OnAllEventsOccurred and asks its
 * quest for the next stage.
 */
using System;
using UnityEngine;

public class QuestStage
{
	public QuestStage(StageData data, QuestBase quest)
	{
		this._data = data;
		this._quest = quest;
		this._eventsLeft = this._data.EventsCount;
	}

	public int Id
	{
		get
		{
			return this._data.Id;
		}
	}

	public void Begin()
	{
		if (AnalyticManager.Instance)
		{
			AnalyticManager.Instance.StageBegin(this._quest.Id, this.Id);
		}
		// A shown dialog holds back the tip and StartAction until QuestBase.OnDialogEnded calls
		// ShowDialog(false).
		if (this.ShowDialog(true))
		{
			return;
		}
		this.ShowTip(true);
		if (this.StartAction != null)
		{
			this.StartAction();
		}
	}

	public bool ShowDialog(bool show = true)
	{
		if (show)
		{
			// Texts shorter than two characters mean there is none; any other text must name a
			// TextItems member, or Enum.Parse throws.
			if (this._data.DialogText.Length < 2)
			{
				return false;
			}
			UIManager.Instance.ShowQuestDialog((LocalizationManager.TextItems)Enum.Parse(typeof(LocalizationManager.TextItems), this._data.DialogText));
		}
		else
		{
			this.ShowTip(true);
			if (this.StartAction != null)
			{
				this.StartAction();
			}
		}
		return true;
	}

	private void ShowTip(bool show = true)
	{
		if (show)
		{
			if (this._data.TipText.Length < 2)
			{
				return;
			}
			UIManager.Instance.ShowTip((LocalizationManager.TextItems)Enum.Parse(typeof(LocalizationManager.TextItems), this._data.TipText), -1f);
			UIManager.Instance.ShowQuestLighter(this._quest.Id, this.Id, true);
			return;
		}
		UIManager.Instance.HideTip();
		UIManager.Instance.ShowQuestLighter(this._quest.Id, this.Id, false);
	}

	public void OnEventOccurred(string eventType)
	{
		// Once the count is zero, further events are ignored, so a late event cannot advance the
		// quest twice. With EventsCount 2, the second matching event triggers the advance.
		if (this._eventsLeft <= 0)
		{
			return;
		}
		if (eventType == this._data.EventType)
		{
			this._eventsLeft--;
		}
		if (this._eventsLeft <= 0)
		{
			this.ShowTip(false);
			if (this.OnAllEventsOccurred != null)
			{
				this.OnAllEventsOccurred();
			}
			this._quest.NextStage();
		}
	}

	public void OnQuestFailed()
	{
		this.ShowTip(false);
	}

	private StageData _data;

	private QuestBase _quest;

	public Action StartAction;

	public Action OnAllEventsOccurred;

	private int _eventsLeft;

	private int _altEventsLeft;
}
