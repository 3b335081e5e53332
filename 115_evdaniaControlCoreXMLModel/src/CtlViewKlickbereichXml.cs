namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für einen Klickbereich
	/// </summary>
	internal static class CtlViewKlickbereichXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Klickbereich-Node für ein Ctl-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="bitmap"></param>
		internal static void Read(XmlReader reader, CtlViewBitmap bitmap)
		{
			// Each Klickbereich node becomes one click area appended to the bitmap; duplicates are
			// not checked.
			CtlViewKlickbereich ctlViewKlickbereich = new CtlViewKlickbereich();

			ReadXmlBase.ReadAttributes(reader, ctlViewKlickbereich);
			bitmap.Add(ctlViewKlickbereich);
		}

		/// <summary>
		/// Schreibt einen Klickbereich in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="bereich"></param>
		public static void Write(WriteXML writer, CtlViewKlickbereich bereich)
		{
			// Writes all attributes of the click area, without exclusions.
			writer.StartElement("Klickbereich");
			writer.WriteAttributtes(bereich, null);
			writer.EndElement();
		}
		#endregion
	}
}
