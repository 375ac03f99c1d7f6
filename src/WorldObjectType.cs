using UnityEngine;

[System.Serializable]
public class WorldObjectType : ScriptableObject
{
    public string Description;
    /// <summary>
    /// Indices into the object's AnimatedTextureAtlas; the first is its icon.
    /// </summary>
    public int[] IconAnimations;

    public static WorldObjectType FindType(string name)
    {
        // Matches the asset name; returns null when none matches.
        return System.Array.Find(Resources.LoadAll("WorldObjects", typeof(WorldObjectType)), (o) => o.name == name) as WorldObjectType;
    }
}
