/// <summary>
/// A monster roaming the world map.
/// </summary>
public class MonsterWorldObject : WorldObject
{
    public int Level;

    public MonsterWorldObject(WorldObjectType type, Point position)
        : base(type, position)
    {
    }
}
