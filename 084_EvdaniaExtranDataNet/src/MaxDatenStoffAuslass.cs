using System;
using System.Collections.Generic;

namespace Evdania.Extran.Data.Net
{
	/// <summary>
	/// The three lists run in parallel by index, one entry per substance, so they must be kept the
	/// same length.
	/// </summary>
	public class MaxDatenStoffAuslass
	{
		public string bezeichnung;
		public int id;

		public List<double> fracht = new List<double>();
		public List<double> frachtSumme = new List<double>();
		public List<DateTime> zeitpunkt = new List<DateTime>();

		/// <summary>
		/// Eckdaten der Abgabe je Stoff, in der Reihenfolge der Stoffliste der Simulation.
		/// </summary>
		public StoffwerteListe<StoffKonzAuslass> stoffKonz = new StoffwerteListe<StoffKonzAuslass>();
	}

	/// <summary>
	/// Eckdaten der Abgabe eines Stoffs an einem Auslass.
	/// </summary>
	public class StoffKonzAuslass
	{
		public AuslassEckdaten eckdaten = new AuslassEckdaten();
	}

	public class AuslassEckdaten
	{
		public double konzNetto;
		public double konzNetto85Proz;
		public double konz;
		public double konz85Proz;
		public double fracht;
		public double dauer;
		public double volumen;
		public double fehlmenge;
	}
}
