/*
 * Builds a track bar from a dock panel: a minus repeat button docked left, a plus repeat button
 * docked right, and a slider panel filling the middle with a thumb inside it. The value, range and
 * step live on the RibbonTrackBar item returned by ButtonOffsetY. Button clicks, slider presses,
 * thumb drags and UIA Move each compute a new value, clamp it to Minimum..Maximum, and call
 * OnValueChangedByUser only when the value actually changes. Render converts the value into the
 * slider's left padding, relays out from the root element, and then draws tick marks. Initialize
 * must create the child elements before ApplyStyle2 styles them. RibbonTabPanel holds one arrow
 * button that toggles the host's view mode and picks its glyph from the host's state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items.BaseInterfaces;

internal class TrackBarElement : C1.Win.Ribbon.XRibbonElement
{
	#region S

	/// <summary>
	/// Returns the minus button itself.
	/// </summary>
	internal RibbonRepeatButton ImageCell
	{
		get { return this.minusButton; }
	}

	/// <summary>
	/// Returns the plus button itself.
	/// </summary>
	internal RibbonRepeatButton ButtonOffsetX
	{
		get { return this.plusButton; }
	}

	private DockPanel innerPanel;
	private RibbonRepeatButton minusButton, plusButton;
	private TrackBarSliderPanel slider;
	private TrackBarThumb2 thumb;
	/// <summary>
	/// Last width given to ItemKey in logical units. The value -1 means ItemKey was never set, so
	/// DPI rescaling leaves the inner panel width alone.
	/// </summary>
	private int logicalWidth = -1;

	#endregion

	#region (i)

	#region M

	internal TrackBarElement(IRibbonItem item)
		: base(item)
	{
		DesigntimeVisible = true;
		Focusable = true;
		// Creates the child elements and wires both buttons to the same value-step and mouse-up
		// handlers. Each button repeats its click while held, using a Delay of 500 and an Interval
		// of 150.
		this.SetCollapsed(true, false);
	}

	protected override void Initialize()
	{
		base.Initialize();

		this.innerPanel = new DockPanel();

		this.minusButton = new RibbonRepeatButton(this, "Minus");
		this.minusButton.Click += new EventHandler(this.OnMinusClick);
		this.minusButton.ItemMouseUp += new MouseEventHandler(this.OnButtonMouseUp);
		this.minusButton.Delay = 500;
		this.minusButton.Interval = 150;

		this.plusButton = new RibbonRepeatButton(this, "Plus");
		this.plusButton.Click += new EventHandler(this.OnPlusClick);
		this.plusButton.ItemMouseUp += new MouseEventHandler(this.OnButtonMouseUp);
		this.plusButton.Delay = 500;
		this.plusButton.Interval = 150;

		this.slider = new TrackBarSliderPanel(this);
		this.thumb = new TrackBarThumb2(this);

		this.Children.Add(this.innerPanel);
		this.innerPanel.AddChild(this.minusButton, DockStyle.Left);
		this.innerPanel.AddChild(this.plusButton, DockStyle.Right);
		this.innerPanel.AddChild(this.slider, DockStyle.Fill);
		this.slider.Children.Add(this.thumb);
	}

	#endregion

	#region M

	/// <summary>
	/// Sets the dynamic style for each child. The base ButtonOffsetY flag, set in ApplyStyle2,
	/// selects the status-bar colors when true and the ribbon colors otherwise. For the buttons the
	/// priority is disabled, then pressed, then hot, then normal. Returns false for any holder not
	/// handled here and true after a style value is set.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle e, Element holder)
	{
		RibbonStyle rs = ((XStyleSet)e.Owner).RibbonStyle;
		StyleGlyph eg_ = StyleGlyph.None;

		if (holder == this.minusButton)
		{
			eg_ = StyleGlyph.MinusButton;
		}
		else if (holder == this.plusButton)
		{
			eg_ = StyleGlyph.PlusButton;
		}

		if (eg_ != StyleGlyph.None)
		{
			StyleColor sc_;

			// Button glyph colors use each button's own state.
			if (base.ButtonOffsetY)
			{
				if (!holder.IsEnabled)
				{
					sc_ = StyleColor.StatusTrackBarDisabledGlyph;
				}
				else if (holder.IsPressed)
				{
					sc_ = StyleColor.StatusTrackBarPressedGlyph;
				}
				else if (holder.IsHot)
				{
					sc_ = StyleColor.StatusTrackBarHotGlyph;
				}
				else
				{
					sc_ = StyleColor.StatusTrackBarGlyph;
				}
			}
			else
			{
				if (!holder.IsEnabled)
				{
					sc_ = StyleColor.RibbonTrackBarDisabledGlyph;
				}
				else if (holder.IsPressed)
				{
					sc_ = StyleColor.RibbonTrackBarPressedGlyph;
				}
				else if (holder.IsHot)
				{
					sc_ = StyleColor.RibbonTrackBarHotGlyph;
				}
				else
				{
					sc_ = StyleColor.RibbonTrackBarGlyph;
				}
			}

			e.BackImage = rs.GlyphSet.GetColored(eg_, rs.ColorSet[sc_], e.RightToLeft);
		}
		else if (holder == this.thumb)
		{
			StyleColor sc_;

			// The thumb takes enabled from the whole element, pressed from itself and hot from the
			// slider, so hovering anywhere on the slider highlights the thumb.
			if (base.ButtonOffsetY)
			{
				if (!this.IsEnabled)
				{
					sc_ = StyleColor.StatusTrackBarDisabledGlyph;
				}
				else if (this.thumb.IsPressed)
				{
					sc_ = StyleColor.StatusTrackBarPressedGlyph;
				}
				else if (this.slider.IsHot)
				{
					sc_ = StyleColor.StatusTrackBarHotGlyph;
				}
				else
				{
					sc_ = StyleColor.StatusTrackBarGlyph;
				}
			}
			else
			{
				if (!this.IsEnabled)
				{
					sc_ = StyleColor.RibbonTrackBarDisabledGlyph;
				}
				else if (this.thumb.IsPressed)
				{
					sc_ = StyleColor.RibbonTrackBarPressedGlyph;
				}
				else if (this.slider.IsHot)
				{
					sc_ = StyleColor.RibbonTrackBarHotGlyph;
				}
				else
				{
					sc_ = StyleColor.RibbonTrackBarGlyph;
				}
			}

			e.BackBrushProvider = rs.ColorSet.CreateProvider(sc_);
		}
		else if (holder == this.slider)
		{
			int n2 = this.slider.Height;
			// Top and bottom borders leave exactly one pixel line in the middle. Height 9 gives
			// top 4 and bottom 4; height 10 gives top 4 and bottom 5.
			e.Border = new Thickness(0, n2 - (n2 >> 1) - 1, 0, n2 >> 1);

			StyleColor sc_;

			if (base.ButtonOffsetY)
			{
				if (!this.slider.IsEnabled)
				{
					sc_ = StyleColor.StatusTrackBarDisabled;
				}
				else
				{
					sc_ = StyleColor.StatusTrackBar;
				}
			}
			else
			{
				if (!holder.IsEnabled)
				{
					sc_ = StyleColor.RibbonTrackBarDisabled;
				}
				else
				{
					sc_ = StyleColor.RibbonTrackBar;
				}
			}

			e.BackBrushProvider = rs.ColorSet.CreateProvider(sc_);
		}
		else
		{
			return false;
		}

		return true;
	}

	#endregion

	#region P

	internal override bool SupportsDropTarget
	{
		get { return true; }
	}

	#endregion

	#region M

	internal override void ApplyStyle2(XStyleSet xss)
	{
		RibbonStyle rs = xss.RibbonStyle;
		this.AutoWidth = true;

		// A hidden, non-collapsed element in backstage layout gets zero width and returns before
		// any child style is assigned.
		if (this.IsHiddenInBackstageLayout && !this.IsCollapsed)
		{
			this.Width = 0;
			return;
		}

		// The status bar and the tab panel use different height constants, and the flag set here
		// drives the color choice in UpdateStyle and Render.
		if (this.HasStatusBarChild)
		{
			// in status bar

			this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarHeight]);
			base.ButtonOffsetY = true;
		}
		else
		{
			// in tab panel

			this.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(rs.ConstSet[this.IsInTopOrBottomToolBar ? StyleConst.TrackBarContainerMinHeight : StyleConst.TrackBarHeight]);
			base.ButtonOffsetY = false;
		}

		this.minusButton.Style = xss[XElementStyles.TrackBarButton];
		Size size = rs.GlyphSet.GetSize(StyleGlyph.MinusButton);
		this.minusButton.Width = this.minusButton.Style.InflateWidth(size.Width);
		this.minusButton.SetFlags(ElementFlags.FixedWidth, true);

		this.plusButton.Style = xss[XElementStyles.TrackBarButton];
		size = rs.GlyphSet.GetSize(StyleGlyph.PlusButton);
		this.plusButton.Width = this.plusButton.Style.InflateWidth(size.Width);
		this.plusButton.SetFlags(ElementFlags.FixedWidth, true);

		// Clones the shared SpreadContents style before changing its alignment, so the change does
		// not leak into other users. The height then grows by that style's padding and margins.
		if (this.IsInsideMenu)
		{
			Style gv = xss[XCommonStyles.SpreadContents].Clone();
			gv.VerticalAlignment = Alignment.Top;
			this.Style = gv;
			this.Height += gv.Padding.Height + gv.Margins.Height;
		}
		else
		{
			this.Style = xss[XElementStyles.TrackBarOuter];
		}

		this.innerPanel.Style = xss[XElementStyles.TrackBarInner];
		// Cloned because Render writes Padding into this style to position the thumb. Writing into
		// a shared style would move other track bars.
		this.slider.Style = xss[XElementStyles.TrackBarSlider].Clone();

		this.thumb.Style = xss[XElementStyles.TrackBarThumb];
		this.thumb.Size = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(new Size
		(
			rs.ConstSet[StyleConst.TrackBarThumbWidth],
			rs.ConstSet[StyleConst.TrackBarThumbHeight]
		));
	}

	#endregion

	#region S

	/// <summary>
	/// Reads the plus button's Delay but writes both buttons, so the two stay in step only when
	/// they are set through here.
	/// </summary>
	internal int ContentElement { get { return this.plusButton.Delay; } set { this.minusButton.Delay = value; this.plusButton.Delay = value; } }

	internal int TextImageRelation2 { get { return this.plusButton.Interval; } set { this.minusButton.Interval = value; this.plusButton.Interval = value; } }

	/// <summary>
	/// The getter returns the inner panel's device width, while the setter takes logical units. A
	/// read after a write can therefore return a different number when the DPI scale is not 1.
	/// Button widths are recomputed only once styles have been applied.
	/// </summary>
	internal int ItemKey
	{
		get { return this.innerPanel.Width; }

		set
		{
			this.logicalWidth = value; 
			this.innerPanel.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(value);

			if (this.minusButton.Style != null)
			{
				RibbonStyle rs = this.ControlStyle;
				Size sz = rs.GlyphSet.GetSize(StyleGlyph.MinusButton);
				this.minusButton.Width = this.minusButton.Style.InflateWidth(sz.Width);
				this.minusButton.SetFlags(ElementFlags.FixedWidth, true);

				sz = rs.GlyphSet.GetSize(StyleGlyph.PlusButton);
				this.plusButton.Width = this.plusButton.Style.InflateWidth(sz.Width);
				this.plusButton.SetFlags(ElementFlags.FixedWidth, true);
			}
		}
	}

	private TrackBarSliderPanel Slider { get { return this.slider; } }

	internal TrackBarThumb2 MainButton { get { return this.thumb; } }

	#endregion

	#region M

	/// <summary>
	/// Positions the thumb by setting the slider's left padding. Example: Min 0, Max 100, Value 25,
	/// inner width 200, margins 10, buttons 20 each and thumb 10 give a free length of 140, so the
	/// padding is 35. Root layout runs only when the padding changes, so steady repaints skip it.
	/// </summary>
	public override void Render(Graphics _g, Rectangle r)
	{
		RibbonTrackBar rt = this.ButtonOffsetY;
		int d = rt.Maximum - rt.Minimum;
		double x = this.innerPanel.Width - this.innerPanel.Style.Margins.Width - this.minusButton.Width - this.plusButton.Width - this.thumb.Width;
		int p = (int)((rt.Value - rt.Minimum) * x / d);
		bool x6 = this.IsRightToLeft;
		Style gb = this.slider.Style;

		if (gb != null)
		{
			if (gb.Padding.Left != p)
			{
				gb.Padding = new Thickness(p, 0, 0, 0);
				this.SetDirty();
				Element up = this;

				while (up.Parent != null)
				{
					up = up.Parent;
				}

				up.Layout(_g);
			}
		}

		// this will render background image of the track bar
		base.Render(_g, r);

		// Ticks are drawn only when TickFrequency is positive and smaller than the range.
		if (rt.TickFrequency > 0 && rt.TickFrequency < rt.Maximum - rt.Minimum)
		{
			XView vx = RibbonItem.RibbonControl as XView;
			if (vx == null) { return; }

			Rectangle rk = vx.GetBounds(this.thumb);
			Rectangle rp = vx.GetBounds(this.slider);

			int x2 = rk.Width / 2;
			int y = rk.Height / 2 + rk.Y;

			// Pixels per value unit across the thumb's travel. Example: slider width 140 and thumb
			// width 10 give (140-5-5)/100 = 1.3.
			x = (rp.Width - x2 - x2) / (double)d;
			int v = 0;

			// In the status bar the loop starts at one step and stops one step early, so no tick
			// is drawn at either end. In the ribbon, frequency 10 over 0..100 gives 11 ticks.
			if (base.ButtonOffsetY)
			{
				v = rt.TickFrequency;
				d -= rt.TickFrequency;
			}

			RibbonStyle rs = this.ControlStyle;
			int xt_ = rs.ConstSet[StyleConst.TrackBarTickWidth];
			xt_ = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(xt_);

			int yt_ = rs.ConstSet[StyleConst.TrackBarTickHeight];
			yt_ = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(yt_);
			int _y = ((rp.Height - yt_) / 2) + rp.Y;

			// Skips all ticks when their spacing, for example 1.3 × 10 = 13 px, is not wider than
			// a tick.
			if ((int)(x * rt.TickFrequency) > xt_)
			{					
				while (d >= v)
				{
					int t_ = x2 + (int)(x * v);
					t_ = x6 ? rp.Right - t_ : rp.X + t_;
					t_ -= xt_ >> 1;

					// Leaves out a tick when either of its edges falls inside the thumb at the
					// thumb's vertical center.
					if (!rk.Contains(t_, y) && !rk.Contains(t_ + xt_ - 1, y))
					{
						StyleColor sc_;

						if (base.ButtonOffsetY)
						{
							if (!this.slider.IsEnabled)
							{
								sc_ = StyleColor.StatusTrackBarDisabled;
							}
							else
							{
								sc_ = StyleColor.StatusTrackBar;
							}
						}
						else
						{
							if (!this.slider.IsEnabled)
							{
								sc_ = StyleColor.RibbonTrackBarDisabled;
							}
							else
							{
								sc_ = StyleColor.RibbonTrackBar;
							}
						}

						_g.FillRectangle(rs.ColorSet.GetBrush(sc_), t_, _y, xt_, yt_);
					}

					v += rt.TickFrequency;
				}
			}
		}
	}

	/// <summary>
	/// When the element is not hot and not in design mode, hit testing is refused if
	/// ApplicationHasFocus(false) is false or any mouse button is down. A press that begins
	/// elsewhere therefore cannot land on the track bar.
	/// </summary>
	public override Element HitTest(Point pt)
	{
		if (!this.IsHot && !this.IsInDesignMode())
		{
			if (!Element.ApplicationHasFocus(false) || System.Windows.Forms.Control.MouseButtons != MouseButtons.None)
			{
				return null;
			}
		}

		return base.HitTest(pt);
	}

	protected override void OnStateChanged(ElementFlags flags)
	{
		base.OnStateChanged(flags);

		// IsHot changed
		if (this.IsHot ^ ((flags & ElementFlags.IsHot) == ElementFlags.IsHot))
		{
			this.UpdateHotState();
		}
	}

	protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew)
	{
		base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);

		if (this.logicalWidth > -1)
		{
			this.innerPanel.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(this.logicalWidth);

			if (this.minusButton.Style != null)
			{
				RibbonStyle rs = this.ControlStyle;
				Size sz = rs.GlyphSet.GetSize(StyleGlyph.MinusButton);
				this.minusButton.Width = this.minusButton.Style.InflateWidth(sz.Width);
				this.minusButton.SetFlags(ElementFlags.FixedWidth, true);

				sz = rs.GlyphSet.GetSize(StyleGlyph.PlusButton);
				this.plusButton.Width = this.plusButton.Style.InflateWidth(sz.Width);
				this.plusButton.SetFlags(ElementFlags.FixedWidth, true);
			}
		}
	}

	internal RibbonTrackBar ButtonOffsetY
	{
		get { return (RibbonTrackBar)RibbonItem; }
	}

	/// <summary>
	/// Forwards button mouse-up events to the item.
	/// </summary>
	private void OnButtonMouseUp(object sender, MouseEventArgs kx)
	{
		this.ButtonOffsetY.RaiseMouseUp(kx);
	}

	private void OnPlusClick(object sender, EventArgs _e)
	{
		RibbonTrackBar rt = this.ButtonOffsetY;

		if (rt.HandlePlusButton())
		{
			return;
		}

		// Moves to the next step above the current value. With Min 0 and Step 10, Value 25 becomes
		// 30 and Value 30 becomes 40. The result is capped at Maximum.
		int v = ((rt.Value - rt.Minimum) / rt.StepFrequency + 1) * rt.StepFrequency + rt.Minimum;

		if (v > rt.Maximum)
		{
			v = rt.Maximum;
		}

		if (rt.Value != v)
		{
			rt.Value = v;
			rt.OnValueChangedByUser();
		}
	}

	private void OnMinusClick(object sender, EventArgs _e)
	{
		RibbonTrackBar rt = this.ButtonOffsetY;

		if (rt.HandleMinusButton())
		{
			return;
		}

		// Moves to the step below. With Step 10, Value 25 gives quotient 2 and becomes 20. Value
		// 30 lies exactly on a step, so its quotient 3 drops to 2 and it also becomes 20. Value 0
		// would give -10, which is below Minimum, so nothing changes.
		int v = (rt.Value - rt.Minimum) / rt.StepFrequency;

		if (v * rt.StepFrequency + rt.Minimum == rt.Value)
		{
			v--;
		}

		v = v * rt.StepFrequency + rt.Minimum;

		if (v >= rt.Minimum && rt.Value != v)
		{
			rt.Value = v;
			rt.OnValueChangedByUser();
		}
	}

	#endregion

	#region (S)

	#region (v)

	/// <summary>
	/// The thumb element. While the slider is held down, its hover entry is suppressed, and a
	/// left-button drag over it moves the value through the slider. It exposes only UIA Move.
	/// </summary>
	internal class TrackBarThumb2 : Element, IUiaTransformProvider
	{
		private TrackBarElement owner;
		private bool hoverSuppressed;

		internal TrackBarThumb2(TrackBarElement _t)
		{
			this.owner = _t;
			this.HitTestable = true;
		}

		internal void SetHoverSuppressed(bool _b)
		{
			this.hoverSuppressed = _b;
		}

		#region U

		#region U.1

		public override void OnMouseEnterHover(EventArgs _e)
		{
			if (!this.hoverSuppressed)
			{
				base.OnMouseEnterHover(_e);
			}
		}

		/// <summary>
		/// Dragging with the left button keeps repositioning the value. MoveThumbToPoint ignores
		/// points outside the slider, so the value stops following once the pointer leaves the
		/// slider.
		/// </summary>
		public override void OnMouseMove(MouseEventArgs kx)
		{
			base.OnMouseMove(kx);

			if (kx.Button == MouseButtons.Left)
			{
				this.owner.Slider.MoveThumbToPoint(kx.X, kx.Y);
			}
		}

		public override void OnMouseUp(MouseEventArgs kx)
		{
			base.OnMouseUp(kx);

			if (kx.Button == MouseButtons.Left)
			{
				this.owner.ButtonOffsetY.RaiseMouseUp(kx);
			}
		}

		/// <summary>
		/// The hot state is set directly here, and the slider's OnStateChanged also pushes its own
		/// hot state onto the thumb.
		/// </summary>
		public override void OnMouseEnter(EventArgs _e)
		{
			this.IsHot = true;
		}

		public override void OnMouseLeave(EventArgs _e)
		{
			this.IsHot = false;
		}

		#endregion

		#region UIA

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public override string UiaName
		{
			get { return "Thumb"; }
		}

		bool IUiaTransformProvider.CanMove
		{
			get { return true; }
		}

		bool IUiaTransformProvider.CanResize
		{
			get { return false; }
		}

		bool IUiaTransformProvider.CanRotate
		{
			get { return false; }
		}

		void IUiaTransformProvider.Move(double x, double y)
		{
			// Convert.ToInt32 rounds half to even, so 10.5 becomes 10.
			this.owner.Slider.MoveThumbToPoint(Convert.ToInt32(x), Convert.ToInt32(y));
		}

		/// <summary>
		/// Resize and Rotate are reported as unsupported, so calls to them throw.
		/// </summary>
		void IUiaTransformProvider.Resize(double w, double h)
		{
			throw new InvalidOperationException();
		}

		void IUiaTransformProvider.Rotate(double d)
		{
			throw new InvalidOperationException();
		}
	  
		#endregion
	
		#endregion

	}

	/// <summary>
	/// The track area. A left press jumps the value to the pressed point and suppresses thumb hover
	/// until release or capture loss. Its hot state is mirrored onto the thumb.
	/// </summary>
	private class TrackBarSliderPanel : RowPanel
	{
		private TrackBarElement owner;

		internal TrackBarSliderPanel(TrackBarElement _y)
		{
			this.owner = _y;
			base.HitTestable = true;
		}

		public override void OnMouseDown(MouseEventArgs kx)
		{
			base.OnMouseDown(kx);

			if (kx.Button == MouseButtons.Left)
			{
				this.owner.RestoreFocusAfterTextBox();
				this.owner.MainButton.SetHoverSuppressed(true);
				this.MoveThumbToPoint(kx.X, kx.Y);
			}
		}

		public override void OnMouseUp(MouseEventArgs kx)
		{
			// order important

			if (kx.Button == MouseButtons.Left)
			{
				// Hover is re-enabled before the base handler runs, which is the order the
				// existing note asks for.
				this.owner.MainButton.SetHoverSuppressed(false);
			}
			
			base.OnMouseUp(kx);

			if (kx.Button == MouseButtons.Left)
			{
				this.owner.ButtonOffsetY.RaiseMouseUp(kx);
			}
		}

		public override void OnMouseLostCapture(MouseEventArgs kx)
		{
			// order important

			this.owner.MainButton.SetHoverSuppressed(false);
			
			base.OnMouseLostCapture(kx);
		}

		protected override void OnStateChanged(ElementFlags flags)
		{
			base.OnStateChanged(flags);

			// IsHot changed
			if (this.IsHot ^ ((flags & ElementFlags.IsHot) == ElementFlags.IsHot))
			{
				this.owner.MainButton.IsHot = this.IsHot;
			}
		}

		/// <summary>
		/// Height is unfixed only while children are laid out, then fixed again.
		/// </summary>
		protected override void LayoutChildren(Graphics _g)
		{
			this.SetFlags(ElementFlags.FixedHeight, false);
			base.LayoutChildren(_g);
			this.SetFlags(ElementFlags.FixedHeight, true);
		}

		/// <summary>
		/// Maps a point to a value. The point is compared with XView.GetBounds rectangles, so it
		/// must be in that coordinate space. Example: bounds X 100 and width 140 with a thumb 10
		/// wide leave a travel of 130. A point at x 170 gives (170-100-5)/130 = 0.5, which is 50
		/// over 0..100. Right-to-left mode measures from the right edge instead.
		/// </summary>
		internal void MoveThumbToPoint(int x, int y)
		{
			XView vx = this.owner.RibbonItem.RibbonControl as XView;

			if (vx != null)
			{
				Rectangle rp = vx.GetBounds(this);

				if (rp.Contains(x, y))
				{
					Rectangle rk = vx.GetBounds(this.owner.MainButton);
					int x2 = rk.Width / 2;

					// position in range from 0.0 to 1.0
					double p = rp.Width - x2 - x2;

					// When the travel is zero or negative, p keeps that non-positive value and the
					// clamp below yields Minimum.
					if (p > 0)
					{
						if (!this.owner.IsRightToLeft)
						{
							p = (x - rp.X - x2) / p;
						}
						else
						{
							p = (rp.Right - x2 - x) / p;
						}
					}

					// need to set track bar value accordingly
					RibbonTrackBar rt = this.owner.ButtonOffsetY;
					int p2 = (int)Math.Round(p * (rt.Maximum - rt.Minimum));
					p2 += rt.Minimum;

					// Points inside the thumb's half-width margins produce fractions outside 0..1,
					// and these clamps pull the result back into range.
					if (p2 < rt.Minimum)
					{
						p2 = rt.Minimum;
					}

					if (p2 > rt.Maximum)
					{
						p2 = rt.Maximum;
					}

					if (rt.Value != p2)
					{
						rt.Value = p2;
						rt.OnValueChangedByUser();
					}
				}
			}
		}
	}

	#endregion

	#endregion

	#endregion
}

// ============================================================================

internal class RibbonTabPanel : ColumnPanel
{
	/// <summary>
	/// The panel's only child, created in the constructor.
	/// </summary>
	private RibbonTabPanel.TabArrowButton2 arrowButton;

	public RibbonTabPanel(RibbonHost _e)
	{
		this.arrowButton = new RibbonTabPanel.TabArrowButton2(_e);
		this.Children.Add(this.arrowButton);
	}

	internal void ApplyStyle(XStyleSet xss)
	{
		RibbonStyle rs = xss.RibbonStyle;
		this.Style = xss[XRibbonStyles.TabArrowPanel];
		this.arrowButton.ApplyArrowStyle(xss);
	}

	internal RibbonTabPanel.TabArrowButton2 ArrowButton
	{
		get { return this.arrowButton; }
	}

	// b TabArrowButton

	internal class TabArrowButton2 : ButtonElement
	{
		private RibbonHost host;
		private Element arrow;

		internal TabArrowButton2(RibbonHost _re)
		{
			this.host = _re;

			this.arrow = new Element();
			this.Children.Add(this.arrow);
		}

		protected override void OnClick()
		{
			this.host.ToggleViewMode();
		}

		/// <summary>
		/// Returns false for style names other than the two handled here. An idle button gets no
		/// brush but still returns true.
		/// </summary>
		protected override bool UpdateStyle(DynamicStyle e, Element holder)
		{
			RibbonStyle rs = ((XStyleSet)e.Owner).RibbonStyle;
			StyleColorSet cs = rs.ColorSet;

			switch (e.Name)
			{
				case XRibbonStyles.TabArrowButton:
				{
					if (this.IsPressed)
					{
						e.BackBrushProvider = rs.BrushSet.CreateProvider(StyleBrush.Pressed);
					}
					else if (this.IsHot)
					{
						e.BackBrushProvider = rs.BrushSet.CreateProvider(StyleBrush.Hot);
					}
					break;
				}

				case XRibbonStyles.TabArrow:
				{
					StyleColor sc = StyleColor.DropDownArrow;

					if (this.IsPressed)
					{
						sc = StyleColor.DropDownArrowPressed;
					}
					else if (this.IsHot)
					{
						sc = StyleColor.DropDownArrowHot;
					}

					// Shows a pin glyph when the host is hidden and simplified view is not
					// allowed. Otherwise the arrow points down in simplified view and up in the
					// other view.
					if (this.host.IsHidden && !this.host.OwnerRibbon.AllowSimplifiedView)
					{
						e.BackImage = rs.GlyphSet.GetColored(StyleGlyph.TabPin, cs[sc], false);
					}
					else if (this.host.IsSimplifiedView)
					{
						e.BackImage = rs.GlyphSet.GetColored(StyleGlyph.TabArrowDown, cs[sc], false);
					}
					else
					{
						e.BackImage = rs.GlyphSet.GetColored(StyleGlyph.TabArrowUp, cs[sc], false);
					}
					break;
				}
				default:
				{
					return false;
				}
			}

			return true;
		}

		internal void ApplyArrowStyle(XStyleSet xss)
		{
			RibbonStyle rs = xss.RibbonStyle;

			this.Style = xss[XRibbonStyles.TabArrowButton];
			this.arrow.Style = xss[XRibbonStyles.TabArrow];

			// Sizes the arrow with the same condition UpdateStyle uses to choose the pin glyph, so
			// ApplyArrowStyle must run again when that state changes.
			if (this.host.IsHidden && !this.host.OwnerRibbon.AllowSimplifiedView)
			{
				this.arrow.Size = this.arrow.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.TabPin));
			}
			else
			{
				this.arrow.Size = this.arrow.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.TabArrowDown));
			}
		}

		public override string UiaName
		{
			get { return "SimplifiedView"; }
		}
	}
}
