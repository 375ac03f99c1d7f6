/*
 * Keeps a persistent stack of open dialogs and pauses the current screen's input while any dialog
 * is open. ShowDialog disables the active mode's UI, or switches adventure turns to InteractUI,
 * then disables the top dialog and instantiates and pushes the new one. DestroyDialog, called from
 * UIDialog.OnDestroy, removes the dialog and re-enables the next one. When none remain, it
 * restores the mode's UI. CurrentDialog is the topmost dialog whose dialogEnabled flag is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public UIDialog GameMenu;
    public UIDialog QuestMenu;
    public List<UIDialog> Dialogs;
    public static UIDialog CurrentDialog
    {
        get 
        {
            if (Instance.Dialogs.Count() == 0)
            {
                return null;
            }
            // The search runs from the newest dialog down. It checks dialogEnabled, not the
            // component's enabled flag that ShowDialog and DestroyDialog toggle.
            for (int i = Instance.Dialogs.Count - 1; i >= 0; --i)
            {
                if (Instance.Dialogs[i].dialogEnabled)
                {
                    return Instance.Dialogs[i];
                }
            }
            return null;
        }
    }
    
    public static UIDialog ShowDialog(UIDialog dialogType)
    {
        if (Game.CurrentMode == GameMode.Adventure)
        {
            TurnManager ta = GameObject.Find("AdventureManager").GetComponent<TurnManager>();
            // A battle keeps its turn mode; only the other modes switch to InteractUI.
            if (ta.Mode != TurnManager.TurnModes.Battle)
            {
                ta.Mode = TurnManager.TurnModes.InteractUI;
            }
        }
        else if (Game.CurrentMode == GameMode.World)
        {
            WorldUI wu = GameObject.Find("WorldUI").GetComponent<WorldUI>();
            wu.enabled = false;
        }
        else if (Game.CurrentMode == GameMode.Town)
        {
            TownUI tu = GameObject.Find("TownUI").GetComponent<TownUI>();
            tu.enabled = false;
        }
        else if (Game.CurrentMode == GameMode.MainMenu)
        {
            MainMenu ma = GameObject.Find("Main Menu").GetComponent<MainMenu>();
            ma.enabled = false;
        }
        else
        {
            Debug.LogError("Dialog change in mode " + Game.CurrentMode);
        }
        // This is read before the new dialog is added, so it is the previous top dialog.
        UIDialog currentDialog = UIManager.CurrentDialog;
        if (null != currentDialog)
        {
            currentDialog.enabled = false;
        }
        
        UIDialog newDialog = Object.Instantiate(dialogType);
        newDialog.transform.parent = Instance.transform;
        newDialog.enabled = true;
        Instance.Dialogs.Add(newDialog);
        MessageLog.ClearMessages();
        return newDialog;
    }
	
	public static void DestroyDialog(UIDialog dialog)
	{
		// Removing a dialog that is not in the list changes nothing, and the fallback below still
		// runs.
		Instance.Dialogs.Remove(dialog);
		UIDialog newDialog = UIManager.CurrentDialog;
		if (null != newDialog)
		{
			newDialog.enabled = true;
		}
		else
		{
            // With no dialog left, each mode gets back the input that ShowDialog took away, and a
            // battle again keeps its turn mode.
            if (Game.CurrentMode == GameMode.Adventure)
            {
                TurnManager ta = GameObject.Find("AdventureManager").GetComponent<TurnManager>();
                if (ta.Mode != TurnManager.TurnModes.Battle)
                {
                    ta.Mode = TurnManager.TurnModes.Adventure;
                }
            }
            else if (Game.CurrentMode == GameMode.World)
            {
                WorldUI wu = GameObject.Find("WorldUI").GetComponent<WorldUI>();
                wu.enabled = true;
            }
            else if (Game.CurrentMode == GameMode.Town)
            {
                TownUI tu = GameObject.Find("TownUI").GetComponent<TownUI>();
                tu.enabled = true;
            }
            else if (Game.CurrentMode == GameMode.MainMenu)
            {
                MainMenu ma = GameObject.Find("Main Menu").GetComponent<MainMenu>();
                ma.enabled = true;
            }
            else
            {
                Debug.LogError("Dialog change in mode " + Game.CurrentMode);
            }
		}
	}
	
    // Init 
    void Awake()
    {
        // The first instance survives scene loads and owns Dialogs; any later copy destroys
        // itself.
        if (null == Instance)
        {
            Dialogs = new List<UIDialog>();
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
	
    void Start()
    {
    }
    void Update()
	{
	}

    void OnGUI()
    {
        // In town mode, world resources stay on screen while a dialog is open.
        if (null != UIManager.CurrentDialog && Game.CurrentMode == GameMode.Town)
        {
            GameUI.Setup();
            GameUI.ShowWorldResources();
        }
    }
	
	
    
}
