namespace C1.Win.Chart
{
	/// <summary>
	/// Specifies how the <see cref="FlexChart"/> is data bound.
	/// </summary>
	public enum BindingMode { NotSet, CurrencyManager, Direct }


	/// <summary>
	/// Specifies a smoothing mode for graphics.
	/// </summary>
	public enum ChartSmoothingMode
	{
		/// <summary>
		/// The smoothing mode depends on the context of the calling graphics method.
		/// </summary>
		Auto,

		/// <summary>
		/// Specifies high quality smoothing mode.
		/// </summary>
		HighQuality,

		/// <summary>
		/// Specifies high speed smoothing mode.
		/// </summary>
		HighSpeed,

		/// <summary>
		/// Specifies antialiased rendering.
		/// </summary>
		AntiAlias,

		/// <summary>
		/// Name the designer of 130 sets: antialiased rendering.
		/// </summary>
		Smoothed = AntiAlias
	}

	/// <summary>
	/// Specifies a supported image format.
	/// </summary>
	public enum ImageFormat
	{
		/// <summary>
		/// PNG format.
		/// </summary>
		Png,
		/// <summary>
		/// JPG format.
		/// </summary>
		Jpg,
		/// <summary>
		/// Scalable Vector Graphics.
		/// </summary>
		Svg,
		/// <summary>
		/// Enhanced metafile; the stand-in saves it as PNG.
		/// </summary>
		Emf
    }

}
