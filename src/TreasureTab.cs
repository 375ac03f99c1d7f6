/*
 * Sells treasure hunts from a tab of the tabbed dialog, with one button per entry in Costs that
 * stays enabled while gold covers it. Buying deducts the cost and rolls a quality that grows with
 * the button's position. It then builds a multi-stage quest through CreateTreasureHunt and closes
 * the parent dialog. Start reads the world object from the parent TabbedWorldUI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TreasureTab : BuildingTab
{
	InteractiveWorldObject m_worldObject;
    WorldObjectType m_type;
    List<ButtonInfo> m_buttons;

    public QuestType TreasureHuntQuest;
    public QuestType GoToQuest;
	public string Description;
    public int[] Costs;

    void Start()
    {
        TabbedWorldUI ui = transform.parent.GetComponent<TabbedWorldUI>();
		m_worldObject = ui.WorldObject;

        // Create buttons
        m_buttons = new List<ButtonInfo>();
        foreach (int cost in Costs)
        {
            // Buttons line up with Costs by index, and OnGUI relies on this to charge the right
            // price.
            m_buttons.Add(GameUI.CreateButtonInfo(cost.ToString(), string.Empty));
        }
    }

	void OnGUI()
	{
		GameUI.Setup();

		GameUI.BeginGroup(TabRegion);
		GUI.TextArea(new Rect(GameUI.ButtonSpacing, GameUI.ButtonSpacing, TabRegion.width - GameUI.ButtonSpacing * 2, TabRegion.height - GameUI.ButtonSpacing * 2 - GameUI.ButtonHeight), Description);

        float w = m_buttons.Count * (GameUI.ButtonWidth + GameUI.ButtonSpacing);
        float x = (TabRegion.width - w) * 0.5f;
        for (int i = 0; i < m_buttons.Count; ++i)
        {
            float y = TabRegion.height - GameUI.ButtonHeight - GameUI.ButtonSpacing;
            GameUI.ButtonOptions options = (Game.World.Resources.Gold >= Costs[i]) ? GameUI.ButtonOptions.None : GameUI.ButtonOptions.Disabled;
            if (GameUI.Button(x, y, m_buttons[i], options))
            {
                Game.World.Resources.Gold -= Costs[i];
                int quality = i + 1;
                quality = quality * quality;
                // Integer Range excludes its upper bound. Button 3 gives 3 * 3 = 9 and a roll of 1
                // to 8, while button 1 gives Range(1, 1), which returns 1.
                quality = UnityEngine.Random.Range(1, quality);
                CreateTreasureHunt(m_worldObject.Position, quality);
                transform.parent.GetComponent<TabbedWorldUI>().CloseUI();
            }
            x += GameUI.ButtonWidth + GameUI.ButtonSpacing;
        }
		GameUI.EndGroup();
	}

    public void CreateTreasureHunt(Point startPos, int quality)
    {
        Quest quest = QuestType.CreateQuest(TreasureHuntQuest, m_worldObject.Position, m_worldObject.Position);
        MultiStageQuest treasureQuest = quest as MultiStageQuest;

        // Quality 3 gives 7 stages and a wander distance of 4 plus 3 to 8, that is 7 to 12.
        int numStages = 1 + quality * 2;
        int wanderDistance = 4 + UnityEngine.Random.Range(quality, 3 * quality);
        Point lastPos = startPos;
        for (int i = 0; i < numStages; ++i)
        {
            // Create a new random spot near the last stage
            Point newPos = Game.World.FindEmptyTile(lastPos, wanderDistance, i + 1 < numStages);
            Quest stage = QuestType.CreateQuest(GoToQuest, startPos, newPos);
            lastPos = newPos;
            treasureQuest.Stages.Add(stage);
        }

        // Ask questmanager for this quest
        QuestManager.CreateQuest(treasureQuest);
    }
}
