/// <summary>
/// A mark on the world map.
/// </summary>
public class WorldNotification
{
    public Point Position;
}
