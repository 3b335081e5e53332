/*
 * Lays out, paints and handles mouse input for a C1ToolBar on behalf of its bar. OnLayout picks an
 * available rectangle. MeasureLayout then runs CalcHorizLayout or CalcVertLayout to place links in
 * rows and to decide whether trailing links overflow into a "more" drop-down menu. ApplyRowSizes
 * stretches each link to its row's thickness and copies the placed links into VisibleLinks, which
 * OnPaint and CommandLinkAtPoint read. The inherited _updatingLayout counter blocks reentrant
 * layout and skips painting while a pass runs. Mouse handlers either drag the whole bar by its
 * dragger, using a static flag shared by every instance, or press and invoke links.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command;
using C1.Win.Command.Localization;

internal class ToolBarAddIn : BarAddIn
{
	#region Variables
	private const int DefaultButtonSize = 24;
	internal const int MinButtonSize = 16;
	private const int DefaultButtonMaxSize = 200;
	private const int MinRows = 3;
	private const int MinIntersection = 1;
	private const int MinMargin = 0;
	private const char LineBreakChar = '\n';

	private C1ToolBar m_toolBar;
	/// <summary>
	/// Square button size kept in step with m_buttonSize by the ButtonSize setter.
	/// </summary>
	private System.Drawing.Size m_sizeButton;
	/// <summary>
	/// Cap on measured button width set through MaxButtonWidth; 0 means no cap is applied in
	/// CalcHorizLayout.
	/// </summary>
	private int m_frameWidth;
	private bool m_floatingInParent;
	private bool m_allowWrap;
	private int m_buttonSize;
	private bool m_mouseDown;
	private bool m_highlightedPopup;
	private C1CommandLink m_moreCmdLink;
	private bool m_isMore;
	private bool m_horizontalPrevious;
	private bool m_layoutPending;
	private CustomizeMenuLink m_customizeButton;
	/// <summary>
	/// Offset into CommandLinks where layout starts; links before it get empty bounds in
	/// ApplyRowSizes.
	/// </summary>
	private int m_firstVisibleIndex;
	/// <summary>
	/// Index of the last link placed on the bar; ApplyRowSizes empties the bounds of links after
	/// it.
	/// </summary>
	private int m_lastVisCmdLinkIndex;
	private StringFormat m_toolTextFormat;
	private object m_theme;
	private double m_dpiScale = 1;
	private int m_draggerWidth = 4;
	private Point m_cmdRectPosition = Point.Empty;
	private bool m_horizontal = true;
	/// <summary>
	/// Cursor in effect before the SizeAll dragger cursor was shown, restored when the pointer
	/// leaves the dragger.
	/// </summary>
	private Cursor m_resizeCursor = Cursors.Default;
	private Rectangle m_draggerRectangle = Rectangle.Empty;
	private Rectangle m_cmdRectangle = Rectangle.Empty;
	private Point m_capturedPoint = Point.Empty;
	/// <summary>
	/// Index of the first link pushed into the more menu, or -1 when every link fits.
	/// </summary>
	private int m_moreCmdIndex = -1;
	/// <summary>
	/// Starts at -2, which m_moreCmdIndex (-1 or a valid index) can never equal, so the first
	/// OnLayout and any reset to -2 force a full relayout.
	/// </summary>
	private int m_moreCmdIndexPrevious = -2;
	/// <summary>
	/// Last measured size; non-AutoSize undocked bars compare against it to detect a change.
	/// </summary>
	private Size prevNewSize = Size.Empty;
	/// <summary>
	/// RowInfo entries from the last layout pass, one per row (or column when vertical), read in
	/// order by ApplyRowSizes.
	/// </summary>
	private System.Collections.ArrayList m_rows = new ArrayList();
	/// <summary>
	/// Links placed by the last layout pass, including the more or customize link, in placement
	/// order.
	/// </summary>
	private ArrayList m_cmdLinks = new ArrayList();
	private bool m_layoutEnabled = true;
	private bool m_allLinksVisible = true;

	/// <summary>
	/// Static, so it is shared by every toolbar: at most one bar drag is tracked at a time across
	/// all instances.
	/// </summary>
	private static bool dragging = false;
	internal static CustomizeMenuLink ActiveDragLink = null;
	private static char[] _lineBreakArray = new char[] { '\n' };
	#endregion

	#region Initialization

	public ToolBarAddIn(IBarInternal bar) : base(bar)
	{
		m_toolBar = bar as C1ToolBar;
		m_buttonSize = DefaultButtonSize;
		m_sizeButton = new Size(DefaultButtonSize, DefaultButtonSize);
		m_isMore = false;
	}

	#endregion

	#region Properties
	public bool IsParentHost
	{
		get
		{
			return m_floatingInParent;
		}
	}

	public bool AllowWrap
	{
		get
		{
			return m_allowWrap;
		}
		set
		{
			m_allowWrap = value;
		}
	}

	public int ButtonSize
	{
		get
		{
			return m_buttonSize;
		}
		set
		{
			// Values outside 16..200 fall back to the default rather than being clamped: 10 or 300
			// both become 24.
			if (value >= MinButtonSize && value <= DefaultButtonMaxSize)
				m_buttonSize = value;
			else
				m_buttonSize = DefaultButtonSize;
			m_sizeButton.Height = m_buttonSize;
			m_sizeButton.Width = m_buttonSize;
		}
	}

	public int MaxButtonWidth
	{
		get
		{
			return m_frameWidth;
		}
		set
		{
			// A value of 16 or more is stored as the cap. Smaller positive values throw at design
			// time; at run time they, like 0 and negatives, switch the cap off.
			if (value >= MinButtonSize)
			{
				m_frameWidth = value;
			}
			else
			{
				if (_bar.DesignMode && value > 0)
				{
					throw new C1CommandException(String.Format(Strings.ToolbarButtonWidthLessThen16, MinButtonSize.ToString()));
				}
				else
				{
					m_frameWidth = 0;
				}
			}
		}
	}

	public override bool CustMode
	{
		get { return base.CustMode; }
		set
		{
			base.CustMode = value;
			// AllowDrop set to false disables Drag and Drop engine
			m_toolBar.AllowDrop = CustMode && (m_toolBar.CustomizeOptions & CustomizeOptionsFlags.AllowMove) > 0;
		}
	}

	public bool LayoutPending
	{
		get { return m_layoutPending; }
		set { m_layoutPending = value; }
	}

	public C1VisibleLinks MoreMenuVisibleLinks
	{
		get
		{
			// Null until the first layout pass creates the more link through FillMoreMenu.
			if (m_moreCmdLink != null)
			{
				return ((m_moreCmdLink.Command as C1CommandMenu).VisibleLinks);
			}
			else
				return null;
		}
	}

	public int FirstVisibleIndex
	{
		get
		{
			return m_firstVisibleIndex;
		}
		set
		{
			// Clamps into 0..Count-1; with an empty collection Count-1 is -1, which the second
			// check raises to 0. Layout reruns only when the stored index actually changes.
			int index = value;
			if (index >= _bar.CommandLinks.Count)
				index = _bar.CommandLinks.Count - 1;
			if (index < 0)
				index = 0;
			if (m_firstVisibleIndex != index)
			{
				m_firstVisibleIndex = index;
				OnLayout();
			}
		}
	}

	public bool AllLinksFit
	{
		get { return m_allLinksVisible; }
	}

	#endregion

	#region public Methods

	public void ApplyTheme(object style)
	{
		// The begin/end pair keeps any layout triggered by the theme calls from running early;
		// EndLayoutUpdate then runs one layout with the new theme.
		BeginLayoutUpdate();
		if (m_moreCmdLink != null && m_moreCmdLink.Command != null && m_moreCmdLink.Command is C1CommandMenu)
		{
			(m_moreCmdLink.Command as C1CommandMenu).ThemeChanged(style);
		}
		if (m_customizeButton != null && m_customizeButton.Command != null && m_customizeButton.Command is C1CommandMenu)
		{
			(m_customizeButton.Command as C1CommandMenu).ThemeChanged(style);
		}
		m_theme = style;
		EndLayoutUpdate();
	}

	public void RefreshStyle()
	{
		if (m_moreCmdLink != null)
		{
			((IC1StyledControl)(IBarInternal)m_moreCmdLink.Command).StyleDescriptorChanged();
		}
		if (m_customizeButton != null)
		{
			((IC1StyledControl)(IBarInternal)m_customizeButton.Command).StyleDescriptorChanged();
		}
	}

	public void SetLayoutEnabled(bool enabled)
	{
		if (m_layoutEnabled == enabled) return;
		m_layoutEnabled = enabled;
		// A floating bar only tells its host form whether to stay visible. A docked or embedded
		// bar is laid out again and, when re-enabled inside a C1CommandDock, is handed back to the
		// dock at its current screen position.
		if (m_floatingInParent)
		{
			FloatingBarForm panelForm = m_toolBar.Parent as FloatingBarForm;
			if (panelForm != null)
			{
				panelForm.SetKeepVisible(enabled);
				panelForm.ShowFloatingWindow();
			}
		}
		else
		{
			OnLayout();
			if (enabled && m_toolBar.Parent is C1CommandDock)
			{
				Point topLeftInPoint = m_toolBar.Parent.PointToScreen(m_toolBar.Location);
				(m_toolBar.Parent as C1CommandDock).DockOrFloatChild(m_toolBar, topLeftInPoint);
			}
		}
	}

	public override StringFormat TextFormat
	{
		get
		{
			// Drop-down style shares the sub-menu format; other styles use a private clone so that
			// changing alignment and wrap flags never touches the shared toolbar format.
			if (m_toolBar.ToolBarStyle == ToolBarStyleEnum.DropDownMenu)
			{
				return BarAddIn.s_subMenuFormat;
			}
			else
			{
				if (m_toolTextFormat == null)
				{
					m_toolTextFormat = BarAddIn.s_toolBarFormat.Clone() as StringFormat;
				}
				switch (m_toolBar.ButtonAlign)
				{
					case StringAlignment.Near:
						m_toolTextFormat.Alignment = StringAlignment.Near;
						break;
					case StringAlignment.Center:
						m_toolTextFormat.Alignment = StringAlignment.Center;
						break;
					case StringAlignment.Far:
						m_toolTextFormat.Alignment = StringAlignment.Far;
						break;
				}
				// Text may wrap only when WrapText is on and a fixed ButtonWidth gives a width to
				// wrap at.
				if (m_toolBar.WrapText == true && m_toolBar.ButtonWidth > 0)
				{
					m_toolTextFormat.FormatFlags = 0;
				}
				else
				{
					m_toolTextFormat.FormatFlags = StringFormatFlags.NoWrap;
				}
				return m_toolTextFormat;
			}
		}
	}

	public override void CalcPadding(Graphics g)
	{
		// Padding scales with button size: 24 gives horizontal 3 and vertical 24/16 = 1; 40 gives
		// 5 and 2. The zero guard keeps vertical padding at least 1.
		if (m_toolBar.ToolBarStyle == ToolBarStyleEnum.StandardButton)
		{
			_paddingH = m_buttonSize / 8;
			_paddingV = m_buttonSize / MinButtonSize;
			if (_paddingV == 0) _paddingV = 1;
			m_draggerWidth = (_bar as IC1CommandBar).Renderer.GetDragWidth();
			_itemSize = m_buttonSize;
		}
		else
		{
			base.CalcPadding(g);
			m_draggerWidth = 0;
		}
	}

	public override bool Horizontal
	{
		get
		{
			return m_horizontal;
		}
		set
		{
			m_horizontal = value;
		}
	}

	#endregion

	#region Layout

	public override void OnInitLayout()
	{
		CreateCustomButton();
		SaveCursor();
	}

	public void SaveCursor()
	{
		if (m_toolBar.Cursor != Cursors.SizeAll)
		{
			m_resizeCursor = m_toolBar.Cursor;
		}
	}

	public override void OnLayout()
	{
		// Without a parent the bar shows every link unsized, so later paint and hit testing still
		// have a list to work with.
		if (m_toolBar.Parent == null)
		{
			_bar.VisibleLinks.ClearBase();
			_bar.VisibleLinks.AddRange(_bar.CommandLinks);
			return;		// detached, can paint at default size and location
		}
		// Scale factor against 96 DPI, e.g. 144 DPI gives 1.5; it enlarges the minimum button size
		// in the layout passes.
		m_dpiScale = DpiHelper.Dpi(m_toolBar.Parent) / 96d;
		// While the command holder is missing or still initializing, layout is skipped at run time
		// but still done in the designer.
		if (_bar.CommandHolder == null || _bar.CommandHolder.IsInitializing)
		{
			if (!_bar.DesignMode)
				return;
		}
		if (m_toolBar.CommandLinks._suspended > 0)
			return;

		// Only the outermost call runs a pass; nested calls made while the counter is raised
		// return without work.
		if (_updatingLayout == 0)
		{
			_updatingLayout++;
			CreateCustomButton();

			// 2048 by 2048 stands for effectively unbounded space, used whenever no usable limit
			// is known.
			Rectangle r = new Rectangle(0, 0, 2048, 2048);
			// AutoSize bars measure against the room their parent offers, minus the bar's own top
			// offset; fixed-size bars measure against their own client area.
			if (m_toolBar.AutoSize)
			{
				if (!_bar.DesignMode)
				{
					if (m_toolBar.Parent is FloatingBarForm)
						r = (m_toolBar.Parent as FloatingBarForm).GetInnerBounds();
					else
					{
						r = m_toolBar.Parent.ClientRectangle;
						DockStyle dock = m_toolBar.Parent.Dock;
						if (dock == DockStyle.Top || dock == DockStyle.Bottom)
						{
							r.Height = m_toolBar.Parent.ClientRectangle.Height;
						}
						else if (dock == DockStyle.Left || dock == DockStyle.Right)
						{
							r.Width = m_toolBar.Parent.ClientRectangle.Width;
						}
					}
					if (m_toolBar.Top < r.Height)
						r.Height -= m_toolBar.Top;
				}
				if (r.Width <= 0 || r.Height <= 0)
				{
					r = new Rectangle(0, 0, 2048, 2048);
				}
				if (m_toolBar.Parent is MenuPopup)
				{
					r = new Rectangle(0, 0, 2048, 2048);
				}
				// A floating form no larger than one button would force a one-button layout, so
				// the unbounded rectangle is used instead.
				if (m_toolBar.Parent is FloatingBarForm && r.Width <= m_buttonSize && r.Height <= m_buttonSize)
				{
					r = new Rectangle(0, 0, 2048, 2048);
				}
			}
			else
			{
				r = m_toolBar.ClientRectangle;
			}
			// CommandLinks are rebuilt only if CommandLinks content is changed
			if (_bar.CommandLinks.HasChanged() || CustMode)
			{
				m_moreCmdIndexPrevious = -2;
			}
			// MeasureLayout runs once to learn the size and overflow index; only when something
			// changed are the links cleared and measured again so the more menu can be refilled
			// from the new overflow index.
			if (r.Width > 0)
			{
				Size newSize = MeasureLayout(r);
				bool sizeChanged = false;

				// AutoSize or docked bars compare with their actual size; other bars compare with
				// the previous measurement, because their size is not set from the result.
				if (m_toolBar.AutoSize || m_toolBar.Dock != DockStyle.None)
				{
					sizeChanged = m_toolBar.Size != newSize;
				}
				else
				{
					sizeChanged = prevNewSize != newSize;
				}
				bool relayout = (m_moreCmdIndexPrevious != m_moreCmdIndex ||
					// if one row: Vertical <==> Horizontal
					m_horizontalPrevious != m_horizontal) || sizeChanged;
				if (relayout)
				{
					ClearLinks();
					m_toolBar.CommandLinks.UpdateVisibility(true);
					newSize = MeasureLayout(r);
					if (m_moreCmdIndex >= 0)
					{
						FillMoreMenu(m_moreCmdIndex);
					}
					m_toolBar.CommandLinks.UpdateVisibility(true);
				}
				// When no layout is pending, row sizes are applied unless a bar drag is in
				// progress.
				if (!m_layoutPending)
				{
					relayout |= !dragging;
				}
				m_moreCmdIndexPrevious = m_moreCmdIndex;
				m_horizontalPrevious = m_horizontal;
				// store the size if AutoSize is FALSE
				prevNewSize = newSize;

				if (relayout)
				{
					ApplyRowSizes(true);

					// AutoSize bars take the measured size; docked top or bottom wrapping bars
					// change only their height, keeping their width.
					if (sizeChanged && m_toolBar.AutoSize)
					{
						m_toolBar.Size = newSize;
					}
					else if (sizeChanged)
					{
						if (m_toolBar.Dock == DockStyle.Top || m_toolBar.Dock == DockStyle.Bottom)
						{
							if (m_toolBar.Wrap)
							{
								m_toolBar.Size = new Size(m_toolBar.Size.Width, newSize.Height);
							}
						}
					}
					_bar.Invalidate();
				}
			}
			m_layoutPending = false;
			_updatingLayout--;
		}
	}

	public override void OnPopUp(IBarInternal bar, C1CommandLink cmdLink)
	{
		ApplyTheme(m_theme);
		base.OnPopUp(bar, cmdLink);
		// Pushing onto the shared command stack here is matched by the Pop in OnPopDown.
		C1CommandStack.CurrentStack.Push(_bar);
	}

	public override void OnPopDown(bool mouseMove)
	{
		TimerStop();
		C1CommandStack.CurrentStack.Pop();
		SetCurrentItem(null);
		base.OnPopDown(mouseMove);
	}

	public override System.Drawing.Point ScreenPointToClient(int x, int y)
	{
		return m_toolBar.PointToClient(new System.Drawing.Point(x, y));
	}

	public override void OnParentChanged(EventArgs e)
	{
		C1ToolBar toolBar = (_bar as C1ToolBar);
		m_floatingInParent = toolBar.Parent is FloatingBarForm;
		m_moreCmdIndexPrevious = -2;
		OnLayout();

		if (dragging)
		{
			EndDragBar();
		}

		if (toolBar.Capture)
		{
			// If the mouse is still captured after moving to a new parent, a drag is started again
			// at a point just inside the dragger so the move continues.
			DragBarBegin(m_draggerRectangle.Left + 2, m_draggerRectangle.Top + 2);
		}
		else
		{
			base.OnParentChanged(e);
		}
	}

	public override void OnPaint(PaintEventArgs e)
	{
		// Painting is skipped while a layout pass runs or links are suspended, since bounds may be
		// half updated.
		if (_updatingLayout > 0 || e.ClipRectangle.IsEmpty || m_toolBar.CommandLinks._suspended > 0)
		{
			return;
		}

		if (e.ClipRectangle.IntersectsWith(m_toolBar.ClientRectangle))
		{
			bool done = false;
			// A handler of the draw-bar event can set Done to replace the renderer's background
			// fill; the border and dragger are drawn in both cases.
			DrawBarEventArgs drawArgs = new DrawBarEventArgs(e.Graphics, m_toolBar.ClientRectangle, null, done);

			_bar.OnDrawBar(_bar, drawArgs);
			done = drawArgs.Done;
			// standard draw
			if (!done)
			{
				(_bar as IC1CommandBar).Renderer.FillToolBarRegion(
					m_toolBar, m_toolBar.ClientRectangle, e.Graphics);
			}
			m_toolBar.Border.Draw(m_toolBar.ClientRectangle, e.Graphics);

			if (!m_draggerRectangle.IsEmpty)
			{
				(_bar as IC1CommandBar).Renderer.DrawToolBarDragger(_bar as C1ToolBar, e.Graphics, m_draggerRectangle);
			}
		}

		foreach (C1CommandLink cl in _bar.VisibleLinks)
		{
			if (cl != null && cl.Command.Visible)
			{
				if (e.ClipRectangle.IntersectsWith(cl.Bounds))
				{
					// The current link shows Open if it is in the popup stack; otherwise it shows
					// Pressed only while the mouse is held over it on a standard-button toolbar
					// and its control is active, and Hot in every other case.
					if (cl == CurrentCL)
					{
						if (cl.IsInCurrentStack)
						{
							cl.SetState(ItemStateEnum.Open);
						}
						else if (cl.State != ItemStateEnum.Open)
						{
							bool disabled = (cl.Command is C1CommandControl && !(cl.Command as C1CommandControl).CommandActive);
							cl.SetState(m_highlightedPopup && !disabled && m_toolBar.ToolBarStyle == ToolBarStyleEnum.StandardButton ?
								ItemStateEnum.Pressed : ItemStateEnum.Hot);
						}
					}
					else
					{
						cl.SetState(ItemStateEnum.Normal);
						cl.OverArrow = false;
					}
					// A link being dragged in customize mode is drawn Dragged whatever state was
					// set just above.
					if (cl.CanDragDrop)
					{
						cl.SetState(ItemStateEnum.Dragged);
					}
					DrawItem(cl, e.Graphics);
				}
			}
		}
	}

	public override System.Drawing.Rectangle Bounds
	{
		get
		{
			return m_toolBar.Bounds;
		}
	}

	public override C1CommandLink CommandLinkAtPoint(int p_x, int p_y)
	{
		// Returns the first visible link in VisibleLinks order whose bounds contain the point, or
		// null over gaps, the dragger or hidden links.
		foreach (C1CommandLink cl in _bar.VisibleLinks)
		{
			if (cl.Command.Visible)
			{
				if (cl.Bounds.Contains(p_x, p_y))
				{
					return cl;
				}
			}
		}
		return null;
	}

	#endregion

	#region Mouse handling

	public override void OnMouseMove(MouseEventArgs e)
	{
		if (!IsRealMouseMove()) return;

		if (CurrentLinkHasInputFocus)
			return;
		// During a bar drag, moving with the left button held moves the bar; any other move means
		// the button was released unseen, so the drag ends.
		if (dragging)
		{
			if (e.Button == MouseButtons.Left)
			{
				DragBarMove(e);
				return;
			}
			else
			{
				EndDragBar();
				return;
			}
		}
		bool needRevertCursor = false;

		C1CommandLink cmdLink = CommandLinkAtPoint(e.X, e.Y);
		bool wasOverArrow = false;
		if (cmdLink != null)
		{
			wasOverArrow = cmdLink.OverArrow;
			cmdLink.OverArrow = cmdLink.IsOverArrow(e.X, e.Y);
		}

		// Hover tracking happens only when the owning form (or the form above the master parent)
		// has focus and no popup is open, or when this bar is already in the popup stack.
		if (!m_mouseDown)
		{
			bool isParentFormhasFocus = _bar.MasterParent != null && _bar.MasterParent.ContainsFocus;
			if (!isParentFormhasFocus && !_bar.DesignMode && _bar.MasterParent != null && _bar.MasterParent.Parent != null)
			{
				Form ownerForm = _bar.MasterParent.Parent.FindForm();
				isParentFormhasFocus = ownerForm != null && ownerForm.ContainsFocus;
			}

			if ((isParentFormhasFocus && C1CommandStack.CurrentStack.IsEmpty) || C1CommandStack.CurrentStack.Contains(_bar))
			{
				SetCurrentItem(cmdLink != null && cmdLink.Enabled ? cmdLink : null);
				ShowTooltipWindow(cmdLink, true);
				// Over the dragger with no link under the pointer, the current cursor is saved and
				// SizeAll shown; at the end of the method any other cursor is restored from the
				// saved one.
				if (CurrentCL == null && m_draggerRectangle.Contains(e.X, e.Y))
				{
					SaveCursor();

					m_toolBar.Cursor = Cursors.SizeAll;
					needRevertCursor = true;
				}
			}
		}
		else if (CurrentCL != null)
		{
			// While a link is pressed, moving off it clears the pressed look and moving back
			// restores it; repaint happens only on that change.
			if (m_highlightedPopup != (cmdLink == CurrentCL))
			{
				m_highlightedPopup = (cmdLink == CurrentCL);
				_bar.Invalidate(CurrentCL.Bounds);
			}
		}
		else
		{
			m_mouseDown = m_highlightedPopup = false;
		}
		if (cmdLink != null && wasOverArrow != cmdLink.OverArrow)
		{
			_bar.Invalidate(cmdLink.Bounds);
		}
		if (!needRevertCursor && m_toolBar.Cursor != Cursors.Default)
		{
			m_toolBar.Cursor = m_resizeCursor;
		}
	}

	public override void OnMouseDown(MouseEventArgs e)
	{
		ResetDragState();
		s_mouseDownOpenedMenu = false;

		// PopDownAllChildren changes IsDropDown, so the state on entry is read first; it lets a
		// click on an already open menu link close it instead of reopening it.
		bool dropDownStateOnEntry = IsDropDown;	// now could pop down all => need mem
		PopDownAllChildren();

		C1CommandLink p_cmdLink = CommandLinkAtPoint(e.X, e.Y);

		SetCurrentItem(p_cmdLink != null && p_cmdLink.Enabled ? p_cmdLink : null);

		if (p_cmdLink == null)
		{
			// Only an undocked bar can be dragged by its dragger, and only with the left button,
			// at most one open popup level and no drag already running.
			if (m_toolBar.Dock == DockStyle.None && m_draggerRectangle.Contains(e.X, e.Y) && (e.Button == MouseButtons.Left) &&
				C1CommandStack.CurrentStack.Count <= 1 && !dragging)
			{
				DragBarBegin(e.X, e.Y);
			}
			return;
		}
		if (CustMode)
		{
			if (e.Button == MouseButtons.Left)
			{
				DragLinkBegin(p_cmdLink, e.X, e.Y);
			}
			return;
		}
		if (ActiveDragLink != null)
		{
			return;
		}

		if (!p_cmdLink.Command.Enabled)
		{
			return;
		}
		if (e.Button == MouseButtons.Right)
		{
			if (p_cmdLink.Command.C1ContextMenu != null)
			{
				p_cmdLink.Command.C1ContextMenu.ShowContextMenu(
					m_toolBar, new Point(e.X, e.Y));
			}
			return;
		}

		bool unlessDown = true;
		if ((p_cmdLink != null) && (p_cmdLink.Command is C1CommandMenu) && (p_cmdLink.Bar is C1ToolBar))
			unlessDown &= !dropDownStateOnEntry;
		bool processed = false;
		// The more link opens on any press; other drop-down links open on press only when the
		// pointer is over their arrow. Everything else is marked pressed with mouse capture and is
		// invoked on mouse up.
		if (p_cmdLink.HasDropArrow(_bar) && unlessDown)
		{
			bool active = p_cmdLink == m_moreCmdLink || p_cmdLink.IsOverArrow(e.X, e.Y);
			if (active)
			{
				ParkOnBar();
				InvokeCommandLink(p_cmdLink, InvokedBy.ToolBarDropDownMouseDown);
				processed = true;
			}
		}
		if (!processed)
		{
			m_mouseDown = m_highlightedPopup = true;
			_bar.Invalidate(p_cmdLink.Bounds);
			m_toolBar.Capture = true;
		}
	}

	public override void OnMouseUp(MouseEventArgs e)
	{
		if (dragging)
		{
			EndDragBar();
			return;
		}

		C1CommandLink cmdLink = null;
		// A press is invoked only if the button is released over the same link; releasing
		// elsewhere just drops the current item.
		if (m_mouseDown)
		{
			m_mouseDown = m_highlightedPopup = false;
			cmdLink = CommandLinkAtPoint(e.X, e.Y);
			if (cmdLink != null && cmdLink == CurrentCL)
			{
				InvokeCommandLink(CurrentCL, InvokedBy.ToolBarItemMouseUp);
			}
			else
			{
				SetCurrentItem(null);
				if (cmdLink != null)
				{
					_bar.Invalidate(cmdLink.Bounds);
				}
			}
		}
		s_mouseDownOpenedMenu = false;
		s_lastMousePos = Point.Empty;
	}

	public override void DrawItem(C1CommandLink cmdLink, Graphics g)
	{
		cmdLink.DrawLink(g, _bar);
	}

	public override void NavigateKeyDown()
	{
		base.NavigateKeyDown();
	}

	public override void NavigateKeyUp()
	{
		base.NavigateKeyUp();
	}

	public override System.Drawing.Size MeasureText(string txt, Graphics g)
	{
		// Without a fixed ButtonWidth text is measured against 1024 pixels. With ButtonWidth 100,
		// PaddingH 3, ItemSize 24 and text beside the image: 100 - 6 - 24 = 70.
		int wrapWidth = 1024;
		SizeF sz;
		if (m_toolBar.ButtonWidth > 0)
		{
			wrapWidth = m_toolBar.ButtonWidth;
			ButtonLayoutEnum layout = ButtonLayoutEnum.TextOnRight;
			if (m_toolBar.ToolBarStyle != ToolBarStyleEnum.DropDownMenu)
			{
				layout = m_toolBar.ButtonLayoutCurrent;
			}
			wrapWidth -= PaddingH * 2;
			if (layout == ButtonLayoutEnum.TextOnLeft || layout == ButtonLayoutEnum.TextOnRight)
			{
				wrapWidth -= ItemSize;
			}
		}
		sz = g.MeasureString(txt, ((IC1StyledControl)_bar).Font, wrapWidth, TextFormat);
		// When padding eats all the width, no text is shown and the size falls back to zero width
		// and one button height.
		if (wrapWidth <= PaddingH * 2)
		{
			return new Size(0, m_buttonSize);
		}
		else
		{
			return new Size((int)Math.Round(sz.Width), (int)Math.Round(sz.Height));
		}
	}

	#endregion

	#region LayOut algorithm

	private void BeginLayoutUpdate()
	{
		_updatingLayout++;
	}

	private void EndLayoutUpdate()
	{
		_updatingLayout--;
		OnLayout();
	}

	private void CreateCustomButton()
	{
		// The customize link is created lazily once CustomizeButton is on; BarReference true marks
		// it as placed on the bar rather than inside the more menu.
		if (m_customizeButton == null && m_toolBar.CustomizeButton)
		{
			m_customizeButton = new CustomizeMenuLink(_bar as C1ToolBar);
		}
		if (m_toolBar.CustomizeButton && !m_isMore && !_bar.VisibleLinks.Contains(m_customizeButton))
		{
			m_customizeButton.BarReference = true;
		}
	}

	internal Size MeasureLayout(Rectangle r)
	{
		_updatingLayout++;
		Size newSize;
		// FillMoreMenu(-1) only makes sure the more link exists, so the layout passes can place
		// it; filling it happens later in OnLayout. ApplyRowSizes(false) sizes links without
		// changing VisibleLinks.
		if (m_layoutEnabled || m_floatingInParent)
		{
			FillMoreMenu(-1);
			_bar.QueryCommandsStatus();

			if (!m_toolBar.AutoSize)
			{
				m_horizontal = m_toolBar.Horizontal;
			}
			else if (!m_floatingInParent)
			{
				C1CommandDock dock = m_toolBar.Parent as C1CommandDock;
				if (dock != null)
				{
					m_horizontal = dock.Horizontal;
				}
				else
				{
					DockStyle parentDock = m_toolBar.Dock;
					if (parentDock == DockStyle.Left || parentDock == DockStyle.Right)
					{
						m_horizontal = false;
					}
					else if (parentDock == DockStyle.Top || parentDock == DockStyle.Bottom)
					{
						m_horizontal = true;
					}
				}
			}
			else
			{
				m_horizontal = true;
			}
			if (m_horizontal)
			{
				newSize = CalcHorizLayout(r);
			}
			else
			{
				newSize = CalcVertLayout(r);
			}
			ApplyRowSizes(false);
		}
		else
		{
			newSize = Size.Empty;
		}
		_updatingLayout--;
		return newSize;
	}

	internal Size CalcContentSize(bool allLinks)
	{
		int width = 0;
		int height = 0;
		int extArrow = (_bar as IC1CommandBar).Renderer.GetExtArrowWidth();
		int visibleCount = 0;
		int toolbarPadding = (_bar as IC1CommandBar).Renderer.GetToolbarPadding();
		bool hasHiddenLinks = false;
		// With allLinks false only the first visible link is counted and the rest mark hidden
		// links, giving a minimum size: one link plus the frame, the dragger and the extension
		// arrow.
		if (m_horizontal)
		{
			height = m_buttonSize;
			for (int i = 0; i < m_toolBar.CommandLinks.Count; i++)
			{
				C1CommandLink link = m_toolBar.CommandLinks[i];
				if (C1CommandLink.IsLinkVisible(link))
				{
					visibleCount++;
					if (allLinks || visibleCount == 1)
					{
						width += link.MeasuredSize.Width;
						height = Math.Max(height, link.MeasuredSize.Height);
					}
					else
					{
						hasHiddenLinks = true;
					}
				}
			}
			if (m_toolBar.Border.IsFrameOff())
			{
				height += toolbarPadding * 2;
			}
			else
			{
				height += m_toolBar.Border.Width * 2;
			}
			if (m_toolBar.ShowDragger)
			{
				width += m_draggerWidth + 1;
			}
			if (m_toolBar.CustomizeButton || hasHiddenLinks)
			{
				width += extArrow;
			}
		}
		else
		{
			width = m_buttonSize;
			for (int i = 0; i < m_toolBar.CommandLinks.Count; i++)
			{
				C1CommandLink link = m_toolBar.CommandLinks[i];
				if (C1CommandLink.IsLinkVisible(link))
				{
					visibleCount++;
					if (allLinks || visibleCount == 1)
					{
						height += link.MeasuredSize.Height;
						width = Math.Max(width, link.MeasuredSize.Width);
					}
					else
					{
						hasHiddenLinks = true;
					}
				}
			}
			if (m_toolBar.Border.IsFrameOff())
			{
				width += toolbarPadding * 2;
			}
			else
			{
				width += m_toolBar.Border.Width * 2;
			}
			if (m_toolBar.ShowDragger)
			{
				height += m_draggerWidth;
			}
			if (m_toolBar.CustomizeButton || hasHiddenLinks)
			{
				height += extArrow;
			}
		}
		return new Size(width, height);
	}

	internal void ClearLinks()
	{
		_updatingLayout++;
		m_toolBar.CommandLinks.BeginUpdate();
		// The more menu is emptied so that FillMoreMenu, which fills only an empty menu, can
		// refill it; the customize link moves back to the bar.
		if (m_moreCmdLink != null)
		{
			_bar.VisibleLinks.ClearBase();
			C1CommandMenu menu = m_moreCmdLink.Command as C1CommandMenu;
			if (menu != null && menu.CommandLinks.Count > 0)
			{
				menu.CommandLinks.ClearAll();
				m_toolBar.CommandLinks.RefreshCommandLinks();
			}
			if (m_toolBar.CustomizeButton && m_customizeButton != null)
			{
				m_customizeButton.BarReference = true;
			}
		}
		m_toolBar.CommandLinks.EndUpdate();
		_updatingLayout--;
	}

	private void FillMoreMenu(int firstIndex)
	{
		_updatingLayout++;
		C1CommandMenu menu = null;
		// First call builds the menu, sets its text from the UI strings and follows later changes
		// to them.
		if (m_moreCmdLink == null)
		{
			m_moreCmdLink = new MoreCommandLink();

			menu = new C1CommandMenu();
			menu.HideNonRecentLinks = false;
			if (_bar.CommandHolder != null)
			{
				menu.Text = _bar.CommandHolder.UIStrings[UIStringsEnum.More];
				_bar.CommandHolder.UIStrings.CollectionChanged += new EventHandler(uiStrings_CollectionChanged);
			}
			menu.UpdateStyleDescriptor(((IC1StyledControl)_bar).StyleDescriptor);
			((C1Command)menu).ServiceState = TransferMode.Primary;
			menu.LargeMenuDisplay = LargeMenuDisplayEnum.Scroll;

			m_moreCmdLink.Command = menu;
		}
		else
		{
			menu = m_moreCmdLink.Command as C1CommandMenu;
		}
		// Fills only when given an index and the menu is empty. Every link from firstIndex to the
		// end is cloned in, visible or not, and the customize link is moved in after them.
		if (firstIndex >= 0 && menu.CommandLinks.Count == 0)
		{
			menu.CloseOnItemClick = m_toolBar.CloseMoreOnItemClick;
			menu.CommandLinks.BeginUpdate();
			for (int i = firstIndex; i < m_toolBar.CommandLinks.Count; i++)
			{
				C1CommandLink link = m_toolBar.CommandLinks[i].Clone(true);
				menu.CommandLinks.Add(link);
			}
			if (m_toolBar.CustomizeButton)
			{
				m_customizeButton.BarReference = false;
				menu.CommandLinks.Add(m_customizeButton);
			}
			menu.CommandLinks.EndUpdate();
		}
		_updatingLayout--;
	}

	private void uiStrings_CollectionChanged(object sender, EventArgs e)
	{
		if (m_moreCmdLink != null)
		{
			m_moreCmdLink.Command.Text = (sender as UIStrings)[UIStringsEnum.More];
		}
	}

	private void DragBarBegin(int X, int Y)
	{
		// The static flag plus mouse capture make later mouse moves go to DragBarMove;
		// m_capturedPoint keeps the grab offset inside the bar.
		dragging = true;
		m_capturedPoint = new System.Drawing.Point(X, Y);
		m_toolBar.Capture = true;
		if (m_toolBar.Parent is C1CommandDock)
		{
			(m_toolBar.Parent as C1CommandDock).OnChildDisposed(m_toolBar);
		}
	}

	private void DragBarMove(MouseEventArgs e)
	{
		// Losing capture ends the drag.
		if (!m_toolBar.Capture)
		{
			EndDragBar();
			return;
		}
		if (m_toolBar.Parent is C1CommandDock)
		{
			// Pointer position minus the grab offset gives where the bar's top-left corner would
			// go on screen.
			Point p = m_toolBar.PointToScreen(new Point(e.X - m_capturedPoint.X, e.Y - m_capturedPoint.Y));
			if (p.X > 5 || p.Y > 5)
			{
				(m_toolBar.Parent as C1CommandDock).DockOrFloatChild(m_toolBar, p);
			}

			FloatingBarForm panelForm = m_toolBar.FindForm() as FloatingBarForm;
			if (panelForm != null)
			{
				panelForm.BeginMove();
			}

			if (m_toolBar.Cursor != Cursors.SizeAll)
				m_toolBar.Cursor = Cursors.SizeAll;
		}
	}

	private void EndDragBar()
	{
		m_toolBar.Capture = false;
		m_capturedPoint = Point.Empty;
		if (dragging && m_toolBar.Parent is C1CommandDock)
		{
			// Mouse position in the dock minus the same position in the bar gives the bar's
			// top-left in dock coordinates, stored as its FloatingPoint before the dock lays the
			// bar out again.
			Point dropPoint = Control.MousePosition;

			Point dockPoint = m_toolBar.Parent.PointToClient(dropPoint);
			Point lastClickPoint = m_toolBar.PointToClient(dropPoint);
			dropPoint = new Point(dockPoint.X - lastClickPoint.X, dockPoint.Y - lastClickPoint.Y);

			m_toolBar.FloatingPoint = dropPoint;
			SetOtherC1ToolBarRC(m_toolBar);
			(m_toolBar.Parent as C1CommandDock).RelayoutChild(m_toolBar);
		}

		dragging = false;

		if (m_toolBar.Parent != null)
		{
			// A bar left wholly outside its parent's client area is moved back to the origin.
			if (!m_toolBar.Parent.ClientRectangle.IntersectsWith(m_toolBar.Bounds))
			{
				m_toolBar.Location = new Point(0, 0);
			}
		}
	}

	private void SetOtherC1ToolBarRC(C1ToolBar toolBar)
	{
		// For horizontal bars, records every sibling toolbar's current location as its
		// FloatingPoint so the dock's relayout keeps them in place.
		if (!Horizontal)
		{
			return;
		}

		foreach (Control cmp in toolBar.Parent.Controls)
		{
			if (cmp is C1ToolBar && cmp != toolBar)
			{
				C1ToolBar otherToolBar = (C1ToolBar)cmp;
				otherToolBar.FloatingPoint = new Point(otherToolBar.Location.X, otherToolBar.Location.Y);
			}
		}
	}

	public override void DragLinkBegin(C1CommandLink cmdLink, int x, int y)
	{
		base.DragLinkBegin(cmdLink, x, y);
		// The more and customize links get base drag handling only; link drag is not started for
		// them.
		if (cmdLink == m_moreCmdLink || cmdLink == m_customizeButton)
		{
			return;
		}
		if (_bar.DesignMode || (m_toolBar.CustomizeOptions & CustomizeOptionsFlags.AllowDelete) > 0)
		{
			DesignLinkDragHandler.BeginDrag(cmdLink);
		}
	}

	private void ResetDragState()
	{
		DesignLinkDragHandler.Reset();
		m_capturedPoint = Point.Empty;
	}

	private void AddRow(int size, int count)
	{
		RowInfo row = new RowInfo();
		row.size = size;
		row.count = count;
		m_rows.Add(row);
	}

	internal Size MeasureContent(Rectangle r)
	{
		_updatingLayout++;
		Size newSize = CalcHorizLayout(r);
		_updatingLayout--;
		return newSize;
	}

	internal bool HasOverflow()
	{
		return m_isMore;
	}

	private Size CalcHorizLayout(Rectangle r)
	{
		Graphics g = null;
		try
		{
			// If a Graphics cannot be created the current size is returned and nothing is laid
			// out.
			g = m_toolBar.CreateGraphics();
		}
		catch
		{
			return m_toolBar.Size;
		}
		CalcPadding(g);
		int extArrow = (_bar as IC1CommandBar).Renderer.GetExtArrowWidth();
		r = m_toolBar.Border.InnerBounds(r);
		int toolbarPadding = (_bar as IC1CommandBar).Renderer.GetToolbarPadding();
		if (m_toolBar.Border.IsFrameOff())
		{
			r.Inflate(-toolbarPadding, -toolbarPadding);
		}
		Point paintPoint = new Point(r.X, r.Y);
		Point startPoint = paintPoint;
		if (m_toolBar.ShowDragger)
		{
			m_draggerRectangle.X = paintPoint.X;
			m_draggerRectangle.Y = paintPoint.Y + 3;
			m_draggerRectangle.Width = m_draggerWidth;
			paintPoint.X = m_draggerRectangle.Right + 1;
		}
		else
		{
			m_draggerRectangle = Rectangle.Empty;
		}
		m_rows.Clear();
		int scaledSize = m_buttonSize;
		if (!(_bar is C1MainMenu))
		{
			// The minimum button size is DPI-scaled except for main menus: 24 at 1.5 becomes 36.
			scaledSize = (int)(m_dpiScale * scaledSize);
		}
		Size layoutSize = new Size(scaledSize, scaledSize);
		int linkHeight = scaledSize;

		// The last link reserves room for the customize link; earlier links reserve room for a
		// possible more button.
		int scrollOffset = m_toolBar.CustomizeButton ? extArrow : 0;
		int buttonsOnRow = 0;
		m_isMore = false;
		m_allLinksVisible = true;
		m_lastVisCmdLinkIndex = m_toolBar.CommandLinks.Count - 1;
		m_moreCmdIndex = -1;
		m_cmdLinks.Clear();

		bool flowPane = m_allowWrap || m_floatingInParent;
		bool firstCommandLink = true;
		for (int i = m_firstVisibleIndex; i < m_toolBar.CommandLinks.Count; i++)
		{
			C1CommandLink link = m_toolBar.CommandLinks[i];
			int reservedWidth = (i == m_toolBar.CommandLinks.Count - 1) ? scrollOffset : extArrow;
			// calculate dimensions of button
			if (C1CommandLink.IsLinkVisible(link))
			{
				Size cmdLinkSize = link.MeasureLink(g, _bar);
				if (m_frameWidth > 0)
				{
					if (!m_toolBar.WrapText)
						cmdLinkSize.Width = m_frameWidth;
					else if (cmdLinkSize.Width > m_frameWidth)
						cmdLinkSize.Width = m_frameWidth;
				}

				if (i < m_toolBar.CommandLinks.Count - 1)
				{
					// Undocked fixed-size or floating bars do not reserve the more-button width
					// for non-last links.
					if (!m_toolBar.AutoSize || m_floatingInParent)
					{
						if (m_toolBar.Dock == DockStyle.None)
						{
							reservedWidth = 0;
						}
					}
				}

				// E.g. right edge 100, next x 60, link width 30, reserve 14: 60 + 30 + 14 = 104 >
				// 100, so the link does not fit. In flow mode a NewColumn flag also breaks the
				// row.
				bool backtrack = flowPane && link.NewColumn && !firstCommandLink
					|| paintPoint.X + cmdLinkSize.Width + reservedWidth > r.Right;

				firstCommandLink = false;
				if (backtrack && (!flowPane || i > 0))
				{
					// Flow mode in an AutoSize or docked bar wraps to a new row. Otherwise the
					// link is hidden: an undocked fixed-size bar stops, and other bars put the
					// more link in its place with the arrow's width.
					if (flowPane && (m_toolBar.AutoSize || m_toolBar.Dock != DockStyle.None))
					{
						paintPoint.X = r.X;
						paintPoint.Y += linkHeight;
						AddRow(linkHeight, buttonsOnRow);
						linkHeight = 0;
						buttonsOnRow = 0;
					}
					else
					{
						// insufficient space for item
						m_allLinksVisible = false;
						m_lastVisCmdLinkIndex = i - 1;
						link.SetBounds(Rectangle.Empty);
						if (!m_toolBar.AutoSize && m_toolBar.Dock == DockStyle.None)
						{
							break;
						}
						m_isMore = true;
						m_moreCmdIndex = i;
						link = m_moreCmdLink;
						cmdLinkSize.Width = extArrow;
						cmdLinkSize.Height = linkHeight;
					}
				}

				linkHeight = Math.Max(linkHeight, cmdLinkSize.Height);
				link.SetBounds(new Rectangle(paintPoint, cmdLinkSize));
				m_cmdLinks.Add(link);

				buttonsOnRow++;
				paintPoint.X += cmdLinkSize.Width;
			}

			// Once overflow happens the customize link lives in the more menu, so no width is
			// reserved for it and the loop ends after this item.
			if (m_isMore)
			{
				scrollOffset = 0;
			}
			reservedWidth = (i < m_toolBar.CommandLinks.Count - 1) ? 0 : scrollOffset;
			layoutSize.Width = Math.Max(layoutSize.Width, paintPoint.X + reservedWidth);
			layoutSize.Height = Math.Max(layoutSize.Height, paintPoint.Y + linkHeight);
			if (m_isMore)
			{
				break;
			}
		}

		// add a last row
		AddRow(linkHeight, buttonsOnRow);

		// The dragger spans the first row minus 3 pixels at top and bottom.
		if (m_toolBar.ShowDragger && m_rows.Count > 0)
		{
			m_draggerRectangle.Height = ((RowInfo)m_rows[0]).size - 6;
		}

		// The customize link sits after the last placed link only when nothing overflowed.
		if (m_toolBar.CustomizeButton && !m_isMore)
		{
			m_customizeButton.SetBounds(new Rectangle(paintPoint, new Size(extArrow, linkHeight)));
			m_cmdLinks.Add(m_customizeButton);
		}

		g.Dispose();
		// Content rectangle before border and padding are added; MirrorLayout reads it.
		m_cmdRectangle = new Rectangle(startPoint, layoutSize);
		layoutSize = m_toolBar.Border.GetSizeWithBorder(layoutSize);
		if (m_toolBar.Border.IsFrameOff())
		{
			layoutSize.Width += toolbarPadding;
			layoutSize.Height += toolbarPadding;
		}
		return layoutSize;
	}

	private Size CalcVertLayout(Rectangle r)
	{
		Graphics g = null;
		try
		{
			g = m_toolBar.CreateGraphics();
		}
		catch
		{
			return m_toolBar.Size;
		}
		CalcPadding(g);
		int extArrow = (_bar as IC1CommandBar).Renderer.GetExtArrowWidth();
		r = m_toolBar.Border.InnerBounds(r);
		int toolbarPadding = (_bar as IC1CommandBar).Renderer.GetToolbarPadding();
		if (m_toolBar.Border.IsFrameOff())
		{
			r.Inflate(-toolbarPadding, -toolbarPadding);
		}
		Point paintPoint = new Point(r.X, r.Y);
		if (m_toolBar.ShowDragger)
		{
			m_draggerRectangle.X = paintPoint.X + 3;
			m_draggerRectangle.Y = paintPoint.Y;
			m_draggerRectangle.Height = m_draggerWidth;
			paintPoint.Y = m_draggerRectangle.Bottom;
		}
		else
		{
			m_draggerRectangle = Rectangle.Empty;
		}
		Point startPoint = paintPoint;
		m_rows.Clear();
		int scaledSize = m_buttonSize;
		if (!(_bar is C1MainMenu))
		{
			scaledSize = (int)(m_dpiScale * scaledSize);
		}
		Size layoutSize = new Size(scaledSize, scaledSize);
		int linkWidth = scaledSize;
		int scrollOffset = m_toolBar.CustomizeButton ? extArrow : 0;

		int buttonsOnColumn = 0;
		m_isMore = false;
		m_moreCmdIndex = -1;
		m_allLinksVisible = true;
		m_lastVisCmdLinkIndex = m_toolBar.CommandLinks.Count - 1;
		m_cmdLinks.Clear();

		for (int i = m_firstVisibleIndex; i < m_toolBar.CommandLinks.Count; i++)
		{
			C1CommandLink link = m_toolBar.CommandLinks[i];
			int reservedHeight = (i == m_toolBar.CommandLinks.Count - 1) ? scrollOffset : extArrow;
			// calculate dimensions of button
			if (C1CommandLink.IsLinkVisible(link))
			{
				Size cmdLinkSize = link.MeasureLink(g, _bar);

				// Wrapping bars, and non-last links of undocked fixed-size bars, reserve no height
				// for a more button.
				if (m_allowWrap || i < m_toolBar.CommandLinks.Count - 1 && !m_toolBar.AutoSize && m_toolBar.Dock == DockStyle.None)
				{
					reservedHeight = 0;
				}
				bool backtrack = false;
				// AutoSize or docked bars need the whole link to fit. Undocked fixed-size bars
				// only need 10 pixels, so a partly visible item is still shown.
				if (m_toolBar.AutoSize || m_toolBar.Dock != DockStyle.None)
				{
					backtrack = (paintPoint.Y + cmdLinkSize.Height + reservedHeight > r.Bottom) && i > 0;
				}
				// to make some visible part of an item
				else
				{
					backtrack = (paintPoint.Y + 10 > r.Bottom) && i > 0;
				}

				if (backtrack)
				{
					m_allLinksVisible = false;
					m_lastVisCmdLinkIndex = i - 1;
					link.SetBounds(Rectangle.Empty);
					// An undocked or wrapping fixed-size bar stops at the first item that does not
					// fit; other bars place the more link there, one pixel lower.
					if (!m_toolBar.AutoSize && (m_toolBar.Dock == DockStyle.None || m_allowWrap))
					{
						break;
					}
					// create more button
					m_isMore = true;
					link = m_moreCmdLink;
					m_moreCmdIndex = i;
					cmdLinkSize.Height = extArrow;
					cmdLinkSize.Width = linkWidth;
					paintPoint.Y += 1;
				}
				else if (!m_toolBar.AutoSize && paintPoint.Y + cmdLinkSize.Height > r.Bottom && i == m_toolBar.CommandLinks.Count - 1)
				{
					m_allLinksVisible = false;
				}
				linkWidth = Math.Max(linkWidth, cmdLinkSize.Width);
				// In a fixed-size vertical bar every link spans the client width less 2.
				if (!m_toolBar.AutoSize)
				{
					linkWidth = r.Width - 2;
				}
				cmdLinkSize.Width = linkWidth;
				link.SetBounds(new Rectangle(paintPoint, cmdLinkSize));

				m_cmdLinks.Add(link);

				paintPoint.Y = paintPoint.Y + link.Bounds.Height;
				buttonsOnColumn++;
			}
			else
			{
				link.SetBounds(Rectangle.Empty);
			}

			// dimension rectangle of commandbar
			layoutSize.Width = Math.Max(layoutSize.Width, link.Bounds.Right);
			layoutSize.Height = Math.Max(layoutSize.Height, link.Bounds.Bottom);
			if (m_isMore)
			{
				break;
			}
		}
		// A vertical layout produces a single column record whose size is the column width.
		if (m_toolBar.AutoSize)
		{
			AddRow(linkWidth, buttonsOnColumn);
		}
		else
		{
			AddRow(r.Width - 2, buttonsOnColumn);
		}

		if (m_toolBar.ShowDragger)
		{
			m_draggerRectangle.Width = linkWidth - 6;
		}
		if (m_toolBar.CustomizeButton && !m_isMore)
		{
			m_customizeButton.SetBounds(new Rectangle(paintPoint,
				new Size(linkWidth, extArrow)));
			m_cmdLinks.Add(m_customizeButton);
			layoutSize.Height = Math.Max(layoutSize.Height, m_customizeButton.Bounds.Bottom);
		}
		g.Dispose();
		m_cmdRectangle = new Rectangle(startPoint, layoutSize);

		layoutSize = m_toolBar.Border.GetSizeWithBorder(layoutSize);
		if (m_toolBar.Border.IsFrameOff())
		{
			layoutSize.Width += toolbarPadding;
			layoutSize.Height += toolbarPadding;
		}
		return layoutSize;
	}

	/// <summary>
	/// With apply false only link sizes change. With apply true hidden links also lose their nested
	/// controls, and if the placed list differs, VisibleLinks is replaced and each link is laid out
	/// and its nested control placed.
	/// </summary>
	private void ApplyRowSizes(bool apply)
	{
		if (m_rows.Count == 0)
		{
			return;
		}
		_updatingLayout++;
		int linksInRow = 0;
		int rowIndex = 0;
		RowInfo row = (RowInfo)m_rows[rowIndex];
		int rowSize = row.size;
		for (int i = 0; i < m_toolBar.CommandLinks.Count; i++)
		{
			C1CommandLink link = m_toolBar.CommandLinks[i];
			if (C1CommandLink.IsLinkVisible(link))
			{
				if (i >= m_firstVisibleIndex && i <= m_lastVisCmdLinkIndex)
				{
					// Links from the overflow index on are in the more menu, so sizing stops
					// there.
					if (m_isMore && i == m_moreCmdIndex)
					{
						if (apply)
						{
							link.PositionNestedControl(Rectangle.Empty);
						}
						break;
					}
					// Links are dealt into rows by each row's count; the last row takes any
					// remainder. Each link gets its row's thickness as height (horizontal) or
					// width (vertical).
					if (linksInRow >= row.count && rowIndex < m_rows.Count - 1)
					{
						linksInRow = 0;
						rowIndex++;
						row = (RowInfo)m_rows[rowIndex];
						rowSize = row.size;
					}
					Size linkSize;
					if (m_horizontal)
					{
						linkSize = new Size(link.Bounds.Width, rowSize);
					}
					else
					{
						linkSize = new Size(rowSize, link.Bounds.Height);
					}
					link.SetSize(linkSize.Width, linkSize.Height);
					linksInRow++;
				}
				else
				{
					link.SetBounds(Rectangle.Empty);
					if (apply)
					{
						link.PositionNestedControl(Rectangle.Empty);
					}
				}
			}
		}
		// In right-to-left mode horizontal rows are mirrored after sizing.
		if (m_horizontal && _bar.RightToLeft != RightToLeft.No)
		{
			MirrorLayout();
		}
		if (apply && !_bar.VisibleLinks.MatchesLinks(m_cmdLinks))
		{
			_bar.VisibleLinks.ClearBase();
			_bar.VisibleLinks.AddRange(m_cmdLinks);
			for (int i = 0; i < _bar.VisibleLinks.Count; i++)
			{
				C1CommandLink visibleLink = _bar.VisibleLinks[i];
				visibleLink.LayoutLink(m_toolBar);
				visibleLink.PositionNestedControl(visibleLink.Bounds);
			}
		}
		_updatingLayout--;
	}

	private void MirrorLayout()
	{
		if (m_cmdRectangle.Width == 0 || !m_horizontal)
		{
			return;
		}
		// Each row is packed from the right edge, less the dragger width: with width 200, dragger
		// 4 and a 30-pixel link, the first link goes to x = 166. A larger Y marks a new row and
		// resets x.
		int x = m_cmdRectangle.Width - m_draggerRectangle.Width;
		if (!m_draggerRectangle.IsEmpty)
		{
			m_draggerRectangle.X = x;
		}
		int rowTop = -1;
		for (int i = 0; i < m_cmdLinks.Count; i++)
		{
			C1CommandLink link = m_cmdLinks[i] as C1CommandLink;
			if (link.Bounds.Y > rowTop)
			{
				rowTop = link.Bounds.Y;
				x = m_cmdRectangle.Width - m_draggerRectangle.Width;
			}
			x -= link.Bounds.Width;
			link.SetLocation(x, link.Bounds.Y);
		}
	}
	#endregion

	#region Support struct
	/// <summary>
	/// One layout row: size is its thickness (height when horizontal, width when vertical) and
	/// count is the number of links placed in it.
	/// </summary>
	internal class RowInfo
	{
		public int size;
		public int count;
		public RowInfo()
		{
		}
	}
	#endregion
}
