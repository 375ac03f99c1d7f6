/*
 * Builds the game's content in code. Static readonly fields make the skills, classes,
 * world-object, quest and event assets the first time the class is used, registering most of them
 * with Host under a folder path. Build then resets the shared game state and recreates the map,
 * towns, places, party, UI objects, and the building and trainer windows that Program instantiates
 * on command. Static fields initialise in textual order, so a field read by a later initialiser
 * must stay above it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the game's scenes and prefabs would hold, with their inspector values and assets, made of
/// the game's own classes. The assets go into Resources once; Build starts a fresh scene.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Asset returns the object it registers under the path, so one initialiser both stores and
    /// registers it.
    /// </summary>
    public static readonly WorldObjectType TownType = Asset("WorldObjects", new WorldObjectType { name = "Town", Description = "A walled market town. Its guilds sell maps to buried treasure and teach the arts of war." });
    public static readonly WorldObjectType MonsterType = Asset("WorldObjects", new WorldObjectType { name = "Monster", Description = "A beast of the wilds." });
    public static readonly Skill Fireball = new Skill { Name = "Fireball" };
    public static readonly Skill Parry = new Skill { Name = "Parry" };
    /// <summary>
    /// Fireball and Parry are declared above, so they are set when this list is built; their costs,
    /// 30 and 20, add to 50, under the 60 gold Build starts with.
    /// </summary>
    public static readonly WorldTrainerType TrainerType = Asset("WorldObjects", new WorldTrainerType
    {
        name = "Trainer", IconAnimations = new int[] { 0 }, InteractiveDescription = "\"Gold first, then the lesson.\"",
        Skills = new List<TrainerSkill> { new TrainerSkill { Skill = Fireball, Cost = 30 }, new TrainerSkill { Skill = Parry, Cost = 20 } },
    });
    /// <summary>
    /// Registered under "Quests", where QuestType.FindType finds it by name; as a plain QuestType,
    /// QuestType.CreateQuest makes a WorldQuest from it.
    /// </summary>
    public static readonly QuestType GoTo = Asset("Quests", new QuestType { name = "GoTo", Goal = QuestGoal.GoTo, Description = "Follow the map from {Town}", Info = "Go to the marked place." });
    /// <summary>
    /// Being a MultiStageQuestType, it makes CreateQuest build a MultiStageQuest; its own Stages
    /// array is empty here.
    /// </summary>
    public static readonly MultiStageQuestType TreasureHunt = Asset("Quests", new MultiStageQuestType { name = "TreasureHunt", Stages = new QuestType[0], Description = "Treasure hunt from {Town}", Info = "Here is your map." });
    public static readonly CharacterClass Fighter = new CharacterClass { name = "Fighter" };
    public static readonly CharacterClass Mage = new CharacterClass { name = "Mage" };
    /// <summary>
    /// Must stay above the event fields: EventDialog reads it while their initialisers run, and
    /// placed below them it would still be null.
    /// </summary>
    static readonly HeaderColumn[] s_choiceColumns = { new HeaderColumn { Name = "Choice" } };
    /// <summary>
    /// Against the starting 60 gold, the feast costs 20 and gives 50 fame, short of fame level 1 at
    /// 100 per level. The harvest costs 500 and would give 200 fame, level 2.
    /// </summary>
    public static readonly WorldEventType Festival = Asset("Events", new WorldEventType
    {
        name = "Festival", Dialog = EventDialog<WorldEventUI>(), Description = "Harvest festival", Details = "The villagers invite you to their feast.",
        Choices = new WorldEventChoice[]
        {
            new WorldEventChoice { Text = "Pay for the feast", Cost = new TownResources { Gold = 20 }, Reward = new TownResources { Crystal = 1 }, Fame = 50, Karma = 2, Response = "The village cheers your name." },
            new WorldEventChoice { Text = "Buy the whole harvest", Cost = new TownResources { Gold = 500 }, Fame = 200, Response = "You own the harvest." },
            new WorldEventChoice { Text = "Walk on", Response = string.Empty },
        },
    });
    /// <summary>
    /// Choices and TownChoices have two entries each, in the same order. The first has Town 1, the
    /// second Town 0, and both give +10 to the winner and -5 to the loser.
    /// </summary>
    public static readonly TownWorldEventType Bandits = Asset("Events", new TownWorldEventType
    {
        name = "Bandits", Dialog = EventDialog<TownWorldEventUI>(), NumTowns = 2, UseMainTown = true, Description = "{Town2} asks for help",
        Details = "Bandits raid the roads of {Town2}, and its elders send to {Town1}.",
        Choices = new WorldEventChoice[]
        {
            new WorldEventChoice { Text = "Send {Town}'s guards to {Town2}", Response = "{Town2} will not forget it." },
            new WorldEventChoice { Text = "Keep the guards in {Town1}", Response = "{Town2} is left to itself." },
        },
        TownChoices = new TownEventChoice[] { new TownEventChoice { Town = 1, WinnerAlliance = 10, LoserAlliance = -5 }, new TownEventChoice { Town = 0, WinnerAlliance = 10, LoserAlliance = -5 } },
    });
    /// <summary>
    /// NumMonstersSpawned has one count per choice: 3 for calling hunters, 0 for barring the gates.
    /// </summary>
    public static readonly MonsterHuntWorldEventType MonsterHunt = Asset("Events", new MonsterHuntWorldEventType
    {
        name = "MonsterHunt", Dialog = EventDialog<TownWorldEventUI>(), NumTowns = 1, UseMainTown = true, Description = "Monsters near {Town}",
        Details = "Beasts were seen on the roads.",
        Choices = new WorldEventChoice[]
        {
            new WorldEventChoice { Text = "Call for hunters", Fame = 20, Response = "The hunters find three beasts." },
            new WorldEventChoice { Text = "Bar the gates", Response = string.Empty },
        },
        TownChoices = new TownEventChoice[] { new TownEventChoice { Town = -1 }, new TownEventChoice { Town = -1 } },
        NumMonstersSpawned = new int[] { 3, 0 },
    });
    /// <summary>
    /// Fighter and Mage are declared above; Character.CreateRandomPlayer names each new hero after
    /// its class.
    /// </summary>
    public static readonly RecruitWorldEventType Recruit = Asset("Events", new RecruitWorldEventType
    {
        name = "Recruit", Dialog = EventDialog<RecruitWorldEventUI>(), Description = "Volunteers", Details = "Three heroes offer their swords.",
        Choices = new WorldEventChoice[] { new WorldEventChoice { Text = "Hear them out", Response = "They wait for you at the inn." } },
        NumHeroes = 3, LevelAdjustment = 0, LevelAdjustmentVariation = 1, Classes = new List<CharacterClass> { Fighter, Mage },
    });

    /// <summary>
    /// Set by Build. Program reads Party for the move command and instantiates Building and Trainer
    /// as prefabs.
    /// </summary>
    public static Town MainTown;
    public static WorldParty Party;
    public static TabbedWorldUI Building;
    public static TrainerUI Trainer;

    static T Asset<T>(string path, T asset) where T : Object
    {
        Host.AddAsset(path, asset);
        return asset;
    }

    /// <summary>
    /// Each event type gets its own dialog prefab named after T, with the same title, text and
    /// option rectangles in the 320 by 240 UI space and the shared Choice header.
    /// </summary>
    static UIDialog EventDialog<T>() where T : WorldEventUI
    {
        T dialog = Host.Prefab(typeof(T).Name).AddComponent<T>();
        dialog.TitleRect = new Rect(20, 8, 280, 16);
        dialog.TextRect = new Rect(20, 28, 280, 80);
        dialog.OptionsRect = new Rect(20, 112, 280, 120);
        dialog.OptionColumns = s_choiceColumns;
        return dialog;
    }

    /// <summary>
    /// Every tab gets the same TabRegion, and its Name is the prefab name, such as "Treasure".
    /// </summary>
    static T Tab<T>(string name) where T : BuildingTab
    {
        T tab = Host.Prefab(name).AddComponent<T>();
        tab.Name = name;
        tab.TabRegion = new Rect(56, 4, 260, 208);
        return tab;
    }

    /// <summary>
    /// Uses the current Game.World, so Build must create the world before its first Spawn.
    /// </summary>
    static T Spawn<T>(T obj, string name, int x, int y) where T : WorldObject
    {
        obj.Name = name;
        obj.Position = new Point(x, y);
        Game.World.SpawnObject(obj);
        return obj;
    }

    /// <summary>
    /// The world scene; the dungeon scene adds the player and the AdventureManager.
    /// </summary>
    public static void Build(bool dungeon)
    {
        // A rebuild starts from an empty quest list and log and zero fame and karma; the world and
        // its resources are replaced below.
        Host.ClearScene();
        QuestManager.Quests.Clear();
        MessageLog.ClearMessages();
        Game.Fame = 0;
        Game.Karma = 0;
        Game.CurrentMode = dungeon ? GameMode.Adventure : GameMode.World;

        // Sets the five tiles (5,3) through (5,7) to water; all other tiles keep Terrain's
        // default.
        Terrain terrain = new Terrain(12, 10);
        for (int y = 3; y < 8; ++y)
        {
            terrain[new Point(5, y)] = TerrainTypes.Water;
        }
        Game.World = new World(terrain);
        Game.World.Resources = new TownResources { Gold = 60, Crystal = 5 };
        // Ashford is a plain Town; Brindle and Cairn are CapturableTowns, so only they carry an
        // Alliance.
        MainTown = Spawn(new Town { Type = TownType }, "Ashford", 2, 2);
        Spawn(new CapturableTown { Type = TownType }, "Brindle", 9, 2);
        Spawn(new CapturableTown { Type = TownType }, "Cairn", 8, 8);
        Spawn(new DungeonWorldObject(), "Deep Mine", 2, 8);
        WorldObject trainerHall = Spawn(new InteractiveWorldObject { Type = TrainerType }, "Trainers' Hall", 3, 2);

        Party party = new Party();
        party.Members.Add(new Character { Name = "Aldo", Level = 2, Class = Fighter });
        party.Members.Add(new Character { Name = "Bea", Level = 2, Class = Mage });
        // The WorldParty starts on Ashford's tile, (2,2), and is held only in this field, never
        // passed to SpawnObject.
        Party = new WorldParty { Name = "Party", Position = MainTown.Position, Party = party };

        new GameObject("UIManager").AddComponent<UIManager>();
        ToolTipUI toolTip = new GameObject("ToolTipUI").AddComponent<ToolTipUI>();
        toolTip.TimeLimit = 0.5f;
        toolTip.Offset = new Vector2(8, 8);
        new GameObject("WorldUI").AddComponent<WorldUI>();
        new GameObject("TownUI").AddComponent<TownUI>();
        new GameObject("Main Menu").AddComponent<MainMenu>();

        TreasureTab treasure = Tab<TreasureTab>("Treasure");
        treasure.Description = "Maps to buried treasure. The dearer the map, the richer the hoard.";
        // Map prices; with 60 gold only the 10 and 50 maps are at or below the purse.
        treasure.Costs = new int[] { 10, 50, 200 };
        treasure.TreasureHuntQuest = TreasureHunt;
        treasure.GoToQuest = GoTo;
        TrainerTab trainer = Tab<TrainerTab>("Trainer");
        trainer.Description = "Learn from the guild's masters.";
        trainer.SkillColumns = new HeaderColumn[] { new HeaderColumn { Name = "Skill" }, new HeaderColumn { Name = "Cost" } };
        // A new list, so adding or removing entries on the tab leaves TrainerType.Skills
        // unchanged.
        trainer.Skills = new List<TrainerSkill>(TrainerType.Skills);
        trainer.DialogRect = new Rect(60, 8, 252, 44);
        trainer.InventoryRect = new Rect(60, 56, 252, 150);
        // The building window belongs to Ashford and deals with the plain Party inside the
        // WorldParty; its tabs are Info, Treasure and Trainer, in that order.
        Building = Host.Prefab("Building").AddComponent<TabbedWorldUI>();
        Building.WorldObject = MainTown;
        Building.WorldObjectType = TownType;
        Building.InteractingParty = party;
        Building.TabTypes = new List<BuildingTab> { Tab<WorldInfoTab>("Info"), treasure, trainer };

        GameObject trainerWindow = Host.Prefab("TrainerWindow");
        // PlayerHud and TrainerUI share the TrainerWindow object, and the HUD lists the same
        // Party.
        trainerWindow.AddComponent<PlayerHud>().Party = party;
        Trainer = trainerWindow.AddComponent<TrainerUI>();
        Trainer.WorldObject = trainerHall;
        Trainer.TrainerType = TrainerType;
        Trainer.WorldObjectTexture = new AnimatedTextureAtlas { Animations = new AnimatedTextureAtlas.Animation[] { new AnimatedTextureAtlas.Animation { Frames = new Rect[] { new Rect(0, 0, 16, 16) } } } };
        // The same header array as the guild's Trainer tab, not a copy.
        Trainer.SkillColumns = trainer.SkillColumns;
        Trainer.IconRect = new Rect(4, 4, 32, 32);
        Trainer.DialogRect = new Rect(40, 4, 276, 40);
        Trainer.InventoryRect = new Rect(4, 48, 312, 130);

        // The dungeon scene keeps everything above and adds only these two objects.
        if (dungeon)
        {
            new GameObject("AdventureManager").AddComponent<TurnManager>();
            // BlockMoveController is read right after PlayerController is added, so it must
            // already be on the object by then; the player starts at (1,1).
            new GameObject("Player").AddComponent<PlayerController>().GetComponent<BlockMoveController>().Position = new Point(1, 1);
        }
    }
}
