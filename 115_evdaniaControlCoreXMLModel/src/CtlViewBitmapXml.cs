namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für eine Bitmap
	/// </summary>
	internal static class CtlViewBitmapXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Bitmap-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="name"></param>
		/// <param name="elementgruppe"></param>
		internal static Element Read(XmlReader reader, string name, Elementgruppe elementgruppe)
		{
			// The group receives the bitmap before its attributes are read, and Init runs before
			// the click areas are added.
			CtlViewBitmap ctlViewBitmap = new CtlViewBitmap { Name = name };
			elementgruppe.Add(ctlViewBitmap);
			ReadXmlBase.ReadAttributes(reader, ctlViewBitmap);

			ctlViewBitmap.Init();

			XmlReader subReader = reader.ReadSubtree();
			while (subReader.Read())
			{
				switch (subReader.NodeType)
				{
					case XmlNodeType.Element:
						switch (subReader.Name)
						{
							case "Klickbereich":
								CtlViewKlickbereichXml.Read(subReader, ctlViewBitmap);
								break;
						}
						break;
				}
			}

			return ctlViewBitmap;
		}

		/// <summary>
		/// Schreibt eine Bitmap in ein XML-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="bitmap"></param>
		public static void Write(WriteXML writer, CtlViewBitmap bitmap)
		{
			writer.StartElement("Bitmap");
			// The name is left out because the enclosing Element node carries it.
			writer.WriteAttributtes(bitmap, null, new[] { "InternerName", "Kommentar", "Name" });

			foreach (var bereich in bitmap.KlickbereichListe)
			{
				CtlViewKlickbereichXml.Write(writer, bereich);
			}

			writer.EndElement();
		}
		#endregion
	}
}
