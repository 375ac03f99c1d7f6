/*
 * Runs several sub-quests side by side as one quest. The constructor builds one quest for each
 * phase type, and Begin, NextTurn, PartyMoved and CompleteMission pass on to each phase that has
 * not yet completed. After a move or a mission, CheckComplete counts the finished phases. It marks
 * the whole quest done when any phase or all phases have finished, as the type's CompleteAny flag
 * selects. Phases are saved after the base quest fields as a nested quest list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

public class MultiPhaseQuest : Quest
{
    public List<Quest> Phases;
    
    /// <summary>
    /// Used for XML loading; Phases stays null until ReadXml sets it.
    /// </summary>
    public MultiPhaseQuest()
    {
        
    }
    
    public MultiPhaseQuest(MultiPhaseQuestType type, Point start, Point end)
        : base(type, start, end)
    {
        Phases = new List<Quest>();
        foreach (QuestType phaseType in type.Phases)
        {
            Quest q = QuestType.CreateQuest(phaseType, start, end);
            Phases.Add(q);
        }
    }
    
    public override void Begin()
    {
        // All phases begin together, in list order, after the owners are signalled.
        SignalOwnersBegun();
        foreach(Quest q in Phases)
        {
            q.Begin();
        }
    }
    
    public override void NextTurn()
    {
        base.NextTurn();
        foreach(Quest q in Phases)
        {
            // Finished phases are skipped, so a timed one does not fail after it is done.
            if( !q.Completed)
            {
                q.NextTurn();
            }
        }
    }
    
    public override void PartyMoved(WorldParty wp, Point worldPoint)
    {
        foreach(Quest q in Phases)
        {
            // Finished phases are skipped so they do not tell their owners again.
            if( !q.Completed)
            {
                q.PartyMoved(wp, worldPoint);
            }
        }
        CheckComplete();
    }
    
    private void CheckComplete()
    {
        bool wasCompleted = Completed;
        int completed = 0;
        foreach(Quest q in Phases)
        {
            if (q.Completed)
            {
                ++completed;
            }
        }
        // Example: with three phases and two done, CompleteAny gives true, while the all-phases
        // rule gives false.
        if ((Type as MultiPhaseQuestType).CompleteAny)
        {
            Completed = completed > 0;
        }
        else
        {
            Completed = completed == Phases.Count;
        }
        if (Completed && !wasCompleted)
        {
            // Owners are told once, when the quest first completes.
            SignalOwnersComplete();
        }
    }
    
    public override bool CompleteMission(Point point)
    {
        foreach(Quest q in Phases)
        {
            if( !q.Completed)
            {
                q.CompleteMission(point);
            }
        }
        CheckComplete();
        // Reports the state of the whole quest, not whether this call finished a phase.
        return Completed;
    }
    
    #region Xml
    public override void ReadXml(System.Xml.XmlReader reader)
    {
        base.ReadXml(reader);
        // Phases are read right after the base fields, in the same order WriteXml writes them.
        SaveData.QuestList list = XmlReaderEx.Read<SaveData.QuestList>(reader);
        Phases = list.Quests;
    }
    
    public override void WriteXml(System.Xml.XmlWriter writer)
    {
        base.WriteXml(writer);
        SaveData.QuestList list = new SaveData.QuestList();
        list.Quests = Phases;
        XmlWriterEx.Write<SaveData.QuestList>(writer, list);
    }
    #endregion

}
