namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für eine Standardformel
	/// </summary>
	internal static class BerechnetesElementStandardXml
	{
		#region Öffentliche Methoden und Eigenschaften

		/// <summary>
		/// Liest einen Standardformel-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="name"></param>
		/// <param name="elementgruppe"></param>
		/// <returns></returns>
		internal static Element Read(XmlReader reader, string name, Elementgruppe elementgruppe)
		{
			// The group receives the element before its attributes are read.
			BerechnetesElementStandard berechnetesElement = new BerechnetesElementStandard { Name = name };
			elementgruppe.Add(berechnetesElement);
			ReadXmlBase.ReadAttributes(reader, berechnetesElement);
			return berechnetesElement;
		}

		/// <summary>
		/// Schreibt eine Standardformel in ein XML-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="berechnetesElement"></param>
		public static void Write(WriteXML writer, BerechnetesElementStandard berechnetesElement)
		{
			writer.StartElement("Standardformel");

			if (writer.OldControlPar)
			{
				writer.WriteAttributtes(berechnetesElement, null,
					new[] { "InternerName", "Kommentar", "Minimum", "Maximum", "SimbaDatentransfer", "ExternerSimbaName", "Name" });
			}
			else
			{
				writer.WriteAttributtes(berechnetesElement, null,
					new[] { "InternerName", "Kommentar", "SimbaDatentransfer", "ExternerSimbaName", "Name" });
			}

			writer.EndElement();
		}

		#endregion
	}
}
