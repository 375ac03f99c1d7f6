using UnityEngine;

[System.Serializable]
public class QuestType : ScriptableObject
{
    public string Description;
    public string Info;
    /// <summary>
    /// When true, no mark on the map shows where to go.
    /// </summary>
    public bool HideLocation;
    public QuestGoal Goal;

    /// <summary>
    /// Makes the quest class that fits the type.
    /// </summary>
    public static Quest CreateQuest(QuestType type, Point start, Point end)
    {
        if (type is MultiStageQuestType)
        {
            return new MultiStageQuest(type as MultiStageQuestType, start, end);
        }
        if (type is MultiPhaseQuestType)
        {
            return new MultiPhaseQuest(type as MultiPhaseQuestType, start, end);
        }
        if (type is TimedQuestType)
        {
            return new TimedWorldQuest(type, start, end, (type as TimedQuestType).TimeLimit);
        }
        return new WorldQuest(type, start, end);
    }

    public static QuestType FindType(string name)
    {
        // Matches the asset name; returns null when none matches.
        return System.Array.Find(Resources.LoadAll("Quests", typeof(QuestType)), (o) => o.name == name) as QuestType;
    }
}
