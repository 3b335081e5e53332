/*
 * Reads one Regel element into the model and writes it back. The rule is attached to its group
 * before its Bedingung and Zuweisung children are read. When no group is passed, the group is
 * found or created by the Regelpaket attribute and the preceding comment.
 */
using evdania.Control.Core.Model;
using System.Linq;
using System.Xml;
using ReadXML = evdania.Control.Core.XML.Util.ReadXML;
using WriteXML = evdania.Control.Core.XML.Util.WriteXML;

// ReSharper disable CheckNamespace

namespace evdania.Control.Core.XML.Model;

#nullable enable

internal static class RegelXml
{
    public static void Read(ReadXML master, XmlReader reader, Regelgruppe? regelgruppe, string? kommentar = null)
    {
        var regel = new Regel();
        ReadXmlBase.ReadAttributes(reader, regel);
        if (regelgruppe is null)
        {
            // A missing Regelpaket attribute falls back to the package "~default~", which is
            // created on first use.
            var regelpaketName = ReadXmlBase.GetStringAttribute(reader, "Regelpaket", "~default~");
            var regelpaket = master.ControlParameter.Regelinterpreter.FindRegelpaket(regelpaketName);
            if (regelpaket is null)
            {
                regelpaket = new Regelpaket { Name = regelpaketName };
                master.ControlParameter.Regelinterpreter.Add(regelpaket);
            }
            kommentar ??= "Automatisch erzeugte Standardgruppe";
            // Groups are matched by Kommentar, so rules under one preceding comment share a group,
            // and rules with no comment share the default text.
            regelgruppe = regelpaket.RegelgruppeListe.FirstOrDefault(g => g.Kommentar == kommentar);
            if (regelgruppe is null)
            {
                // Numbering follows the group count, e.g. two existing groups give "Gruppe_3".
                regelgruppe = new Regelgruppe { Name = $"Gruppe_{regelpaket.RegelgruppeListe.Count + 1}", Kommentar = kommentar };
                regelpaket.Add(regelgruppe);
            }
        }
        regelgruppe.Add(regel);

        // The subtree keeps the loop inside this Regel; child elements with other names are
        // ignored.
        var xNode = reader.ReadSubtree();
        while (xNode.Read())
        {
            if (xNode.NodeType != XmlNodeType.Element) continue;
            switch (xNode.Name)
            {
                case "Bedingung": RegelbedingungXml.Read(xNode, regel); break;
                case "Zuweisung": RegelzuweisungXml.Read(xNode, regel); break;
            }
        }
    }

    public static void Write(WriteXML writer, Regel regel)
    {
        writer.StartElement("Regel");
        if (writer.OldControlPar)
        {
            writer.WriteAttributtes(regel, exclude: ["Steuerungsrelevant"]);
            // Needs the rule to sit in a group that belongs to a package. In the old format this
            // attribute is what lets the group-less read path find the package again.
            writer.Attribute("Regelpaket", regel.Regelgruppe.Regelpaket.Name);
        }
        else
        {
            writer.WriteAttributtes(regel);
        }

        foreach (var bedinung in regel.RegelbedingungListe)
            RegelbedingungXml.Write(writer, bedinung);
        foreach (var zuweisung in regel.ZuweisungListe)
            RegelzuweisungXml.Write(writer, zuweisung);
        writer.EndElement();
    }
}
