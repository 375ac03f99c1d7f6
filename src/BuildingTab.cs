using UnityEngine;

/// <summary>
/// One tab of a TabbedWorldUI, a child of that window; it draws in TabRegion while enabled.
/// </summary>
public class BuildingTab : MonoBehaviour
{
    public string Name;
    public Rect TabRegion;

    public Party InteractingParty
    {
        get
        {
            return transform.parent.GetComponent<TabbedWorldUI>().InteractingParty;
        }
    }
}
