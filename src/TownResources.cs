/// <summary>
/// Gold and crystal; one amount is within another when both parts are.
/// </summary>
[System.Serializable]
public struct TownResources
{
    public int Gold;
    public int Crystal;

    public static TownResources operator +(TownResources a, TownResources b)
    {
        // a is a copy of the caller's value, so adding into its fields gives the sum and leaves
        // both operands unchanged: (5 gold, 2 crystal) + (3, 1) gives (8, 3).
        a.Gold += b.Gold;
        a.Crystal += b.Crystal;
        return a;
    }

    public static TownResources operator -(TownResources a, TownResources b)
    {
        a.Gold -= b.Gold;
        a.Crystal -= b.Crystal;
        return a;
    }

    public static bool operator <=(TownResources a, TownResources b)
    {
        // Neither (5, 1) <= (3, 4) nor the reverse holds, so two amounts can be unordered.
        return a.Gold <= b.Gold && a.Crystal <= b.Crystal;
    }

    public static bool operator >=(TownResources a, TownResources b)
    {
        return b <= a;
    }
}
