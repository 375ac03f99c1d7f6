/// <summary>
/// A tile position on the world map.
/// </summary>
[System.Serializable]
public struct Point
{
    public int X;
    public int Y;

    public Point(int x, int y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// Compares both coordinates; Equals and GetHashCode follow it, so equal points hash alike.
    /// </summary>
    public static bool operator ==(Point a, Point b)
    {
        return a.X == b.X && a.Y == b.Y;
    }

    public static bool operator !=(Point a, Point b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return obj is Point && (Point)obj == this;
    }

    public override int GetHashCode()
    {
        // For example, (2, 3) hashes to 2 * 7919 + 3 = 15841.
        return X * 7919 + Y;
    }

    public override string ToString()
    {
        return "(" + X + ", " + Y + ")";
    }
}
