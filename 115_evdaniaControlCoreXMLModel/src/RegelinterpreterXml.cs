/*
 * Reads and writes the Regelinterpreter element and everything under it. Read hands each known
 * child to a section reader, most of them given a subtree so their loops stop at that child's end
 * tag, and skips unknown names. Element groups and rules come in two layouts. Files of type
 * Version2_6 hold bare Element entries and a flat Regeln list, grouped by the XML comments before
 * them. Newer files use Elementgruppe and Regelpaket nesting. Write emits the sections in a fixed
 * order and picks the layout from OldControlPar.
 */
using evdania.Control.Core.Model;
using System.Xml;
using ReadXML = evdania.Control.Core.XML.Util.ReadXML;
using WriteXML = evdania.Control.Core.XML.Util.WriteXML;

// ReSharper disable CheckNamespace

namespace evdania.Control.Core.XML.Model;

#nullable enable

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ArrangeAccessorOwnerBody")]
internal class RegelinterpreterXml
{
    public static void Read(ReadXML master, XmlReader reader, Regelinterpreter regelinterpreter)
    {
        ReadXmlBase.ReadAttributes(reader, regelinterpreter);

        var elm = reader.ReadSubtree();
        while (elm.Read())
        {
            if (elm.NodeType != XmlNodeType.Element) continue;
            switch (elm.Name)
            {
                case "Elemente": ReadElemente(master, elm.ReadSubtree(), regelinterpreter); break;
                case "Regelpakete": ReadRegelpakete(master, elm.ReadSubtree(), regelinterpreter); break;
                case "Regeln": ReadRegeln26(master, elm.ReadSubtree(), regelinterpreter); break;
                case "Grenzwerte": ReadGrenzwerte(master, elm.ReadSubtree(), regelinterpreter); break;
                // Attributes of Algorithmen go onto the same object as the outer element's,
                // matching the old-format Write that nests them there.
                case "Algorithmen":
                    ReadXmlBase.ReadAttributes(elm, regelinterpreter);
                    break;
                case "Script": ReadScript(master, elm, regelinterpreter); break;
            }
        }
    }

    private static void ReadElemente(ReadXML master, XmlReader reader, Regelinterpreter regelinterpreter)
    {
        // Vor Version2.7 wurde keine Elementgruppe verwendet
        if (master.ControlParType == ReadXML.EControlParType.Version2_6)
        {
            // Stays null until the first Element or comment; an Element that comes before any
            // comment gets a group with an empty Kommentar.
            Elementgruppe? elementgruppe = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Element")
                {
                    if (elementgruppe == null)
                    {
                        elementgruppe = new Elementgruppe();
                        // Three-digit number after the current group count, e.g. four existing
                        // groups give "Gruppe_005".
                        elementgruppe.Name = "Gruppe_" + $"{regelinterpreter.ElementgruppeListe.Count + 1:000}";
                        elementgruppe.Kommentar = "";
                        regelinterpreter.Add(elementgruppe);
                    }

                    ElementXml.Read(master, reader, elementgruppe);
                }
                else if (reader.NodeType == XmlNodeType.Comment)
                {
                    // Each comment opens a new group even if no Element follows it, so a trailing
                    // comment leaves an empty group.
                    elementgruppe = new Elementgruppe();
                    elementgruppe.Name = "Gruppe_" + $"{regelinterpreter.ElementgruppeListe.Count + 1:000}";
                    elementgruppe.Kommentar = reader.Value.Trim();
                    regelinterpreter.Add(elementgruppe);
                }
            }
        }
        else
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "Elementgruppe")
                    ElementgruppeXml.Read(master, reader, regelinterpreter);
            }
        }
    }

    private static void ReadRegeln26(ReadXML master, XmlReader reader, Regelinterpreter regelinterpreter)
    {
        // The last comment seen is handed to every following Regel, so RegelXml groups rules by
        // comment. Rules before the first comment get null and land in the default group.
        string? kommentar = null;
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "Regel")
                RegelXml.Read(master, reader, null, kommentar);
            else if (reader.NodeType == XmlNodeType.Comment) kommentar = reader.Value.Trim();
        }
    }

    private static void ReadRegelpakete(ReadXML master, XmlReader reader, Regelinterpreter regelinterpreter)
    {
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "Regelpaket")
                RegelpaketXml.Read(master, reader, regelinterpreter);
        }
    }

    private static void ReadGrenzwerte(ReadXML master, XmlReader reader, Regelinterpreter regelinterpreter)
    {
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "Grenzwert")
                GrenzwertXml.Read(reader, regelinterpreter);
        }
    }

    private static void ReadScript(ReadXML master, XmlReader reader, Regelinterpreter regelinterpreter)
    {
        // Properties are read into the existing Scripte object instead of replacing it.
        var scripte = regelinterpreter.Scripte;
        ReadXmlBase.ReadElementProperties(reader, scripte);
    }

    public static void Write(WriteXML writer, Regelinterpreter regelinterpreter)
    {
        writer.StartElement("Regelinterpreter");
        if (writer.OldControlPar)
        {
            writer.StartElement("Algorithmen");
            // In the old format the attributes sit in an Algorithmen child, without the three
            // excluded properties.
            writer.WriteAttributtes(regelinterpreter, exclude: ["MitStoerungen", "EinflussStaerkeDefault", "IntervallbreiteNiederschlag"]);
            writer.EndElement();
        }
        else
        {
            writer.WriteAttributtes(regelinterpreter);
        }

        writer.StartElement("Elemente");
        {
            foreach (var elementgruppe in regelinterpreter.ElementgruppeListe)
                ElementgruppeXml.Write(writer, elementgruppe);
        }
        writer.EndElement();
        writer.StartElement("Regelpakete");
        {
            foreach (var regelpaket in regelinterpreter.RegelpaketListe)
                RegelpaketXml.Write(writer, regelpaket);
        }
        writer.EndElement();
        // Old-format rules are written flat here because RegelpaketXml writes no Regelgruppe in
        // that format, so this is their only place.
        if (writer.OldControlPar)
        {
            writer.StartElement("Regeln");
            {
                foreach (var regel in regelinterpreter.RegelListe)
                    RegelXml.Write(writer, regel);
            }
            writer.EndElement();
        }
        // An empty Grenzwerte element is left out; Read copes with its absence.
        if (regelinterpreter.GrenzwertListe.Count > 0)
        {
            writer.StartElement("Grenzwerte");
            {
                foreach (var grenzwert in regelinterpreter.GrenzwertListe)
                    GrenzwertXml.Write(writer, grenzwert);
            }
            writer.EndElement();
        }

        if (regelinterpreter.Scripte.HasScript)
        {
            var scripte = regelinterpreter.Scripte;
            writer.StartElement("Script");
            // Before is skipped only when empty, while After and Simulation are also skipped when
            // whitespace only.
            if (!string.IsNullOrEmpty(scripte.Before))
                writer.StringElement("Before", scripte.Before);
            if (!string.IsNullOrWhiteSpace(scripte.After))
                writer.StringElement("After", scripte.After);
            if (!string.IsNullOrWhiteSpace(scripte.Simulation))
                writer.StringElement("Simulation", scripte.Simulation);
            writer.EndElement();
        }

        writer.EndElement();
    }
}
