/*
 * Reads a Regelpaket element and writes it back. The package is added to the Regelinterpreter
 * before its children, so they attach to a package that is already listed. Paketbedingung is
 * accepted both bare and wrapped in Bedingungen, matching the two write layouts.
 */
using evdania.Control.Core.Model;
using System.Xml;
using ReadXML = evdania.Control.Core.XML.Util.ReadXML;
using WriteXML = evdania.Control.Core.XML.Util.WriteXML;

// ReSharper disable CheckNamespace

namespace evdania.Control.Core.XML.Model;

#nullable enable

internal static class RegelpaketXml
{
    public static void Read(ReadXML master, XmlReader reader, Regelinterpreter regelinterpreter)
    {
        var regelpaket = new Regelpaket();
        ReadXmlBase.ReadAttributes(reader, regelpaket);
        regelinterpreter.Add(regelpaket);

        // The subtree bounds the loop to this package's content.
        var xnode = reader.ReadSubtree();
        while (xnode.Read())
        {
            if (xnode.NodeType != XmlNodeType.Element) continue;
            switch (xnode.Name)
            {
                case "Bedingungen": ReadBedingungen(xnode.ReadSubtree(), regelpaket); break;
                // Bare form, as written in the old format.
                case "Paketbedingung": PaketBedingungXml.Read(xnode, regelpaket); break;
                case "Regelgruppe": RegelgruppeXml.Read(master, xnode, regelpaket); break;
            }
        }
    }

    private static void ReadBedingungen(XmlReader reader, Regelpaket regelpaket)
    {
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "Paketbedingung")
                PaketBedingungXml.Read(reader, regelpaket);
        }
    }

    public static void Write(WriteXML writer, Regelpaket paket)
    {
        writer.StartElement("Regelpaket");
        writer.WriteAttributtes(paket);
        // The new format wraps the conditions in Bedingungen and writes the groups. The old format
        // writes bare conditions and no groups, since its rules go under the Regeln section.
        if (!writer.OldControlPar) writer.StartElement("Bedingungen");
        foreach (var paketbedingung in paket.PaketbedingungListe)
            PaketBedingungXml.Write(writer, paketbedingung);
        if (!writer.OldControlPar) writer.EndElement();
        if (!writer.OldControlPar)
        {
            foreach (var regelgruppe in paket.RegelgruppeListe)
                RegelgruppeXml.Write(writer, regelgruppe);
        }
        writer.EndElement();
    }
}
