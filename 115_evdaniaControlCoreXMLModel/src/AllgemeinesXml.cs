/*
 * Reads and writes the Allgemeines section of a control parameter document into a
 * ControlParameter. Read applies the root attributes, then walks the child nodes and fills the
 * model database, remark, data file, Simba model data and log file settings. Write emits the same
 * section in the old or the new layout, chosen by writer.OldControlPar, and moves the model
 * database between a Kommunikation attribute and its own element.
 */
namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten, für allgemeine Informationen für den Regelinterpreter
	/// </summary>
	internal static class AllgemeinesXml
	{
		#region Öffentliche Methoden

		public static void Read(ReadXML master, XmlReader reader, ControlParameter controlParameter)
		{
			ReadXmlBase.ReadAttributes(reader, controlParameter);

			// The subtree reader is confined to this section; the first Read positions it on the
			// section element itself, so the loop can run until EOF.
			XmlReader element = reader.ReadSubtree();
			element.Read();
			while (!element.EOF)
			{
				switch (element.NodeType)
				{
					case XmlNodeType.Element:
						switch (element.Name)
						{
							case "Modelldatenbank":
								controlParameter.Modelldatenbank = element.ReadElementContentAsString();
								// A wildcard value starting with "*." (for example "*.abc") is
								// taken as no database and stored as null.
								if (controlParameter.Modelldatenbank != null && controlParameter.Modelldatenbank.StartsWith("*."))
									controlParameter.Modelldatenbank = null;
								// ReadElementContentAsString has already moved past the element,
								// so continue skips the Read at the bottom, which would otherwise
								// jump over the next node.
								continue;

							case "Kommunikation":
								// This reads the Netzdatei attribute of Kommunikation into the
								// same Modelldatenbank property that the Modelldatenbank element
								// fills.
								controlParameter.Modelldatenbank = ReadXmlBase.GetStringAttribute(element, "Netzdatei", "");
								if (controlParameter.Modelldatenbank != null && controlParameter.Modelldatenbank.StartsWith("*."))
									controlParameter.Modelldatenbank = null;
								break;

							case "Protokolldatei":
								ProtokollXml.Read(master, element, controlParameter.Protokolldatei);
								break;

							case "Bemerkung":
								controlParameter.Bemerkung = element.ReadElementContentAsString();
								continue;

							case "DataFile":
								controlParameter.DataFile = element.ReadElementContentAsString();
								continue;

							case "SimbaModell":
								controlParameter.SimbaModelldaten = element.ReadElementContentAsString();
								continue;
						}
						break;
				}
				element.Read();
			}
		}

		public static void Write(WriteXML writer, ControlParameter controlParameter)
		{
			writer.StartElement("Allgemeines");
      
			// The old layout leaves out these four attributes and carries the database as the
			// Netzdatei attribute of Kommunikation instead of a Modelldatenbank element.
			if (writer.OldControlPar)
			{
				writer.WriteAttributtes(controlParameter, null,
					new[] { "IntervallRadar", "IntervallPrognose", "IntervallTendenz", "EPSG" });
			}
			else
			{
				writer.WriteAttributtes(controlParameter, null);

				if (!string.IsNullOrEmpty(controlParameter.Modelldatenbank))
					writer.StringElement("Modelldatenbank", controlParameter.Modelldatenbank);
			}

			ProtokollXml.Write(writer, controlParameter.Protokolldatei);

			if (writer.OldControlPar)
			{
				writer.StartElement("Kommunikation");
				// Both pipe names come from CreateNamedPipeName on every write rather than from
				// the parameters.
				writer.Attribute("NamedPipeLesen", Tools.Helper.CreateNamedPipeName());
				writer.Attribute("NamedPipeSchreiben", Tools.Helper.CreateNamedPipeName());

				if (!string.IsNullOrEmpty(controlParameter.Modelldatenbank))
					writer.Attribute("Netzdatei", controlParameter.Modelldatenbank);

				writer.EndElement();
			}

			if (!string.IsNullOrEmpty(controlParameter.Bemerkung))
				writer.StringElement("Bemerkung", controlParameter.Bemerkung);

			// Versionsabhängig

			if (!writer.OldControlPar)
			{
				// DataFile and SimbaModell are written only in the new layout, so saving in the
				// old layout drops them.
				if (!string.IsNullOrEmpty(controlParameter.DataFile))
					writer.StringElement("DataFile", controlParameter.DataFile);

				if (!string.IsNullOrEmpty(controlParameter.SimbaModelldaten))
					writer.StringElement("SimbaModell", controlParameter.SimbaModelldaten);
			}

			writer.EndElement();
		}

		#endregion
	}
}
