/*
 * Maps a Zuweisung element to a RegelZuweisung and back. Read adds the new object to the rule
 * before its attributes are read, and both directions cover attributes only, with no children.
 */
using evdania.Control.Core.Model;
using System.Xml;
using WriteXML = evdania.Control.Core.XML.Util.WriteXML;

// ReSharper disable CheckNamespace

namespace evdania.Control.Core.XML.Model;

#nullable enable

internal static class RegelzuweisungXml
{
    public static void Read(XmlReader reader, Regel regel)
    {
        var zuweisung = new RegelZuweisung();
        regel.Add(zuweisung);
        ReadXmlBase.ReadAttributes(reader, zuweisung);
    }

    public static void Write(WriteXML writer, RegelZuweisung zuweisung)
    {
        writer.StartElement("Zuweisung");
        writer.WriteAttributtes(zuweisung);
        writer.EndElement();
    }
}
