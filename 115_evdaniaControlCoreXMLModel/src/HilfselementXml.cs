namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für ein Hilfelement
	/// </summary>
	internal static class HilfselementXml
	{
		#region Öffentliche Methoden und Eigenschaften

		/// <summary>
		/// Liest einen Hilfelement-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="name"></param>
		/// <param name="elementgruppe"></param>
		/// <returns></returns>
		internal static Element Read(XmlReader reader, string name, Elementgruppe elementgruppe)
		{
			// Names beginning or ending with "~" are initialised but not added to the group; no
			// attributes are read.
			Hilfselement hilfselement = new Hilfselement { Name = name };
			if (!name.EndsWith("~") && !name.StartsWith("~"))
				elementgruppe.Add(hilfselement);
			hilfselement.Init();
			return hilfselement;
		}

		/// <summary>
		/// Schreibt ein Hilfselement in ein XML-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="hilfselement"></param>
		public static void Write(WriteXML writer, Hilfselement hilfselement)
		{
			// A helper element is written as an empty node, and the read side reads no attributes
			// from it.
			writer.StartElement("Hilfselement");
			writer.EndElement();
		}

		#endregion
	}
}
