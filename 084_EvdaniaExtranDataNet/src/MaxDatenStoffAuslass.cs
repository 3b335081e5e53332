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
	}
}
