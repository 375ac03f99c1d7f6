using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Writes one value as one element, so that values can follow one another.
/// </summary>
public static class XmlWriterEx
{
    static XmlSerializerNamespaces s_noNamespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty });

    public static void Write<T>(XmlWriter writer, T value)
    {
        Write(writer, value, typeof(T));
    }

    public static void Write(XmlWriter writer, object value, System.Type type)
    {
        new XmlSerializer(type).Serialize(writer, value, s_noNamespaces);
    }
}
