/*
 * Replaces the native WinForms scroll bars of a ScrollableControl with themed ThemeScrollBars
 * while a theme is set. ThemeChanged and the AutoScroll setter switch between the two.
 * ReplaceScrollBars saves the native vertical and horizontal settings in ScrollState snapshots,
 * hides the native bars and creates themed ones, and UndoReplace writes the snapshots back. While
 * themed bars are in use, WndProc sends non-client sizing, hit testing, painting, mouse and scroll
 * messages to them, and DoScroll and the wheel handler copy their positions into
 * AutoScrollPosition. UpdateContentSize runs on resize and after replacement and gives the themed
 * bars the extent of the child controls.
 */
namespace C1.Win.SplitContainer
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Util.Win;
	using C1.Win.Themes.Shared;

	/// <summary>
	/// The <see cref="ThemeScrollableControl"/> class represents scrollable control hands themed scrollbars
	/// </summary>
	public abstract class ThemeScrollableControl : ScrollableControl, IC1ThemeControl
	{
		/// <summary>
		/// ThemeScrollableControl constructor.
		/// </summary>
		protected ThemeScrollableControl()
			: base()
		{
		}

		/// <inheritdoc/>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// Recomputes the content extent for the new size, and does nothing while themed bars
			// are not in use.
			this.UpdateContentSize();
		}

		/// <inheritdoc/>
		public override bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}
			set
			{
				// A repeated assignment of the same value returns here, so scroll bars are not
				// rebuilt needlessly.
				if (base.AutoScroll == value)
				{
					return;
				}

				// _autoScroll keeps the requested value because ReplaceScrollBars and UndoReplace
				// turn base.AutoScroll off for a while and restore it from this field.
				base.AutoScroll = this._autoScroll = value;

				// Without a theme, only the base property changes and no bars are swapped.
				if (this._theme == null)
					return;

				if (value)
				{
					this.ReplaceScrollBars();
				}
				else
				{
					this.UndoReplace();
				}
			}
		}

		#region class ScrollState
		/// <summary>
		/// Snapshot of the native bar settings taken before they are reset. DoScroll uses its
		/// SmallChange and LargeChange as step sizes, and its Visible decides which themed
		/// directions appear.
		/// </summary>
		private class ScrollState
		{
			private int swollSmallChange;
			private int swollLargeChange;
			private int swollMaximum;
			private bool swillVisible;

			public ScrollState(ScrollProperties scrollProperties)
			{
				this.swollSmallChange = scrollProperties.SmallChange;
				this.swollLargeChange = scrollProperties.LargeChange;
				this.swollMaximum = scrollProperties.Maximum;
				this.swillVisible = scrollProperties.Visible;
			}

			public int SmallChange
			{
				get
				{
					return this.swollSmallChange;
				}
			}
			public int LargeChange
			{
				get
				{
					return this.swollLargeChange;
				}
			}
			public int Maximum
			{
				get
				{
					return this.swollMaximum;
				}
			}
			public bool Visible
			{
				get
				{
					return this.swillVisible;
				}
			}

			/// <summary>
			/// Writes the snapshot back into live ScrollProperties, and is called by UndoReplace
			/// while base.AutoScroll is off.
			/// </summary>
			public void Apply(ScrollProperties scrollProperties)
			{
				scrollProperties.Visible = this.Visible;
				scrollProperties.Maximum = this.Maximum;
				scrollProperties.SmallChange = this.SmallChange;
				scrollProperties.LargeChange = this.LargeChange;
			}
		}
		#endregion class ScrollState

		#region theme
		/// <inheritdoc/>
		protected override void WndProc(ref Message m)
		{
			// Without active themed bars, every message goes to the base handler unchanged.
			if (!this.UseScroll)
			{
				base.WndProc(ref m);
				return;
			}

			switch (m.Msg)
			{
				// The base handler computes the default non-client area first, and the themed bars
				// then adjust it for their own space.
				case Win32.WM_NCCALCSIZE:
					base.WndProc(ref m);
					this.ScrollBars.NcCalcSize(ref m);
					break;
				case Win32.WM_NCHITTEST:
					base.WndProc(ref m);
					this.ScrollBars.NcHitTest(ref m);
					break;
				case Win32.WM_HSCROLL:
				case Win32.WM_VSCROLL:
					// Messages with a nonzero LParam come from a scroll bar control, and these are
					// neither handled nor passed to the base handler.
					if (m.LParam == IntPtr.Zero) // WM_HSCROLL or WM_VSCROLL on scroll bar clicked
					{
						this.DoScroll(m);
					}
					break;
				case Win32.WM_NCPAINT:
					this.OnNcPaint(ref m);
					break;
				case Win32.WM_NCMOUSEHOVER:
					base.WndProc(ref m);
					this.ScrollBars.NcMouseHover(ref m);
					break;
				case Win32.WM_MOUSEMOVE:
					base.WndProc(ref m);
					this.ScrollBars.MouseMove(ref m);
					break;
				case Win32.WM_NCMOUSEMOVE:
					base.WndProc(ref m);
					this.ScrollBars.NcMouseMove(ref m);
					break;
				case Win32.WM_MOUSEWHEEL:
					// The delta is subtracted, so a forward notch of 120 moves the vertical
					// position 120 toward the top. The base handler is not called, so native wheel
					// scrolling does not also run.
					int delta = Win32.GET_WHEEL_DELTA_WPARAM(m.WParam);
					this.ScrollBars.VerticalPosition -= delta;
					this.AutoScrollPosition = new Point(this.ScrollBars.HorizontalPosition, this.ScrollBars.VerticalPosition);
					break;
				case Win32.WM_NCMOUSELEAVE:
					base.WndProc(ref m);
					this.ScrollBars.NcMouseLeave(ref m);
					break;
				case Win32.WM_NCLBUTTONDOWN:
					// The base handler is not called, so only the themed bars handle this press.
					this.ScrollBars.NcLButtonDown(ref m);
					break;
				case Win32.WM_LBUTTONUP:
					base.WndProc(ref m);
					this.ScrollBars.LButtonUp(ref m);
					break;
				case WM_NCRBUTTONDOWN:
					if (this.ScrollBars != null && this.ScrollBars.Use)
					{
						// For this message LParam carries screen coordinates and WParam the
						// hit-test code, and the point is converted to client coordinates for the
						// menu.
						Point screenPoint = new Point(Win32.GET_X_LPARAM(m.LParam), Win32.GET_Y_LPARAM(m.LParam));
						Point clientPoint = this.PointToClient(screenPoint);
						this.ScrollBars.ShowScrollbarContextMenu((int)m.WParam, clientPoint);
					}
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

		private void ReplaceScrollBars()
		{
			// The snapshots must be taken before the native bars are reset below, because DoScroll
			// and UndoReplace read them.
			this._backupV = new ScrollState(this.VerticalScroll);
			this._backupH = new ScrollState(this.HorizontalScroll);

			// ScrollProperties ignores its setters while AutoScroll is on, so AutoScroll is turned
			// off to zero and hide the native bars and is then restored.
			base.AutoScroll = false;
			this.VerticalScroll.Maximum = 0;
			this.VerticalScroll.Visible = false;
			this.HorizontalScroll.Maximum = 0;
			this.HorizontalScroll.Visible = false;
			base.AutoScroll = this._autoScroll;

			this.ScrollBars = new ThemeScrollBars(this, true);
			// The themed bars start with no direction and get each direction only if that native
			// bar was visible in the snapshot. For example, a visible vertical bar alone yields
			// Vertical only.
			this.ScrollBars.ScrollBars = System.Windows.Forms.ScrollBars.None;
			if (this._backupH.Visible)
			{
				this.ScrollBars.ScrollBars |= System.Windows.Forms.ScrollBars.Horizontal;
			}
			if (this._backupV.Visible)
			{
				this.ScrollBars.ScrollBars |= System.Windows.Forms.ScrollBars.Vertical;
			}
			this.ScrollBars.Use = true;
			this.ScrollBars.ApplyScrollBarsStyle(this._theme, BaseThemePropertiesScrollBarsControlPath);

			// Gives the new bars the content extent at once instead of waiting for the next
			// resize.
			this.UpdateContentSize();
		}

		private void UndoReplace()
		{
			// Nothing is restored when no replacement happened, so ThemeChanged can call this
			// unconditionally.
			if (this._backupV == null && this._backupH == null)
			{
				return;
			}

			base.AutoScroll = false;
			if (this._backupV != null)
			{
				this._backupV.Apply(this.VerticalScroll);
			}
			if (this._backupH != null)
			{
				this._backupH.Apply(this.HorizontalScroll);
			}
			base.AutoScroll = this._autoScroll;

			this._backupV = null;
			this._backupH = null;
			this.ScrollBars = null;
			this.UpdateStyles();
		}

		private void UpdateContentSize()
		{
			if (!this.UseScroll)
			{
				return;
			}

			// The extent is the largest Right and Bottom among the children. For example, children
			// ending at (300,120) and (150,400) give 300×400, and no children give 0×0.
			int outside = 0;
			int belowBottom = 0;
			foreach (Control ctl in this.Controls)
			{
				// Find the bounding rect of the control.
				outside = Math.Max((int)outside, ctl.Right);
				belowBottom = Math.Max((int)belowBottom, ctl.Bottom);
			}
			this.ScrollBars.SetScrollSize(new Size(outside, belowBottom));
		}


		/// <summary>
		/// Paints the non-client area: the themed scroll bars and, for a single border, the border.
		/// </summary>
		/// <param name="m">The WM_NCPAINT message.</param>
		private void OnNcPaint(ref Message m)
		{
			IntPtr hdc = IntPtr.Zero;

			// With a single border, active themed bars are painted into the window DC and the
			// border is drawn over them. Otherwise the base handler paints when a direction is
			// set, and the border follows.
			if (this.BorderStyle == BorderStyle.FixedSingle)
			{
				if (this.ScrollBars != null && this.ScrollBars.Use)
				{
					hdc = this.BeginNcPaint(ref m);
					this.ScrollBars.NcPaint(hdc);
				}
				else
				{
					if (this.ScrollBars.ScrollBars != System.Windows.Forms.ScrollBars.None)
					{
						base.WndProc(ref m);
					}

					hdc = this.BeginNcPaint(ref m);
				}

				this.DrawBorder(hdc);

				this.EndNcPaint(ref m, hdc);
			}
			else
			{
				base.WndProc(ref m);
				hdc = this.BeginNcPaint(ref m);
				this.ScrollBars.NcPaint(hdc);
				this.EndNcPaint(ref m, hdc);
			}

			// A result of 1 marks the message as handled after custom painting.
			m.Result = new IntPtr(1);
		}

		private IntPtr BeginNcPaint(ref Message m)
		{
			// Takes a window DC clipped to the update region in WParam. A WParam of 1 means the
			// whole frame needs repainting, so that DC is released and a full window DC is used
			// instead.
			IntPtr hdc = Win32.GetDCEx(m.HWnd, m.WParam, DCX_WINDOW | DCX_CACHE | DCX_INTERSECTRGN);
			if (m.WParam == (IntPtr)1)
			{
				if (hdc != IntPtr.Zero)
				{
					Win32.ReleaseDC(m.HWnd, hdc);
				}
				hdc = Win32.GetWindowDC(m.HWnd);
			}
			return hdc;
		}

		private void EndNcPaint(ref Message m, IntPtr hdc)
		{
			if (hdc != IntPtr.Zero)
			{
				Win32.ReleaseDC(m.HWnd, hdc);
			}
		}

		private void DrawBorder(IntPtr hdc)
		{
			if (hdc == IntPtr.Zero)
			{
				return;
			}

			using (Graphics g = Graphics.FromHdc(hdc))
			{
				// Refreshes Width and Height from the window, so the rectangle from (0,0) covers
				// the whole window including the frame.
				this.UpdateBounds();
				Rectangle borderRect = new Rectangle(0, 0, this.Width, this.Height);
				ControlPaint.DrawBorder(g, borderRect, this.BorderColor, ButtonBorderStyle.Solid);
			}
		}

		private void DoScroll(Message m)
		{
			// The low word is the scroll code. The high word is ignored because thumb positions
			// are read from the themed bars.
			int scrollCode = (int)(m.WParam.ToInt64() & 65535);

			bool horizontal;
			int changeV, changeH;
			switch (m.Msg)
			{
				case Win32.WM_HSCROLL:
					{
						// changeV holds the line step (SmallChange) and changeH the page step
						// (LargeChange) in both directions. Right-to-left layout negates both, so
						// "right" decreases the position.
						horizontal = true;
						changeV = this._backupH.SmallChange;
						changeH = this._backupH.LargeChange;
						if (this.RightToLeft == RightToLeft.Yes)
						{
							changeH *= -1;
							changeV *= -1;
						}
						break;
					}
				case Win32.WM_VSCROLL:
					{
						horizontal = false;
						changeV = this._backupV.SmallChange;
						changeH = this._backupV.LargeChange;
						break;
					}
				default:
					// WndProc only sends WM_HSCROLL and WM_VSCROLL here.
					throw new Exception("Unexpected message in scroll routine");
			}

			int oldValue = horizontal ? this.ScrollBars.HorizontalPosition : this.ScrollBars.VerticalPosition;
			int newValue = oldValue;

			switch (scrollCode)
			{
				case Win32.SB_ENDSCROLL:
					break;

				case Win32.SB_LEFT:              // == SB_TOP
					newValue = 0;
					break;

				case Win32.SB_RIGHT:             // == SB_BOTTOM
					newValue = int.MaxValue; // make sure a big number
					break;

				// For example, a SmallChange of 10 at position 50 gives 40.
				case Win32.SB_LINELEFT:          // == SB_LINEUP
					newValue -= changeV;
					break;

				case Win32.SB_LINERIGHT:         // == SB_LINEDOWN
					newValue += changeV;
					break;

				case Win32.SB_PAGELEFT:          // == SB_PAGEUP
					newValue -= changeH;
					break;

				case Win32.SB_PAGERIGHT:         // == SB_PAGEDOWN
					newValue += changeH;
					break;

				case Win32.SB_THUMBPOSITION:
				case Win32.SB_THUMBTRACK:
					newValue = horizontal ? this.ScrollBars.HorizontalTrackPosition : this.ScrollBars.VerticalTrackPosition;
					break;
			}

			// SB_ENDSCROLL, or a thumb at the same place, leaves AutoScrollPosition untouched.
			if (newValue == oldValue)
			{
				return;
			}

			if (horizontal)
			{
				this.ScrollBars.HorizontalPosition = newValue;
			}
			else
			{
				this.ScrollBars.VerticalPosition = newValue;
			}

			// The positions are read back from the bars after assignment, so any adjustment the
			// bars make is what the content follows.
			this.AutoScrollPosition = new Point(this.ScrollBars.HorizontalPosition, this.ScrollBars.VerticalPosition);
		}
		#endregion

		#region theme property
    /// <summary>
    /// True only while themed bars exist and are in use; this gates WndProc and UpdateContentSize.
    /// </summary>
    bool UseScroll
    {
      get { return this.ScrollBars != null && this.ScrollBars.Use; }
    }

    ThemeScrollBars _scroll;

    ThemeScrollBars ScrollBars
    {
      get { return _scroll; }
      set { _scroll = value; }
    }

    bool _autoScroll;
    ScrollState _backupV;
    ScrollState _backupH;

    BorderStyle _borderStyle = BorderStyle.None;

    /// <summary>Gets or sets the border style of the control. A single border is drawn with <see cref="BorderColor"/>.</summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
    [DefaultValue(BorderStyle.None)]
    public BorderStyle BorderStyle
    {
      get { return _borderStyle; }
      set
      {
        if (_borderStyle != value)
        {
          _borderStyle = value;
          this.UpdateStyles();
        }
      }
    }

    private Object _theme;
		#endregion

		#region IC1ThemeControl Members

		/// <inheritdoc/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ThemeChanged(object newTheme)
		{
			// Old themed bars are removed and the native settings restored before a new snapshot
			// is taken. A null theme leaves the native bars, and a theme replaces them whatever
			// AutoScroll is.
			this._theme = newTheme;
			this.UndoReplace();
      if (this._theme != null)
      {
        this.ReplaceScrollBars();
      }
		}
		#endregion

		/// <summary>
		/// Gets or sets the color of the border drawn when <see cref="BorderStyle"/> is <see cref="BorderStyle.FixedSingle"/>.
		/// </summary>
		public virtual Color BorderColor { get; set; } = Color.Empty;

		/// <summary>
		/// Theme path handed to ApplyScrollBarsStyle to style the themed bars.
		/// </summary>
		private const string BaseThemePropertiesScrollBarsControlPath = "BaseThemeProperties\\ScrollBars";

		/// <summary>
		/// Win32 message and GetDCEx flag values used by WndProc and BeginNcPaint.
		/// </summary>
		private const int WM_NCRBUTTONDOWN = 0xA4;
		private const uint DCX_WINDOW = 0x1;
		private const uint DCX_CACHE = 0x20;
		private const uint DCX_INTERSECTRGN = 0x80;
	}
}
