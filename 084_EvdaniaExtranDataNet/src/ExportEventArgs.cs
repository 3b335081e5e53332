namespace Evdania.Extran.Data.Net
{
	/// <summary>	Informationen zum Fortschritt eines Exports. </summary>
	public class ExportEventArgs
	{
		/// <summary>	Aktuelle Anzahl. </summary>
		public long aktuell;
		/// <summary>	Abschnitt aktueller Anzahl. </summary>
		public string Abschnitt;
		/// <summary>	Abbruch markieren </summary>
		public bool abbruch;
	}
}
