using UnityEngine;

/// <summary>
/// One selectable answer of a world event with its cost, reward and text.
/// </summary>
[System.Serializable]
public class WorldEventChoice
{
    public string Text;
    public TownResources Cost;
    public TownResources Reward;
    public int ItemQuality;
    public int Fame;
    public int Karma;
    public string Response;
}
