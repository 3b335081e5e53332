namespace Evdania.Viewer.Core.Report
{
	/// <summary>
	/// Interface Abschnitt
	/// </summary>
	public interface IAbschnitt
	{
		/// <summary>
		/// Name des Abschnitts
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Bezeichnung des Abschnitts (Titel)
		/// </summary>
		string Bezeichnung { get; set; }

		/// <summary>
		/// enthaelt der Abschnitt mindestens einen Wert (bei Wertlisten mindestens einen Eintrag in der Liste)?
		/// </summary>
		bool HatDaten { get; set; }

		/// <summary>
		/// Anzuzeigen, wenn keine Daten da sind?
		/// </summary>
		bool HideEmpty { get; set; }

		/// <summary>
		/// Abschnitt zeigen, wenn Bedingung zutrifft
		/// </summary>
		bool BedingungShowAbschnittResult { get; set; }

		/// <summary>
		/// Cssklasse für den InvisibleContainer
		/// </summary>
		string InvisibleKlasse { get; set; }

		/// <summary>
		/// Final visibility of the section, kept apart from HatDaten, HideEmpty and the condition
		/// result.
		/// </summary>
		bool Anzeigen { get; set; }

		/// <summary>
		/// relevante Tabelle für diesen Abschnitt
		/// </summary>
		string RelevanteTabelle { get; set; }

		/// <summary>
		/// Hinweistext, welcher bei Bereichen ohne Daten etc. angezeigt wird, bei denen nicht definiert ist, dass diese
		/// nur angezeigt werden sollen, wenn Daten enthalten sind
		/// </summary>
		public string Hinweistext { get; set; }

		/// <summary>
		/// Orientierung des Abschnitts (Hoch- oder Querformat)
		/// </summary>
		TypOrientierung Orientierung { get; set; }
	}
}
