/// <summary>
/// A place on the map that only quests lead to.
/// </summary>
public class QuestWorldObject : InteractiveWorldObject
{
}
