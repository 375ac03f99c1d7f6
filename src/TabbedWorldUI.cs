/*
 * Hosts several tab components under one dialog and shows one at a time. Start clones each
 * TabTypes prefab as a disabled child of this object and selects the first. Every switch goes
 * through the CurrentTabIndex setter, which disables the old tab and enables the new one. OnGUI
 * draws the tab buttons, an Ok button and an optional callback, and any of these can close the
 * dialog through CloseUI, which runs OnDone before destroying it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class TabbedWorldUI : MonoBehaviour
{
	public Action OnDone;
    public Func<bool> OnGuiCallback;

    public Party InteractingParty;
    public InteractiveWorldObject WorldObject;
    public WorldObjectType WorldObjectType;
	
	public List<BuildingTab> TabTypes;

    public List<BuildingTab> Tabs { get; set; }

    /// <summary>
    /// -1 means no tab is selected yet, so on the first assignment the setter has nothing to
    /// disable.
    /// </summary>
    private int m_currentTab = -1;
    public int CurrentTabIndex
    {
        get
        {
            return m_currentTab;
        }
        set
        {
            if (m_currentTab != -1)
            {
                Tabs[m_currentTab].enabled = false;
            }
            m_currentTab = value;
            Tabs[m_currentTab].enabled = true;
        }
    }
    public BuildingTab CurrentTab
    {
        get
        {
            return (m_currentTab == -1) ? null : Tabs[m_currentTab];
        }
        set
        {
            CurrentTabIndex = Tabs.IndexOf(value);
        }
    }

    void Start()
    {
        Tabs = new List<BuildingTab>();

        // Instantiate and hide tabs
        foreach (BuildingTab tab in TabTypes)
		{
			BuildingTab newTab = Instantiate(tab);
			newTab.enabled = false;
			newTab.transform.parent = transform;
            Tabs.Add(newTab);
		}
        
        // TabTypes needs at least one entry, because index 0 is enabled here.
        CurrentTabIndex = 0;
    }

    public void CloseUI()
    {
		if (OnDone != null)
		{
			OnDone.Invoke();
		}
		Destroy(gameObject);
    }

    void OnGUI()
    {
        GameUI.Setup();

        if (Tabs.Count > 1)
        {
            float x = GameUI.ButtonSpacing;
            float y = GameUI.ButtonSpacing;
            foreach (var tab in Tabs)
            {
                if (GameUI.Button(x, y, tab.Name, CurrentTab != tab))
                {
                    CurrentTab = tab;
                    // Returning right after a switch skips the Ok button and the callback for this
                    // frame.
                    return;
                }
                y += GameUI.ButtonHeight + GameUI.ButtonSpacing;
            }
        }

		// Back
        if (GameUI.Button(320 - GameUI.ButtonWidth - GameUI.ButtonSpacing, 240 - GameUI.ButtonHeight - GameUI.ButtonSpacing, GameUI.IconTypes.Ok))
        {
			CloseUI();
        }
            
        if (OnGuiCallback != null && OnGuiCallback())
        {
            // Close ourselves if the OnGui returns true
            CloseUI();
        }
    }
}
