using evdania.Control.Core.Model;

namespace evdania.Control.Core.XML.Model
{
	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für CTL-Control-Control-Parameter
	/// </summary>
	internal static class ControlParameterXml
	{
		#region Öffentliche Eigenschaften und Methoden

		/// <summary>
		/// Schreibt eine CTL-Control-Control-Parameter-XML-Datei
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="controlParameter"></param>
		public static void Write(WriteXML writer, ControlParameter controlParameter)
		{
			// Allgemeines must be written before the Regelinterpreter node to keep the file order.
			AllgemeinesXml.Write(writer, controlParameter);
			RegelinterpreterXml.Write(writer, controlParameter.Regelinterpreter);
		}
		#endregion
	}
}
