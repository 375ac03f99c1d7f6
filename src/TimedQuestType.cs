/*
 * Quest type data that adds a turn limit for timed quests.
 */
using UnityEngine;

[System.Serializable]
public class TimedQuestType : QuestType
{
	public int TimeLimit;
}
