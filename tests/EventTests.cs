/*
 * Runs world events from the test scene through their dialogs by clicking buttons and checking
 * what the GUI drew. It then checks the state each choice leaves: gold, crystal, fame, karma, town
 * alliances and spawned monsters. It also checks how UIManager stacks dialogs, disabling the
 * current mode's screen and any dialog beneath, and re-enabling them as each is destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests : GameTest
{
    [Fact]
    public void WorldEventChoiceIsPickedAndAppliedOnOk()
    {
        int applied = -1;
        WorldEventUI ui = (WorldEventUI)WorldEventType.CreateEvent(Scene.Festival);
        ui.OnChoiceApplied = (e, choice) => applied = choice;
        Frame();
        Assert.True(Shows("Harvest festival") && Shows("The villagers invite you to their feast."));
        // This choice must not be taken: its result text never shows.
        Click("Buy the whole harvest");
        Assert.False(Shows("You own the harvest."));
        Click("Pay for the feast");
        // The GUI stub writes each newline as " / ", so "/  /" is an empty line between the result
        // and "1 Crystal".
        Assert.True(Shows("text [20,28 280x80] The village cheers your name. /  / 1 Crystal"));
        // Gold still reads 60 after the pick and 40 after Ok, so the pick's effects wait for Ok;
        // OnChoiceApplied then reports choice 0.
        Assert.Equal(60, Gold);
        Click("Ok");
        Assert.Equal(new int[] { 40, 6, 50, 2, 0 }, new int[] { Gold, Game.World.Resources.Crystal, Game.Fame, Game.Karma, applied });
        // Assert.Null would miss this: a destroyed UnityEngine.Object is not a null reference, but
        // its == reports null.
        Assert.True(null == ui);
        Assert.True(GameObject.Find("WorldUI").GetComponent<WorldUI>().enabled);
    }

    [Fact]
    public void TownEventNamesItsTownsAndMovesTheirAlliances()
    {
        foreach (int choice in new int[] { 0, 1 })
        {
            // The scene is rebuilt for each choice, so the second run does not see the first's
            // alliance change.
            Scene.Build(false);
            TownWorldEventUI ui = (TownWorldEventUI)WorldEventType.CreateEvent(Scene.Bandits);
            // The first town in World.Towns is the main town; the second must be a capturable one.
            Assert.Same(Scene.MainTown, ui.Towns[0]);
            CapturableTown other = Assert.IsType<CapturableTown>(ui.Towns[1]);
            Frame();
            Assert.True(Shows(other.Name + " asks for help") && Shows("roads of " + other.Name + ", and its elders send to Ashford."));
            Click(choice == 0 ? "Send Ashford's guards to " + other.Name : "Keep the guards in Ashford");
            Assert.True(Shows(other.Name + (choice == 0 ? " will not forget it." : " is left to itself.")));
            Click("Ok");
            // Sending the guards gives 10, keeping them gives -5; Single requires exactly one
            // other capturable town, and it stays at 0.
            Assert.Equal(choice == 0 ? 10 : -5, other.Alliance);
            Assert.Equal(0, Game.World.Towns.OfType<CapturableTown>().Single((t) => t != other).Alliance);
        }
    }

    [Fact]
    public void MonsterHuntSpawnsMonstersOnFreeLandNearTheTown()
    {
        Game.Fame = 250;
        WorldEventType.CreateEvent(Scene.MonsterHunt);
        Frame();
        Click("Call for hunters");
        Click("Ok");
        List<MonsterWorldObject> monsters = Game.World.Objects.OfType<MonsterWorldObject>().ToList();
        // Three distinct positions, so no two monsters share a tile.
        Assert.Equal(3, monsters.Select((m) => m.Position).Distinct().Count());
        Assert.All(monsters, (m) =>
        {
            Assert.Same(Scene.MonsterType, m.Type);
            Assert.Equal(3, m.Level);
            Assert.Equal(TerrainTypes.Land, Game.World.Terrain[m.Position]);
            // Each monster lies 1 or 2 steps from the town by Manhattan distance, on land, and
            // alone on its tile.
            Assert.InRange(System.Math.Abs(m.Position.X - Town.X) + System.Math.Abs(m.Position.Y - Town.Y), 1, 2);
            Assert.Single(Game.World.Objects, (o) => o.Position == m.Position);
        });
    }

    [Fact]
    public void MonsterHuntSpawnsNoneForZeroAndNoMoreThanTheFreeTiles()
    {
        // Turns every tile of the 5 by 5 block to water except (4,2) and (2,4).
        for (int x = 0; x < 5; ++x)
        {
            for (int y = 0; y < 5; ++y)
            {
                if (!(x == 4 && y == 2) && !(x == 2 && y == 4))
                {
                    Game.World.Terrain[new Point(x, y)] = TerrainTypes.Water;
                }
            }
        }
        WorldEventType.CreateEvent(Scene.MonsterHunt);
        Frame();
        // Barring the gates closes the event with no Ok and spawns nothing.
        Click("Bar the gates");
        Assert.Empty(Game.World.Objects.OfType<MonsterWorldObject>());
        Assert.Null(UIManager.CurrentDialog);
        WorldEventType.CreateEvent(Scene.MonsterHunt);
        Frame();
        Click("Call for hunters");
        Click("Ok");
        // The hunt spawns no more monsters than there are free land tiles, here 2.
        Assert.Equal(2, Game.World.Objects.OfType<MonsterWorldObject>().Count());
    }

    [Fact]
    public void RecruitEventMakesHeroesAtLevelsSetByFame()
    {
        Game.Fame = 300;
        RecruitWorldEventUI ui = (RecruitWorldEventUI)WorldEventType.CreateEvent(Scene.Recruit);
        // At fame 300 the event offers 3 heroes, levels 3 to 5, each of a listed class.
        Assert.Equal(3, ui.Heroes.Count);
        Assert.All(ui.Heroes, (h) =>
        {
            Assert.InRange(h.Level, 3, 5);
            Assert.Contains(h.Class, Scene.Recruit.Classes);
        });
        RecruitWorldEventType weak = new RecruitWorldEventType { Dialog = Scene.Recruit.Dialog, NumHeroes = 4, LevelAdjustment = -9, LevelAdjustmentVariation = 2, Classes = Scene.Recruit.Classes };
        // A level adjustment of -9 still yields level 1 for every hero, so levels do not fall
        // below 1.
        Assert.All(((RecruitWorldEventUI)WorldEventType.CreateEvent(weak)).Heroes, (h) => Assert.Equal(1, h.Level));
    }

    [Fact]
    public void DialogsPauseTheScreenAndTheDialogBelow()
    {
        WorldUI screen = GameObject.Find("WorldUI").GetComponent<WorldUI>();
        MessageLog.AddMessage("old news", Color.white);
        UIDialog first = UIManager.ShowDialog(Scene.Festival.Dialog);
        Assert.False(screen.enabled);
        // Showing a dialog also empties the message log.
        Assert.Empty(MessageLog.Messages);
        UIDialog second = UIManager.ShowDialog(Scene.Festival.Dialog);
        Assert.False(first.enabled);
        Assert.Same(second, UIManager.CurrentDialog);
        Object.Destroy(second.gameObject);
        // Closing the top dialog re-enables the one below, while the screen stays off until the
        // last dialog closes.
        Assert.True(first.enabled);
        Assert.False(screen.enabled);
        Object.Destroy(first.gameObject);
        Assert.True(screen.enabled);
    }

    [Theory]
    [InlineData(GameMode.Town, "TownUI")]
    [InlineData(GameMode.MainMenu, "Main Menu")]
    public void DialogsPauseTheScreenOfEachMode(GameMode mode, string name)
    {
        Game.CurrentMode = mode;
        // Takes the first MonoBehaviour on the mode's screen object.
        Behaviour screen = GameObject.Find(name).GetComponent<MonoBehaviour>();
        UIDialog dialog = UIManager.ShowDialog(Scene.Festival.Dialog);
        Assert.False(screen.enabled);
        Object.Destroy(dialog.gameObject);
        Assert.True(screen.enabled);
    }
}
