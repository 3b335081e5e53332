/*
 * Reads a Steuerelement with a caller-given name into an Elementgruppe, together with its Einfluss
 * children, and writes it back with those children.
 */
using evdania.Control.Core.Model;
using System.Xml;
using WriteXML = evdania.Control.Core.XML.Util.WriteXML;

// ReSharper disable CheckNamespace

namespace evdania.Control.Core.XML.Model;

#nullable enable

internal static class SteuerelementXml
{
    internal static Element Read(XmlReader reader, string name, Elementgruppe elementgruppe)
    {
        var steuerelement = new Steuerelement { Name = name };
        elementgruppe.Add(steuerelement);
        ReadXmlBase.ReadAttributes(reader, steuerelement);
        // Init runs after the attributes are read and before any Einfluss is added.
        steuerelement.Init();

        var xnode = reader.ReadSubtree();
        while (xnode.Read())
        {
            // Only Einfluss elements are read; any other child is skipped.
            if (xnode.NodeType == XmlNodeType.Element && xnode.Name == "Einfluss")
            {
                var einfluss = new Einfluss();
                ReadXmlBase.ReadAttributes(xnode, einfluss);
                steuerelement.Add(einfluss);
            }
        }

        return steuerelement;
    }

    public static void Write(WriteXML writer, Steuerelement steuerelement)
    {
        writer.StartElement("Steuerelement");
        // Name and the other excluded properties are not written here, so on read the name must
        // come from the caller.
        writer.WriteAttributtes(steuerelement, exclude: ["InternerName", "Kommentar", "SimbaDatentransfer", "ExternerSimbaName", "Name"]);
        foreach (var einfluss in steuerelement.EinflussListe)
        {
            writer.StartElement("Einfluss");
            writer.WriteAttributtes(einfluss);
            writer.EndElement();
        }
        writer.EndElement();
    }
}
