namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für einen Bereich
	/// </summary>
	internal static class BereichXml
	{
		#region Öffentliche Methoden und Eigenschaften

		/// <summary>
		/// Liest einen Bereich-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="element"></param>
		internal static void Read(XmlReader reader, Element element)
		{
			// A Bereich must follow an element node; otherwise reading fails.
			if (element == null)
				throw new InvalidOperationException(Resources.BereichOhneElement);

			Bereich bereich = new Bereich();
			ReadXmlBase.ReadAttributes(reader, bereich);
			// The reserved names "~Ausfall~" and "~Manuell~" are dropped on reading.
			if (bereich.Name != "~Ausfall~" && bereich.Name != "~Manuell~")
				element.Add(bereich);
		}

		/// <summary>
		/// Schreibt einen Bereich in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="bereich"></param>
		public static void Write(WriteXML writer, Bereich bereich)
		{
			// Only standard ranges are written, which matches dropping the reserved ones on
			// reading.
			if (bereich.Art != Bereich.BereichArt.Normal)
				return;

			writer.StartElement("Bereich");
			writer.WriteAttributtes(bereich, null);
			writer.EndElement();
		}

		#endregion
	}
}
