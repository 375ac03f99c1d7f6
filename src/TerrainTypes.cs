/// <summary>
/// Tile kinds; Land is 0, so a new Terrain starts all Land.
/// </summary>
public enum TerrainTypes
{
    Land,
    Water,
}
