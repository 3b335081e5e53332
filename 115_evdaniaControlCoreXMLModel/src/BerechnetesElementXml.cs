namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für ein berechnetes Element
	/// </summary>
	internal static class BerechnetesElementXml
	{
		#region Öffentliche Methoden und Eigenschaften

		/// <summary>
		/// Liest einen BerechnetesElement-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="master"></param>
		/// <param name="reader"></param>
		/// <param name="name"></param>
		/// <param name="elementgruppe"></param>
		/// <returns></returns>
		internal static Element Read(ReadXML master, XmlReader reader, string name, Elementgruppe elementgruppe)
		{
			// Stays null when neither FreieFormel nor Standardformel is present, and then Init
			// throws a NullReferenceException.
			Element element = null;

			XmlReader subReader = reader.ReadSubtree();
			while (subReader.Read())
			{
				switch(subReader.NodeType)
				{
					case XmlNodeType.Element:
						switch(subReader.Name)
						{
							case "FreieFormel":
								// The outer reader, not subReader, is passed on, so attributes are
								// read from the node it is positioned on.
								element = BerechnetesElementFormelXml.Read(master, reader, name, elementgruppe);
								break;

							case "Standardformel":
								element = BerechnetesElementStandardXml.Read(reader, name, elementgruppe);
								break;
						}
						break;
				}
			}

			// If several formula nodes are present, only the last element read is initialised, but
			// all of them were added to the group.
			element.Init();
			return element;
		}

		/// <summary>
		/// Schreibt ein berechnetes Element in ein XML-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="berechnetesElement"></param>
		public static void Write(WriteXML writer, BerechnetesElement berechnetesElement)
		{
			// An element of neither formula type produces an empty BerechnetesElement node.
			writer.StartElement("BerechnetesElement");
			switch (berechnetesElement)
			{
				case BerechnetesElementFormel berechnetesElementFormel:
					BerechnetesElementFormelXml.Write(writer, berechnetesElementFormel);
					break;

				case BerechnetesElementStandard berechnetesElementStandard:
					BerechnetesElementStandardXml.Write(writer, berechnetesElementStandard);
					break;
			}
			writer.EndElement();
		}

		#endregion
	}
}
