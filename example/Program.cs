// The start: builds the scene, plays frames and delivers the player's touches.
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Waits in 0.25 s frames, because time moves only through Engine.PlayFrame. It then calls each
	/// ad once and plays the quest twice: the first try fails by leaving the zone and the second is
	/// won.
	/// </summary>
	public static void Main()
	{
		QuestBase quest = Program.BuildScene();
		while (!AdsManager.Instance.AdsReady)
		{
			Engine.PlayFrame(0.25f);
		}
		// The tests expect a later AdsManager to destroy itself, so this logs False and Instance
		// keeps the first one.
		Debug.Log("Second AdsManager stays: " + (bool)new GameObject().AddComponent<AdsManager>());
		AdsManager.Instance.ShowRewardedVideo(new GameObject().AddComponent<RewardedAdPanelScript>());
		AdsManager.Instance.ShowInterstitial();
		AdsManager.Instance.ShowBanner(true);
		AdsManager.Instance.ShowBanner(false);
		// First try: entering the marker begins the quest and leaving the zone fails it. Two
		// seconds of frames let the ending finish, which the tests expect to clear CurrentQuest.
		quest.ShowQuestMarker();
		Program.Touch<QuestMarker>("OnTriggerEnter");
		Program.Touch<QuestZoneBorder>("OnTriggerExit");
		Program.Play(2f);
		// Second try: the marker is shown again and the dialog ends. One MayorTalk completes stage
		// 0 and two EnemyKilled complete stage 1, then two seconds of frames bring the reward.
		quest.ShowQuestMarker();
		Program.Touch<QuestMarker>("OnTriggerEnter");
		quest.OnDialogEnded();
		quest.OnEventOccurred("MayorTalk");
		quest.OnEventOccurred("EnemyKilled");
		quest.OnEventOccurred("EnemyKilled");
		Program.Play(2f);
		GameObject wings = new GameObject();
		// The state info and layer are defaults. The tests expect the animator's object to be
		// hidden, so this logs False.
		new WingsBehaviour().OnStateExit(wings.AddComponent<Animator>(), default, 0);
		Debug.Log("Wings shown: " + wings.activeSelf);
	}

	/// <summary>
	/// Each manager's Awake stores it in a static Instance field during AddComponent, so the
	/// managers exist before the player, the ads and the quest are made.
	/// </summary>
	public static QuestBase BuildScene()
	{
		GameObject managers = new GameObject();
		managers.AddComponent<MenuManager>();
		managers.AddComponent<AnalyticManager>();
		managers.AddComponent<UIManager>();
		// The marker prefab is kept inactive, so Touch, which finds only active objects, reaches
		// the shown copy and never the prefab.
		managers.AddComponent<QuestManager>().QuestStartMarkerPref = Program.Hidden().AddComponent<QuestMarker>().gameObject;
		// The player's Collider is what Touch passes to the object it touches.
		new GameObject().AddComponent<PlayerControl>().gameObject.AddComponent<Collider>();
		new GameObject().AddComponent<Mayor>();
		AdsManager ads = new GameObject().AddComponent<AdsManager>();
		// The tests change UnityId after BuildScene and the change still takes effect, so these
		// keys are read on a later frame, not in Awake.
		ads.AppKey = "app-key";
		ads.UnityId = "1234567";
		QuestBase quest = new GameObject().AddComponent<QuestBase>();
		// The tests find this hidden child holding the Spawner by the name Stage 2.
		GameObject stage2 = Program.Hidden("Stage 2");
		stage2.transform.parent = quest.transform;
		Program.Set(stage2.AddComponent<Spawner>(), "_somethingToSpawn", Program.Hidden());
		Program.Set(quest, "_markerPosition", new GameObject().transform);
		Program.Set(quest, "_questZoneBorder", Program.Hidden().AddComponent<QuestZoneBorder>());
		Program.Set(quest, "QuestId", 1);
		// Stage 0 ends after one MayorTalk and stage 1 after two EnemyKilled, as EventsCount
		// gives.
		quest.AddStage(new StageData { Id = 0, EventsCount = 1, EventType = "MayorTalk", DialogText = "QuestMayorDialog" });
		quest.AddStage(new StageData { Id = 1, EventsCount = 2, EventType = "EnemyKilled", TipText = "QuestEnemiesTip" });
		// The tests expect a win to show these 100 coins.
		quest.Init(new QuestReward { Coins = 100 });
		return quest;
	}

	/// <summary>
	/// 0.25 is exact in binary floating point, so Play(2f) plays exactly 8 frames. A length that is
	/// not a multiple of 0.25 rounds up to the next whole frame.
	/// </summary>
	public static void Play(float seconds)
	{
		for (float played = 0f; played < seconds; played += 0.25f)
		{
			Engine.PlayFrame(0.25f);
		}
	}

	// The player touches the first T.
	public static void Touch<T>(string message) where T : Component
	{
		// Finds the first active, undestroyed T and calls the method on every component of its
		// object, private ones included, passing the player's Collider. With no such T it throws
		// NullReferenceException.
		Object.FindObjectOfType<T>().gameObject.SendMessage(message, PlayerControl.Instance.gameObject.GetComponent<Collider>());
	}

	// A prefab, or a part that shows later.
	private static GameObject Hidden(string name = "GameObject")
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	private static void Set(object target, string field, object value)
	{
		// Only non-public instance fields are found. A misspelt name makes GetField return null,
		// so SetValue throws NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
