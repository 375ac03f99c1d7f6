/*
 * World quest that counts down by one each turn. When the count reaches zero, it logs a failure,
 * calls QuestFailed on the objects at Start and End, and marks itself completed. {TimeLimit} in
 * its text shows the limit given at creation. The remaining limit is saved after the base quest
 * fields.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

[System.Serializable]
public class TimedWorldQuest : WorldQuest
{
    public int TimeLimit;
    
    public TimedWorldQuest()
    {
    }
    
    public TimedWorldQuest(QuestType type, Point start, Point end, int limit)
        : base(type, start, end)
    {
        TimeLimit = limit;
        // The base constructor filled the text before TimeLimit was set.
        Description = FixString(type.Description);
        Info = FixString(type.Info);
    }
    
    public override void NextTurn()
    {
        base.NextTurn();
        TimeLimit--;
        // Example: a limit of 3 becomes 2, 1 and then 0, so the quest fails on the third NextTurn
        // after it was created.
        if (TimeLimit == 0)
        {
            MessageLog.AddMessage("Failed Quest: " + Description, Color.red);
            
            WorldObject owner = Game.World.FindObject(Start);
            if (null != owner)
            {
                owner.QuestFailed(this);
            }
            owner = Game.World.FindObject(End);
            if (null != owner)
            {
                owner.QuestFailed(this);
            }

            // Completed also stands for failure here, so a containing MultiPhaseQuest stops
            // passing turns to it and counts it as a finished phase.
            Completed = true;
        }
    }

    public override string FixString(string template)
    {
        template = base.FixString(template);
        // Description and Info keep the limit from creation, because later decrements do not
        // rewrite them.
        template = template.Replace("{TimeLimit}", TimeLimit.ToString());
        return template;
    }

    #region Xml
    public override void ReadXml(System.Xml.XmlReader reader)
    {
        base.ReadXml(reader);
        this.TimeLimit = XmlReaderEx.Read<int>(reader);
    }

    public override void WriteXml(System.Xml.XmlWriter writer)
    {
        base.WriteXml(writer);
        XmlWriterEx.Write<int>(writer, TimeLimit);
    }
    #endregion
}
