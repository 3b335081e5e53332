using System.Collections.Generic;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
	/// <summary>
	/// Struktur, die die Ergebnise einer Datenbankabfrage enthält.
	/// Besteht aus einer Liste von generischen Abfrageergebnissen.
	/// </summary>
	public class GenericResultStructure
	{
		/// <summary>
		/// The list is handed out by reference, so callers see and may change later additions.
		/// </summary>
		private readonly List<GenericResult> _results;

		public GenericResultStructure()
		{
			_results = new List<GenericResult>();
		}

		public void AddResult(GenericResult result)
		{
			_results.Add(result);
		}

		public List<GenericResult> Results
		{
			get { return _results; }
		}
	}
}
