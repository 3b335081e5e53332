namespace C1.Win.Chart {
	using System;
	using System.Linq;
    using System.Windows.Forms;
    using System.ComponentModel;

	/// <summary>
	/// Specifies the render mode of the chart.
	/// </summary>
	public enum RenderMode
	{
		/// <summary>
		/// Chart is rendered using GDI+.
		/// </summary>
		Default,
		/// <summary>
		/// Chart is rendered using DirectX.
		/// <br/>Requires <see cref="C1.Win.DX"/> library.
		/// </summary>
		DirectX,
		/// <summary>
		/// Name the designer of 130 sets: GDI+.
		/// </summary>
		GDI = Default
	}
}


namespace C1.Win.Chart.Interaction {

	using System;
	using System.ComponentModel;
	using System.Linq;

	/// <summary>
	/// Specify line marker alignment.
	/// </summary>
	public enum LineMarkerAlignment
	{
		/// <summary>
		/// Allows engine to decide an alignment according to the interaction mode.
		/// </summary>
		Auto,
		/// <summary>
		/// Line marker(s) align to the right.
		/// </summary>
		Right,
		/// <summary>
		/// Line marker(s) align to the left.
		/// </summary>
		Left,
		/// <summary>
		/// Line marker(s) align to the bottom.
		/// </summary>
		Bottom,
		/// <summary>
		/// Line marker(s) align to the top.
		/// </summary>
		Top,
		/// <summary>
		/// Line marker(s) content align to the left and bottom to show the cursor.
		/// </summary>
		LeftBottom,
		/// <summary>
		/// Line marker(s) content align to the left and top to show the cursor.
		/// </summary>
		LeftTop
	}

	/// <summary>
	/// Defines line marker lines.
	/// </summary>
	public enum LineMarkerLines
	{
		/// <summary>
		/// No line.
		/// </summary>
		None,
		/// <summary>
		/// Horizontal line.
		/// </summary>
		Horizontal,
		/// <summary>
		/// Vertical line.
		/// </summary>
		Vertical,
		/// <summary>
		/// Both horizontal and vertical line.
		/// </summary>
		Both
	}

	/// <summary>
	/// Defines interaction modes.
	/// </summary>
	public enum LineMarkerInteraction
	{
		/// <summary>
		/// Mouse hovers (or moves or any other way that triggers value).
		/// </summary>
		None,
		/// <summary>
		/// Mouse hovers (or moves or any other way that triggers value), but such that line markers will follow the mouse
		/// position, regardless of how the mouse its position.
		/// </summary>
		Move,
		/// <summary>
		/// Trigerring events by mouse dragging.
		/// </summary>
		Drag
	}


	/// <summary>
	/// Interaction behavior interface. Implement this interface
	/// if you want to provide a new interaction mode - that is, change how the plot responds to mouse or keyboard or other events.
	/// <seealso cref="C1.Win.Chart.Interaction.Behavior"/>
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IBehavior
	{
		/// <summary>
		/// Gets or sets the parent chart.
		/// </summary>
		FlexChart Chart { get; set; }

		/// <summary>
		/// Called when an interaction mode is attached to a chart.
		/// </summary>
		void OnAttach();

		/// <summary>
		/// Called when the interaction mode is detached from the the chart.
		/// </summary>
		void OnDetach();
	}
}
namespace C1.Win.Chart.Interaction {

	using System;
	using System.ComponentModel;
	using System.Linq;

	/// <summary>
	/// Chooses which axis a double-click scaling gesture works on; None turns the gesture off.
	/// </summary>
	public enum GestureMode {
		None,
		/// <summary>
		/// Double-click allows to scale to precise point by its X value.
		/// </summary>
		X,
		/// <summary>
		/// Double-click allows to scale to precise point by its Y value.
		/// Applicable only in Y-inverted charts.
		/// </summary>
		Y,
		/// <summary>
		/// Double-click allows to scale to precise point.
		/// </summary>
		XY
	}
}
namespace C1.Win.Chart.Interaction {

	using System;

	/// <summary>
	/// Specify the scrollbar scroll behavior when moving thumb or sliding range.
	/// </summary>
	public enum RangeSliderScrollBehavior
	{
		/// <summary>
		/// No scroll, it moves thumb or sliding range.
		/// </summary>
		None,

		/// <summary>
		/// When moving marker thumb, the start value is kept at minimum and the end value corresponds to desired value
		/// - the scrollbar's size does not change.
		/// The scrollbar scrolling is automatic and according to marker value as closest as possible.
		/// </summary>
		Thumb,

		/// <summary>
		/// When sliding range, the range size is kept constant.
		/// The scrollbar scrolling is automatic and according to the start value, again as closest as possible.
		/// </summary>
		Range
	}
}
