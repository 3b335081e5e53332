using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Chart;
using Orientation = System.Windows.Forms.Orientation;
using C1.Win.Chart.Annotation;
using C1.Framework;
using C1.Win.Chart;
using C1.Util;
using C1.Chart.Objects;
using System.Diagnostics.CodeAnalysis;
using C1.Win.Themes.Shared;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart.Interaction
{
    /// <summary>
    /// Represents an axis scrollbar for <see cref="FlexChart"/> control with additional visual styles.
    /// </summary>
    [ToolboxItem(false)]
    [DefaultEvent("ValueChanged")]
    [C1Description("Interaction.AxisScrollbar", "Represents an axis scrollbar for FlexChart control with additional visual styles.")]
    public class AxisScrollbar : UserControl, IC1ThemeControl
    {
        /// <summary>
        /// Defines Position enumeration.
        /// </summary>
        /// <remarks>
        /// Specifies how the scroll bar will be drawn relative to the axis.
        /// </remarks>
        public enum ScrollbarPosition
        {
            /// <summary>
            /// Scroll bar will be placed next to the axis so it does not overlap the data.
            /// </summary>
            Outside,
            /// <summary>
            /// Scroll bar will be placed on top of the data.
            /// </summary>
            Inside
        }

        // can be vertical or horizontal, depending on the axis type.
        #region Public Properties

        /// <summary>
        /// Gets or sets the current lower magnitude of the range control.
        /// </summary>
        [DefaultValue(0)]
        [MergableProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [C1Description("Interaction.AxisScrollbar.LowerValue", "Gets or sets the current lower magnitude of the range control.")]
        public double LowerValue
        {
            get
            {
                return _rangeSlider.LowerValue;
            }
            set
            {
                _rangeSlider.LowerValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the current upper magnitude of the range control.
        /// </summary>
        [DefaultValue(100)]
        [MergableProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [C1Description("Interaction.AxisScrollbar.UpperValue", "Gets or sets the current upper magnitude of the range control.")]
        public double UpperValue
        {
            get
            {
                return _rangeSlider.UpperValue;
            }
            set
            {
                _rangeSlider.UpperValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum possible value of the range element.
        /// </summary>
        /// <remarks>
        /// Its value affects the distance that LowerValue and UpperValue properties can have in between them.
        /// </remarks>
        [DefaultValue(0)]
        [MergableProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [C1Description("Interaction.AxisScrollbar.Minimum", "Gets or sets the minimum possible value of the range element.")]
        public double Minimum
        {
            get
            {
                return _rangeSlider.Minimum;
            }
            set
            {
                // The flag is raised only after the constructor finishes, so a caller's own bound
                // survives the next render instead of being replaced by the axis data range.
                if (_rangeSlider.Minimum != value && init)
                {
                    _isMinUpdated = true;
                }
                // Setting the bound directly on the slider does not raise ValueChanged here, so
                // the axis range is not touched.
                _rangeSlider.Minimum = value;
                
            }
        }


        /// <summary>
        /// Gets or sets the maximum possible value of the range element.
        /// </summary>
        /// <remarks>
        /// Its value affects the distance that LowerValue and UpperValue properties can have in between them.
        /// </remarks>
        [DefaultValue(100)]
        [MergableProperty(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [C1Description("Interaction.AxisScrollbar.Maximum", "Gets or sets the maximum possible value of the range element.")]
        public double Maximum
        {
            get
            {
                return _rangeSlider.Maximum;
            }
            set
            {
                // Mirrors Minimum: a caller's change after construction is kept across renders
                // until the render pass adopts it.
                if (_rangeSlider.Maximum != value && init)
                {
                    _isMaxUpdated = true;
                }
                _rangeSlider.Maximum = value;

                
            }
        }

        /// <summary>
        /// Gets or sets the value to be added to or subtracted from the LowerValue or 
        /// UpperValue properties when the lower value thumb
        /// or upper value thumb is moved a small distance.
        /// </summary>
        /// <remarks>
        /// Defines how much scroll down using scrollbar buttons' click.
        /// </remarks>
        [DefaultValue(10)]
        [C1Description("Interaction.AxisScrollbar.SmallChange", "Gets or sets the value to be added to or subtracted from the LowerValue or UpperValue properties when the lower value thumb or upper value thumb is moved a small distance.")]
        public double SmallChange
        {
            get
            {
                return _rangeSlider.SmallChange;
            }
            set
            {
                _rangeSlider.SmallChange = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether scroll buttons should be displayed.
        /// </summary>
        [C1Category("Appearance")]
        [DefaultValue(true)]
        [C1Description("Interaction.AxisScrollbar.ScrollButtonsVisible", "Gets or sets a value that indicates whether scroll buttons should be displayed.")]
        public bool ScrollButtonsVisible
        {
            get
            {
                return _scrollButtonsVisible;
            }
            set
            {
                // Skipping equal values avoids touching both buttons for a no-op assignment.
                if (_scrollButtonsVisible == value)
                {
                    return;
                }
                _btnScrollL.Visible = value;
                _btnScrollR.Visible = value;
                _scrollButtonsVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the horizontal or vertical orientation of the C1RangeSlider.
        /// </summary>
        [DefaultValue(Orientation.Horizontal)]
        [C1Description("Interaction.AxisScrollbar.Orientation", "Gets or sets a value indicating the horizontal or vertical orientation of the C1RangeSlider.")]
        public Orientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                _orientation = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the scroll bar should be drawn inside of the chart.
        /// </summary>
        [DefaultValue(ScrollbarPosition.Outside)]
        [C1Description("Interaction.AxisScrollbar.Orientation", "Gets or sets a value indicating the horizontal or vertical orientation of the C1RangeSlider.")]
        public ScrollbarPosition Position
        {
            get;
            set;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1.Win.Chart.Interaction.AxisScrollbar" /> class.
        /// </summary>
        /// <param name="axis">An axis to attach the AxisScrollbar.</param>
        public AxisScrollbar(Axis axis)
        {
            // check default cases: verticalScrollbar: axis is vertical, so axis.AxisType is Y, horizontalScrollbar: axis is horizontal, so axis.AxisType == X

            if (axis == null) throw new ArgumentNullException();
            // Only a FlexChart can host the scrollbar, because the control adds itself to the
            // chart's Controls.
            if (!(axis.Chart is FlexChart)) throw new ArgumentNullException();
           
            if (axis.AxisType == AxisType.X)
                this.Orientation = Orientation.Horizontal;
            else if (axis.AxisType == AxisType.Y)
                this.Orientation = Orientation.Vertical;
            
            // Orientation must be known before this, since the button docking and arrow painting
            // are chosen from it.
            InitializeComponent();
            SetScrollbarPanelsVisibility();

            this.Margin = new Padding(4);
            _axis = axis;
            _chart = (FlexChart)axis.Chart;
            // Registering as the axis interactor lets zoom and pan behaviors push ranges back into
            // this scrollbar.
            axis.Interactor = this;
            this.Size = new Size(30, 30);
            // if series are missing - FlexChart's ActualValues will be NaN
            if (_axis.ActualMin < _axis.ActualMax)
            {
                // Order matters: the bound is widened before the value, so the value is not
                // clamped to the old default range of 0 to 100.
                _rangeSlider.UpperValue = _rangeSlider.Maximum = _axis.ActualMax;
                _rangeSlider.LowerValue = _rangeSlider.Minimum = _axis.ActualMin;
            }
            // With no data the axis range is NaN, the comparison above fails, and this disables
            // the slider and both buttons.
            UpdateSliderState();
            
            _chart.Rendered += m_chart_Rendered;
            
            // Subscribed after the initial range is set, so setting up the range does not write
            // back to axis Min and Max.
            _rangeSlider.ValueChanged += m_slider_ValueChanged;
            if (axis.AxisType == AxisType.X)
                this.Orientation = Orientation.Horizontal;
            else if (axis.AxisType == AxisType.Y)
                this.Orientation = Orientation.Vertical;
            SetChartVisibility();
            // Each arrow click moves the window by this amount in axis units.
            _rangeSlider.SmallChange = 5;
            _chart.Controls.Add(this);


            // From here on, user changes to Minimum or Maximum are remembered by the render
            // handler.
            init = true;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Removes a scrollbar before detaching it from the axis.
        /// </summary>
        public virtual void Remove()
        {
            // Clearing the attached axis Min and Max restores its automatic scaling.
            _axis.Min = _axis.Max = Double.NaN;
            _chart.Rendered -= m_chart_Rendered;

            if (Parent != null) { Parent.Controls.Remove(this); }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Fires when the <see cref="P:LowerValue" /> or the <see cref="P:UpperValue" /> properties have changed.
        /// </summary>
        [C1Description("Interaction.AxisScrollbar.ValueChanged", "Fires when any of the properties: LowerValue or UpperValue changes.")]
        public event System.EventHandler ValueChanged;

        /// <summary>
        /// Raises the <see cref="ValueChanged" /> event.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, e);
        }

        /// <summary>
        /// Fires when the <see cref="P:Orientation" /> property has changed.
        /// </summary>
        [C1Description("Interaction.AxisScrollbar.OrientationChanged", "Fires when the property changes.")]
        public event System.EventHandler OrientationChanged;

        /// <summary>
        /// Raises the <see cref="OrientationChanged" /> event.
        /// </summary>
        protected virtual void OnOrientationChanged(EventArgs e)
        {
            if (OrientationChanged != null)
                OrientationChanged(this, e);
        }
        /// <summary>
        /// Occurs after the control is shown or hidden.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (_chart != null)
            {
                _chart.Invalidate();
            }
        }

        #endregion


        #region Painting

        private void DrawArrow(Control c, Graphics g, C1.Chart.Position direction)
        {          
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The control is split into thirds, so each arrow fills the middle third; for a 20 by
            // 20 button, w and h are about 6.67.
            float w = c.Width  / 3.0f;
            float cx = c.Width / 2f;
            float h = c.Height / 3.0f;
            float cy = c.Height / 2.0f;
            switch (direction)
            {
                case C1.Chart.Position.Left: // left arrow
                    PointF[] pLeft = new PointF[] { 
                    new PointF(w, cy), new PointF(2 * w, h), new PointF(2 * w, 2 * h) };
                    g.FillPolygon(SystemBrushes.ControlText, pLeft);
                    break;
                case C1.Chart.Position.Right: // right arrow
                    PointF[] pRight = new PointF[] { 
                    new PointF(2 * w, cy), new PointF(w, h), new PointF(w, 2 * h), };
                    g.FillPolygon(SystemBrushes.ControlText, pRight);
                    break;
                case C1.Chart.Position.Top: // up arrow
                    PointF[] pUp = new PointF[] {
                    new PointF(cx, h), new PointF(w, 2 * h), new PointF(2 * w, 2 * h) };
                    g.FillPolygon(SystemBrushes.ControlText, pUp);
                    break;
                default: // down arrow
                    PointF[] pDown = new PointF[] { 
                    new PointF(cx, 2 * h), new PointF(w, h), new PointF(2 * w, h) };
                    g.FillPolygon(SystemBrushes.ControlText, pDown);
                    break;

            }
        }

        private void btnLeftScroll_Paint(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            Graphics g = e.Graphics;
            DrawArrow(c, g, C1.Chart.Position.Left);
        }

        private void btnRightScroll_Paint(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            Graphics g = e.Graphics;
            DrawArrow(c, g, C1.Chart.Position.Right);
        }

        private void btnUpScroll_Paint(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            Graphics g = e.Graphics;
            DrawArrow(c, g, C1.Chart.Position.Top);

        }

        private void btnDownScroll_Paint(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            Graphics g = e.Graphics;
            DrawArrow(c, g, C1.Chart.Position.Bottom);
        }

        #endregion


        #region Implementation

        // the scrollbar supports both horizontal and vertical orientations.
        // The scrollbar Orientation depends on the Axis.AxisType:
        // Horizontal scrollbar - Axis.AxisType = X
        // Vertical scrollbar - Axis.AxisType = Y
        private bool _scrollButtonsVisible = true;
        private Orientation _orientation = Orientation.Horizontal;
        private Axis _axis;
        private FlexChart _chart;

        /// <summary>
        /// Positions the scrollbar relative to the axis.
        /// </summary>
        /// <returns></returns>
        private C1.Chart.Position GetPosition()
        {
            Axis ax = _axis;
            // Positions that do not fit the axis direction become None, and the scrollbar then
            // collapses to zero length.
            C1.Chart.Position pos = ax.Position;
            if (ax.AxisType == AxisType.X)
            {
                // for horizontal scrollbars: Auto value is same as the Bottom
                if (pos == C1.Chart.Position.Auto)
                    pos = C1.Chart.Position.Bottom;
                else if (pos == C1.Chart.Position.Left || pos == C1.Chart.Position.Right)
                    pos = C1.Chart.Position.None;
            }
            else
            {
                // for vertical scrollbars: Auto value is same as the Left
                if (pos == C1.Chart.Position.Auto)
                    pos = C1.Chart.Position.Left;
                else if (pos == C1.Chart.Position.Bottom || pos == C1.Chart.Position.Top)
                    pos = C1.Chart.Position.None;
            }
            return pos;
        }

        private void SetScrollbarPanelsVisibility()
        {
            if (Orientation == Orientation.Vertical)
            {
                _btnScrollL.Dock = DockStyle.Bottom;
                _btnScrollR.Dock = DockStyle.Top;
                // Vertical bars reuse the left and right buttons as down and up, so only the paint
                // handler and docking change.
                _btnScrollL.Paint += new PaintEventHandler(btnDownScroll_Paint);
                _btnScrollR.Paint += new PaintEventHandler(btnUpScroll_Paint);
                _rangeSlider.Orientation = Orientation;
                OnOrientationChanged(EventArgs.Empty);
            }
            else
            {
                _btnScrollL.Dock = DockStyle.Left;
                _btnScrollR.Dock = DockStyle.Right;

                _btnScrollL.Paint += new PaintEventHandler(btnLeftScroll_Paint);
                _btnScrollR.Paint += new PaintEventHandler(btnRightScroll_Paint);

            }
        }
        private bool init = false;
        /// <summary>
        /// Updates the range and the position of the scrollbar after the chart is rendered.
        /// </summary>
        /// <remarks> 
        /// This method will be called every time the chart is rendered, 
        /// it changes visibility of the scrollbar according to any changes in the chart
        /// (e.g. Props changed, the scrollbar is overlapping with an axis, etc).
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_chart_Rendered(object sender, RenderEventArgs e)
        {
            var engine = e.Engine as GraphicsRenderEngine;
            // Rendering for export must not change the live control's range or enabled state.
            if (engine != null && engine.IsExport) return;

            // Unless a caller set a bound, the range follows the axis data limits that are read on
            // every render.
            double _max = _isMaxUpdated ? Maximum : _axis._listMax;
            double _min = _isMinUpdated ? Minimum : _axis._listMin;
            if (Minimum != _min || Maximum != _max)
            {
                if (DataUtils.IsValid(_min) && DataUtils.IsValid(_max))
                {
                    bool enabled = true;
                    // A single distinct value gives a zero-width range, so it is widened by 0.5 on
                    // each side, for example 5 becomes 4.5 to 5.5, and the controls are disabled.
                    if (_max == _min)
                    {
                        _max = _max + 0.5;
                        _min = _min - 0.5;
                        enabled = false;
                    }
                    bool updateMax = !(Maximum == _max);
                    // Maximum and UpperValue are set before the minimum, so a range that moves
                    // upward is not clamped by the old maximum.
                    UpperValue = Maximum = _max;
                    if (updateMax)
                    {
                        _isMaxUpdated = false;
                    }
                    bool updateMin = !(Minimum == _min);
                    LowerValue = Minimum = _min;
                    if (updateMin)
                    {
                        _isMinUpdated = false;
                    }
                    _rangeSlider.Enabled = enabled;
                    _btnScrollL.Enabled = enabled;
                    _btnScrollR.Enabled = enabled;
                }
                else
                {
                    _rangeSlider.Enabled = false;
                    _btnScrollL.Enabled = false;
                    _btnScrollR.Enabled = false;
                }
            }
            else
            {
                // When the bounds already match, the controls are enabled again, which undoes an
                // earlier disable caused by invalid data.
                _btnScrollL.Enabled = _btnScrollR.Enabled = _rangeSlider.Enabled = true;
            }
          

            // Layout is redone only when the plot rectangle has moved, so repeated renders at the
            // same size do not reposition the control.
            if (_chart.PlotRect != _plotRect)
            {
                SetChartVisibility();
                UpdateSliderState();
            }
        }

        /// <summary>
        /// Synchronizes the range with the axis and enables or disables the parts of the scrollbar.
        /// </summary>
        private void UpdateSliderState()
        {
            if (_axis.ActualMin < _axis.ActualMax)
            {
                // Values are reloaded only when every part is disabled, which is the state left
                // behind by missing or invalid data.
                if (!_rangeSlider.Enabled && !_btnScrollL.Enabled && !_btnScrollR.Enabled)
                {
                    UpperValue = Maximum = _axis.ActualMax;
                    LowerValue = Minimum = _axis.ActualMin;
                    _rangeSlider.Enabled = true;
                    _btnScrollL.Enabled = true;
                    _btnScrollR.Enabled = true;
                }
            }
            else
            {
                _rangeSlider.Enabled = false;
                _btnScrollL.Enabled = false;
                _btnScrollR.Enabled = false;
            }
        }

        // if this is a horizontal scrollbar - it will be a child of the chart, not of the axis
        // in this case setting its position according to the axis.Positiion will be incorrect
        // example: in chart with bounds(0,0,300,300) axis.Row.Pos is { Left = 0, Top = 0, Width = 50, Height = 50 }
        // in this case this scrollbar will be attached as a child control of the chart, and its -
        // -top position will be set to 0 instead of 300, that's incorrect.
        private void SetChartVisibility()
        {
            var ar = _axis.AxisRow;
            _Rect ax_rect = ar.AxisRect;
            C1.Chart.Position pos = GetPosition();
            
            _Size titleSize = ar.TitleSize;

            int padding = Margin.All;
            // With an unusable axis position the control is not removed; one dimension is set to
            // zero so it takes no space.
            if (pos == C1.Chart.Position.None)
            {
                if (Orientation == Orientation.Horizontal)
                {
                    Width = 0;
                }
                else
                {
                    Height = 0;
                }
                return;
            }

            if (Orientation == Orientation.Horizontal)
            {
                Width = (int)ax_rect.Width;
                Left = (int)ax_rect.Left;
            }
            else
            {
                Height = (int)ax_rect.Height;
                Top = (int)ax_rect.Top;
            }

            if (Position == ScrollbarPosition.Inside)
            {
                switch (pos)
                {
                    case C1.Chart.Position.Right:
                        Left = (int)ax_rect.Left;
                        break;
                    case C1.Chart.Position.Top:
                        // For Inside placement the bar sits on the plot side of the axis
                        // rectangle, so Top and Bottom placements are mirrored.
                        Top = (int)ax_rect.Bottom - Height;
                        break;
                    case C1.Chart.Position.Left:
                        Left = (int)ax_rect.Right - Width;
                        break;
                    case C1.Chart.Position.Bottom:
                        Top = (int)ax_rect.Top;
                        break;
                }
            }
            else
            {
                switch (pos)
                {
                    case C1.Chart.Position.Right:
                        // For Outside placement the bar is offset past the axis title and the
                        // margin so it does not cover the title.
                        Left = (int)(ax_rect.Right - Width - titleSize.Height - padding);
                        break;
                    case C1.Chart.Position.Top:
                        Top = (int)(ax_rect.Top + titleSize.Height + padding);
                        break;
                    case C1.Chart.Position.Left:
                        Left = (int)(ax_rect.Left + titleSize.Height + padding);
                        break;
                    case C1.Chart.Position.Bottom:
                        Top = (int)(ax_rect.Bottom - Height - titleSize.Height - padding);
                        break;
                }
            }
            

            // The plot rectangle is stored so the render handler can tell when a new layout is
            // needed.
            _plotRect = _chart.PlotRect;
        }

        /// <summary>
        /// Since the LowerValue and UpperValue properties are synchronized with axis.Max and axis.Min,
        /// the Repaint action can cause infinite loop: changing LowerValue and UpperVale properties will cause -
        /// - changing axis.Min and axis.Max, and vice versa. This function allows to change properties
        /// without causing any repaint actions, thus avoiding any infinite loops.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        internal void UpdateRangeSliderMinMax(double min, double max)
        {
            // The handler is detached while values are set, so a range pushed from the axis is not
            // written back to the axis.
            _rangeSlider.ValueChanged -= m_slider_ValueChanged;
            LowerValue = min;
            UpperValue = max;
            _rangeSlider.ValueChanged += m_slider_ValueChanged;
        }

        private void m_slider_ValueChanged(object sender, EventArgs e)
        {
            OnValueChanged(e);
            // The large change always equals the visible window width, so a page step moves by
            // exactly one view.
            _rangeSlider.LargeChange = UpperValue - LowerValue;
            if (_axis != null)
            {
                _axis.Min = LowerValue;
                _axis.Max = UpperValue;
            }
        }

        void m_panelLeft_Scroll(object sender, EventArgs e)
        {
            double lastlower = LowerValue;
            // The shift is measured after the slider clamps LowerValue, so at the minimum both
            // ends stop together and the width is kept.
            LowerValue = LowerValue - _rangeSlider.SmallChange;
            UpperValue = UpperValue - (lastlower - LowerValue);
        }

        void m_panelRight_Scroll(object sender, EventArgs e)
        {
            double lastups = UpperValue;
            // The shift is measured after the slider clamps UpperValue, so at the maximum the
            // window stops instead of shrinking.
            UpperValue = UpperValue + _rangeSlider.SmallChange;            
            LowerValue = LowerValue + (UpperValue - lastups);         
        }

        /// <summary>
        /// Invalidates scroll buttons (if the control was resized).
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            _btnScrollL.Invalidate();
            _btnScrollR.Invalidate();
            base.OnSizeChanged(e);
        }

        internal void SetInvalidateFalse()
        {
            init = false;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // the basic parts of the scrollbar are: 1) left/up - button, 2) right/down - button and 3) the RangeSlider itself
        private Button _btnScrollL, _btnScrollR;
        private C1RangeSlider _rangeSlider;

        private System.Drawing.RectangleF _plotRect = System.Drawing.RectangleF.Empty;

        private void InitializeComponent()
        {
            this._btnScrollL = new System.Windows.Forms.Button();
            this._btnScrollR = new System.Windows.Forms.Button();
            this._rangeSlider = new C1RangeSlider();
            this.SuspendLayout();
            // 
            // _btnScrollL
            // 
            this._btnScrollL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnScrollL.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this._btnScrollL.BackColor = System.Drawing.Color.Transparent;
            this._btnScrollL.Dock = System.Windows.Forms.DockStyle.Left;
            this._btnScrollL.Location = new System.Drawing.Point(0, 0);
            this._btnScrollL.Margin = new System.Windows.Forms.Padding(0);
            this._btnScrollL.Padding = new System.Windows.Forms.Padding(0);
            this._btnScrollL.Name = "btnScrollLeft";
            this._btnScrollL.Size = new System.Drawing.Size(20, 20);
            this._btnScrollL.TabIndex = 0;
            this._btnScrollL.Font = new System.Drawing.Font("Webdings", 12F);
            this._btnScrollL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._btnScrollL.UseVisualStyleBackColor = false;
            this._btnScrollL.UseCompatibleTextRendering = true;
            this._btnScrollL.Click += new System.EventHandler(this.m_panelLeft_Scroll);
            // 
            // _btnScrollR
            // 
            this._btnScrollR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnScrollR.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this._btnScrollR.BackColor = System.Drawing.Color.Transparent;
            this._btnScrollR.Dock = System.Windows.Forms.DockStyle.Right;
            this._btnScrollR.Location = new System.Drawing.Point(504, 0);
            this._btnScrollR.Margin = new System.Windows.Forms.Padding(0);
            this._btnScrollR.Padding = new System.Windows.Forms.Padding(0);
            this._btnScrollR.Name = "btnScrollRight";
            this._btnScrollR.Size = new System.Drawing.Size(20, 20);
            this._btnScrollR.TabIndex = 1;
            this._btnScrollR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._btnScrollR.Font = new System.Drawing.Font("Webdings", 12F);
            this._btnScrollR.UseVisualStyleBackColor = false;
            this._btnScrollR.UseCompatibleTextRendering = true;
            this._btnScrollR.Click += new System.EventHandler(this.m_panelRight_Scroll);
            // 
            // rangeSlider
            // 
            this._rangeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rangeSlider.Location = new System.Drawing.Point(20, 0);
            this._rangeSlider.LowerValue = 0D;
            this._rangeSlider.Margin = new System.Windows.Forms.Padding(2);
            this._rangeSlider.Maximum = 100D;
            this._rangeSlider.Minimum = 0D;
            this._rangeSlider.Name = "rangeSlider";
            this._rangeSlider.Size = new System.Drawing.Size(484, 73);
            this._rangeSlider.Styles.BarStyle.SelectedAreaColor = System.Drawing.SystemColors.ControlDark;
            this._rangeSlider.Styles.ThumbStyle.BorderColor = System.Drawing.Color.Gray;
            this._rangeSlider.Styles.ThumbStyle.BackColor = System.Drawing.Color.LightGray;
            this._rangeSlider.Styles.ThumbStyle.HotBorderColor = System.Drawing.Color.Gray;
            this._rangeSlider.Styles.ThumbStyle.HotBackColor = System.Drawing.Color.LightGray;
            this._rangeSlider.Styles.ThumbStyle.PressedBorderColor = System.Drawing.Color.Gray;
            this._rangeSlider.Styles.ThumbStyle.PressedBackColor = System.Drawing.Color.LightGray;
            this._rangeSlider.TabIndex = 2;
            this._rangeSlider.Text = "c1RangeSlider1";
            this._rangeSlider.UpperValue = 100D;
            this._rangeSlider.IsRangeBarVisible = false;
            this._rangeSlider.Padding = new System.Windows.Forms.Padding(0);
            this._rangeSlider.ScrollBehavior = RangeSliderScrollBehavior.Range;
            this._rangeSlider.LargeChange = UpperValue - LowerValue;
            this._rangeSlider.IsDirectionReversed = false;
            // 
            // AxisScrollbar
            //
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._rangeSlider);
            this.Controls.Add(this._btnScrollR);
            this.Controls.Add(this._btnScrollL);
            this.Name = "AxisScrollbar";
            this.Size = new System.Drawing.Size(524, 73);
            this.ResumeLayout(false);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ThemeChanged(object theme)
        {
            if (theme != null)
            {
                // A theme is applied to the buttons only; the slider takes the same theme through
                // its own method below.
                C1ThemeController c1ThemeController = new C1ThemeController(theme);
                c1ThemeController.ApplyThemeToObject(_btnScrollL);
                c1ThemeController.ApplyThemeToObject(_btnScrollR);   
            }
            else
            {
                // A null theme restores the buttons' default colors and flat border settings.
                ResetButtonThemes(_btnScrollL);
                ResetButtonThemes(_btnScrollR);
            }

            _rangeSlider.ThemeChanged(theme);
        }
        #region Button Styles
        private void ResetButtonThemes(ButtonBase button)
        {
            button.ResetForeColor();
            button.ResetBackColor();
            button.BackgroundImage = null;
            button.BackgroundImageLayout = ImageLayout.Tile;

            // Color.Empty makes the flat style fall back to its default colors.
            button.FlatAppearance.BorderColor = Color.Empty;
            button.FlatAppearance.BorderSize = 1;
            button.FlatAppearance.CheckedBackColor = Color.Empty;
            button.FlatAppearance.MouseDownBackColor = Color.Empty;
            button.FlatAppearance.MouseOverBackColor = Color.Empty;
        }
        #endregion
        #endregion

        private bool _isMinUpdated, _isMaxUpdated;
    }
}
