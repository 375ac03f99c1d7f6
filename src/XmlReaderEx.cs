using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Reads the values that XmlWriterEx wrote, one element each, in the order they were written.
/// </summary>
public static class XmlReaderEx
{
    public static T Read<T>(XmlReader reader)
    {
        return (T)Read(reader, typeof(T));
    }

    public static object Read(XmlReader reader, System.Type type)
    {
        reader.MoveToContent();
        int depth = reader.Depth;
        object value = new XmlSerializer(type).Deserialize(reader);
        // Quest.ReadXml stops on its own end element, as subclasses read on after it: step past it.
        if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth)
        {
            reader.ReadEndElement();
        }
        return value;
    }
}
