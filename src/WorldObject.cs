using UnityEngine;

/// <summary>
/// Something that stands on the world map; it is told of the quests that start or end at it.
/// </summary>
public class WorldObject
{
    public string Name;
    public Point Position;
    public WorldObjectType Type;

    public WorldObject()
    {
    }

    public WorldObject(WorldObjectType type, Point position)
    {
        Type = type;
        Position = position;
        Name = type.name;
    }

    public virtual void QuestBegun(Quest quest)
    {
        MessageLog.AddMessage(Name + ": " + quest.Info, Color.white);
    }

    public virtual void QuestComplete(Quest quest)
    {
        MessageLog.AddMessage(Name + ": Quest complete: " + quest.Description, Color.white);
    }

    public virtual void QuestFailed(Quest quest)
    {
        MessageLog.AddMessage(Name + ": Quest failed: " + quest.Description, Color.white);
    }
}
