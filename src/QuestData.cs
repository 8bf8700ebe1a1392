/*
 * Plain quest data: stage settings and the reward, both serializable, plus an end reason and the
 * text keys the UI logs by name. The text fields start empty, not null.
 */
using System;

[Serializable]
public class StageData
{
	public int Id;

	public int EventsCount;

	public string EventType = "";

	public string DialogText = "";

	public string TipText = "";
}

[Serializable]
public class QuestReward
{
	public int Coins;
}

public enum EndType
{
	MissionFailed
}

public class LocalizationManager
{
	public enum TextItems
	{
		QuestMayorDialog,
		QuestEnemiesTip
	}
}
