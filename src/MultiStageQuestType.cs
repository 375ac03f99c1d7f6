/*
 * Stage quest types, listed in the order they run.
 */
using UnityEngine;

[System.Serializable]
public class MultiStageQuestType : QuestType
{
    public QuestType[] Stages;
}
