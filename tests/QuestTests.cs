/*
 * Checks quest behaviour against the fresh scene that each test builds. It covers how quest text
 * fills in place names, how a goal picks the map mark and what ends the quest, timed failure,
 * multi-stage and multi-phase progress, and XML round trips of quests and portrait settings. Three
 * quest types are registered once as assets under "Quests/Test", so lookup by asset name and
 * reading back from XML resolve to these same instances. Most tests start quests through Begin and
 * then drive them with QuestManager's movement and turn calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using FaceBlender;
using UnityEngine;
using Xunit;

public class QuestTests : GameTest
{
    static readonly TimedQuestType s_timed = Asset(new TimedQuestType { name = "TestTimed", Goal = QuestGoal.GoTo, TimeLimit = 3, Description = "Reach {Dungeon} in {TimeLimit} turns", Info = "" });
    /// <summary>
    /// s_timed must be declared above this line, because static field initializers run in textual
    /// order and Stages would otherwise hold null.
    /// </summary>
    static readonly MultiStageQuestType s_stages = Asset(new MultiStageQuestType { name = "TestStages", Description = "From {Town}", Info = "", Stages = new QuestType[] { Scene.GoTo, s_timed } });
    static readonly MultiPhaseQuestType s_phases = Asset(new MultiPhaseQuestType { name = "TestPhases", CompleteAny = true, Description = "", Info = "", Phases = new QuestType[] { Scene.GoTo } });

    /// <summary>
    /// Registers the asset under the shared test path and returns the same object, so it can be
    /// used inline in a field initializer.
    /// </summary>
    static T Asset<T>(T asset) where T : Object
    {
        Host.AddAsset("Quests/Test", asset);
        return asset;
    }

    static Quest Begin(QuestType type)
    {
        // Town is the start and Mine the end; the tests below expect that registering the quest
        // with QuestManager adds its map mark to Game.World.Events.
        Quest q = QuestType.CreateQuest(type, Town, Mine);
        QuestManager.CreateQuest(q);
        return q;
    }

    [Fact]
    public void QuestTextNamesTheObjectsAtItsEnds()
    {
        QuestType type = new QuestType { Description = "From {Town} to {Dungeon}", Info = "{Town} to {Dungeon}" };
        Assert.Equal("From Ashford to Deep Mine", QuestType.CreateQuest(type, Town, Mine).Description);
        // The point (4,4) holds no named object, so the {Dungeon} placeholder stays as written.
        Assert.Equal("Ashford to {Dungeon}", QuestType.CreateQuest(type, Town, new Point(4, 4)).Info);
        Quest timed = QuestType.CreateQuest(s_timed, Town, Mine);
        // A TimedQuestType yields a TimedWorldQuest, and {TimeLimit} expands to its limit of 3.
        Assert.Equal("Reach Deep Mine in 3 turns", Assert.IsType<TimedWorldQuest>(timed).Description);
    }

    [Fact]
    public void WorldQuestMarksItsGoalAndCompletesOnArrival()
    {
        Quest q = Begin(Scene.GoTo);
        NotificationWorldEvent mark = Assert.IsType<NotificationWorldEvent>(Assert.Single(Game.World.Events));
        Assert.Equal(Mine, mark.Position);
        Assert.Equal(WorldNotificationType.Info, mark.Type);
        // Moving anywhere but the goal leaves the quest open. Arriving at Mine completes it,
        // removes its mark and logs the completion prefixed with the place name.
        QuestManager.PartyMoved(Scene.Party, new Point(4, 4));
        Assert.False(q.Completed);
        QuestManager.PartyMoved(Scene.Party, Mine);
        Assert.True(q.Completed);
        Assert.Empty(Game.World.Events);
        Assert.Contains(MessageLog.Messages, (m) => m.Key == "Deep Mine: Quest complete: Follow the map from Ashford");
    }

    [Fact]
    public void QuestGoalDecidesTheMarkAndWhatEndsTheQuest()
    {
        Quest back = Begin(Type(QuestGoal.ReturnTo));
        // A ReturnTo goal marks the start point Town, with a Reward mark instead of Info.
        Assert.Equal(WorldNotificationType.Reward, Assert.IsType<NotificationWorldEvent>(Assert.Single(Game.World.Events, (e) => e.Position == Town)).Type);
        // A hidden location adds no mark, so the event count stays at one.
        Begin(Type(QuestGoal.GoTo, true));
        Assert.Single(Game.World.Events);
        Quest task = Begin(Type(QuestGoal.GoAndDo));
        Quest none = Begin(Type(QuestGoal.None));
        // Arriving does not finish a GoAndDo quest; only CompleteMission at its end does, and it
        // returns true. A None goal accepts neither end.
        QuestManager.PartyMoved(Scene.Party, Mine);
        Assert.False(task.Completed);
        Assert.True(task.CompleteMission(Mine));
        Assert.False(none.CompleteMission(Mine) || none.CompleteMission(Town));
        QuestManager.PartyMoved(Scene.Party, Town);
        Assert.True(back.Completed);
    }

    [Fact]
    public void TimedQuestFailsWhenItsTurnsRunOut()
    {
        // With a limit of 3, two turns leave the quest running and the third fails it. A failed
        // quest counts as Completed and logs a red entry plus a place-prefixed one.
        Quest q = Begin(s_timed);
        Game.World.NextTurn();
        Game.World.NextTurn();
        Assert.False(q.Completed);
        Game.World.NextTurn();
        Assert.True(q.Completed);
        Assert.Contains(new KeyValuePair<string, Color>("Failed Quest: Reach Deep Mine in 3 turns", Color.red), MessageLog.Messages);
        Assert.Contains(MessageLog.Messages, (m) => m.Key == "Deep Mine: Quest failed: Reach Deep Mine in 3 turns");
        // A further turn leaves the limit at 0 rather than going negative.
        Game.World.NextTurn();
        Assert.Equal(0, ((TimedWorldQuest)q).TimeLimit);
    }

    [Fact]
    public void MultiStageQuestRunsItsStagesInTurn()
    {
        MultiStageQuest q = (MultiStageQuest)Begin(new MultiStageQuestType { Description = "Errand", Info = "", Stages = new QuestType[] { Type(QuestGoal.GoTo), Type(QuestGoal.ReturnTo) } });
        // Town is not the first stage's goal, so CurrentStage stays 0.
        QuestManager.PartyMoved(Scene.Party, Town);
        Assert.Equal(0, q.CurrentStage);
        QuestManager.PartyMoved(Scene.Party, Mine);
        Assert.Equal(1, q.CurrentStage);
        QuestManager.PartyMoved(Scene.Party, Town);
        Assert.True(q.Completed);
        // After completion, further moves and turns, whether made through the manager or directly,
        // add no completion entries; the total must still be exactly two.
        QuestManager.PartyMoved(Scene.Party, Town);
        QuestManager.NextTurn();
        q.NextTurn();
        q.PartyMoved(Scene.Party, Town);
        Assert.True(q.CompleteMission(Town));
        Assert.Equal(2, MessageLog.Messages.FindAll((m) => m.Key.EndsWith("Quest complete: Errand")).Count);
    }

    [Fact]
    public void MultiPhaseQuestNeedsAnyOrAllOfItsPhases()
    {
        // Runs the same scenario with CompleteAny true and then false.
        foreach (bool any in new bool[] { true, false })
        {
            // The scene is built once per test, so marks and log entries from the first pass are
            // cleared.
            Game.World.Events.Clear();
            MessageLog.Messages.Clear();
            Quest q = Begin(new MultiPhaseQuestType { CompleteAny = any, Description = "Phases", Info = "", Phases = new QuestType[] { Type(QuestGoal.GoTo), Type(QuestGoal.GoAndDo) } });
            Assert.Equal(2, Game.World.Events.Count);
            // The GoTo phase finishes at Mine. Under CompleteAny that alone ends the quest;
            // otherwise the GoAndDo phase keeps it open.
            QuestManager.PartyMoved(Scene.Party, Mine);
            QuestManager.PartyMoved(Scene.Party, Mine);
            Assert.Equal(any, q.Completed);
            Assert.True(q.CompleteMission(Mine));
            // Each phase and the whole quest tell the two owners once.
            Assert.Equal(6, MessageLog.Messages.FindAll((m) => m.Key.Contains("Quest complete")).Count);
        }
        // After three manager turns the wrapped timed phase has failed, which shows turns reach
        // phases.
        MultiPhaseQuest timed = (MultiPhaseQuest)Begin(new MultiPhaseQuestType { Description = "", Info = "", Phases = new QuestType[] { s_timed } });
        for (int turn = 0; turn < 3; turn++)
        {
            QuestManager.NextTurn();
        }
        Assert.True(timed.Phases[0].Completed);
    }

    /// <summary>
    /// Writes the value under a "Save" root followed by the int 7. Readers then check that reading
    /// the value stops exactly where the 7 begins.
    /// </summary>
    static string Save(object value)
    {
        StringBuilder xml = new StringBuilder();
        using (XmlWriter writer = XmlWriter.Create(xml))
        {
            writer.WriteStartElement("Save");
            XmlWriterEx.Write(writer, value, value.GetType());
            XmlWriterEx.Write(writer, 7);
            writer.WriteEndElement();
        }
        return xml.ToString();
    }

    [Fact]
    public void QuestsReadBackAsTheyWereWritten()
    {
        // Sets mid-progress state before writing, so the round trip has to carry CurrentStage,
        // completion and the remaining time.
        MultiStageQuest stages = (MultiStageQuest)QuestType.CreateQuest(s_stages, Town, Mine);
        stages.CurrentStage = 1;
        stages.Stages[0].Completed = true;
        ((TimedWorldQuest)stages.Stages[1]).TimeLimit = 2;
        string xml = Save(new SaveData.QuestList { Quests = { stages, QuestType.CreateQuest(s_phases, Town, Mine) } });

        SaveData.QuestList back;
        using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
        {
            reader.ReadStartElement("Save");
            back = XmlReaderEx.Read<SaveData.QuestList>(reader);
            Assert.Equal(7, XmlReaderEx.Read<int>(reader));
        }
        // Writing the read-back list again must give identical XML.
        Assert.Equal(xml, Save(back));
        MultiStageQuest read = Assert.IsType<MultiStageQuest>(back.Quests[0]);
        // Quest types come back as the registered asset instances, not as copies; stage 0 of
        // s_stages is Scene.GoTo, which yields a plain WorldQuest.
        Assert.Same(s_stages, read.Type);
        Assert.IsType<WorldQuest>(read.Stages[0]);
        Assert.Same(s_timed, Assert.IsType<TimedWorldQuest>(read.Stages[1]).Type);
        Assert.Same(Scene.GoTo, Assert.IsType<MultiPhaseQuest>(back.Quests[1]).Phases[0].Type);
    }

    [Fact]
    public void PortraitSettingsReadBackAsWritten()
    {
        PortraitSettings portrait = new PortraitSettings { Parts = new FaceParts { Race = "Elf", Sex = "Female", SkinType = "Pale", Class = "Mage",
            Parts = new List<FacePart> { new FacePart { Name = "Eyes", Variation = "2" }, new FacePart { Name = "Hair", Variation = "5" } },
            Colors = new Dictionary<string, string> { { "Hair", "Red" }, { "Eyes", "Green" } } } };
        XmlSerializer serializer = new XmlSerializer(typeof(PortraitSettings));
        StringWriter xml = new StringWriter();
        serializer.Serialize(xml, portrait);
        PortraitSettings back = (PortraitSettings)serializer.Deserialize(new StringReader(xml.ToString()));
        Assert.Equal(new string[] { "Elf", "Female", "Pale", "Mage" }, new string[] { back.Parts.Race, back.Parts.Sex, back.Parts.SkinType, back.Parts.Class });
        Assert.Equal("Hair5", back.Parts.Parts[1].Name + back.Parts.Parts[1].Variation);
        Assert.Equal(portrait.Parts.Colors, back.Parts.Colors);
        // Race is emptied, the object is written with XmlWriterEx inside Save, and it is read with
        // XmlSerializer, with the trailing 7 still following.
        portrait.Parts.Race = "";
        using (XmlReader reader = XmlReader.Create(new StringReader(Save(portrait))))
        {
            reader.ReadStartElement("Save");
            Assert.Equal("Female", ((PortraitSettings)serializer.Deserialize(reader)).Parts.Sex);
            Assert.Equal(7, XmlReaderEx.Read<int>(reader));
        }
    }

    [Fact]
    public void TypesAreFoundByAssetName()
    {
        // Each FindType resolves an asset name to its instance and returns null for an unknown
        // name.
        Assert.Same(s_timed, QuestType.FindType("TestTimed"));
        Assert.Same(Scene.Bandits, WorldEventType.FindType("Bandits"));
        Assert.Same(Scene.MonsterType, WorldObjectType.FindType("Monster"));
        Assert.Null(QuestType.FindType("Nothing"));
        Assert.Null(WorldEventType.FindType("Nothing"));
        Assert.Null(WorldObjectType.FindType("Nothing"));
    }
}
