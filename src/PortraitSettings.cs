/*
 * Wraps a FaceParts record and writes it to XML by hand through IXmlSerializable. The fields go
 * out in a fixed order: race, sex, skin type, class, parts, color keys, then color values. ReadXml
 * must read them back in that same order.
 */
using FaceBlender;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class PortraitSettings : IXmlSerializable
{
    public FaceParts Parts;

    public XmlSchema GetSchema()
    {
        return null;
    }

    public void ReadXml(XmlReader reader)
    {
        reader.MoveToContent();
        // Captured before ReadStartElement moves past the element; an empty element leaves Parts
        // unset and has no end tag to consume.
        bool empty = reader.IsEmptyElement;
        reader.ReadStartElement();
        if (!empty)
        {
            Parts = new FaceParts();
            Parts.Race = XmlReaderEx.Read<string>(reader);
            Parts.Sex = XmlReaderEx.Read<string>(reader);
            Parts.SkinType = XmlReaderEx.Read<string>(reader);
            Parts.Class = XmlReaderEx.Read<string>(reader);
            Parts.Parts = XmlReaderEx.Read<List<FacePart>>(reader);
            List<string> colorKeys = XmlReaderEx.Read<List<string>>(reader);
            List<string> colorValues = XmlReaderEx.Read<List<string>>(reader);
            Parts.Colors = new Dictionary<string,string>();
            // Keys and values are paired by index; a duplicate key makes Add throw.
            for (int i = 0; i < colorKeys.Count; i++)
                Parts.Colors.Add(colorKeys[i], colorValues[i]);
            reader.ReadEndElement();
        }
    }

    public void WriteXml(XmlWriter writer)
    {
        XmlWriterEx.Write<string>(writer, Parts.Race);
        XmlWriterEx.Write<string>(writer, Parts.Sex);
        XmlWriterEx.Write<string>(writer, Parts.SkinType);        
        XmlWriterEx.Write<string>(writer, Parts.Class);
        XmlWriterEx.Write<List<FacePart>>(writer, Parts.Parts);
        // Keys and Values of one dictionary enumerate in matching order, so index i in each list
        // belongs to the same entry.
        List<string> colorKeys = Parts.Colors.Keys.ToList<string>();
        List<string> colorValues = Parts.Colors.Values.ToList<string>();
        XmlWriterEx.Write<List<string>>(writer, colorKeys);
        XmlWriterEx.Write<List<string>>(writer, colorValues);
    }
}
