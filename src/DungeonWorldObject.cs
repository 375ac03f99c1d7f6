/// <summary>
/// An interactive world object adding nothing; Deep Mine is one.
/// </summary>
public class DungeonWorldObject : InteractiveWorldObject
{
}
