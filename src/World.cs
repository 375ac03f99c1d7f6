using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world map: its terrain, the objects on it, the map marks, the turn and the party's
/// resources.
/// </summary>
public class World
{
    /// <summary>
    /// The first town is the main town.
    /// </summary>
    public List<Town> Towns = new List<Town>();
    public List<WorldObject> Objects = new List<WorldObject>();
    public Terrain Terrain;
    public int Turn;
    public List<WorldNotification> Events = new List<WorldNotification>();
    public TownResources Resources;

    public World(Terrain terrain)
    {
        Terrain = terrain;
    }

    public WorldObject FindObject(Point position)
    {
        return Objects.Find((o) => o.Position == position);
    }

    /// <summary>
    /// Places an object on the map; a town also joins the towns.
    /// </summary>
    public void SpawnObject(WorldObject obj)
    {
        Objects.Add(obj);
        if (obj is Town)
        {
            Towns.Add(obj as Town);
        }
    }

    /// <summary>
    /// Ends the turn; the quests get theirs.
    /// </summary>
    public void NextTurn()
    {
        ++Turn;
        QuestManager.NextTurn();
    }

    /// <summary>
    /// A free land tile as near as can be to distance steps from the point; the point itself if
    /// there is none. A tile the party only passes through may lie beside other objects; any
    /// other must have none next to it.
    /// </summary>
    public Point FindEmptyTile(Point near, int distance, bool passThrough)
    {
        List<Point> best = new List<Point>();
        int bestGap = int.MaxValue;
        for (int x = 0; x < Terrain.Width; ++x)
        {
            for (int y = 0; y < Terrain.Height; ++y)
            {
                Point p = new Point(x, y);
                if (Terrain[p] == TerrainTypes.Water || null != FindObject(p)
                    || (!passThrough && Terrain.Neighbours(p).Exists((n) => null != FindObject(n))))
                {
                    continue;
                }
                int gap = System.Math.Abs(System.Math.Abs(p.X - near.X) + System.Math.Abs(p.Y - near.Y) - distance);
                if (gap < bestGap)
                {
                    best.Clear();
                    bestGap = gap;
                }
                if (gap == bestGap)
                {
                    best.Add(p);
                }
            }
        }
        return best.Count > 0 ? RandomEx.FromArray(best) : near;
    }
}
