using System.Collections.Generic;

/// <summary>
/// A hero that can join the party.
/// </summary>
public class Character : Creature
{
    public int Level;
    public CharacterClass Class;

    /// <summary>
    /// A new hero of one of the classes at the level, named after its class.
    /// </summary>
    public static Character CreateRandomPlayer(int level, List<CharacterClass> classes)
    {
        Character c = new Character();
        c.Class = RandomEx.FromArray(classes);
        c.Name = c.Class.name;
        c.Level = level;
        return c;
    }
}
