/*
 * Drives a quest built by SceneTest through marker entry, stage order, winning, failing by leaving
 * the zone, spawning and the wings behaviour. Spawned objects are read from QuestBase's private
 * _tempStuff by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class QuestTests : SceneTest
{
	/// <summary>
	/// Transform.Find also returns inactive children, so this works while Stage 2 is hidden.
	/// </summary>
	private GameObject Stage2 => this.Quest.transform.Find("Stage 2").gameObject;
	private QuestZoneBorder Border => Object.FindObjectOfType<QuestZoneBorder>();
	/// <summary>
	/// The field name must match exactly, or GetField returns null and GetValue throws.
	/// </summary>
	private List<GameObject> Spawned => (List<GameObject>)typeof(QuestBase).GetField("_tempStuff", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.Quest);

	private void EnterMarker()
	{
		this.Quest.ShowQuestMarker();
		Program.Touch<QuestMarker>("OnTriggerEnter");
	}

	/// <summary>
	/// Completes stage 0 with one MayorTalk. Showing Stage 2 is expected to spawn at least one
	/// object, which is returned.
	/// </summary>
	private GameObject ReachLastStage()
	{
		this.EnterMarker();
		this.Quest.OnDialogEnded();
		this.Quest.OnEventOccurred("MayorTalk");
		return this.Spawned[0];
	}

	[Fact]
	public void EnteringTheOnlyMarkerBeginsTheQuest()
	{
		// The marker is shown twice on purpose: after one entry no active marker may remain.
		this.Quest.ShowQuestMarker();
		this.EnterMarker();
		Assert.Null(Object.FindObjectOfType<QuestMarker>());
		Assert.Same(this.Quest, QuestManager.Instance.CurrentQuest);
		Assert.NotNull(this.Border);
		Assert.True(Mayor.Instance.IsOnMission);
		Assert.True(this.Logged("Quest 1 started"));
	}

	[Fact]
	public void QuestWithoutStagesDoesNotBegin()
	{
		// A quest with no stages must not begin, so the mayor stays off the mission.
		new GameObject().AddComponent<QuestBase>().Begin();
		Assert.False(Mayor.Instance.IsOnMission);
	}

	[Fact]
	public void StagesRunInOrderAndCountOnlyMatchingEvents()
	{
		// An extra stage 2 with no event type makes stage 1 no longer the last.
		this.Quest.AddStage(new StageData { Id = 2, EventsCount = 1, DialogText = "QuestMayorDialog", TipText = "QuestEnemiesTip" });
		this.ReachLastStage();
		Assert.True(this.Stage2.activeSelf);
		Assert.NotNull(UIManager.Instance.CurrentTip);
		this.Quest.OnEventOccurred("EnemyKilled");
		this.Quest.OnEventOccurred("MayorTalk");
		// MayorTalk does not match stage 1, and one of its two EnemyKilled is not enough, so the
		// stage stays at 1.
		Assert.Equal(1, this.Quest.CurrentStageId);
		this.Quest.OnEventOccurred("EnemyKilled");
		Assert.Equal(2, this.Quest.CurrentStageId);
		Assert.False(this.Stage2.activeSelf);
		Assert.Null(UIManager.Instance.CurrentTip);
		// Stage 2 has a dialog, so its tip is expected only after the dialog ends.
		this.Quest.OnDialogEnded();
		Assert.NotNull(UIManager.Instance.CurrentTip);
		// Means quest 1, stage 2, in AnalyticManager's format.
		Assert.True(this.Logged("StageBegin 1 2"));
	}

	[Fact]
	public void WinShowsTheRewardTwoSecondsAfterTheLastStage()
	{
		GameObject spawned = this.ReachLastStage();
		this.Quest.OnEventOccurred("EnemyKilled");
		this.Quest.OnEventOccurred("EnemyKilled");
		// 1.75 s is seven frames, so the spawned object still exists. The eighth frame reaches 2 s
		// and brings the reward.
		Program.Play(1.75f);
		Assert.True(spawned);
		Engine.PlayFrame(0.25f);
		Assert.Equal("Reward 100", UIManager.Instance.Shown);
		Assert.Null(QuestManager.Instance.CurrentQuest);
		// The implicit bool turns false once the object is destroyed.
		Assert.False(spawned);
		// FindObjectOfType skips destroyed and inactive objects, so a removed border gives null.
		Assert.Null(this.Border);
	}

	[Fact]
	public void LeavingTheZoneFailsTheQuest()
	{
		this.ReachLastStage();
		// Failing hides the stage and the tip and shows MissionFailed at once. CurrentQuest is
		// expected to be cleared only after two seconds of frames.
		Program.Touch<QuestZoneBorder>("OnTriggerExit");
		Assert.False(this.Stage2.activeSelf);
		Assert.Null(UIManager.Instance.CurrentTip);
		Assert.Equal("MissionFailed", UIManager.Instance.Shown);
		Program.Play(2f);
		Assert.Null(QuestManager.Instance.CurrentQuest);
		Assert.False(Mayor.Instance.IsOnMission);
	}

	[Fact]
	public void SpawnerSpawnsAtItsPositionOnEveryEnable()
	{
		// The position is set before the stage is shown. Copies are expected at the spawner's
		// position, so the second one has z 3.
		this.Stage2.transform.position.z = 3f;
		this.ReachLastStage();
		// Turning the stage off and on is expected to spawn once more, giving two objects.
		this.Stage2.SetActive(false);
		this.Stage2.SetActive(true);
		Assert.Equal(2, this.Spawned.Count);
		Assert.Equal(3f, this.Spawned[1].transform.position.z);
	}

	[Fact]
	public void WingsHideWhenTheirStateExits()
	{
		GameObject wings = new GameObject();
		new WingsBehaviour().OnStateExit(wings.AddComponent<Animator>(), default, 0);
		Assert.False(wings.activeSelf);
	}
}
