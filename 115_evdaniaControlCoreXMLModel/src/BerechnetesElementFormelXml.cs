namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für ein berechnetes Element mit freier Formel
	/// </summary>
	internal static class BerechnetesElementFormelXml
	{
		#region Öffentliche Methoden und Eigenschaften

		/// <summary>
		/// Liest einen FreieFormel-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="master"></param>
		/// <param name="reader"></param>
		/// <param name="name"></param>
		/// <param name="elementgruppe"></param>
		/// <returns></returns>
		internal static Element Read(ReadXML master, XmlReader reader, string name, Elementgruppe elementgruppe)
		{
			// The element is added to the group before its attributes are read, so the group holds
			// it even if attribute reading throws.
			BerechnetesElementFormel berechnetesElementFormel = new BerechnetesElementFormel { Name = name };
			elementgruppe.Add(berechnetesElementFormel);
			ReadXmlBase.ReadAttributes(reader, berechnetesElementFormel);

			// Files of version 2.6 always get UPN formula entry, whatever attribute was read.
			if (master.ControlParType == ReadXML.EControlParType.Version2_6)
				berechnetesElementFormel.FormeleingabeArt = BerechnetesElementFormel.EFormeleingabeArt.UPN;

			return berechnetesElementFormel;
		}

		/// <summary>
		/// Schreibt ein Element mit freier Formel in ein XML-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="berechnetesElement"></param>
		public static void Write(WriteXML writer, BerechnetesElementFormel berechnetesElement)
		{
			writer.StartElement("FreieFormel");
			if (writer.OldControlPar)
			{
				writer.WriteAttributtes(berechnetesElement, null,
					new[] { "InternerName", "Kommentar", "FormeleingabeArt", "Minimum", "Maximum", "SimbaDatentransfer", "ExternerSimbaName", "Name" });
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
