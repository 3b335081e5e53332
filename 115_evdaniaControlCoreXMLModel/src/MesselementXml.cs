/*
 * Reads and writes a Messelement node. Read creates the element, adds it to its group and applies
 * the attributes. For version 2.6 files it first derives Art and Schmutzstoff from the Typ
 * attribute and only then calls Init. An optional SQL child supplies the forecast query. Write
 * emits either the old layout with a composed Typ attribute or the new layout, and adds the SQL
 * child only for online forecasts.
 */
namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für ein Messelement
	/// </summary>
	internal static class MesselementXml
	{
		#region Öffentliche Methoden und Eigenschaften

		/// <summary>
		/// Liest einen Messelement-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="master"></param>
		/// <param name="reader"></param>
		/// <param name="name"></param>
		/// <param name="elementgruppe"></param>
		/// <returns></returns>
		internal static Element Read(ReadXML master, XmlReader reader, string name, Elementgruppe elementgruppe)
		{
			Messelement messelement = new Messelement { Name = name };
			elementgruppe.Add(messelement);
			ReadXmlBase.ReadAttributes(reader, messelement);

			// Only version 2.6 files carry the combined Typ attribute that needs translating into
			// Art and Schmutzstoff.
			if (master.ControlParType == ReadXML.EControlParType.Version2_6)
			{

				// Messelement für Version 2.6 setzen
				string typ = ReadXmlBase.GetStringAttribute(reader, "Typ", "");
				// "GüteparameterN" becomes Art Güteparameter with Schmutzstoff N, for example
				// "Güteparameter4" gives Schmutzstoff "4"; any other value keeps the Art set by
				// ReadAttributes.
				switch (typ)
				{
					case "Güteparameter1":
						messelement.Art = Messelement.EMesselementArt.Güteparameter;
						messelement.Schmutzstoff = "1";
						break;

					case "Güteparameter2":
						messelement.Art = Messelement.EMesselementArt.Güteparameter;
						messelement.Schmutzstoff = "2";
						break;

					case "Güteparameter3":
						messelement.Art = Messelement.EMesselementArt.Güteparameter;
						messelement.Schmutzstoff = "3";
						break;

					case "Güteparameter4":
						messelement.Art = Messelement.EMesselementArt.Güteparameter;
						messelement.Schmutzstoff = "4";
						break;

					case "Güteparameter5":
						messelement.Art = Messelement.EMesselementArt.Güteparameter;
						messelement.Schmutzstoff = "5";
						break;

					case "Güteparameter6":
						messelement.Art = Messelement.EMesselementArt.Güteparameter;
						messelement.Schmutzstoff = "6";
						break;

					case "GebietsniederschlagKosim":
						messelement.Art = Messelement.EMesselementArt.GebietsniederschlagKosim;
						break;
				}
			}
			// Init runs after the version 2.6 mapping so that it sees the final Art and
			// Schmutzstoff.
			messelement.Init();

			XmlReader subReader = reader.ReadSubtree();
			while (subReader.Read())
			{
				if (subReader.NodeType == XmlNodeType.Element && subReader.Name == "SQL")
				{
					// A missing, empty or non-boolean Zeitreihe attribute leaves
					// SqlFuerPrognoseZeitreihe unchanged.
					string attr = subReader.GetAttribute("Zeitreihe");
					if (!string.IsNullOrEmpty(attr)
						&& bool.TryParse(attr, out bool zeitreihe))
					{
						messelement.SqlFuerPrognoseZeitreihe = zeitreihe;
					}
					// The element text becomes the forecast query; if several SQL children occur,
					// the last one wins.
					messelement.SqlFuerPrognose = subReader.ReadElementContentAsString();
				}
			}

			return messelement;
		}

		/// <summary>
		/// Schreibt ein Messelement in ein XML-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="messelement"></param>
		public static void Write(WriteXML writer, Messelement messelement)
		{
			writer.StartElement("Messelement");
			if (writer.OldControlPar)
			{
				// In the old layout these attributes are left out and replaced by the single Typ
				// attribute built below.
				writer.WriteAttributtes(messelement, null,
					new[] { "InternerName", "Kommentar", "Typ", "ArtExternerName", "Schmutzstoff", "SimbaDatentransfer", "ExternerSimbaName", "SchmutzfrachtTypAbfluss", "Name" });

				// Typ starts as the enum name. For Güteparameter the pollutant is appended, so
				// Schmutzstoff "2" gives "Güteparameter2", the form the version 2.6 reader maps
				// back.
				string typ = messelement.Art.ToString();
				switch (messelement.Art)
				{
					case Messelement.EMesselementArt.Güteparameter:
						typ += messelement.Schmutzstoff;
						break;
					case Messelement.EMesselementArt.GebietsniederschlagKosim:
						typ = "GebietsniederschlagKosim";
						break;
					// Both kinds are written as "Durchfluss" in the old layout, so the old format
					// does not tell them apart.
					case Messelement.EMesselementArt.RadarBasedDropTracking:
					case Messelement.EMesselementArt.Gebietsniederschlag_Durchfluss:
						typ = "Durchfluss";
						break;
				}

				writer.Attribute("Typ", typ);
			}
			else
			{
				writer.WriteAttributtes(messelement, null,
					new[] { "InternerName", "Kommentar", "SimbaDatentransfer", "ExternerSimbaName", "Name" });
			}

			// The SQL child is written only for online forecasts, with Zeitreihe as an attribute
			// and the query as the element text.
			if (messelement.IsOnlinePrognose)
			{
				writer.StartElement("SQL");
				writer.Attribute("Zeitreihe", messelement.SqlFuerPrognoseZeitreihe);
				writer.WriteString(messelement.SqlFuerPrognose);
				writer.EndElement();
			}

			writer.EndElement();
		}

		#endregion
	}
}
