namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für Elementgruppen
	/// </summary>
	internal static class ElementgruppeXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Elementgruppe-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="master"></param>
		/// <param name="reader"></param>
		/// <param name="regelinterpreter"></param>
		public static void Read(ReadXML master, XmlReader reader, Regelinterpreter regelinterpreter)
		{
			// The group is registered before its elements are read, so the elements can be added
			// to it directly.
			Elementgruppe elementgruppe = new Elementgruppe();

			ReadXmlBase.ReadAttributes(reader, elementgruppe);
			regelinterpreter.Add(elementgruppe);

			XmlReader subReader = reader.ReadSubtree();
			while (subReader.Read())
			{
				switch (subReader.NodeType)
				{
					case XmlNodeType.Element:
						switch (subReader.Name)
						{
							case "Element":
								// The outer reader is passed on, positioned on the Element node of
								// the subtree.
								ElementXml.Read(master, reader, elementgruppe);
								break;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Schreibt eine Elementgruppe in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="elementgruppe"></param>
		public static void Write(WriteXML writer, Elementgruppe elementgruppe)
		{
			// The older format has no group nodes; the elements of all groups are written one
			// after the other.
			if (!writer.OldControlPar)
			{
				writer.StartElement("Elementgruppe");
				writer.WriteAttributtes(elementgruppe, null);
			}

			foreach (Element element in elementgruppe.ElementListe)
			{
				ElementXml.Write(writer, element);
			}

			if (!writer.OldControlPar)
			{
				writer.EndElement();
			}
		}

		#endregion
	}
}
