/*
 * Event data that picks a number of towns, optionally starting with the first town, plus town
 * outcomes for each choice.
 */
using UnityEngine;

[System.Serializable]
public class TownEventChoice
{
    public int Town;
    public int WinnerAlliance;
    public int LoserAlliance;
}

[System.Serializable]
public class TownWorldEventType : WorldEventType
{
	public bool UseMainTown;
    public int NumTowns;
    public TownEventChoice[] TownChoices;
}
