/*
 * Maps a Störung element to a Stoerung on an Element and back. Write passes skipEmpty: false, so
 * attributes are written even when empty, unlike the other writers here.
 */
using evdania.Control.Core.Model;
using System.Xml;
using WriteXML = evdania.Control.Core.XML.Util.WriteXML;

// ReSharper disable CheckNamespace

namespace evdania.Control.Core.XML.Model;

#nullable enable

internal static class StoerungXml
{
    internal static void Read(XmlReader reader, Element element)
    {
        var stoerung = new Stoerung();
        ReadXmlBase.ReadAttributes(reader, stoerung);
        element.Add(stoerung);
    }

    public static void Write(WriteXML writer, Stoerung stoerung)
    {
        writer.StartElement("Störung");
        writer.WriteAttributtes(stoerung, skipEmpty: false);
        writer.EndElement();
    }
}
