/*
 * Fills its tab with the description of the world object type held by the parent TabbedWorldUI,
 * which is read once in Start.
 */
using UnityEngine;

public class WorldInfoTab : BuildingTab
{
	WorldObjectType m_type;

    void Start()
    {
        TabbedWorldUI ui = transform.parent.GetComponent<TabbedWorldUI>();
        m_type = ui.WorldObjectType;
    }

    void OnGUI()
    {
        GameUI.Setup();

        GUI.TextArea(new Rect(TabRegion.x + GameUI.ButtonSpacing, TabRegion.y + GameUI.ButtonSpacing, TabRegion.width - GameUI.ButtonSpacing * 2, TabRegion.height - GameUI.ButtonSpacing * 2), m_type.Description);
    }
}
