using System.Xml;

namespace evdania.Control.Core.XML.Model
{
	using Model = evdania.Control.Core.Model;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für Regelbedingungen
	/// </summary>
	internal static class RegelbedingungXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Regelbedingung-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="regel"></param>
		public static void Read(XmlReader reader, Model.Regel regel)
		{
			Model.Regelbedingung bedingung = new Model.Regelbedingung();

			// The condition is added before its attributes are read.
			regel.Add(bedingung);

			ReadXmlBase.ReadAttributes(reader, bedingung);
		}

		/// <summary>
		/// Schreibt eine Regelbedingung in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="bedingung"></param>
		public static void Write(WriteXML writer, Model.Regelbedingung bedingung)
		{
			// The node is named Bedingung, not Regelbedingung.
			writer.StartElement("Bedingung");
			writer.WriteAttributtes(bedingung, null);
			writer.EndElement();
		}
		#endregion
	}
}
