using UnityEngine;

/// <summary>
/// Moves its object over the dungeon grid one tile at a time and turns it by quarter turns.
/// </summary>
public class BlockMoveController : MonoBehaviour
{
    public Point Position;
    public GridDirection Facing;

    public void MoveTo(GridDirection direction)
    {
        switch (direction)
        {
        case GridDirection.North:
            --Position.Y;
            break;
        case GridDirection.East:
            ++Position.X;
            break;
        case GridDirection.South:
            ++Position.Y;
            break;
        case GridDirection.West:
            --Position.X;
            break;
        }
    }

    /// <summary>
    /// Positive turns are clockwise.
    /// </summary>
    public void Turn(int quarterTurns)
    {
        Facing = (GridDirection)((((int)Facing + quarterTurns) % 4 + 4) % 4);
    }
}
