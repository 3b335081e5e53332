namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für eine Elementfarbe
	/// </summary>
	internal static class ElementfarbeXml
	{
		#region Öffentliche Methoden und Eigenschaften

		/// <summary>
		/// Liest alle Farbe-Nodes für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="element"></param>
		internal static void ReadAll(XmlReader reader, Element element)
		{
			XmlReader subReader = reader.ReadSubtree();
			while (subReader.Read())
			{
				switch (subReader.NodeType)
				{
					case XmlNodeType.Element:
						// The Farbe node itself is skipped; every other element in the subtree is
						// read as a colour.
						if (subReader.Name != "Farbe")
						{
							Read(subReader, element);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Liest einzelner Farbe-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="element"></param>
		internal static void Read(XmlReader reader, Element element)
		{
			Elementfarbe elementfarbe = new Elementfarbe();

			// An unknown node name keeps the default colour kind but is still added to the
			// element.
			switch (reader.Name)
			{
				case "Grundfarbe":
					elementfarbe.Art = Elementfarbe.EFarbArt.Grundfarbe;
					break;

				case "Overflow":
					elementfarbe.Art = Elementfarbe.EFarbArt.Overflow;
					break;

				case "Underflow":
					elementfarbe.Art = Elementfarbe.EFarbArt.Underflow;
					break;
			}

			ReadXmlBase.ReadAttributes(reader, elementfarbe);
			element.Add(elementfarbe);
		}

		/// <summary>
		/// Schreibt eine Elementfarbe in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="farbe"></param>
		public static void Write(WriteXML writer, Elementfarbe farbe, bool useDefaults = true)
		{
			string[] exclude = null;
			switch (farbe.Art)
			{
				case Elementfarbe.EFarbArt.Grundfarbe:
					writer.StartElement("Grundfarbe");
					// A base colour is written without Grenzwert.
					exclude = new[] { "Grenzwert" };
					break;

				case Elementfarbe.EFarbArt.Overflow:
					writer.StartElement("Overflow");
					break;

				case Elementfarbe.EFarbArt.Underflow:
					writer.StartElement("Underflow");
					break;
			}

			writer.WriteAttributtes(farbe, null, exclude, useDefaults);
			writer.EndElement();
		}

		#endregion
	}
}
