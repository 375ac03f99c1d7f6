using System.Collections.Generic;
using UnityEngine;

public class Creature
{
    public string Name;
    public int HitPoints = 10;
    public List<Skill> Skills = new List<Skill>();

    /// <summary>
    /// A creature can learn a skill that it does not know yet.
    /// </summary>
    public bool CanTeachSkill(Skill skill)
    {
        return !Skills.Contains(skill);
    }

    /// <summary>
    /// The player is told unless silent.
    /// </summary>
    public void TeachSkill(Skill skill, bool silent)
    {
        Skills.Add(skill);
        if (!silent)
        {
            MessageLog.AddMessage(Name + " learned " + skill.Name, Color.white);
        }
    }
}
