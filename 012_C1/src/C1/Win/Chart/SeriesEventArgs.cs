using System;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
	/// <summary>
	/// Provides data for Series events.
	/// </summary>
	public class SeriesEventArgs : EventArgs
	{
		Series _series;
		
		/// <summary>
		/// Only code inside this assembly can create these arguments; the series may be null.
		/// </summary>
		internal SeriesEventArgs(Series series)
		{
			this._series = series;
		}
		
		/// <summary>
		/// Gets the chart series.
		/// </summary>
		[C1Description("SeriesEventArgs.Series", "Gets the chart series.")]
		public Series Series { get { return this._series; } }
	}
}
