/*
 * Base quest holding its type, a completion flag, start and end points, and text filled in from
 * the type's templates. Subclasses override Begin, NextTurn, PartyMoved and CompleteMission. Here
 * those methods do nothing, and CompleteMission only reports Completed. The protected signal
 * helpers notify whatever world objects sit at Start and End. Saving and loading go through
 * IXmlSerializable, and subclasses append their own fields after the base ones.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
 
[System.Serializable]
public class Quest : IXmlSerializable
{
    public QuestType Type;
    public bool Completed;
    public Point Start;
    public Point End;

    public string Description;
    public string Info;

    public Quest()
    {
    }
    
    public Quest(QuestType type, Point start, Point end)
    {
        Type = type;
        Completed = false;
        Start = start;
        End = end;
        // Start and End must be assigned before these calls, because FixString looks up the
        // objects at those points.
        Description = FixString(Type.Description);
        Info = FixString(Type.Info);
    }
    
    public virtual void Begin()
    {
    }
    
    public virtual void NextTurn()
    {
    }
    
    public virtual bool CompleteMission(Point worldPoint)
    {
        return Completed;
    }
    
    public virtual void PartyMoved(WorldParty wp, Point worldPoint)
    {
    }

    protected void SignalOwnersComplete()
    {
        // Each end point is looked up and notified on its own, and a point with no object is
        // skipped.
        WorldObject owner = Game.World.FindObject(Start);
        if (null != owner)
        {
            owner.QuestComplete(this);
        }
        owner = Game.World.FindObject(End);
        if (null != owner)
        {
            owner.QuestComplete(this);
        }
    }

    protected void SignalOwnersBegun()
    {
        WorldObject owner = Game.World.FindObject(Start);
        if (null != owner)
        {
            owner.QuestBegun(this);
        }
        owner = Game.World.FindObject(End);
        if (null != owner)
        {
            owner.QuestBegun(this);
        }
    }

    public virtual string FixString(string template)
    {
        WorldObject startPoint = Game.World.FindObject(Start);
        WorldObject endPoint = Game.World.FindObject(End);
           
        // A Town at either end wins over a QuestWorldObject, and the end point wins over the
        // start. Example: a quest that starts at a town and ends at a dungeon fills {Town} with
        // the town's name and {Dungeon} with the dungeon's name.
        WorldObject town = (endPoint as Town) ?? (startPoint as Town);
        if (null == town)
        {
            town = (endPoint as QuestWorldObject) ?? (startPoint as QuestWorldObject);
        }
        WorldObject dungeon = (endPoint as DungeonWorldObject) ?? (startPoint as DungeonWorldObject);
        if (null != dungeon)
        {
            // A placeholder with no matching object is left in the text unchanged.
            template = template.Replace("{Dungeon}", dungeon.Name);
        }
        if (null != town)
        {
            template = template.Replace("{Town}", town.Name);
        }
        return template;
    }

    #region Xml
    public System.Xml.Schema.XmlSchema GetSchema()
    {
        // No schema is given, which IXmlSerializable allows.
        return null;
    }
    
    /// <summary>
    /// Fields must be read in the same order WriteXml writes them; subclasses append their data
    /// after these, and XmlReaderEx reads the end element once they are done.
    /// </summary>
    public virtual void ReadXml(System.Xml.XmlReader reader)
    {
        reader.MoveToContent();
        // An empty element leaves every field at its default value.
        bool empty = reader.IsEmptyElement;
        reader.ReadStartElement();
        if (!empty)
        {
            string typename = XmlReaderEx.Read<string>(reader);
            // The type is saved as its name and looked up again by that name.
            Type = QuestType.FindType(typename);
            Completed = XmlReaderEx.Read<bool>(reader);
            Start = XmlReaderEx.Read<Point>(reader);
            End = XmlReaderEx.Read<Point>(reader);
            Description = XmlReaderEx.Read<string>(reader);
            Info = XmlReaderEx.Read<string>(reader);
        }
    }
    
    public virtual void WriteXml(System.Xml.XmlWriter writer)
    {
        // Type must be set, because its name is what identifies it when the quest is loaded.
        XmlWriterEx.Write<string>(writer, Type.name);
        XmlWriterEx.Write<bool>(writer, Completed);
        XmlWriterEx.Write<Point>(writer, Start);
        XmlWriterEx.Write<Point>(writer, End);
        XmlWriterEx.Write<string>(writer, Description);
        XmlWriterEx.Write<string>(writer, Info);
    }
    #endregion

}
