namespace evdania.Control.Core.XML.Model
{
	using System.Xml;
	using Model = Control.Core.Model;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für Grenzelemente
	/// </summary>
	internal static class GrenzelementXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Grenzelement-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="grenzwert"></param>
		public static void Read(XmlReader reader, Model.Grenzwert grenzwert)
		{
			Model.Grenzelement grenzelement = new Model.Grenzelement();
			grenzwert.Add(grenzelement);

			ReadXmlBase.ReadAttributes(reader, grenzelement);
		}

		/// <summary>
		/// Schreibt einen Grenzelement in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="grenzelement"></param>
		public static void Write(WriteXML writer, Model.Grenzelement grenzelement)
		{
			// Writes all attributes of the limit element, without exclusions.
			writer.StartElement("Grenzelement");
			writer.WriteAttributtes(grenzelement, null);
			writer.EndElement();
		}
		#endregion
	}
}
