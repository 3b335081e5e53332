namespace C1.Ssrs
{
	/// <summary>
	/// The RPL page layout info.
	/// </summary>
	public class PageLayout
	{
		/// <summary>
		/// Gets or sets the number of page columns.
		/// </summary>
		public int Columns { get; set; }

		/// <summary>
		/// Gets or sets the space between columns.
		/// </summary>
		public double ColumnSpacing { get; set; }

		/// <summary>
		/// Gets or sets the left margin.
		/// </summary>
		public double MarginLeft { get; set; }

		/// <summary>
		/// Gets or sets the top margin.
		/// </summary>
		public double MarginTop { get; set; }

		/// <summary>
		/// Gets or sets the right margin.
		/// </summary>
		public double MarginRight { get; set; }

		/// <summary>
		/// Gets or sets the bottom margin.
		/// </summary>
		public double MarginBottom { get; set; }

		/// <summary>
		/// Gets or sets the page width.
		/// </summary>
		public double PageWidth { get; set; }

		/// <summary>
		/// Gets or sets the page height.
		/// </summary>
		public double PageHeight { get; set; }
	}
}
