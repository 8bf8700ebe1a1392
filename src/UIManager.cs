/*
 * Acts as the screen for quests: every call stores its text in Shown and logs it. CurrentTip holds
 * the tip on screen and is null when there is none. The quest-complete panel also ends the current
 * quest as won.
 */
using System;
using UnityEngine;

// Logs what the screen shows, texts by their key: the code holds no text table.
public class UIManager : MonoBehaviour
{
	private void Awake()
	{
		UIManager.Instance = this;
	}

	public void ShowQuestDialog(LocalizationManager.TextItems text)
	{
		this.Show("Dialog " + text);
	}

	public void ShowTip(LocalizationManager.TextItems text, float duration)
	{
		this.CurrentTip = text;
		this.Show("Tip " + text);
	}

	public void HideTip()
	{
		// Null here is how the tests tell that no tip is on screen.
		this.CurrentTip = null;
		this.Show("Tip hidden");
	}

	/// <summary>
	/// Bools print as True or False, so (1, 2, true) shows "Lighter 1/2 True".
	/// </summary>
	public void ShowQuestLighter(int questId, int stageId, bool show)
	{
		this.Show("Lighter " + questId + "/" + stageId + " " + show);
	}

	public void OnMissionFailed(EndType endType)
	{
		// The enum name is shown, so a failed mission shows "MissionFailed".
		this.Show(endType.ToString());
	}

	public void ShowQuestCompletePanel(QuestReward reward)
	{
		this.Show("Reward " + reward.Coins);
		// OnQuestEnded reads and then clears CurrentQuest, so the panel must be shown while a
		// quest is current.
		QuestManager.Instance.OnQuestEnded(true);
	}

	private void Show(string what)
	{
		this.Shown = what;
		Debug.Log("UI: " + what);
	}

	public static UIManager Instance;

	public LocalizationManager.TextItems? CurrentTip;

	public string Shown;
}
