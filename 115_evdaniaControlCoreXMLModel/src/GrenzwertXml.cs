namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.XML.Properties;
	using System.Xml;
	using Model = Control.Core.Model;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für Grenzwerte
	/// </summary>
	internal static class GrenzwertXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Grenzwert-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="regelinterpreter"></param>
		public static void Read(XmlReader reader, Model.Regelinterpreter regelinterpreter)
		{
			Model.Grenzwert grenzwert = new Model.Grenzwert();

			ReadXmlBase.ReadAttributes(reader, grenzwert);

			regelinterpreter.Add(grenzwert);

			XmlReader subReader = reader.ReadSubtree();
			while (subReader.Read())
			{
				// Only Grenzelement children are read; everything else is ignored.
				if (subReader.NodeType == XmlNodeType.Element && subReader.Name == "Grenzelement")
				{
					GrenzelementXml.Read(subReader, grenzwert);
				}
			}
		}

		/// <summary>
		/// Schreibt einen Grenzwert in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="grenzwert"></param>
		public static void Write(WriteXML writer, Model.Grenzwert grenzwert)
		{
			// The limit elements follow the attributes in list order.
			writer.StartElement("Grenzwert");
			writer.WriteAttributtes(grenzwert, null);
			foreach (Model.Grenzelement grenzelement in grenzwert.GrenzelementListe)
			{
				GrenzelementXml.Write(writer, grenzelement);
			}
			writer.EndElement();
		}
		#endregion
	}
}
