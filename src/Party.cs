using System.Collections.Generic;

public class Party
{
    /// <summary>
    /// The party's slots; Members fill them from the first.
    /// </summary>
    public int NumMembers = 6;
    public List<Creature> Members = new List<Creature>();

    /// <summary>
    /// The members still standing.
    /// </summary>
    public List<Creature> ActiveMembers
    {
        get
        {
            return Members.FindAll((m) => m.HitPoints > 0);
        }
    }
}
