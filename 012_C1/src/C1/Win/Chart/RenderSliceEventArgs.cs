using System;
using C1.Chart;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
	/// <summary>
	/// Provides information for the <see cref="FlexPie.RenderSlice"/> event.
	/// </summary>
	public class RenderSliceEventArgs : BaseRenderEventArgs
	{

		/// <summary>
		/// Gets a value that indicates the index of data point.
		/// </summary>
		[C1Description("RenderSliceEventArgs.Index", "Index of data point.")]
		public int Index { get; private set; }

		/// <summary>
		/// Gets a value that indicates X coordinate of the pie center.
		/// </summary>
		[C1Description("RenderSliceEventArgs.CenterX", "Pie center X coordinate.")]
		public float CenterX { get; private set; }

		/// <summary>
		/// Gets a value that indicates Y coordinate of the pie center.
		/// </summary>
		[C1Description("RenderSliceEventArgs.CenterY", "Pie center Y coordinate.")]
		public float CenterY { get; private set; }

		/// <summary>
		/// Gets a value that indicates radius of the pie.
		/// </summary>
		[C1Description("RenderSliceEventArgs.Radius", "Pie radius.")]
		public float Radius { get; private set; }

		/// <summary>
		/// Gets a value that indicates the inner radius of the slice.
		/// </summary>
		[C1Description("RenderSliceEventArgs.InnerRadius", "Pie inner radius.")]
		public float InnerRadius { get; private set; }

		/// <summary>
		/// Gets a value that indicates the angle of the slice.
		/// </summary>
		[C1Description("RenderSliceEventArgs.Angle", "Slice angle.")]
		public float Angle { get; private set; }

		/// <summary>
		/// Gets a value that indicates the sweep angle of slice.
		/// </summary>
		[C1Description("RenderSliceEventArgs.Sweep","Slice sweep.")]
		public float Sweep { get; private set; }

		/// <summary>
		/// Geometry is fixed once built; the setters are private, so a drawing handler can read the
		/// slice position and size but cannot change them.
		/// </summary>
		internal RenderSliceEventArgs(IRenderEngine engine, float centerX, float centerY, int index, float radius, float innerRadius, float angle, float sweep) : base(engine)
		{
			// Index is the data point's position, not the order in which slices are drawn, so
			// handlers can map the slice back to its source item.
			Index = index;
			CenterX = centerX;
			CenterY = centerY;
			Radius = radius;
			InnerRadius = innerRadius;
			Angle = angle;
			Sweep = sweep;
		}
	}

	/// <summary>
	/// Provides information for rendering the data label of a pie slice.
	/// </summary>
	public class RenderPieDataLabelEventArgs : RenderSliceEventArgs
	{

		/// <summary>
		/// Gets or sets the text displayed in the data label for the corresponding data point.
		/// </summary>
		[C1Description("RenderPieDataLabelEventArgs.Text","Data label text. It can be changed in event handler.")]
		public string Text { get; set; }

		/// <summary>
		/// Text is the only member a handler may change; the label drawn afterwards reflects any
		/// replacement set in the event.
		/// </summary>
		internal RenderPieDataLabelEventArgs(IRenderEngine engine, string text, float centerX, float centerY, int index, float radius, float innerRadius, float angle, float sweep) : base(engine, centerX, centerY, index, radius, innerRadius, angle, sweep)
		{
			// The geometry is passed to the base constructor so label handlers see the same
			// center, radii and angles as the slice itself.
			Text = text;
		}
	}
}
