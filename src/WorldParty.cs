/// <summary>
/// The player's party on the world map.
/// </summary>
public class WorldParty : WorldObject
{
    public Party Party;
}
