namespace evdania.Control.Core.XML.Model
{
	using System.Xml;
	using Model = evdania.Control.Core.Model;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für Regelgruppen
	/// </summary>
	internal static class RegelgruppeXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Regelgruppe-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="master"></param>
		/// <param name="reader"></param>
		/// <param name="regelpaket"></param>
		public static void Read(ReadXML master, XmlReader reader, Model.Regelpaket regelpaket)
		{
			Model.Regelgruppe regelgruppe = new Model.Regelgruppe();

			ReadXmlBase.ReadAttributes(reader, regelgruppe);

			regelpaket.Add(regelgruppe);

			XmlReader subReader = reader.ReadSubtree();
			while (subReader.Read())
			{
				// Rules are read with null as the last argument; only Regel children are read.
				if (subReader.NodeType == XmlNodeType.Element && subReader.Name == "Regel")
					RegelXml.Read(master, subReader, regelgruppe, null);
			}
		}

		/// <summary>
		/// Schreibt eine Regelgruppe in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="regelgruppe"></param>
		public static void Write(WriteXML writer, Model.Regelgruppe regelgruppe)
		{
			writer.StartElement("Regelgruppe");
			writer.WriteAttributtes(regelgruppe, null);
			// Rules are written in list order after the group attributes.
			foreach (var regel in regelgruppe.RegelListe)
			{
				RegelXml.Write(writer, regel);
			}
			writer.EndElement();
		}
		#endregion
	}
}
