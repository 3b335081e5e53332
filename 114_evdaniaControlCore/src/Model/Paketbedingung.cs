using System.Xml.Serialization;
using evdania.Control.Core.Validatoren;
using E = evdania.Control.Core.Properties.Resources;

namespace evdania.Control.Core.Model
{
	/// <summary>
	/// Diese Regel-Bedingungsklasse enthält die Bedingung, ob der Element-Wert innerhalb des angegebenen Bereichs [von .. bis] liegt
	/// </summary>
	public class Paketbedingung : ElementBase
	{
		public enum EPaketbedingungArt
		{
			/// <summary>
			/// Paket wird angewendet, wenn [von .. bis] gilt
			/// </summary>
			Bereich = 0,
			/// <summary>
			/// Paket wird angewendet, wenn Wert fehlt oder NULL
			/// </summary>
			Ausfall = 1,
			/// <summary>
			/// Paket soll im Control angewendet werden
			/// </summary>
			Manuell = 2
		}

		/// <summary>
		/// Element, dass diese Bedingung überprüft
		/// </summary>
		public Element Element { get; set; }

		[XmlAttribute("Element")]
		public string ElementName
		{
		    get { return Element?.Name; }
		    // The setter resolves the name through Regelpaket.Regelinterpreter, so both must be
		    // set before this property is assigned. With no Element, the getter returns null and
		    // the attribute is not written.
		    set { Element = Regelpaket.Regelinterpreter.FindElement(value); }
		}

		/// <summary>
		/// Untere Bereichsgrenze
		/// </summary>
		[XmlAttribute]
		public double Von
		{ get; set; }

		/// <summary>
		/// Obere Bereichsgrenze
		/// </summary>
		[XmlAttribute]
		public double Bis
		{ get; set; }
		

		/// <summary>
		/// The XML attribute is named "Art". Renaming the property keeps the file format; renaming
		/// the attribute breaks it.
		/// </summary>
		[XmlAttribute("Art")]
		public EPaketbedingungArt PaketbedingungArt
		{ get; set; }

		public Regelpaket Regelpaket { get; set; }

		/// <summary>
		/// Liefert eine Bezeichnung dieser Bedingung.
		/// Vor der Zuweisung dieser Bedingung zu einem Element dieser Bedingung: leere Zeichenkette; 
		/// ansonsten ist die Bezeichnung, dieses Element, so dass dieser Wert eindeutig und unverwechselbar ist.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string tmp = string.Empty;
			if (Element != null)
			{
				switch (PaketbedingungArt)
				{
					case EPaketbedingungArt.Ausfall:
						tmp = Element.Name + " = " + E.Ausfall; //Name ist notwendig wegen DataGridView-Expression
						break;
					case EPaketbedingungArt.Manuell:
						tmp = Element.Name + " = " + E.Manuell; //Name ist notwendig wegen DataGridView-Expression
						break;
					case EPaketbedingungArt.Bereich:
						// Von and Bis are formatted with the current culture, e.g. "P1 = [0,5 ..
						// 2]" under a German culture.
						tmp = string.Format("{0} = [{1} .. {2}]", Element.Name, Von, Bis);
						break;
				}
			}
			return tmp;
		}

		/// <summary>
		/// 1. Basis-Klasse ElementBase: Bereich leer wenn Bedingung noch nicht zum Element zugewiesen ist 
		///                              => Kommentar (falls vorhanden) oder Name
		/// </summary>
		/// <returns></returns>
		public string CommonString()
		{
			var ret = ToString();
			// ToString is empty only when Element is null or PaketbedingungArt is outside the
			// three members. Only the latter case reaches the ElementName fallback.
			if (string.IsNullOrEmpty(ret))
			{
				if (Element != null)
					ret = ElementName;
				else
					ret = Kommentar;
			}
			return ret;
		}

		public override void Validate()
		{
			var validator = new PaketbedingungValidator();
			ValidateInternal(validator.Validate(this));
		}
	}
}
