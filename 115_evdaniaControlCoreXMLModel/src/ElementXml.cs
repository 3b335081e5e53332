/*
 * Reads and writes one Element node of a control parameter document. Read fills a temporary
 * Element only to collect the shared attributes. It then dispatches on the typed child node to the
 * matching reader, which builds the concrete element, and copies the shared attributes onto it.
 * Later Bereich, Störung and Farbe children are attached to that concrete element. Write reverses
 * this: the shared attributes, the typed child, then ranges, fault and colours.
 */
namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für Elemente
	/// </summary>
	internal static class ElementXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Element-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="master"></param>
		/// <param name="reader"></param>
		/// <param name="elementgruppe"></param>
		public static void Read(ReadXML master, XmlReader reader, Elementgruppe elementgruppe)
		{
			// This object is never added to the group; it only carries the attributes of the
			// Element node itself until the typed child has been read.
			Element element = new Element();

			ReadXmlBase.ReadAttributes(reader, element);

			string name = element.Name;

			// Holds the concrete element built from the typed child. Bereich, Störung and Farbe
			// attach to it, so they must come after that child; a Bereich before it reaches
			// BereichXml.Read with null, which throws InvalidOperationException.
			Element subElement = null;

			XmlReader subReader = reader.ReadSubtree();
			while (subReader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					switch (subReader.Name)
					{
						case "Steuerelement":
							// Each typed reader gets the name from the outer node; the readers
							// that build the element add it to the group themselves.
							subElement = SteuerelementXml.Read(subReader, name, elementgruppe);
							subElement.Kommentar = element.Kommentar;
							subElement.Zusatztext = element.Zusatztext;
							subElement.SimbaDatentransfer = element.SimbaDatentransfer;
							subElement.ExternerSimbaName = element.ExternerSimbaName;
							break;

						case "Messelement":
							subElement = MesselementXml.Read(master, subReader, name, elementgruppe);
							subElement.Kommentar = element.Kommentar;
							subElement.Zusatztext = element.Zusatztext;
							subElement.SimbaDatentransfer = element.SimbaDatentransfer;
							subElement.ExternerSimbaName = element.ExternerSimbaName;
							break;

						case "Hilfselement":
							// Unlike the other kinds, a Hilfselement does not take over
							// ExternerSimbaName.
							subElement = HilfselementXml.Read(subReader, name, elementgruppe);
							subElement.Kommentar = element.Kommentar;
							subElement.Zusatztext = element.Zusatztext;
							subElement.SimbaDatentransfer = element.SimbaDatentransfer;
							break;

						case "BerechnetesElement":
							subElement = BerechnetesElementXml.Read(master, subReader, name, elementgruppe);
							subElement.Kommentar = element.Kommentar;
							subElement.Zusatztext = element.Zusatztext;
							subElement.SimbaDatentransfer = element.SimbaDatentransfer;
							subElement.ExternerSimbaName = element.ExternerSimbaName;
							break;

						case "Zusatzelement":
							subElement = ZusatzelementXml.Read(subReader, name, elementgruppe);
							subElement.Kommentar = element.Kommentar;
							subElement.Zusatztext = element.Zusatztext;
							subElement.SimbaDatentransfer = element.SimbaDatentransfer;
							subElement.ExternerSimbaName = element.ExternerSimbaName;
							break;

						case "Bitmap":
							subElement = CtlViewBitmapXml.Read(subReader, name, elementgruppe);
							subElement.Kommentar = element.Kommentar;
							subElement.Zusatztext = element.Zusatztext;
							// A bitmap is always set to take no part in the Simba data transfer,
							// whatever the outer node says.
							subElement.SimbaDatentransfer = Element.ESimbaDatentransfer.Nein;
							break;

						case "Bereich":
							BereichXml.Read(subReader, subElement);
							break;

						case "Störung":
							StoerungXml.Read(subReader, subElement);
							break;

						case "Farbe":
							ElementfarbeXml.ReadAll(subReader, subElement);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Schreibt ein Element in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="element"></param>
		public static void Write(WriteXML writer, Element element)
		{
			// Special elements produce no output at all, so they are missing from the written
			// file.
			if (element.SpecialElement)
				return;

			writer.StartElement("Element");
			if (writer.OldControlPar)
			{
				// In the older format Steuerungsrelevant and ExternerSimbaName are left out;
				// the name is always written here.
				writer.WriteAttributtes(element, typeof(Element), new[] { "Steuerungsrelevant", "ExternerSimbaName" });
			}
			else
			{
				writer.WriteAttributtes(element, typeof(Element), new string[0]);
			}

			// The type patterns are tried in order and the first match writes the typed child; its
			// element names are the ones Read dispatches on.
			switch (element)
			{
				case Steuerelement steuerelement:
					SteuerelementXml.Write(writer, steuerelement);
					break;

				case Messelement messelement:
					MesselementXml.Write(writer, messelement);
					break;

				case Hilfselement hilfselement:
					HilfselementXml.Write(writer, hilfselement);
					break;

				case BerechnetesElement berechnetesElement:
					BerechnetesElementXml.Write(writer, berechnetesElement);
					break;

				case Zusatzelement zusatzelement:
					ZusatzelementXml.Write(writer, zusatzelement);
					break;

				case CtlViewBitmap bitmap:
					CtlViewBitmapXml.Write(writer, bitmap);
					break;
			}

			// BereichXml.Write skips every range whose Art is not Normal, so only ordinary ranges
			// are written out.
			foreach (Bereich bereich in element.BereichMap.Values)
			{
				BereichXml.Write(writer, bereich);
			}

			if (element.Stoerung is not null)
				StoerungXml.Write(writer, element.Stoerung);

			// The Farbe wrapper is written only when there is at least one colour, and each colour
			// is written with useDefaults set to false.
			if (element.ElementfarbeListe.Count > 0)
			{
				writer.StartElement("Farbe");
				foreach (Elementfarbe farbe in element.ElementfarbeListe)
					ElementfarbeXml.Write(writer, farbe, false);
				writer.EndElement();
			}
			writer.EndElement();
		}
		#endregion
	}
}
