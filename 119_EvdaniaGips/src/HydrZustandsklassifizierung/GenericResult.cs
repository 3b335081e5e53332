namespace Evdania.Gips.HydrZustandsklassifizierung
{
	/// <summary>
	/// Ergebnis der Datenbankabfrage nach den hydraulischen Zustandsklassen.
	/// Enthält Name des Datenbankobjektes und den Zustand.
	/// </summary>
	public class GenericResult
	{
		private readonly bool _isHaltung;
		private readonly string _objectName;
		private readonly int _zustandsklasse;

		public bool IsHaltung
		{
			get { return _isHaltung; }
		}

		public string ObjectName
		{
			get { return _objectName; }
		}

		public int Zustandsklasse
		{
			get { return _zustandsklasse; }
		}

		/// <summary>
		/// Builds a result from a database row: column 0 must be the name as string and column 1
		/// the class as boxed int, otherwise the casts throw.
		/// </summary>
		public GenericResult(bool isKante, object[] data)
			: this(isKante, (string)data[0], (int)data[1])
		{
		}

		public GenericResult(bool isHaltung, string objectName, int zustandsklasse)
		{
			_isHaltung = isHaltung;
			_objectName = objectName;
			_zustandsklasse = zustandsklasse;
		}
	}
}
