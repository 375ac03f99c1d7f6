using System;
using UnityEngine;

/// <summary>
/// The party's profiles. In Target mode it asks for one member: clicking one that
/// CanPlayerSelect allows calls OnPlayerSelected, and Cancel calls OnSelectionCancel.
/// </summary>
public class PlayerHud : MonoBehaviour
{
    public PlayerHudMode Mode;
    public Party Party;
    public Action<Creature> OnPlayerSelected;
    public Func<Creature, bool> CanPlayerSelect;
    public Action OnSelectionCancel;

    void OnGUI()
    {
        if (Mode != PlayerHudMode.Target)
        {
            return;
        }
        GameUI.Setup();
        float x = GameUI.ProfilePadding;
        float y = 240 - GameUI.ProfileHeight - GameUI.ProfilePadding;
        foreach (Creature c in Party.Members)
        {
            if (GameUI.DrawProfile(c as Character, x, y, GameUI.ProfileButtonMode.Both, CanPlayerSelect(c)))
            {
                OnPlayerSelected(c);
                return;
            }
            x += GameUI.ProfileWidth + GameUI.ProfilePadding;
        }
        if (GameUI.Button(x, y, "Cancel", true))
        {
            OnSelectionCancel();
        }
    }
}
