/// <summary>
/// A map mark that tells of a quest: where to go, or where a reward waits.
/// </summary>
public class NotificationWorldEvent : WorldNotification
{
    public WorldNotificationType Type;

    public NotificationWorldEvent(Point position, WorldNotificationType type)
    {
        Position = position;
        Type = type;
    }
}
