namespace evdania.Control.Core.XML.Model
{
	using System.Xml;
	using Model = Control.Core.Model;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für ein Protokoll
	/// </summary>
	internal static class ProtokollXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Liest einen Protokolldatei-Node für ein Ctl-Control-Control-Parameter-Dokument ein
		/// </summary>
		/// <param name="master"></param>
		/// <param name="reader"></param>
		/// <param name="protokoll"></param>
		public static void Read(ReadXML master, XmlReader reader, Model.Protokolldatei protokoll)
		{
			ReadXmlBase.ReadAttributes(reader, protokoll);

			// Protokoll für Version 2.6
			if (master.ControlParType == ReadXML.EControlParType.Version2_6)
			{
				// Version 2.6 keeps the switch in a Protokolldatei attribute; an unparsable value
				// yields false.
				string attr = reader.GetAttribute("Protokolldatei");
				if (attr is not null)
				{
					bool.TryParse(attr, out bool protokolldatei);
					protokoll.ProtokolldateiErzeugen = protokolldatei;
				}
			}
		}

		/// <summary>
		/// Schreibt ein Protokoll in ein Ctl-Control-Control-Parameter-Node
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="protokoll"></param>
		public static void Write(WriteXML writer, Model.Protokolldatei protokoll)
		{
			writer.StartElement("Protokolldatei");
			if (writer.OldControlPar)
			{
				// The older format leaves out three attributes and writes the switch as
				// Protokolldatei instead.
				writer.WriteAttributtes(protokoll, null,
					new[] { "ProtokolldateiErzeugen", "Wechsel", "AddControlParameter" });
				writer.Attribute("Protokolldatei", protokoll.ProtokolldateiErzeugen);
			}
			else
			{
				writer.WriteAttributtes(protokoll, null);
			}
			writer.EndElement();
		}
		#endregion
	}
}
