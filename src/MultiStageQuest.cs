/*
 * Runs sub-quests one after another. Only the stage at CurrentStage begins, gets turns and sees
 * moves or missions, and finishing it begins the next stage. When CurrentStage moves past the last
 * index, the whole quest completes and its owners are told. CurrentStage is saved ahead of the
 * stage list, so a loaded quest resumes at the same stage.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

public class MultiStageQuest : Quest
{
    public int CurrentStage;
    public List<Quest> Stages;
    
    public MultiStageQuest()
    {
        
    }
    
    public MultiStageQuest(MultiStageQuestType type, Point start, Point end)
        : base(type, start, end)
    {
        Stages = new List<Quest>();
        foreach (QuestType stageType in type.Stages)
        {
            Quest q = QuestType.CreateQuest(stageType, start, end);
            Stages.Add(q);
        }
    }
    
    public override void Begin()
    {
        CurrentStage = 0;
        // Needs at least one stage, since it indexes the list directly.
        Stages[0].Begin();
        SignalOwnersBegun();
    }
    
    public override void NextTurn()
    {
        base.NextTurn();
        // Only the active stage receives turns; after the last stage there is none.
        if (CurrentStage < Stages.Count)
        {
            Stages[CurrentStage].NextTurn();
        }
    }
    
    void NextStage()
    {
        // Example: with three stages, finishing stage 2 moves CurrentStage to 3, which equals
        // Count, so the quest completes.
        CurrentStage++;
        if (CurrentStage < Stages.Count)
        {
            Stages[CurrentStage].Begin();
        }
        else
        {
            Completed = true;
            SignalOwnersComplete();
        }
    }
    
    public override void PartyMoved(WorldParty wp, Point worldPoint)
    {
        // CurrentStage equals Stages.Count once every stage is done, so there is no active stage
        // to pass the move to.
        if (CurrentStage == Stages.Count)
        {
            return;
        }
        Stages[CurrentStage].PartyMoved(wp, worldPoint);
        if (Stages[CurrentStage].Completed)
        {
            NextStage();
        }
    }
    
    public override bool CompleteMission(Point point)
    {
        // The bounds check runs first, so a finished quest never indexes past the end of the list.
        if (CurrentStage < Stages.Count && Stages[CurrentStage].CompleteMission(point))
        {
            NextStage();
        }
        return Completed;
    }
    
    #region Xml
    public override void ReadXml(System.Xml.XmlReader reader)
    {
        base.ReadXml(reader);
        CurrentStage = XmlReaderEx.Read<int>(reader);
        SaveData.QuestList list = XmlReaderEx.Read<SaveData.QuestList>(reader);
        Stages = list.Quests;
    }
    
    public override void WriteXml(System.Xml.XmlWriter writer)
    {
        base.WriteXml(writer);
        XmlWriterEx.Write<int>(writer, CurrentStage);
        SaveData.QuestList list = new SaveData.QuestList();
        list.Quests = Stages;
        XmlWriterEx.Write<SaveData.QuestList>(writer, list);
    }
    #endregion

}
