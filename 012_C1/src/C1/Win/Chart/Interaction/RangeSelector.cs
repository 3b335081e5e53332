using C1.Win.Chart.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.Chart.Interaction
{
	/// <summary>
	/// Provides data for the events that a <see cref="RangeSelector"/> can raise when the position of thumbs changes.
	/// </summary>
	public class PositionChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the x-coordinate of the RangeSelector.
		/// </summary>
		public int X { get; set; }
		/// <summary>
		/// Gets or sets the y-coordinate of the RangeSelector.
		/// </summary>
		public int Y { get; set; }
		/// <summary>
		/// Initializes a new instance of the <see cref="PositionChangedEventArgs"/> class.
		/// </summary>
		/// <param name="x">The x-coordinate of the RangeSelector.</param>
		/// <param name="y">The y-coordinate of the RangeSelector.</param>
		public PositionChangedEventArgs(int x, int y)
		{
			X = x;
			Y = y;
		}
	}
	/// <summary>
	/// Represents the RangeSelector control.
	/// This control contains lower and upper thumbs that allow the user to select the min and max values for the associated 
	/// <see cref="FlexChart"/>. RangeSelector can be invisible, but its functionality can be still used from code.
	/// </summary>
	[C1Description("Interaction.RangeSlider", "The RangeSelector control displays a range selector that allows the user to choose the range of data on the specified FlexChart.")]
	[DefaultEvent("ValueChanged")]
	[EditorBrowsable(EditorBrowsableState.Always)]
	public class RangeSelector : C1RangeSlider
	{
		private FlexChart _f;
		private IContainer components;
		/// <summary>
		/// Initializes a new instance of the <see cref="RangeSelector"/> class with an associated FlexChart.
		/// </summary>
		/// <param name="chart">The associated FlexChart.</param>
		public RangeSelector(FlexChart chart)
		{
			// Set before the null checks, so the flag is already in place when the base class runs
			// code from the following steps.
			_isRangeSelector = true;

			if (chart == null) {
				throw new ArgumentNullException();
			}
			if (chart.AxisX == null) {
				throw new ArgumentNullException();
			}
			// Styles and thumb shapes are set up before the range values are assigned below, so
			// the first value change already applies to the configured slider.
			InitializeComponent();
			_adjustThumbPath();
			// associate with the chart
			_f = chart;
			// setup ranges
			Axis axis = chart.AxisX;
			// Maximum and Minimum are assigned before the values they bound. A NaN axis limit
			// means the axis is unconstrained, so the computed actual limit is used instead.
			UpperValue = Maximum = double.IsNaN(axis.Max) ? axis.ActualMax : axis.Max;
			LowerValue = Minimum = double.IsNaN(axis.Min) ? axis.ActualMin : axis.Min;
			_addEvents();
			// size/place controls
			_onChartChanged();
			// initial theme styles
			_updateColors();
			// put self on the FlexChart
			_f.Controls.Add(this);
		}

		protected override bool IsDx => _f?.RenderMode == RenderMode.DirectX;

		private void InitializeComponent()
		{
			BackColor = Color.Transparent;
			IsRangeBarVisible = false;
			Styles.BarStyle.SelectedAreaColor = Color.FromArgb(50, Color.DimGray);

            Styles.ThumbStyle.HotBackColor = Color.LightGray;
            Styles.ThumbStyle.HotBorderColor = Color.Gray;
            Styles.ThumbStyle.BackColor = Color.LightGray;
            Styles.ThumbStyle.BorderColor = Color.Gray;
            Styles.ThumbStyle.PressedBackColor = Color.FromArgb(75, 0, 50, 200);
            Styles.ThumbStyle.PressedBorderColor = Color.Gray;
			Styles.ThumbStyle.CornerRadius = 3;
			Padding = new Padding(0);
			LargeChange = UpperValue - LowerValue;
			ScrollBehavior = RangeSliderScrollBehavior.Range;
		}

		#region DirectX support
		private void _onRendered(object sender, RenderEventArgs e)
		{
			// Position and size are compared with the same formulas as in _onChartChanged. The
			// control is moved or resized only when the plot area has really changed, so a repeated render
			// does not relayout it.
			if (Left != (int)(_f.PlotRect.Left) - 10 || Top != (int)_f.PlotRect.Top ||
				Width != (int)(_f.PlotRect.Width + 20 + 0.5) || Height != (int)_f.PlotRect.Height)
			{
				_onChartChanged();
			}
			// In DirectX mode the slider is painted into the chart's render engine and the real
			// control stays hidden. In other modes the control paints itself.
			if (IsDx)
			{
				Visible = false;
				DrawSlider(e.Engine);
			}
			else
			{
				Visible = true;
			}
		}
        /// <summary>
        /// Both thumbs share one path: a 20x20 circle with two short vertical bars at x=9 and x=11.
        /// </summary>
        private void _adjustThumbPath()
        {
            LowerThumbPath = new GraphicsPath();
            LowerThumbPath.AddArc(0, 0, 20, 20, 0, 360);
            LowerThumbPath.AddLine(9, 5, 9, 15);
            LowerThumbPath.CloseAllFigures();
            LowerThumbPath.AddLine(11, 5, 11, 15);
            LowerThumbPath.CloseAllFigures();
            UpperThumbPath = LowerThumbPath;
        }
        #endregion

        private void _onChartChanged()
		{

			// The control extends 10 pixels past each side of the plot area, so the thumb centres
			// (20 wide) can sit exactly on the plot edges. For example, a plot 400 wide at Left 50
			// gives Left 40 and Width 420.
			Left = (int)(_f.PlotRect.Left) - 10;
			Top = (int)_f.PlotRect.Top;
			Width = (int)(_f.PlotRect.Width + 20 + 0.5);
			Height = (int)_f.PlotRect.Height;
		}

		private void _updateColors()
		{
			if (_f == null || _f.Theme == null)
			{
				return;
			}
			ThemeChanged(_f.Theme);
		}

		/// <summary>
		/// Raises the <see cref="C1RangeSlider.ValueChanged" /> event.
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		protected override void OnValueChanged(EventArgs e)
		{
			// The event is not raised and LargeChange is not updated while both values are equal.
			// This keeps LargeChange from becoming zero.
			if (LowerValue != UpperValue)
			{
				base.OnValueChanged(e);
				LargeChange = UpperValue - LowerValue;
			}
			if (IsDx)
			{
				// In DirectX mode the thumbs exist only in the chart's rendering, so the chart
				// must redraw to show the new positions.
				_f.Refresh();
			}
		}

		#region events
		private void _addEvents()
		{
			_f.Rendered += _onRendered;
			_f.MouseEnter += _onMouseEnter;
			_f.MouseLeave += _onMouseLeave;
			_f.MouseMove += _onMouseMove;
			_f.MouseDown += _onMouseDown;
			_f.MouseUp += _onMouseUp;
		}

		/// <summary>
		/// In DirectX mode the hidden control gets no input of its own, so the chart's mouse events
		/// are forwarded to it.
		/// </summary>
		private void _onMouseEnter(object sender, EventArgs e)
		{
			if (IsDx)
			{
				OnMouseEnter(e);
			}
		}

		private void _onMouseLeave(object sender, EventArgs e)
		{
			if (IsDx)
			{
				OnMouseLeave(e);
			}
		}

		private void _onMouseMove(object sender, MouseEventArgs e)
		{
			if (IsDx)
			{
				// Chart coordinates are shifted into this control's coordinate space.
				OnMouseMove(new Point(e.X - Location.X, e.Y - Location.Y), e.Button);
			}
		}

		private void _onMouseDown(object sender, MouseEventArgs e)
		{
			if (IsDx && e.Button == MouseButtons.Left)
			{
				OnLeftMouseDown(new Point(e.X - Location.X, e.Y - Location.Y));
			}
		}

		private void _onMouseUp(object sender, MouseEventArgs e)
		{
			if (IsDx)
			{
				OnMouseUp(e);
			}
		}

		private void _removeEvents()
		{
			_f.Rendered -= _onRendered;
			_f.MouseEnter -= _onMouseEnter;
			_f.MouseLeave -= _onMouseLeave;
			_f.MouseMove -= _onMouseMove;
			_f.MouseDown -= _onMouseDown;
			_f.MouseUp -= _onMouseUp;
		}
		#endregion

		/// <summary>
		/// Removes this control from the <see cref="FlexChart"/>.
		/// </summary>
		public virtual void Remove()
		{
			// Resetting both axis limits to NaN hands the range back to automatic scaling.
			_f.AxisX.Min = _f.AxisX.Max = double.NaN;
			_removeEvents();
			if (Parent != null)
			{
				Parent.Controls.Remove(this);
			}
		}

		// overrides

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" />
		/// and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#endregion
	}
}
