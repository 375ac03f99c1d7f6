/// <summary>
/// The running game's state: its world, screen mode, fame and karma.
/// </summary>
public static class Game
{
    /// <summary>
    /// Fame needed for each fame level.
    /// </summary>
    public const int FamePerLevel = 100;

    public static World World;
    public static GameMode CurrentMode;
    public static int Fame;
    public static int Karma;

    public static int FameLv
    {
        get
        {
            return Fame / FamePerLevel;
        }
    }

    public static void AddFame(int fame)
    {
        Fame += fame;
    }
}
