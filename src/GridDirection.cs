/// <summary>
/// The grid's directions, clockwise.
/// </summary>
public enum GridDirection
{
    North,
    East,
    South,
    West,
}
