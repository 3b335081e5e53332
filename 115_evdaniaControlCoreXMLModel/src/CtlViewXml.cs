namespace evdania.Control.Core.XML.Model
{
	using evdania.Control.Core.Model;
	using evdania.Control.Core.XML.Properties;
	using System.Xml;

	/// <summary>
	/// Behandelt das Lesen und Schreiben von Xml-Dokumenten für ein Zusatzelement
	/// </summary>
	internal class CtlViewXml
	{
		#region Öffentliche Eigenschaften und Methoden

		public CtlViewXml()
		{

		}
		#endregion
	}
}
