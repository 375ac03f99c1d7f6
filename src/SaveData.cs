using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
/// The parts of a saved game.
/// </summary>
public class SaveData
{
    /// <summary>
    /// Quests, each written under its class name so that it reads back as that class.
    /// </summary>
    public class QuestList : IXmlSerializable
    {
        public List<Quest> Quests = new List<Quest>();

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!empty)
            {
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    Quests.Add((Quest)XmlReaderEx.Read(reader, typeof(Quest).Assembly.GetType(reader.LocalName)));
                }
                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (Quest q in Quests)
            {
                XmlWriterEx.Write(writer, q, q.GetType());
            }
        }
    }
}
