/*
 * Draws the drag-and-drop docking guides as a borderless, topmost overlay window that does not
 * take focus, and works out which drop position the mouse is over. A caller aims it with
 * ShowForDock or ShowForTab, which record the target (a dock, a dock inside a FloatingDockForm, or
 * a docking tab), rebuild the window region and place the form over the target's area. GetAnchors
 * computes which guides apply and SetAnchors stores them for HitTest, UpdateRegion and OnPaint.
 * While dragging, OnHotAreaMouseMove runs HitTest and repaints on change; on drop, GetDockStyle
 * and GetTargetBounds turn HotArea into a dock side and a screen rectangle. Bitmaps, opacity and
 * highlight mode all follow the target's DockingStyle, and hiding the form clears every target and
 * the hot area.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.Command;
using C1.Win.Command.Properties;
using C1.Util.Win;

internal class DockGuideForm : Form
{
	/// <summary>
	/// Distance in pixels between each edge guide and the matching client edge of the form; it
	/// hides Control.Margin inside this class.
	/// </summary>
	internal new const int Margin = 20;
	internal const int ArrowLength = 8;
	/// <summary>
	/// Octagon vertices relative to the top-left of the center bitmap; DiamondPolygon shifts them
	/// by CenterRect to get form coordinates for hit-testing and the outline highlight.
	/// </summary>
	internal static Point[] DiamondPoints = new Point[] {
		new Point (58, 23),
		new Point (64, 29),
		new Point (64, 57),
		new Point (57, 64),
		new Point (29, 64),
		new Point (23, 58),
		new Point (23, 28),
		new Point (28, 23)
	};
	/// <summary>
	/// Target dock when it is not hosted in a FloatingDockForm; ShowForDock sets at most one of
	/// _dock and _inner.
	/// </summary>
	C1CommandDock _dock;
	/// <summary>
	/// Dock hosted directly in a FloatingDockForm; the CanDock* properties use its settings when
	/// _dock is null.
	/// </summary>
	C1CommandDock _inner;

	public C1CommandDock TargetDock => _dock;
	C1DockingTab _tabs;
	/// <summary>
	/// Style is taken from the dock first, then from the docking tab's host, and falls back to
	/// VS2005 when no target is set, as after the form is hidden.
	/// </summary>
	private DockingStyle _DockingStyle
	{
		get
		{
			if (_dock != null)
				return _dock.DockingStyle;
			if (_tabs != null)
				return ((DockingTabHost) _tabs).DockingTab.DockingStyle;
			return DockingStyle.VS2005;
		}
	}
	private Bitmap _CenterBmp
	{
		get
		{
			switch (_DockingStyle)
			{
				case DockingStyle.VS2008: return Resources.vs2008docking_center;
				case DockingStyle.VS2010: return Resources.vs2010docking_center;
				default: return Resources.vs2005docking_center;
			}
		}
	}
	private Bitmap _OnlyCenterBmp
	{
		get
		{
			switch (_DockingStyle)
			{
				case DockingStyle.VS2008: return Resources.vs2008docking_onlycenter;
				case DockingStyle.VS2010: return Resources.vs2010docking_onlycenter;
				default: return Resources.vs2005docking_onlycenter;
			}
		}
	}
	private Bitmap _HorzBmp
	{
		get
		{
			switch (_DockingStyle)
			{
				case DockingStyle.VS2008: return Resources.vs2005docking_center_horz;
				case DockingStyle.VS2010: return Resources.vs2010docking_center_horz;
				default: return Resources.vs2005docking_center_horz;
			}

		}
	}
	private Bitmap _VertBmp
	{
		get
		{
			switch (_DockingStyle)
			{
				case DockingStyle.VS2008: return Resources.vs2005docking_center_vert;
				case DockingStyle.VS2010: return Resources.vs2010docking_center_vert;
				default: return Resources.vs2005docking_center_vert;
			}
		}
	}
	private Bitmap _LeftBmp
	{
		get
		{
			switch (_DockingStyle)
			{
				case DockingStyle.VS2008: return Resources.vs2008docking_left;
				case DockingStyle.VS2010: return Resources.vs2010docking_left;
				default: return Resources.vs2005docking_left;
			}
		}
	}
	/// <summary>
	/// Hot bitmaps exist only for VS2008 and are null otherwise; OnPaint draws them only in Bitmap
	/// draw mode, which _DrawStyle returns only for VS2008.
	/// </summary>
	private Bitmap _LeftBmpHot
	{
		get
		{
			if (_DockingStyle == DockingStyle.VS2008)
				return Resources.vs2008docking_left_hot;
			return null;
		}
	}
	private Bitmap _UpBmp
	{
		get
		{
			switch (_DockingStyle)
			{
				case DockingStyle.VS2008: return Resources.vs2008docking_up;
				case DockingStyle.VS2010: return Resources.vs2010docking_up;
				default: return Resources.vs2005docking_up;
			}
		}
	}
	private Bitmap _UpBmpHot
	{
		get
		{
			if (_DockingStyle == DockingStyle.VS2008)
				return Resources.vs2008docking_up_hot;
			return null;
		}
	}
	private Bitmap _RightBmp
	{
		get
		{
			switch (_DockingStyle)
			{
				case DockingStyle.VS2008: return Resources.vs2008docking_right;
				case DockingStyle.VS2010: return Resources.vs2010docking_right;
				default: return Resources.vs2005docking_right;
			}
		}
	}
	private Bitmap _RightBmpHot
	{
		get
		{
			if (_DockingStyle == DockingStyle.VS2008)
				return Resources.vs2008docking_right_hot;
			return null;
		}
	}
	private Bitmap _DownBmp
	{
		get
		{
			switch (_DockingStyle)
			{
				case DockingStyle.VS2008: return Resources.vs2008docking_down;
				case DockingStyle.VS2010: return Resources.vs2010docking_down;
				default: return Resources.vs2005docking_down;
			}
		}
	}
	private Bitmap _DownBmpHot
	{
		get
		{
			if (_DockingStyle == DockingStyle.VS2008)
				return Resources.vs2008docking_down_hot;
			return null;
		}
	}
	private Bitmap _CenterBmpHot
	{
		get
		{
			if (_DockingStyle == DockingStyle.VS2008)
				return Resources.vs2008docking_center_hot;
			return null;
		}
	}
	private enum GuideDrawMode
	{
		/// <summary>
		/// None2 means no highlight is drawn over the hot guide at all.
		/// </summary>
		None2,
		Outline,
		Bitmap
	};
	private enum GuideSurface
	{
		Default,
		Tinted
	}
	/// <summary>
	/// VS2005 highlights with a blue outline, VS2008 with hot bitmaps, and every other style draws
	/// no highlight.
	/// </summary>
	private GuideDrawMode _DrawStyle
	{
		get
		{
			if (_DockingStyle == DockingStyle.VS2005)
				return GuideDrawMode.Outline;
			if (_DockingStyle == DockingStyle.VS2008)
				return GuideDrawMode.Bitmap;
			return GuideDrawMode.None2;
		}
	}
	/// <summary>
	/// Default returns the plain center bitmap from RenderBitmap; Tinted lets RenderBitmap paint
	/// over diamond arms that are not anchored.
	/// </summary>
	private GuideSurface _HLType
	{
		get
		{
			if (_DockingStyle == DockingStyle.VS2005 || _DockingStyle == DockingStyle.VS2010 || _DockingStyle==DockingStyle.VS2012)
				return GuideSurface.Tinted;
			return GuideSurface.Default;
		}
	}
	private double _Opacity
	{
		get
		{
			if (_DockingStyle == DockingStyle.VS2005)
				return 1;
			if (_DockingStyle == DockingStyle.VS2008)
				return .8;
			return .65;
		}
	}
	/// <summary>
	/// Result of the latest HitTest; reset to None whenever the form becomes hidden.
	/// </summary>
	private DockPosition _hl;
	public DockPosition HotArea
	{
		get { return _hl; }
	}
	/// <summary>
	/// Moves c in its parent's z-order so it sits just below the menus, ribbons, top or bottom
	/// status bars and leading-toolbar docks at the end of the collection, which WinForms lays out
	/// first, so those stay outermost. Example: with five children, c at index 1, a MenuStrip at 4,
	/// a bottom StatusStrip at 3 and a plain panel at 2, the loop stops at 2 and c moves to index
	/// 2.
	/// </summary>
	void ReverseOrder(Control c)
	{
		if (c == null || c.Parent == null)
			return;
		int i = c.Parent.Controls.GetChildIndex(c);
		int j = c.Parent.Controls.Count - 1;
		// If every control from the end down to c itself matches the kinds skipped here, j
		// finishes at i - 1 and c moves one slot lower.
		for (; j >= i; j--)
		{
			Control sibling = c.Parent.Controls[j];
			if (!(sibling.GetType().Name.Contains("Menu")
				|| sibling.GetType().Name.Contains("Ribbon")
				|| ((sibling is StatusStrip || sibling.GetType().Name.Contains("StatusBar")) && (sibling.Dock == DockStyle.Bottom || sibling.Dock == DockStyle.Top))
				|| (sibling is C1CommandDock && ((C1CommandDock)sibling).HasLeadingToolBar)))
			{
				break;
			}
			
		}
		c.Parent.Controls.SetChildIndex(c, j);
	}
	/// <summary>
	/// Both the edge guide and the diamond arm on the same side map to one DockStyle; None maps to
	/// DockStyle.None.
	/// </summary>
	internal DockStyle GetDockStyle()
	{
		DockStyle s = DockStyle.None;
		switch (HotArea)
		{
			case DockPosition.Center:
			case DockPosition.DiamondCenter:
				s = DockStyle.Fill;
				break;
			case DockPosition.Left:
			case DockPosition.DiamondLeft:
				s = DockStyle.Left;
				break;
			case DockPosition.Right:
			case DockPosition.DiamondRight:
				s = DockStyle.Right;
				break;
			case DockPosition.Top:
			case DockPosition.DiamondTop:
				s = DockStyle.Top;
				break;
			case DockPosition.Bottom:
			case DockPosition.DiamondBottom:
				s = DockStyle.Bottom;
				break;
		}
		return s;
	}
	/// <summary>
	/// Returns the screen rectangle previewing where the dragged item would land, using the default
	/// sizes as caps on the docked width or height.
	/// </summary>
	public Rectangle GetTargetBounds(int defSizeX, int defSizeY)
	{
		Rectangle r = Rectangle.Empty;
		//Left, Right, Top, Bottom
		if (HotArea == DockPosition.Left
			|| HotArea == DockPosition.Right
			|| HotArea == DockPosition.Top
			|| HotArea == DockPosition.Bottom
			)
		{
			// With no plain dock target the form's own Bounds is used, which is already in screen
			// coordinates because the form is top level.
			if (_dock == null)
				r = Bounds;
			else
			{
				// Narrows the parent's client area to the space bounded by the four side docks,
				// creating them when missing; each is reordered first so its position reflects the
				// z-order kept by ReverseOrder.
				Control p = ((Control) _dock).Parent;
				r = p.ClientRectangle;
				C1CommandDock d = _dock.GetOrCreateDockForStyle(DockStyle.Left,true);
				ReverseOrder(d);
				if (d != null)
					r.X = d.Left;
				d = _dock.GetOrCreateDockForStyle(DockStyle.Right, true);
				ReverseOrder(d);
				if (d != null)
					r.Width = d.Right - r.X;
				d = _dock.GetOrCreateDockForStyle(DockStyle.Top, true);
				ReverseOrder(d);
				if (d != null)
					r.Y = d.Top;
				d = _dock.GetOrCreateDockForStyle(DockStyle.Bottom, true);
				ReverseOrder(d);
				if (d != null)
					r.Height = d.Bottom - r.Y;
				r = p.RectangleToScreen(r);
			}
		}
		// Edge areas take at most half of the free space. Example: a free width of 800 with
		// defSizeX 200 gives a 200-pixel left strip, while a width of 300 gives 150.
		switch (HotArea)
		{
			case DockPosition.Center:
			case DockPosition.DiamondCenter:
				if (_tabs != null)
					r = _tabs.RectangleToScreen(_tabs.ClientRectangle);
				else
					r = _dock.RectangleToScreen(_dock.ClientRectangle);
				break;
			// Diamond arms split the tab's client area in half on the chosen side.
			case DockPosition.DiamondLeft:
				r = _tabs.RectangleToScreen(_tabs.ClientRectangle);
				r.Width = r.Width / 2;
				break;
			case DockPosition.DiamondRight:
				r = _tabs.RectangleToScreen(_tabs.ClientRectangle);
				r.Width = r.Width / 2; r.X = r.X + r.Width;
				break;
			case DockPosition.DiamondTop:
				r = _tabs.RectangleToScreen(_tabs.ClientRectangle);
				r.Height = r.Height / 2;
				break;
			case DockPosition.DiamondBottom:
				r = _tabs.RectangleToScreen(_tabs.ClientRectangle);
				r.Height = r.Height / 2; r.Y = r.Y + r.Height;
				break;
			case DockPosition.Left:
				r.Width = Math.Min(r.Width / 2, defSizeX);
				break;
			case DockPosition.Right:
				int ww = Math.Min(r.Width / 2, defSizeX);
				r.X = r.Right - ww;
				r.Width = ww;
				break;
			case DockPosition.Top:
				// A zero height, possible when the top and bottom docks meet, falls back to the
				// full default height.
				if (r.Height > 0)
					r.Height = Math.Min(r.Height / 2, defSizeY);
				else
					r.Height = defSizeY;
				break;
			case DockPosition.Bottom:
				int hh = Math.Min(r.Height / 2, defSizeY);
				r.Y = r.Bottom - hh;
				r.Height = hh;
				break;
		}
		return r;
	}
	Anchors _curAnchor = Anchors.All;
	/// <summary>
	/// The magenta background is also the transparency key, so it shows through, and _GetRegion
	/// treats that same color as outside the guide shapes.
	/// </summary>
	public DockGuideForm()
	{
		SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		SetStyle(ControlStyles.UserPaint, true);
		SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		StartPosition = FormStartPosition.Manual;
		ShowInTaskbar = false;
		BackColor = Color.FromArgb(255,0,255);
		TransparencyKey = Color.FromArgb(255,0,255);
		FormBorderStyle = FormBorderStyle.None;
		TopMost = true;
		// No target is set yet, so the style is VS2005 and the region becomes unbounded, leaving
		// the whole form visible.
		UpdateRegion();
	}
	public bool CanDockLeft
	{
		get
		{
			// For a dock in a floating form, docking to an edge also needs the tab info to allow
			// all anchors and the floating form to have nothing detached.
			if (_dock == null && _inner != null)
			{
				FloatingDockForm t = _inner.Parent as FloatingDockForm;

				C1.Win.Command.AllowedAnchors anch = DockTabInfo.ForControl(_inner).AllowAutoDocking;

				return _inner.AutoDockLeft && anch == AllowedAnchors.All && !t.HasDetached;
			}
			return _dock != null && _dock.AutoDockLeft;
		}
	}
	public bool CanDockRight
	{
		get
		{
			if (_dock == null && _inner != null)
			{
				FloatingDockForm t = _inner.Parent as FloatingDockForm;

				C1.Win.Command.AllowedAnchors anch = DockTabInfo.ForControl(_inner).AllowAutoDocking;

				return _inner.AutoDockRight && anch == AllowedAnchors.All && !t.HasDetached;
			}
			return _dock != null && _dock.AutoDockRight;
		}
	}
	public bool CanDockBottom
	{
		get
		{
			if (_dock == null && _inner != null)
			{
				FloatingDockForm t = _inner.Parent as FloatingDockForm;

				C1.Win.Command.AllowedAnchors anch = DockTabInfo.ForControl(_inner).AllowAutoDocking;

				return _inner.AutoDockBottom && anch == AllowedAnchors.All && !t.HasDetached;
			}
			return _dock != null && _dock.AutoDockBottom;
		}
	}
	public bool CanDockTop
	{
		get
		{
			if (_dock == null && _inner != null)
			{
				FloatingDockForm t = _inner.Parent as FloatingDockForm;

				C1.Win.Command.AllowedAnchors anch = DockTabInfo.ForControl(_inner).AllowAutoDocking;

				return _inner.AutoDockTop && anch == AllowedAnchors.All && !t.HasDetached;
			}
			return _dock != null && _dock.AutoDockTop;
		}
	}

	public Boolean IsDockedTab
	{
		get
		{
			return _tabs != null && !_tabs.Floating;
		}
	}
	/// <summary>
	/// True for an unsplit fill dock or for a floating docking tab; both get the full center
	/// diamond.
	/// </summary>
	public bool IsFillDock
	{
		get
		{
			return (_tabs == null && _dock != null && _dock.Dock == DockStyle.Fill)
				|| (_tabs != null && _tabs.Floating);
		}
	}
	/// <summary>
	/// Tab rectangles are in the tab's own client coordinates while a dock's Bounds are in its
	/// parent's, so the center guide is placed relative to whichever is used.
	/// </summary>
	public Rectangle TargetBounds
	{
		get
		{
			if (_tabs != null)
				return _tabs.ClientRectangle;
			return _dock.Bounds;
		}
	}
	/// <summary>
	/// Centers the center bitmap in TargetBounds. Example: a 100x80 bitmap in a 400x300 target
	/// lands at (150, 110).
	/// </summary>
	public Rectangle CenterRect
	{
		get
		{
			int w = _CenterBmp.Width;
			int h = _CenterBmp.Height;
			int ct = TargetBounds.Top + ((TargetBounds.Height - h) / 2);
			return new Rectangle(TargetBounds.Left + (TargetBounds.Width - w) / 2, ct, w, h);
		}
	}
	public Region TargetRegion
	{
		get
		{
			return new Region(TargetBounds);
		}
	}
	/// <summary>
	/// Edge guides sit Margin pixels in from their edge and are centered on the other axis.
	/// Example: a 600x400 client area and a 32x40 bitmap put LeftRect at (20, 180).
	/// </summary>
	public Rectangle LeftRect
	{
		get
		{
			int w = _LeftBmp.Width;
			int h = _LeftBmp.Height;
			int l = Margin;
			int t = (ClientRectangle.Height - h) / 2;
			return new Rectangle(l,t,w,h);
		}
	}
	public Rectangle RightRect
	{
		get
		{
			int w = _RightBmp.Width;
			int h = _RightBmp.Height;
			int l = ClientRectangle.Width - w - Margin;
			int t = (ClientRectangle.Height - h) / 2;
			return new Rectangle(l,t,w,h);
		}
	}
	public Rectangle TopRect
	{
		get
		{
			int w = _UpBmp.Width;
			int h = _UpBmp.Height;
			int t = Margin;
			return new Rectangle((ClientRectangle.Width - w) / 2,t,w,h);
		}
	}
	public Rectangle BottomRect
	{
		get
		{
			int w = _DownBmp.Width;
			int h = _DownBmp.Height;
			int t = ClientRectangle.Height - h - Margin;
			return new Rectangle((ClientRectangle.Width - w) / 2,t,w,h);
		}
	}
	public Rectangle DiamondTopRect
	{
		get
		{
			int w = _UpBmp.Width;
			int h = _UpBmp.Height;
			int l = CenterRect.Left + (_CenterBmp.Width - _LeftBmp.Width) / 2;
			int t = CenterRect.Top;
			return new Rectangle(l,t,w,h);
		}
	}
	/// <summary>
	/// The bottom arm sits flush with the bottom of the center bitmap, horizontally centered.
	/// </summary>
	public Rectangle DiamondBottomRect
	{
		get
		{
			int w = _DownBmp.Width;
			int h = _DownBmp.Height;
			int l = CenterRect.Left + (_CenterBmp.Width - _DownBmp.Width) / 2;
			int t = CenterRect.Top + (_CenterBmp.Height - _DownBmp.Height);
			return new Rectangle(l,t,w,h);
		}
	}
	public Rectangle DiamondLeftRect
	{
		get
		{
			int w = _LeftBmp.Width;
			int h = _LeftBmp.Height;
			int l = CenterRect.Left;
			int t = CenterRect.Top + (_CenterBmp.Height - _LeftBmp.Height) / 2;
			return new Rectangle(l,t,w,h);
		}
	}
	public Rectangle DiamondRightRect
	{
		get
		{
			int w = _RightBmp.Width;
			int h = _RightBmp.Height;
			// The right arm's right edge matches the center bitmap's right edge, vertically
			// centered.
			int l = CenterRect.Right - w;
			int t = CenterRect.Top + (_CenterBmp.Height - _RightBmp.Height) / 2;
			return new Rectangle(l,t,w,h);
		}
	}
	public Rectangle DiamondCenterRect
	{
		get
		{
			int w, h;
			Rectangle r;
			// All _HorzBmp branches return a resource, so this branch centers the hot center
			// bitmap inside CenterRect.
			if (_HorzBmp != null)
			{ 
				w = _CenterBmpHot.Width;
				h = _CenterBmpHot.Height;
				r = CenterRect;
				int l = r.Left + (_CenterBmp.Width - w) / 2;
				r = CenterRect;
				int t = r.Top + (_CenterBmp.Height - h) / 2;
				return new Rectangle(l,t,w,h);
			}
			r = CenterRect;
			int center_x = r.Left + 3;
			r = CenterRect;
			w = (r.Width/ 3) - 3;
			r =CenterRect;
			h = (r.Height / 3) - 3;
			r = DiamondCenterRect;
			int center_y = r.Top;
			r = CenterRect;
			center_y += r.Height / 3;
			return new Rectangle(center_x, center_y, w, h);
		}
	}
	/// <summary>
	/// Each access builds a fresh array from DiamondPoints offset by CenterRect's top-left.
	/// </summary>
	public Point[] DiamondPolygon
	{
		get
		{
			int l = CenterRect.Left;
			int t = CenterRect.Top; 
			Size offset = new Size(l, t);
			Point[] poly = new Point[DiamondPoints.Length];
			for (int i = 0; i < DiamondPoints.Length; i++)
			{
				poly[i] = Point.Add(DiamondPoints[i], offset);
			}
			return poly;
		}
	}
	/// <summary>
	/// Each access allocates a new GraphicsPath built from the octagon.
	/// </summary>
	public GraphicsPath DiamondPath
	{
		get
		{
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(DiamondPolygon);
			return path;
		}
	}
	/// <summary>
	/// Opacity follows the style even when zone is null; otherwise the form is shown without
	/// activation and then sized to cover the zone's client area in screen coordinates.
	/// </summary>
	public void ShowAt(Control zone)
	{
		Opacity = _Opacity;
		if(zone == null)
			return;
		Rectangle r = zone.ClientRectangle;
		Point p = zone.PointToScreen(r.Location);
		OnShowing();
		SetBounds(p.X, p.Y, r.Width, r.Height);
		Refresh();
	}
	protected virtual void OnShowing()
	{
		ShowNoActivate();
	}
	private const int SW_SHOWNOACTIVATE = 4;
	/// <summary>
	/// SW_SHOWNOACTIVATE shows the window without activating it, so focus stays where the drag
	/// started.
	/// </summary>
	public void ShowNoActivate()
	{
		C1.Util.Win.Win32.ShowWindow(Handle, SW_SHOWNOACTIVATE);
	}

	public void OnTabChanged(C1DockingTab tabs)
	{
	}
	protected override void OnVisibleChanged(EventArgs e)
	{
		base.OnVisibleChanged(e);
		// Clearing on hide means a later show starts from no target, VS2005 style and no hot area.
		if (!Visible)
		{
			_dock = null;
			_tabs = null;
			_inner = null;
			_hl = DockPosition.None;
			Invalidate();
		}
	}
	internal void ClearTargets()
	{
		_dock = null;
		_tabs = null;
		_inner = null;
		// Hide also raises OnVisibleChanged, which clears the hot area as well.
		Hide();
	}
	private C1CommandDock _GetDockFromTab(C1DockingTab tab)
	{
		// Uses the _tabs field, so ShowForTab assigns it before calling this; a tab whose parent
		// dock sits in a floating form reports that dock.
		if (_tabs.Parent != null && _tabs.Parent.Parent is FloatingDockForm)
			return _tabs.Parent as C1CommandDock;
		return null;
	}
	internal void ShowForTab(C1DockingTab tabs)
	{
		_dock = null;
		if (tabs == null)
		{
			Hide();
			_tabs = null;
			_inner = null;
			return;
		}

		// The inner dock is resolved only when the tab changes, so repeated calls for the same tab
		// keep the earlier result.
		if (_tabs != tabs)
		{
			_tabs = tabs;
			_inner = _GetDockFromTab(tabs);
		}
		// The region is rebuilt before showing so it matches the new target's style and the
		// anchors already stored by SetAnchors.
		UpdateRegion();
		ShowAt(tabs);
		// For a tab inside a floating form the second call moves the overlay over the whole
		// floating form's client area.
		if (_inner != null)
		{
			ShowAt(_inner.Parent);
		}
	}
	internal void ShowForDock(C1CommandDock dock)
	{
		_tabs = null;
		_dock = dock;
		_inner = null;

		// A dock hosted by a floating form is tracked as _inner so the CanDock* checks use its
		// floating-form rules instead of the plain dock rules.
		if (dock != null && dock.Parent is FloatingDockForm)
		{
			_dock = null;
			_inner = dock;
		}

		if (_dock != null)
		{
			UpdateRegion();
			ShowAt(_dock.Parent);
		}
		else if (_inner != null)
		{
			UpdateRegion();
			ShowAt(_inner.Parent);
		}
		else
		{
			Hide();
		}
	}
	/// <summary>
	/// Edge flags follow the CanDock* checks; the diamond flags take the first match in order:
	/// center only, a horizontal row, a vertical column, then all five. When both stacking
	/// directions are allowed, the full diamond is chosen because both require movable tabs.
	/// </summary>
	internal Anchors GetAnchors()
	{
		Anchors a = Anchors.None;
		if (CanDockLeft)
			a |= Anchors.Left;
		if (CanDockTop)
			a |= Anchors.Top;
		if (CanDockRight)
			a |= Anchors.Right;
		if (CanDockBottom)
			a |= Anchors.Bottom;
		if (_CanDockCenter)
			a |= Anchors.DiamondCenter;
		else if(_CanStackHorizontally && !_CanStackVertically)
			a |= Anchors.DiamondCenter | Anchors.DiamondLeft | Anchors.DiamondRight;
		else if (_CanStackVertically && !_CanStackHorizontally)
			a |= Anchors.DiamondCenter | Anchors.DiamondTop | Anchors.DiamondBottom;
		else if (_DiamondFull)
			a |= Anchors.DiamondAll;
		return a;
	}
	internal void SetAnchors(Anchors a)
	{
		_curAnchor = a;
	}
	internal Boolean HasAnchor(Anchors a)
	{
		// Any overlap counts, so passing several flags is true if just one of them is stored.
		return ((a & _curAnchor) > 0);
	}
	internal Boolean HasDiamondAnchors()
	{
		return ((_curAnchor & Anchors.DiamondAll) > 0);
	}

	bool _DiamondFull
	{
		get
		{
			return _tabs != null && _tabs.CanMoveTabs;
		}
	}
	bool _CanStackVertically
	{
		get
		{
			// Stacking needs movable tabs; it is then allowed when the tab is alone in its parent,
			// the parent is docked to a side that suits this direction, or the tab info allows all
			// anchors.
			Boolean works = _tabs != null && DockTabInfo.ForControl(_tabs).AllowAutoDocking == C1.Win.Command.AllowedAnchors.All;

			if (_tabs != null && _tabs.CanMoveTabs)
				return (_tabs.Parent.Controls.Count == 1 || _tabs.Parent.Dock == DockStyle.Right || _tabs.Parent.Dock == DockStyle.Left) || works;
			return false;
		}
	}
	bool _CanStackHorizontally
	{
		get
		{
			Boolean works = _tabs != null && DockTabInfo.ForControl(_tabs).AllowAutoDocking == C1.Win.Command.AllowedAnchors.All;

			if (_tabs != null && _tabs.CanMoveTabs)
				return (_tabs.Parent.Controls.Count == 1 || _tabs.Parent.Dock == DockStyle.Top || _tabs.Parent.Dock == DockStyle.Bottom) || works;
			return false;
		}
	}
	bool _CanDockCenter
	{
		get
		{
			// && binds tighter than ||, so this is an empty fill dock with no visible children, or
			// else a floating tab.
			return _tabs == null && _dock != null && _dock.Dock == DockStyle.Fill && _CountVisibleControls(_dock) == 0
				|| (_tabs != null && _tabs.Floating);
		}
	}
	int _CountVisibleControls(Control c)
	{
		int count = 0;
		foreach (Control kid in c.Controls)
		{
			if (kid.Visible)
				count++;
		}
		return count;
	}
	/// <summary>
	/// The point must be in the same client coordinates as the guide rectangles. Diamond arms are
	/// tested before the octagon so a point on an arm reports the arm; the octagon then yields
	/// Center, and the edge guides are tested last.
	/// </summary>
	internal DockPosition HitTest(Point mouse)
	{
		DockPosition tmp ;
		// When the only diamond flag is DiamondCenter, the octagon reports DiamondCenter rather
		// than Center.
		if ((_curAnchor & Anchors.DiamondAll) == Anchors.DiamondCenter
			&& DiamondPath.IsVisible(mouse))
			tmp = DockPosition.DiamondCenter;
		else
		{
			if (HasAnchor(Anchors.DiamondTop)
				&& DiamondTopRect.Contains(mouse))
				tmp = DockPosition.DiamondTop;
			else if (HasAnchor(Anchors.DiamondBottom)
				&& DiamondBottomRect.Contains(mouse))
				tmp = DockPosition.DiamondBottom;
			else if (HasAnchor(Anchors.DiamondLeft)
				&& DiamondLeftRect.Contains(mouse))
				tmp = DockPosition.DiamondLeft;
			else if (HasAnchor(Anchors.DiamondRight)
				&& DiamondRightRect.Contains(mouse))
				tmp = DockPosition.DiamondRight;
			else if (HasAnchor(Anchors.DiamondCenter)
				&& DiamondPath.IsVisible(mouse))
				tmp = DockPosition.Center;
			else
			{
				if (HasAnchor(Anchors.Left)
				&& LeftRect.Contains(mouse))
					tmp = DockPosition.Left;
				else if (HasAnchor(Anchors.Right)
					&& RightRect.Contains(mouse))
					tmp = DockPosition.Right;
				else if (HasAnchor(Anchors.Bottom)
					&& BottomRect.Contains(mouse))
					tmp = DockPosition.Bottom;
				else if (HasAnchor(Anchors.Top)
					&& TopRect.Contains(mouse))
					tmp = DockPosition.Top;
				else
					tmp = DockPosition.None;
			}
		}
		// Tabs directly in a floating form cannot be split, so any diamond arm becomes a plain
		// Center drop.
		if (_tabs != null && _tabs.Parent is FloatingDockForm)
		{
			if (tmp == DockPosition.DiamondBottom 
				|| tmp == DockPosition.DiamondTop
				|| tmp == DockPosition.DiamondLeft
				|| tmp == DockPosition.DiamondRight)
			{
				tmp = DockPosition.Center;
			}
		}
		return tmp;
	}

	//Highlight selection based on mouse
	internal void OnHotAreaMouseMove(MouseEventArgs e)
	{
		DockPosition oldhigh = _hl;
		Point mouse = new Point(e.X, e.Y);
		_hl = HitTest(mouse);
		// Repaints only when the hot area changes, so moving within one area causes no redraw.
		if (_hl != oldhigh)
		{
			Region r = new Region();
			_Invalidate(r, oldhigh);
			_Invalidate(r, _hl);
			Invalidate(r);
		}
	}

	/// <summary>
	/// VS2005 keeps an unbounded region and relies on the transparency key alone; other styles clip
	/// the window to the opaque pixels of each active guide bitmap.
	/// </summary>
	private void UpdateRegion()
	{
		if (_DockingStyle == DockingStyle.VS2005)
		{
			Region = new Region();
			return;
		}
		Region r = new Region();
		r.MakeEmpty();
		if (HasDiamondAnchors())
		{
			// The center diamond joins the region only for a fill dock or docked tab, matching
			// when OnPaint draws it.
			if (IsFillDock || IsDockedTab)
			{
				GraphicsPath path = _GetRegion(_CenterBmp);
				Matrix m = new Matrix();
				m.Translate(CenterRect.Left, CenterRect.Top);
				path.Transform(m);
				r.Union(path);
			}
		}
		if (HasAnchor(Anchors.Left) && CanDockLeft)
		{
			GraphicsPath path = _GetRegion(_LeftBmp);
			Matrix m = new Matrix();
			m.Translate(LeftRect.Left, LeftRect.Top);
			path.Transform(m);
			r.Union(path);
		}
		if (HasAnchor(Anchors.Top) && CanDockTop)
		{
			GraphicsPath path = _GetRegion(_UpBmp);
			Matrix m = new Matrix();
			m.Translate(TopRect.Left, TopRect.Top);
			path.Transform(m);
			r.Union(path);
		}
		if (HasAnchor(Anchors.Right) && CanDockRight)
		{
			GraphicsPath path = _GetRegion(_RightBmp);
			Matrix m = new Matrix();
			m.Translate(RightRect.Left, RightRect.Top);
			path.Transform(m);
			r.Union(path);
		}
		if (HasAnchor(Anchors.Bottom) && CanDockBottom)
		{
			GraphicsPath path = _GetRegion(_DownBmp);
			Matrix m = new Matrix();
			m.Translate(BottomRect.Left, BottomRect.Top);
			path.Transform(m);
			r.Union(path);
		}
		Region = r;
	}
	/// <summary>
	/// Adds the rectangle of an edge guide to r; the diamond positions add nothing.
	/// </summary>
	private void _Invalidate(Region r, DockPosition hl)
	{
		switch (hl)
		{
			case DockPosition.Left:
				r.Union(LeftRect); 
				break;
			case DockPosition.Right: 
				r.Union(RightRect); 
				break;
			case DockPosition.Top: 
				r.Union(TopRect); 
				break;
			case DockPosition.Bottom:
				r.Union(BottomRect); 
				break;
		}
	}
	/// <summary>
	/// The tinted path clones the center bitmap and fills the parts for missing diamond anchors
	/// with the theme's arrow color, so the caller owns and must dispose any bitmap other than
	/// _CenterBmp, as OnPaint does.
	/// </summary>
	internal Bitmap RenderBitmap(Anchors anch)
	{
		if (_HLType == GuideSurface.Default)
			return _CenterBmp;
		if (_HLType == GuideSurface.Tinted || (anch & Anchors.DiamondAll) != Anchors.DiamondAll)
		{
			if (GuideThemes.ByStyle.ContainsKey(_DockingStyle))
			{
				GuideTheme info = GuideThemes.ByStyle[_DockingStyle];
				Bitmap b = (Bitmap) _CenterBmp.Clone();
				Graphics g = Graphics.FromImage(b);

				// SourceCopy replaces pixels outright, alpha included, instead of blending the
				// fill over the arrows.
				g.CompositingMode = CompositingMode.SourceCopy;

				if (!HasAnchor(Anchors.DiamondCenter))
				{
					using (SolidBrush br = new SolidBrush(info.ArrowColor))
					{
						g.FillRectangle(br,
							new Rectangle(info.MoveLeft, info.MoveTop, info.MoveRight - info.MoveLeft, info.MoveBottom - info.MoveTop));
					}
				}

				// Each arm strip runs from the theme's outer offset to the edge of the move area;
				// the right and bottom strips reach to the bitmap's size minus that same offset.
				if (!HasAnchor(Anchors.DiamondTop))
				{
					using (SolidBrush br = new SolidBrush(info.ArrowColor))
					{
						g.FillRectangle(br,
							new Rectangle(info.MoveLeft, info.ArrowLeftTop, info.MoveRight - info.MoveLeft, info.MoveTop - info.ArrowLeftTop));
					}
				}
				if (!HasAnchor(Anchors.DiamondLeft))
				{
					using (SolidBrush br = new SolidBrush(info.ArrowColor))
					{
						g.FillRectangle(br,
							new Rectangle(info.ArrowLeftTop, info.MoveTop, info.MoveLeft - info.ArrowLeftTop, info.MoveBottom - info.MoveTop));
					}
				}
				if (!HasAnchor(Anchors.DiamondRight))
				{
					using (SolidBrush br = new SolidBrush(info.ArrowColor))
					{
						g.FillRectangle(br,
							new Rectangle(info.MoveRight, info.MoveTop, b.Width - info.MoveRight - info.ArrowLeftTop, info.MoveBottom - info.MoveTop));
					}
				}
				if (!HasAnchor(Anchors.DiamondBottom))
				{
					using (SolidBrush br = new SolidBrush(info.ArrowColor))
					{
						g.FillRectangle(br,
							new Rectangle(info.MoveLeft, info.MoveBottom, info.MoveRight - info.MoveLeft, b.Height - info.MoveBottom - info.ArrowLeftTop));
					}
				}
				g.Dispose();
				return b;
			}
		}
		return _CenterBmp;
	}

	void DrawCenter(Graphics g, Bitmap b, Point location)
	{
		// DrawImage at a point scales by the image's DPI, so matching the graphics DPI draws the
		// bitmap at its pixel size; note this changes the passed bitmap's resolution.
		if (b.VerticalResolution != g.DpiY || b.HorizontalResolution != g.DpiX)
			b.SetResolution(g.DpiX, g.DpiY);
		g.DrawImage(b, location);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics g = e.Graphics;
		g.SmoothingMode = SmoothingMode.Default;
		// Each edge guide is drawn only when anchored and allowed and when it meets the clip area,
		// then highlighted if it is the hot area.
		if (HasAnchor(Anchors.Left) && CanDockLeft)
		{
			if (e.ClipRectangle.IntersectsWith(LeftRect))
			{
				DrawCenter(g, _LeftBmp, LeftRect.Location);
				if (_hl == DockPosition.Left)
				{
					if (_DrawStyle == GuideDrawMode.Bitmap)
						DrawCenter(g, _LeftBmpHot, LeftRect.Location);
					else if (_DrawStyle == GuideDrawMode.Outline)
					{
						GraphicsPath path = new GraphicsPath();
						// Width and height are reduced by one so the one-pixel outline stays
						// inside the guide.
						path.AddRectangle(new Rectangle(LeftRect.Location, new Size(LeftRect.Width - 1, LeftRect.Height-1)));
						g.DrawPath(new Pen(Color.Blue), path);
					}
				}
			}
		}
		if (HasAnchor(Anchors.Right) && CanDockRight)
		{
			if (e.ClipRectangle.IntersectsWith(RightRect))
			{
				DrawCenter(g, _RightBmp, RightRect.Location);
				if (_hl == DockPosition.Right)
				{
					if (_DrawStyle == GuideDrawMode.Bitmap)
						DrawCenter(g, _RightBmpHot, RightRect.Location);
					else if (_DrawStyle == GuideDrawMode.Outline)
					{
						GraphicsPath path = new GraphicsPath();
						path.AddRectangle(new Rectangle(RightRect.Location, new Size(RightRect.Width - 1, LeftRect.Height - 1)));
						g.DrawPath(new Pen(Color.Blue), path);
					}
				}
			}
		}
		if (HasAnchor(Anchors.Top) && CanDockTop)
		{
			if (e.ClipRectangle.IntersectsWith(TopRect))
			{
				DrawCenter(g, _UpBmp, TopRect.Location);
				if (_hl == DockPosition.Top)
				{
					if (_DrawStyle == GuideDrawMode.Bitmap)
						DrawCenter(g, _UpBmpHot, TopRect.Location);
					else if (_DrawStyle == GuideDrawMode.Outline)
					{
						GraphicsPath path = new GraphicsPath();
						path.AddRectangle(new Rectangle(TopRect.Location, new Size(TopRect.Width - 1, TopRect.Height - 1)));
						g.DrawPath(new Pen(Color.Blue), path);
					}
				}
			}
		}
		if (HasAnchor(Anchors.Bottom) && CanDockBottom)
		{
			if (e.ClipRectangle.IntersectsWith(BottomRect))
			{
				DrawCenter(g, _DownBmp, BottomRect.Location);
				if (_hl == DockPosition.Bottom)
				{
					if (_DrawStyle == GuideDrawMode.Bitmap)
						DrawCenter(g, _DownBmpHot, BottomRect.Location);
					else if (_DrawStyle == GuideDrawMode.Outline)
					{
						GraphicsPath path = new GraphicsPath();
						path.AddRectangle(new Rectangle(BottomRect.Location, new Size(BottomRect.Width - 1, BottomRect.Height - 1)));
						g.DrawPath(new Pen(Color.Blue), path);
					}
				}
			}
		}

		// RenderBitmap runs once here, and the result is shared by the fill-dock and docked-tab
		// branches below.
		if (HasDiamondAnchors())
		{
			Bitmap b = RenderBitmap(_curAnchor);
			
			if (HasAnchor(Anchors.DiamondCenter) && IsFillDock)
			{
				if (e.ClipRectangle.IntersectsWith(CenterRect))
				{
					DrawCenter(g, b, CenterRect.Location);
				}
			}

			if (HasDiamondAnchors() && IsDockedTab)
			{
				if (e.ClipRectangle.IntersectsWith(CenterRect))
				{
					// A docked tab limited to one stacking direction shows the horizontal or
					// vertical variant, but only when RenderBitmap returned the untinted center
					// bitmap.
					Bitmap nextBmp = _CenterBmp;
					if (_CanStackHorizontally && !_CanStackVertically)
						nextBmp = _HorzBmp;
					else if (!_CanStackHorizontally && _CanStackVertically)
						nextBmp = _VertBmp;
					if (b == _CenterBmp)
						b = nextBmp;
					DrawCenter(g, b, CenterRect.Location);
				}
			}
			if (IsDockedTab || IsFillDock)
			{
				if (e.ClipRectangle.IntersectsWith(CenterRect))
				{
					if (_hl == DockPosition.DiamondBottom)
					{
						if (_DrawStyle == GuideDrawMode.Bitmap)
						{
							DrawCenter(g, _DownBmpHot, DiamondBottomRect.Location);
						}
						else if (_DrawStyle == GuideDrawMode.Outline)
						{
							GraphicsPath path = new GraphicsPath();
							Rectangle r = DiamondBottomRect;
							// The arm outline is open toward the center, stopping 8 pixels short
							// on the inner side so it reads as three sides of the arm.
							path.AddLines(new Point[] {
									new Point (r.Left, r.Top + 8),
									new Point (r.Left, r.Bottom),
									new Point (r.Right, r.Bottom),
									new Point (r.Right, r.Top + 8)
								});
							g.DrawPath(new Pen(Color.Blue), path);
						}
					}
					if (_hl == DockPosition.DiamondTop)
					{
						if (_DrawStyle == GuideDrawMode.Bitmap)
						{
							DrawCenter(g, _UpBmpHot, DiamondTopRect.Location);
						}
						else if (_DrawStyle == GuideDrawMode.Outline)
						{
							GraphicsPath path = new GraphicsPath();
							Rectangle r = DiamondTopRect;
							path.AddLines(new Point[] {
									new Point (r.Left, r.Bottom - 8),
									new Point (r.Left, r.Top),
									new Point (r.Right, r.Top),
									new Point (r.Right, r.Bottom - 8)
								});
							g.DrawPath(new Pen(Color.Blue), path);
						}
					}
					if (_hl == DockPosition.DiamondLeft)
					{
						if (_DrawStyle == GuideDrawMode.Bitmap)
						{
							DrawCenter(g, _LeftBmpHot, DiamondLeftRect.Location);
						}
						else if (_DrawStyle == GuideDrawMode.Outline)
						{
							GraphicsPath path = new GraphicsPath();
							Rectangle r = DiamondLeftRect;
							path.AddLines(new Point[] {
									new Point (r.Right - 8, r.Top),
									new Point (r.Left, r.Top),
									new Point (r.Left, r.Bottom),
									new Point (r.Right - 8, r.Bottom)
								});
							g.DrawPath(new Pen(Color.Blue), path);
						}
					}
					if (_hl == DockPosition.DiamondRight)
					{
						if (_DrawStyle == GuideDrawMode.Bitmap)
						{
							DrawCenter(g, _RightBmpHot, DiamondRightRect.Location);
						}
						else if (_DrawStyle == GuideDrawMode.Outline)
						{
							GraphicsPath path = new GraphicsPath();
							Rectangle r = DiamondRightRect;
							path.AddLines(new Point[] {
									new Point (r.Left + 8, r.Top),
									new Point (r.Right, r.Top),
									new Point (r.Right, r.Bottom),
									new Point (r.Left + 8, r.Bottom)
								});
							g.DrawPath(new Pen(Color.Blue), path);
						}
					}
					if (_hl == DockPosition.Center || _hl == DockPosition.DiamondCenter)
					{
						if (_DrawStyle == GuideDrawMode.Bitmap)
						{
							DrawCenter(g, _CenterBmpHot, DiamondCenterRect.Location);
						}
						else if (_DrawStyle == GuideDrawMode.Outline)
						{
							// The outline highlight draws every other octagon edge, the four short
							// diagonal corners between consecutive point pairs.
							Pen p = new Pen(Color.Blue);
							Point[] pts = DiamondPolygon;
							g.DrawLine(p, pts[0], pts[1]);
							g.DrawLine(p, pts[2], pts[3]);
							g.DrawLine(p, pts[4], pts[5]);
							g.DrawLine(p, pts[6], pts[7]);
						}
					}
					// Frees a bitmap produced by RenderBitmap; this is reached only when the
					// center guide meets the clip area for a docked tab or fill dock.
					if (b != _CenterBmp)
						b.Dispose();
				}
			}
		}
	}
	
	/// <summary>
	/// Scans each row and adds a one-pixel-high rectangle for every run of pixels not equal to the
	/// transparency key. Example: a row with key, key, three opaque pixels, key gives a rectangle
	/// at x 2 with width 3.
	/// </summary>
	private GraphicsPath _GetRegion(Bitmap bmp)
	{
		GraphicsPath grPath = new GraphicsPath();
		Color transparent = TransparencyKey;
		int startX = 0;
		for (int posY = 0; posY < bmp.Height; posY++)
		{
			startX = 0;
			for (int posX = 0; posX < bmp.Width; posX++)
			{
				if (bmp.GetPixel(posX, posY) != transparent)
				{
					startX = posX;
					int cur = posX;
					// Move to the next pixel that is transparent
					for (cur = startX; cur < bmp.Width; cur++)
					{
						if (bmp.GetPixel(cur, posY) == transparent)
							break;
					}
					grPath.AddRectangle(new Rectangle(startX, posY, cur - startX, 1));
					// Jumping to cur skips the run; the loop's increment then passes the key pixel
					// that ended it, which cannot start a run anyway.
					posX = cur;
				}
			}
		}
		return grPath;
	}

	/// <summary>
	/// Hides Form.Dock and returns the plain target dock, which is null for tab or floating-form
	/// targets.
	/// </summary>
	public new C1CommandDock Dock
	{
		get
		{
			return _dock;
		}
	}
}
