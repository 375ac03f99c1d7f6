/*
 * Drives the building and trainer windows of the fresh scene through frames and clicks, checking
 * tabs, closing, treasure-map purchases, skill training, and tooltip timing. Gold starts at 60,
 * and the assertions show prices of 200, 50 and 10 for treasure maps, 30 for Fireball and 20 for
 * Parry. Buttons are located by drawn text, so each Click also runs the frames that show its
 * result.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WindowTests : GameTest
{
    static Character Member(int i)
    {
        // Index 0 is drawn as Aldo and index 1 as Bea, judging by which member gains each skill.
        return (Character)Scene.Party.Party.Members[i];
    }

    [Fact]
    public void BuildingWindowSwitchesTabsAndClosesOnOk()
    {
        bool done = false;
        TabbedWorldUI ui = Object.Instantiate(Scene.Building);
        ui.OnDone = () => done = true;
        Frame();
        // Only the first tab starts enabled, and it draws the town description.
        Assert.Equal(new bool[] { true, false, false }, ui.Tabs.ConvertAll((t) => t.enabled));
        Assert.True(Shows("text [60,8 252x200] " + Scene.TownType.Description));
        Click("Treasure");
        Assert.Same(ui.Tabs[1], ui.CurrentTab);
        Assert.False(ui.Tabs[0].enabled);
        Click("Ok");
        Assert.True(done);
        // Unity's overloaded == reports destroyed objects as null, so Ok destroyed the window and
        // its tab.
        Assert.True(null == ui && null == ui.Tabs[1]);
    }

    [Fact]
    public void BuildingWindowWithOneTabHasNoTabButtonsAndItsCallbackCanCloseIt()
    {
        TabbedWorldUI ui = Object.Instantiate(Scene.Building);
        // Replaced before the first frame, so the window is drawn with a single tab and shows no
        // tab buttons.
        ui.TabTypes = new List<BuildingTab> { Scene.Building.TabTypes[0] };
        Frame();
        Assert.False(Shows("Info"));
        // A callback that returns true closes the window on the next frame.
        ui.OnGuiCallback = () => true;
        Frame();
        Assert.True(null == ui);
    }

    [Fact]
    public void TreasureHuntIsBoughtAndWalked()
    {
        Object.Instantiate(Scene.Building);
        Frame();
        Click("Treasure");
        // 200 exceeds the 60 gold, so its button is disabled and clicking it spends nothing.
        Assert.True(Shows("(disabled) 200"));
        Click("200");
        Assert.Equal(60, Gold);
        // Buying the 50 map leaves 10 gold and closes the building.
        Click("50");
        Assert.Equal(10, Gold);
        Assert.Null(GameObject.Find("Building"));
        MultiStageQuest hunt = Assert.IsType<MultiStageQuest>(Assert.Single(QuestManager.Quests));
        Assert.Same(Scene.TreasureHunt, hunt.Type);
        Assert.Contains(hunt.Stages.Count, new int[] { 3, 5, 7 });
        // Each stage is a GoTo to an empty land tile, and visiting each one in order completes the
        // hunt.
        foreach (Quest stage in hunt.Stages)
        {
            Assert.Same(Scene.GoTo, stage.Type);
            Assert.Equal(TerrainTypes.Land, Game.World.Terrain[stage.End]);
            Assert.Null(Game.World.FindObject(stage.End));
            QuestManager.PartyMoved(Scene.Party, stage.End);
        }
        Assert.True(hunt.Completed);
    }

    [Fact]
    public void CheapestTreasureMapAlwaysGivesThreeStagesAndTheLastHasNoNeighbours()
    {
        Object.Instantiate(Scene.Building);
        Frame();
        Click("Treasure");
        Click("10");
        MultiStageQuest hunt = (MultiStageQuest)Assert.Single(QuestManager.Quests);
        Assert.Equal(3, hunt.Stages.Count);
        // No neighbour of the final stage's tile holds an object.
        Assert.DoesNotContain(Game.World.Terrain.Neighbours(hunt.Stages[2].End), (p) => null != Game.World.FindObject(p));
    }

    [Fact]
    public void TrainerTabTeachesAChosenSkillToAPickedMember()
    {
        Member(1).Skills.Add(Scene.Fireball);
        Object.Instantiate(Scene.Building);
        Frame();
        Click("Trainer");
        Click("Fireball");
        Assert.True(Shows("Who will learn?"));
        // Bea already knows Fireball, so clicking her charges nothing; Aldo then learns it for 30.
        Click("Bea");
        Assert.Equal(60, Gold);
        Click("Aldo");
        Assert.Contains(Scene.Fireball, Member(0).Skills);
        Assert.Equal(30, Gold);
        Assert.False(Shows("Who will learn?"));
    }

    [Fact]
    public void TrainerTabOffersOnlyWhatThePartyCanPayAndLearnAndSortsByColumn()
    {
        Member(0).Skills.Add(Scene.Parry);
        Member(1).Skills.Add(Scene.Parry);
        // Both members already know Parry and 25 gold is below Fireball's 30, so neither choice
        // opens the learner picker.
        Game.World.Resources.Gold = 25;
        Object.Instantiate(Scene.Building);
        Frame();
        Click("Trainer");
        Click("Fireball");
        Click("Parry");
        Assert.False(Shows("Who will learn?"));
        Assert.True(Row("Fireball") < Row("Parry"));
        // Clicking Skill reverses the name order and a second click restores it; Cost orders Parry
        // (20) ahead of Fireball (30).
        Click("Skill");
        Assert.True(Row("Fireball") > Row("Parry"));
        Click("Skill");
        Assert.True(Row("Fireball") < Row("Parry"));
        Click("Cost");
        Assert.True(Row("Fireball") > Row("Parry"));
    }

    [Fact]
    public void TrainerWindowPicksTheLearnerThroughTheHud()
    {
        PlayerHud hud = Object.Instantiate(Scene.Trainer).GetComponent<PlayerHud>();
        Frame();
        // The box at 4,4 is drawn by the PlayerHud.
        Assert.True(Shows("box [4,4 32x32]"));
        Click("Parry");
        // Choosing a skill puts the HUD in Target mode, and Cancel returns it to Disable without
        // charging.
        Assert.Equal(PlayerHudMode.Target, hud.Mode);
        Click("Cancel");
        Assert.Equal(PlayerHudMode.Disable, hud.Mode);
        Assert.Equal(60, Gold);
        Click("Parry");
        Click("Bea");
        Assert.Equal(PlayerHudMode.Disable, hud.Mode);
        Assert.Equal(40, Gold);
        Assert.Contains(Scene.Parry, Member(1).Skills);
    }

    [Fact]
    public void TooltipShowsAfterTheDelayWhileHovered()
    {
        Object.Instantiate(Scene.Building);
        Frame();
        // Hovers the Ok button without clicking. No label appears after 0.4 seconds, but one does
        // by 0.6 seconds, and moving away clears the message.
        Host.SetMouse(300, 230, false);
        Frame();
        Host.Wait(0.4f);
        Frame();
        Assert.False(Shows("label"));
        Host.Wait(0.2f);
        Frame();
        Assert.True(Shows("label [308,228 12x12] Ok"));
        Host.SetMouse(100, 100, false);
        Frame();
        Assert.Equal(string.Empty, ToolTipUI.Instance.Message);
        ToolTipUI first = ToolTipUI.Instance;
        // A second ToolTipUI is destroyed on creation, and the first stays as Instance.
        ToolTipUI second = new GameObject("Second").AddComponent<ToolTipUI>();
        Assert.True(null == second);
        Assert.Same(first, ToolTipUI.Instance);
    }
}
