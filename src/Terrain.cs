using System.Collections.Generic;

/// <summary>
/// The world map's tiles.
/// </summary>
public class Terrain
{
    public readonly int Width;
    public readonly int Height;
    TerrainTypes[,] m_tiles;

    public Terrain(int width, int height)
    {
        Width = width;
        Height = height;
        m_tiles = new TerrainTypes[width, height];
    }

    public TerrainTypes this[Point p]
    {
        get
        {
            return m_tiles[p.X, p.Y];
        }
        set
        {
            m_tiles[p.X, p.Y] = value;
        }
    }

    /// <summary>
    /// The tiles one step north, east, south and west that lie inside the map.
    /// </summary>
    public List<Point> Neighbours(Point p)
    {
        List<Point> result = new List<Point>();
        foreach (Point n in new Point[] { new Point(p.X, p.Y - 1), new Point(p.X + 1, p.Y), new Point(p.X, p.Y + 1), new Point(p.X - 1, p.Y) })
        {
            if (n.X >= 0 && n.Y >= 0 && n.X < Width && n.Y < Height)
            {
                result.Add(n);
            }
        }
        return result;
    }
}
