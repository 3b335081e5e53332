namespace Evdania.Extran.Data.Net
{
	/// <summary>	Informationen für den Beginn eines Exports. </summary>
	public class InitExportEventArgs
	{
		/// <summary>	Groesste zu erwartende Anzahl. </summary>
		public long max;
	}
}
