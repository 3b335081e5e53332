using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
	/// <summary>
	/// Holds two nullable balance values for one element, identified by name and id.
	/// </summary>
	public class MaxDatenStrassenablauf
	{
		public string bezeichnung;
		public int id;
		public Double? risoBilanzDirectInflow;
		public Double? risoBilanzDirectOutflow;
	}
}
