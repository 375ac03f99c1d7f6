/*
 * Phase quest types and whether one finished phase is enough to complete the quest.
 */
using UnityEngine;

[System.Serializable]
public class MultiPhaseQuestType : QuestType
{
    public bool CompleteAny = false;
    public QuestType[] Phases;
}
