/// <summary>
/// A world object the party can enter and deal with.
/// </summary>
public class InteractiveWorldObject : WorldObject
{
}
