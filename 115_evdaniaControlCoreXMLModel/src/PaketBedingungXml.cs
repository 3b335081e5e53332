namespace evdania.Control.Core.XML.Model
{
	using System.Xml;
	using Model = Control.Core.Model;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für Paketbedingungen
	/// </summary>
	internal static class PaketBedingungXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Paketbedingung-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="paket"></param>
		public static void Read(XmlReader reader, Model.Regelpaket paket)
		{
			Model.Paketbedingung bedingung = new Model.Paketbedingung();

			// The condition is added to the package before its attributes are read.
			paket.Add(bedingung);

			ReadXmlBase.ReadAttributes(reader, bedingung);

			// The Element attribute is read into a local and not used further.
			string element = ReadXmlBase.GetStringAttribute(reader, "Element", "");
		}

		/// <summary>
		/// Schreibt eine Paketbedingung in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="bedingung"></param>
		public static void Write(WriteXML writer, Model.Paketbedingung bedingung)
		{
			writer.StartElement("Paketbedingung");
			writer.WriteAttributtes(bedingung, null);
			writer.EndElement();
		}

		#endregion
	}
}
