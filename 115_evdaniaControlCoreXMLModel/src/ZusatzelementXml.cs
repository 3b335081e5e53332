/*
 * Reads a Zusatzelement with a caller-given name into an Elementgruppe. It is added before its
 * attributes are read and Init is called after; it has no child elements.
 */
using evdania.Control.Core.Model;
using System.Xml;
using WriteXML = evdania.Control.Core.XML.Util.WriteXML;

// ReSharper disable CheckNamespace

namespace evdania.Control.Core.XML.Model;

#nullable enable

internal static class ZusatzelementXml
{
    internal static Element Read(XmlReader reader, string name, Elementgruppe elementgruppe)
    {
        var zusatzelement = new Zusatzelement { Name = name };
        elementgruppe.Add(zusatzelement);
        ReadXmlBase.ReadAttributes(reader, zusatzelement);
        zusatzelement.Init();
        return zusatzelement;
    }

    public static void Write(WriteXML writer, Zusatzelement zusatzelement)
    {
        writer.StartElement("Zusatzelement");
        // Name and the other excluded properties are left out, so the caller supplies the name on
        // read.
        writer.WriteAttributtes(zusatzelement, exclude: ["InternerName", "Kommentar", "SimbaDatentransfer", "ExternerSimbaName", "Name"]);
        writer.EndElement();
    }
}
