/*
 * Manages a floating window for a docking tab control, and also serves as the drag window that
 * follows the mouse while that tab control is moved between docks, other tab controls and new
 * floating windows. A press on the caption sets a pending drag in OnMouseDown. Once the mouse has
 * moved far enough, OnMouseMove builds a second instance with the four-argument constructor and
 * calls BeginDrag on it. That drag instance resizes itself each move to outline the current drop
 * target, found by TrackCustomDrop for the default docking style or by the two shared
 * DockGuideForm guides otherwise. On mouse up, EndDrag hands the saved target to DropWithOutline
 * or DropWithGuides, which re-parent the tab control or merge its pages and then dispose the drag
 * window and any floating window left empty. Two timers run alongside: one shows or hides the
 * window by focus, the other replays the last mouse move when a modifier key changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using C1.Util.Win;
using C1.Win.Command;

/// <summary>
/// Floating window that hosts a docking tab control torn off from its dock.
/// </summary>
internal sealed class FloatingDockForm : Form, IAutoHideHost
{
	/// <summary>
	/// Standard Win32 message identifiers intercepted in WndProc; for the non-client mouse messages
	/// WParam holds the hit-test code of the pressed area and LParam holds screen coordinates.
	/// </summary>
	private const int WM_CANCELMODE = 0x001F;
	private const int WM_CONTEXTMENU = 0x007B;
	private const int WM_NCHITTEST = 0x0084;
	private const int WM_NCLBUTTONDOWN = 0x00A1;
	private const int WM_NCLBUTTONUP = 0x00A2;
	private const int WM_NCLBUTTONDBLCLK = 0x00A3;
	private const int WM_LBUTTONDOWN = 0x0201;
	private const int WM_LBUTTONUP = 0x0202;
	private const int WM_LBUTTONDBLCLK = 0x0203;

	/// <summary>
	/// Hit-test results: WndProc rewrites HTCAPTION to HTCLIENT, and the three caption-button codes
	/// make a non-client press or release cancel any pending drag.
	/// </summary>
	private const int HTCLIENT = 1;
	private const int HTCAPTION = 2;
	private const int HTMINBUTTON = 8;
	private const int HTMAXBUTTON = 9;
	private const int HTCLOSE = 20;

	/// <summary>
	/// ShowWindow command used by ShowNoActivate so the window appears without taking focus from
	/// the owner.
	/// </summary>
	private const int SW_SHOWNOACTIVATE = 4;

	/// <summary>
	/// Combined in GetC1DockingTabCore so that SetWindowPos changes only the z-order: position and
	/// size arguments are ignored and no activation happens.
	/// </summary>
	private const uint SWP_NOSIZE = 0x0001;
	private const uint SWP_NOMOVE = 0x0002;
	private const uint SWP_NOACTIVATE = 0x0010;
	private const uint SWP_SHOWWINDOW = 0x0040;

	/// <summary>
	/// Pixel limit used by ReturnToDock: a tab returned more than this far from the dock's leading
	/// edge (top for horizontal docks, left for vertical ones) is also registered in the host's
	/// DockedControls.
	/// </summary>
	private const int DockedOffsetLimit = 24;

	/// <summary>
	/// Shared by every instance; chooses between a layered, partly transparent drag window and XOR
	/// lines drawn straight on the screen.
	/// </summary>
	private static OutlineModeEnum s_outlineMode = OutlineModeEnum.Transparent;
	/// <summary>
	/// Pen width of the outline in pixels; the OutlineMode setter keeps it at 3 for Reversible and
	/// 4 for any other mode.
	/// </summary>
	private static int s_ThicknessOfDockingIndicator = 3;

	/// <summary>
	/// Both guides are static, so all floating windows reuse one pair; they are built on first
	/// access through TabGuide and PaneGuide.
	/// </summary>
	private static DockGuideForm s_tabGuide;
	private static DockGuideForm s_paneGuide;

	/// <summary>
	/// Client point of the press that armed m_pendingDrag, compared against later moves by
	/// IsBeyondDragThreshold.
	/// </summary>
	private Point m_mouseDownPoint;
	/// <summary>
	/// Last clamped screen point of the cursor during a drag; EndDrag prefers it over the release
	/// point so the drop matches the outline last shown.
	/// </summary>
	private Point? m_lastDragPoint;
	/// <summary>
	/// True only while WndProc forwards a WM_NCLBUTTONDOWN as a client press, telling OnMouseDown
	/// that the event location is in screen coordinates.
	/// </summary>
	private bool m_inNcMouseDown;
	/// <summary>
	/// The tab control this window carries; it is read-only, so one instance always belongs to one
	/// tab control.
	/// </summary>
	private readonly C1DockingTab m_parentTab;
	/// <summary>
	/// Drop target chosen by the latest mouse move; at most one of m_targetTab and m_targetDock is
	/// normally kept, and the drop code tests the dock first.
	/// </summary>
	private C1DockingTab m_targetTab;
	/// <summary>
	/// Dock this window is registered with; it supplies the docking style, float settings and the
	/// dock the tab returns to.
	/// </summary>
	private C1CommandDock m_DockFrom;
	private C1CommandDock m_targetDock;
	/// <summary>
	/// Set by BeginDrag and cleared by EndDrag or closing; while set, mouse moves track drop
	/// targets and OnResize stops recording the window size.
	/// </summary>
	private bool m_catchDrag;
	private bool m_detached;
	/// <summary>
	/// True when the last move did not bring the cursor closer to the grab point; TrackCustomDrop
	/// then ignores the tab's own current dock as a target.
	/// </summary>
	private bool m_movingAway;
	/// <summary>
	/// Size the window returns to when it floats; kept up to date by OnResize while no drag is
	/// running.
	/// </summary>
	private int m_windowWidth;
	private int m_windowHeight;
	private Control m_owner;
	/// <summary>
	/// Armed by a left press on the caption or border area and cleared by a release, a maximise, a
	/// caption-button hit or a window-state change.
	/// </summary>
	private bool m_pendingDrag;
	/// <summary>
	/// lazyBaseTimer1 decides visibility every 100 ms; lazyBaseTimer2 replays mouse moves every 50
	/// ms when modifier keys change.
	/// </summary>
	private GuardedTimer lazyBaseTimer1;
	private GuardedTimer lazyBaseTimer2;
	/// <summary>
	/// Position in the original dock that ReturnToDock restores.
	/// </summary>
	private readonly Point m_dockedLocation;
	/// <summary>
	/// Tab control whose pages receive this tab's pages when ReturnToDock merges it back; null
	/// means the tab returns to m_DockFrom as a pane.
	/// </summary>
	private readonly C1DockingTab m_partnerTab;
	/// <summary>
	/// Saved by OnMouseMove so lazyBaseTimer2_Tick can repeat the last move when only Ctrl, Shift
	/// or Alt changed.
	/// </summary>
	private MouseEventArgs m_lastMouseMoveEventArg;
	private Keys m_lastControlModifierKeys;
	/// <summary>
	/// Screen corners of the XOR outline currently drawn, or null when none is on screen; drawing
	/// the same points again erases it.
	/// </summary>
	private Point[] m_points;
	/// <summary>
	/// Time of the last activation, read through ActivatedAt to prefer the most recently activated
	/// floating window when windows overlap.
	/// </summary>
	private DateTime m_createTime = DateTime.MinValue;
	/// <summary>
	/// Screen point of the press that started the drag; moves are measured against it to set
	/// m_movingAway.
	/// </summary>
	private Point m_ParentTab_MouseDownScreenPosition = Point.Empty;
	/// <summary>
	/// Offset of the grab point inside the tab; subtracting it from the cursor gives the top-left
	/// corner of the outline.
	/// </summary>
	private Point m_ParentTab_MouseDownPos = Point.Empty;
	/// <summary>
	/// Previous screen position of the cursor, kept only for the distance comparison behind
	/// m_movingAway.
	/// </summary>
	private Point m_lastScreenPoint = Point.Empty;
	/// <summary>
	/// Region last applied by UpdateOutlineRegion, compared with the next one to skip an unchanged
	/// assignment.
	/// </summary>
	private Region m_regionOld = new Region();
	/// <summary>
	/// When true, CreateHandle clips the window to the outline region; the floating-window
	/// constructor and PlaceFloating clear it.
	/// </summary>
	private bool m_b_autoSize = true;
	/// <summary>
	/// Copy of the dock's AllowFloat; when false, a drop with no target sends the tab back to its
	/// dock instead of floating it.
	/// </summary>
	private bool m_b_dockParentOnFloat = true;
	/// <summary>
	/// Back colour replaced by the blue drag tint, restored by DisposeTransparent; Color.Empty
	/// means nothing to restore.
	/// </summary>
	private Color m_oldBackColor = Color.Empty;
	/// <summary>
	/// Reused point buffers for GetFloatingPoints: eight corners for the tab-shaped outline, four
	/// for a plain rectangle.
	/// </summary>
	private readonly Point[] _points2 = new Point[8];
	private readonly Point[] _points = new Point[4];
	/// <summary>
	/// Scale factor kept for IAutoHideHost; -1 until the host assigns one.
	/// </summary>
	private float m_scale = -1f;

	#region Constructor

	/// <summary>
	/// Builds the drag window only: the tab control is not moved into it, the window is borderless
	/// and shows the pattern background, and it stays hidden until BeginDrag shows the outline.
	/// </summary>
	public FloatingDockForm(C1DockingTab parentTab, C1CommandDock dock, C1DockingTab partnerTab, Point dockedLocation)
	{
		// Double buffering and user painting are set only for the default docking style, where the
		// pattern-filled window itself is the visible outline.
		if (dock.DockingStyle == DockingStyle.Default)
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		this.FormBorderStyle = FormBorderStyle.None;
		this.StartPosition = FormStartPosition.Manual;
		this.ShowInTaskbar = false;
		// With the Transparent outline mode, BeginTransparentOutline makes the pattern's
		// background colour see-through, leaving only the pattern visible.
		this.BackgroundImage = CommonResources.PatternBitmap;

		m_parentTab = parentTab;
		m_parentTab.TextChanged += new EventHandler(OnParentTabTextChanged);

		this.Text = m_parentTab.Text;
		this.MinimumSize = new System.Drawing.Size(50, 50);

		// A tab that cannot close its pages gets no system menu or close button.
		if (m_parentTab.CanCloseTabs == false)
			this.ControlBox = false;

		AttachToDock(dock);
		// The visibility timer is not started here; it starts once PlaceFloating turns this drag
		// window into a real floating window.
		InitTimers(false);
		ApplyOutlineMode();

		m_dockedLocation = dockedLocation;

		// A partner equal to the tab itself would make ReturnToDock merge the tab into itself, so
		// it is stored as null and the tab returns to the dock as a pane.
		if (partnerTab == parentTab)
			m_partnerTab = null;
		else
			m_partnerTab = partnerTab;
	}

	/// <summary>
	/// Builds a real floating window and moves parentTab into it straight away, sized from
	/// backupSize when that is not empty and from the tab otherwise.
	/// </summary>
	public FloatingDockForm(C1DockingTab parentTab, Point position, C1CommandDock dock
		, bool partnerIsNull = false, Size backupSize = default(Size), C1DockingTab moveTab = null
		)
	{
		// The tab's current location is read before it is re-parented, so ReturnToDock can put it
		// back there.
		m_dockedLocation = parentTab.Location;

		// An auto-hidden tab is pinned first; otherwise it would be moved while collapsed.
		if (parentTab.AutoHiding)
			parentTab.AutoHiding = false;

		this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		this.StartPosition = FormStartPosition.Manual;
		this.ShowInTaskbar = false;

		this.MinimumSize = new System.Drawing.Size(50, 50);

		m_parentTab = parentTab;
		m_parentTab.TextChanged += new EventHandler(OnParentTabTextChanged);

		this.Text = m_parentTab.Text;
		Control oldPanel = m_parentTab.Parent;

		// backupSize lets a caller restore an earlier floating size instead of copying the tab's
		// docked size.
		if (backupSize.IsEmpty)
		{
			m_windowWidth = m_parentTab.Width;
			m_windowHeight = m_parentTab.Height;
		}
		else
		{
			m_windowWidth = backupSize.Width;
			m_windowHeight = backupSize.Height;
		}
		// Docking is turned off before ClientSize is set so the tab keeps its own size, then set
		// to Fill once it is a child of this form.
		m_parentTab.Dock = DockStyle.None;

		Size sz = new Size(m_windowWidth, m_windowHeight);

		ClientSize = sz;

		this.Controls.Add(m_parentTab);
		m_parentTab.Dock = DockStyle.Fill;

		// If the tab came out of another floating window, that window is now empty and is
		// disposed.
		DisposeEmptyFloatingForm(oldPanel);

		base.Bounds = new Rectangle(position, new Size(m_windowWidth, m_windowHeight));

		if (m_parentTab.CanCloseTabs == false)
			this.ControlBox = false;

		AttachToDock(dock);
		// The visibility timer starts at once because this window is already a floating host.
		InitTimers(true);
		ApplyOutlineMode();

		// The window already has a sizable border, so the outline region from CreateHandle is not
		// wanted.
		this.m_b_autoSize = false;
		this.MaximizeBox = false;

		// moveTab, when given, becomes the partner that ReturnToDock merges into; otherwise the
		// tab is its own partner unless partnerIsNull asks for none.
		if (moveTab != null)
		{
			m_partnerTab = moveTab;
			return;
		}

		if (partnerIsNull == false)
			this.m_partnerTab = parentTab;
	}
	#endregion

	#region Properties

	/// <summary>
	/// Created on first use and then shared by every instance, so only one set of dock guides
	/// appears at a time.
	/// </summary>
	internal static DockGuideForm TabGuide
	{
		get
		{
			if (s_tabGuide == null)
				s_tabGuide = new DockGuideForm();
			return s_tabGuide;
		}
	}

	internal static DockGuideForm PaneGuide
	{
		get
		{
			if (s_paneGuide == null)
				s_paneGuide = new DockGuideForm();
			return s_paneGuide;
		}
	}

	/// <summary>
	/// The setter also changes the static pen width: 3 for Reversible and 4 otherwise, for every
	/// instance.
	/// </summary>
	internal static OutlineModeEnum OutlineMode
	{
		get { return s_outlineMode; }
		set
		{
			s_outlineMode = value;
			if (s_outlineMode == OutlineModeEnum.Reversible)
				s_ThicknessOfDockingIndicator = 3;
			else
				s_ThicknessOfDockingIndicator = 4;
		}
	}

	public C1CommandDock DockHost
	{
		get { return this.m_DockFrom; }
	}

	/// <summary>
	/// True once a drag out of this window has created a new floating window.
	/// </summary>
	public bool HasDetached
	{
		get { return m_detached; }
	}

	public Form OwnerForm
	{
		get { return m_owner as Form; }
	}

	public ContainerControl OwnerContainer
	{
		get { return m_owner as ContainerControl; }
	}

	public Control OwnerControl
	{
		get { return m_owner; }
	}

	/// <summary>
	/// True when any docking tab placed directly in this form, or inside a command dock placed in
	/// it, is in its visible state and has a visible page; lazyBaseTimer1_Tick hides the window
	/// when this is false.
	/// </summary>
	private bool HasTabUsingWindow
	{
		get
		{
			bool hasTab = false;
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl is C1DockingTab)
				{
					C1DockingTab tab = (C1DockingTab)ctrl;
					hasTab = hasTab || (tab.IsVisibleState && tab.HasVisibleTabPages);
				}

				if (ctrl is C1CommandDock)
				{
					foreach (C1DockingTab tabPage in ctrl.Controls)
					{
						hasTab = hasTab || (tabPage.IsVisibleState && tabPage.HasVisibleTabPages);
					}
				}
			}
			return hasTab;
		}
	}

	/// <summary>
	/// Timestamp from the last OnActivated, or DateTime.MinValue if the window has never been
	/// activated.
	/// </summary>
	internal DateTime ActivatedAt
	{
		get { return m_createTime; }
	}

	#endregion

	#region Methods

	/// <summary>
	/// Falls back to XOR lines only for the default docking style on systems older than major
	/// version 6 without desktop composition; the setting is static and affects all instances.
	/// </summary>
	internal void ApplyOutlineMode()
	{
		if (DockHost.DockingStyle == DockingStyle.Default && !AnimationHelper.IsCompositionEnabled() && Environment.OSVersion.Version.Major < 6)
			OutlineMode = OutlineModeEnum.Reversible;
	}

	internal void FloatAtCursor()
	{
		ShowFloating(Cursor.Position);
	}

	/// <summary>
	/// The window is shown only when there is an owner container and its Floating handler returns
	/// true; the handler's border style and maximise choice are applied before placement.
	/// </summary>
	internal void ShowFloating(Point location)
	{
		FloatingEventArgs args = new FloatingEventArgs(m_parentTab, null);

		ContainerControl container = OwnerContainer;
		if (container != null && DockTabInfo.ForContainer(container).RaiseFloating(args))
		{
			ApplyFloatingArgs(args);
			PlaceFloating(location);
			this.Show();
		}
	}

	/// <summary>
	/// Both timers are owned by this window and are unhooked and stopped in Dispose.
	/// </summary>
	private void InitTimers(bool startVisibilityTimer)
	{
		lazyBaseTimer1 = new GuardedTimer();
		lazyBaseTimer1.Interval = 100;
		lazyBaseTimer1.Tick += new EventHandler(lazyBaseTimer1_Tick);

		if (startVisibilityTimer)
			lazyBaseTimer1.Start();

		lazyBaseTimer2 = new GuardedTimer();
		lazyBaseTimer2.Interval = 50;
		lazyBaseTimer2.Tick += new EventHandler(lazyBaseTimer2_Tick);
		lazyBaseTimer2.Start();
	}

	/// <summary>
	/// WParam of a non-client mouse message is the hit-test code, so this tells whether the press
	/// or release landed on the minimise, maximise or close button.
	/// </summary>
	private bool IsCaptionButtonHit(IntPtr hitTest)
	{
		return hitTest == (IntPtr)HTMINBUTTON || hitTest == (IntPtr)HTMAXBUTTON || hitTest == (IntPtr)HTCLOSE;
	}

	/// <summary>
	/// Resolves the dock, owner and colours in turn; it may be called again with null from
	/// TrackCustomDrop to find a dock on the active form.
	/// </summary>
	private void AttachToDock(C1CommandDock dock)
	{
		this.m_DockFrom = dock;

		if (m_DockFrom != null)
		{
			m_owner = dock.FindForm();
		}

		// Fallback when there is no dock or it is not yet on a form: the first command dock found
		// on the active form is used, with that form as owner.
		if (m_DockFrom == null || m_owner == null)
		{
			Form activeForm = Form.ActiveForm;
			if (activeForm != null)
			{
				C1Stack docks = C1CommandDock.FindDockDescendants(activeForm, typeof(C1CommandDock), null);
				if (docks.Count > 0)
				{
					m_DockFrom = docks[0] as C1CommandDock;
					m_owner = activeForm;
				}
			}
		}

		// An owned form stays above its owner and is minimised with it; without an owner form the
		// window is kept top-most instead.
		Form ownerForm = OwnerForm;
		if (ownerForm != null)
		{
			ownerForm.AddOwnedForm(this);
			ownerForm.ActiveControl = null;
		}
		else
		{
			BringToFront();
			TopMost = true;
		}

		if (m_DockFrom != null)
		{
			// When the dock is not on a form, the owner becomes the outermost ContainerControl
			// among its ancestors, or the top ancestor if none is a container.
			if (m_owner == null)
			{
				ContainerControl topContainer = null;
				for (Control parent = m_DockFrom; parent != null; parent = parent.Parent)
				{
					ContainerControl container = parent as ContainerControl;
					if (container != null)
						topContainer = container;

					m_owner = parent;
				}
				if (topContainer != null)
					m_owner = topContainer;
			}

			m_b_dockParentOnFloat = m_DockFrom.AllowFloat;

			// A transparent or fully clear dock colour cannot fill a top-level window, so the
			// system control colour is used instead.
			if (m_DockFrom.BackColor == Color.Transparent || m_DockFrom.BackColor.ToArgb() == 0 || m_DockFrom.BackColor.A == 0)
				this.BackColor = SystemColors.Control;
			else
				this.BackColor = m_DockFrom.BackColor;

			// Registering lets the dock track this window; Dispose removes the registration.
			m_DockFrom.AddFloatingWindow(this);
		}
	}

	/// <summary>
	/// Starts a drag on a new drag window: captures the mouse, records the size the window will
	/// float at and the grab offset, moves the window over the tab's current container and starts
	/// the outline.
	/// </summary>
	public void BeginDrag(MouseEventArgs e)
	{
		this.Capture = true;
		this.m_catchDrag = true;
		if (m_parentTab.Parent is FloatingDockForm)
		{
			m_windowWidth = m_parentTab.Parent.Width;
			m_windowHeight = m_parentTab.Parent.Height;
		}
		else
		{
			m_windowWidth = m_parentTab.Width;
			m_windowHeight = m_parentTab.Height;
		}

		// The starting position is the container's location turned into screen coordinates through
		// its own parent; with no grandparent it stays in the container's local coordinates.
		Point loc = m_parentTab.Location;
		if (m_parentTab.Parent != null)
		{
			loc = m_parentTab.Parent.Location;
			if (m_parentTab.Parent.Parent != null)
				loc = m_parentTab.Parent.Parent.PointToScreen(loc);
		}
		this.m_ParentTab_MouseDownPos = new Point(e.X, e.Y);
		// A negative Y means the press was above the tab, on a caption; mirroring it keeps the
		// grab offset inside the window, so a press 12 pixels above becomes an offset of 12.
		if (this.m_ParentTab_MouseDownPos.Y < 0)
		{
			this.m_ParentTab_MouseDownPos.Y = -this.m_ParentTab_MouseDownPos.Y;
		}

		// Screen position of the press, the fixed point used by the m_movingAway test in
		// OnMouseMove.
		this.m_ParentTab_MouseDownScreenPosition = m_parentTab.PointToScreen(this.m_ParentTab_MouseDownPos);

		base.Location = new Point(loc.X, loc.Y);

		BeginOutline();
	}

	/// <summary>
	/// Ends a drag begun by BeginDrag; m_catchDrag makes a second call, such as a WM_CANCELMODE
	/// after the mouse-up, do nothing.
	/// </summary>
	private void EndDrag(Point screenPoint)
	{
		m_pendingDrag = false;
		if (m_catchDrag)
		{
			m_catchDrag = false;
			// The window's drop position is the cursor minus the grab offset; with a last drag
			// point of (500, 300) and an offset of (40, 10) the window is placed at (460, 290).
			Point location = m_lastDragPoint.GetValueOrDefault(screenPoint);
			location.Offset(-m_ParentTab_MouseDownPos.X, -m_ParentTab_MouseDownPos.Y);
			EndOutline();
			// With desktop composition on, capture is left alone here; the drop code disposes this
			// window in most paths.
			if (!AnimationHelper.IsCompositionEnabled())
				Capture = false;

			// Guide-style docks use the hot areas of the dock guides; the default style uses the
			// target found by TrackCustomDrop.
			if (m_DockFrom != null && m_DockFrom.DockingStyle != DockingStyle.Default)
				DropWithGuides(location);
			else
				DropWithOutline(location);

			NotifyDocked();
		}
	}

	public void ShowNoActivate()
	{
		Win32.ShowWindow(base.Handle, SW_SHOWNOACTIVATE);
	}

	/// <summary>
	/// Floating windows owned by the active form that still point at the given dock forget it, so
	/// they no longer use a dock that is going away.
	/// </summary>
	public static void ClearDockReferences(C1CommandDock dock)
	{
		Form activeForm = Form.ActiveForm;
		if (activeForm != null)
		{
			foreach (Form owned in activeForm.OwnedForms)
			{
				FloatingDockForm floating = owned as FloatingDockForm;
				if (floating != null && floating.m_DockFrom == dock)
					floating.m_DockFrom = null;
			}
		}
	}

	/// <summary>
	/// A move counts as a drag once it passes 5 pixels on either axis; from (10, 10), a move to
	/// (16, 10) qualifies and one to (15, 15) does not.
	/// </summary>
	private static bool IsBeyondDragThreshold(Point start, Point current)
	{
		return Math.Abs(start.X - current.X) > 5 || Math.Abs(start.Y - current.Y) > 5;
	}

	/// <summary>
	/// Pulls the point back when the outline lies fully off the working area of the screen under
	/// the point, moving it by the amount the outline must move to touch that edge.
	/// </summary>
	private Point ClampToWorkingArea(Point point, Rectangle bounds, Point offset)
	{
		Rectangle workingArea = Screen.FromPoint(point).WorkingArea;
		// Example: a working area whose top is 0 and an outline spanning Y -110 to -10 lie fully
		// above the screen; the point at Y -100 moves to -100 + 0 - (-110) = 10, so the outline
		// now starts at the top edge.
		if (bounds.Bottom < workingArea.Top)
		{
			int top = workingArea.Top;
			point.Y = point.Y + top - bounds.Top;
			bounds.Y = top;
		}
		if (bounds.Top > workingArea.Bottom)
		{
			int top = workingArea.Bottom - bounds.Height;
			point.Y = point.Y + top - bounds.Top;
			bounds.Y = top;
		}
		if (bounds.Left > workingArea.Right)
		{
			int left = workingArea.Right - bounds.Width;
			point.X = point.X + left - bounds.Left;
			bounds.X = left;
		}
		if (bounds.Right < workingArea.Left)
		{
			int left = workingArea.Left;
			point.X = point.X + left - bounds.Left;
			bounds.X = left;
		}
		return point;
	}

	/// <summary>
	/// Any of the four resize cursors means the press is on a sizing border, so WndProc leaves the
	/// message to normal resizing.
	/// </summary>
	private static bool IsSizingCursor()
	{
		Cursor cursor = Cursor.Current;
		return cursor == Cursors.SizeNESW || cursor == Cursors.SizeNS || cursor == Cursors.SizeNWSE || cursor == Cursors.SizeWE;
	}

	private void NotifyDocked()
	{
		ContainerControl container = OwnerContainer;
		// Raises the Docked notification on the owner container after every completed drag,
		// whichever drop path ran.
		if (container != null)
			DockTabInfo.ForContainer(container).RaiseDocked(m_parentTab, m_DockFrom);
	}

	/// <summary>
	/// When the target uses a different image list, the page's image is read from the source list
	/// and set directly, so the page keeps its picture after the move.
	/// </summary>
	private static void ConvertPageImage(C1DockingTabPage page, C1DockingTab source, C1DockingTab target)
	{
		if (target.ImageList != source.ImageList && page.ImageIndex >= 0)
		{
			Image image = source.ImageList.Images[page.ImageIndex];
			page.ImageIndex = -1;
			page.Image = image;
		}
	}

	/// <summary>
	/// A tab dropped into a dock shows its caption as configured, gets a caption close button only
	/// when it can close tabs with the default close-box position, and shows the pin in the pinned
	/// state when it can auto-hide.
	/// </summary>
	private static void ApplyDockedTabSettings(C1DockingTab tab)
	{
		tab.TabPages.SetCaptionVisible(tab.ShowCaption);
		tab.TabPages.SetCloseButtonOnCaption(tab.CanCloseTabs && tab.CloseBox == CloseBoxPositionEnum.Default);
		if (tab.CanAutoHide)
			tab.TabPages.SetPinButtonMode(C1DockingTabPage.PinButtonMode.Pinned);
	}

	/// <summary>
	/// Maps the tab guide's hot area to the dock on that side of baseDock, creating it if needed;
	/// Fill and Tabbed use the fill dock with false as the second argument, and any other area
	/// leaves baseDock itself.
	/// </summary>
	private static C1CommandDock GetGuideDock(C1CommandDock baseDock)
	{
		C1CommandDock result = null;
		DockPosition hotArea = TabGuide.HotArea;
		if (hotArea == DockPosition.Top)
			result = baseDock.GetOrCreateDockForStyle(DockStyle.Top, true);
		else if (hotArea == DockPosition.Bottom)
			result = baseDock.GetOrCreateDockForStyle(DockStyle.Bottom, true);
		else if (hotArea == DockPosition.Left)
			result = baseDock.GetOrCreateDockForStyle(DockStyle.Left, true);
		else if (hotArea == DockPosition.Right)
			result = baseDock.GetOrCreateDockForStyle(DockStyle.Right, true);
		else if (hotArea == DockPosition.Fill || hotArea == DockPosition.Tabbed)
			result = baseDock.GetOrCreateDockForStyle(DockStyle.Fill, false);

		if (result == null)
			result = baseDock;
		return result;
	}

	/// <summary>
	/// Completes a drop when the dock guides are used.
	/// </summary>
	private void DropWithGuides(Point location)
	{
		// A Tabbed or Fill hot area on the pane guide merges every page of the dragged tab into
		// the target tab.
		if (PaneGuide.HotArea == DockPosition.Tabbed || PaneGuide.HotArea == DockPosition.Fill)
		{
			if (m_targetTab != null)
			{
				Control oldParent = m_parentTab.Parent;
				C1CommandDock masterDock = m_parentTab.MasterDock;
				m_parentTab.Parent.SuspendLayout();
				m_targetTab.Parent.SuspendLayout();
				m_parentTab.SuspendSelectedIndexChanged();
				m_targetTab.SuspendSelectedIndexChanged();
				m_targetTab.BeginUpdate();

				// A hidden target tab inside a dock is shown again and queued for docking at the
				// origin so it can receive the pages.
				if (!m_targetTab.Visible && m_targetTab.Parent is C1CommandDock)
				{
					m_targetDock = m_targetTab.Parent as C1CommandDock;
					m_targetTab.Visible = true;
					m_targetDock.SetPendingDockControl(m_targetTab, new Point(0, 0));
				}
				if (m_targetTab.ImageList == null)
					m_targetTab.ImageList = m_parentTab.ImageList;

				// Pages are taken from the last to the first and each is inserted at the same
				// index, which keeps their order: with A, B, C and an index of 2, C goes to 2,
				// then B to 2 pushing C to 3, then A to 2, giving A, B, C.
				int insertIndex = m_targetTab.TabPages.Count;
				C1DockingTabPage selected = m_parentTab.SelectedTab;
				m_parentTab.BeginUpdate();
				for (int i = m_parentTab.TabPages.Count - 1; i >= 0; i--)
				{
					C1DockingTabPage page = m_parentTab.TabPages[i];
					ConvertPageImage(page, m_parentTab, m_targetTab);
					m_parentTab.TabPages.RemoveAt(i);
					m_targetTab.TabPages.Insert(insertIndex, page);
				}
				m_parentTab.EndUpdate();
				m_parentTab.Parent.ResumeLayout();

				// The emptied tab is parked hidden in its master dock for later reuse unless it is
				// set to be disposed on close.
				if (masterDock != null && !m_parentTab.DisposeOnClose)
				{
					masterDock.SuspendLayout();
					masterDock.Controls.Add(m_parentTab);
					m_parentTab.Visible = false;
					masterDock.ResumeLayout(true);
				}
				else
				{
					m_parentTab.Dispose();
				}

				DisposeEmptyFloatingForm(oldParent);
				m_targetTab.TabPages.SetCaptionVisible(m_targetTab.ShowCaption);
				m_targetTab.EndUpdate();
				m_targetTab.Parent.ResumeLayout(true);
				// A docking tab that is the only control in its dock is stretched to fill the
				// dock's client area.
				if (m_targetTab.IsDocking && m_targetTab.Parent.Controls.Count == 1)
					m_targetTab.Size = m_targetTab.Parent.ClientSize;

				m_targetTab.ResumeSelectedIndexChanged();
				m_parentTab.ResumeSelectedIndexChanged();
				// Restores the page that was selected in the dragged tab, now inside the target,
				// after selection events resume.
				if (selected != null)
					m_targetTab.SelectedTab = selected;

				m_targetTab.Focus();
				m_targetTab.ScrollToSelectedTab();
				this.Dispose();
				return;
			}
		}

		// A split hot area gives the dragged tab half of the target tab's bounds and shrinks the
		// target to the other half.
		if (PaneGuide.HotArea == DockPosition.SplitTop || PaneGuide.HotArea == DockPosition.SplitBottom
			|| PaneGuide.HotArea == DockPosition.SplitLeft || PaneGuide.HotArea == DockPosition.SplitRight)
		{
			if (m_targetTab != null)
			{
				Control targetParent = m_targetTab.Parent;
				Control oldParent = m_parentTab.Parent;
				m_parentTab.Parent = null;
				targetParent.SuspendLayout();
				m_parentTab.Dock = DockStyle.None;

				// For SplitTop with a target 300 pixels high at Y 0, the dragged tab gets Y 0 and
				// height 150, and the target moves to Y 150 with height 150.
				Rectangle bounds = m_targetTab.Bounds;
				if (PaneGuide.HotArea == DockPosition.SplitTop)
				{
					bounds.Height = bounds.Height / 2;
					m_parentTab.Bounds = bounds;
					m_targetTab.Top = m_targetTab.Bounds.Y + bounds.Height;
					m_targetTab.Height = m_targetTab.Height - bounds.Height;
				}
				else if (PaneGuide.HotArea == DockPosition.SplitBottom)
				{
					// For SplitBottom the target keeps its top and shrinks first, then the dragged
					// tab starts where the target now ends: 300 high gives the target 150 and the
					// tab Y 150.
					bounds.Height = bounds.Height / 2;
					m_targetTab.Height = m_targetTab.Height - bounds.Height;
					bounds.Y = bounds.Y + m_targetTab.Height;
					m_parentTab.Bounds = bounds;
				}
				else if (PaneGuide.HotArea == DockPosition.SplitLeft)
				{
					bounds.Width = bounds.Width / 2;
					m_parentTab.Bounds = bounds;
					m_targetTab.Left = m_targetTab.Left + bounds.Width;
					m_targetTab.Width = m_targetTab.Width - bounds.Width;
				}
				else if (PaneGuide.HotArea == DockPosition.SplitRight)
				{
					bounds.Width = bounds.Width / 2;
					m_targetTab.Width = m_targetTab.Width - bounds.Width;
					bounds.X = bounds.X + m_targetTab.Width;
					m_parentTab.Bounds = bounds;
				}

				targetParent.Controls.Add(m_parentTab);
				ApplyDockedTabSettings(m_parentTab);
				targetParent.ResumeLayout(true);
				DisposeEmptyFloatingForm(oldParent);
				this.Dispose();
				return;
			}
		}

		// A tab-guide hot area over a known dock puts the tab into the dock on that side, sized by
		// the guide's target bounds.
		if (TabGuide.HotArea != DockPosition.None && TabGuide.TargetDock != null)
		{
			C1CommandDock baseDock = TabGuide.TargetDock;
			C1CommandDock dock = GetGuideDock(baseDock);

			Control oldParent = m_parentTab.Parent;
			dock.Parent.SuspendLayout();
			dock.SuspendLayout();
			m_parentTab.SuspendLayout();
			m_parentTab.Dock = DockStyle.None;

			Rectangle bounds = TabGuide.GetTargetBounds(base.Width, base.Height);
			bounds = dock.RectangleToClient(bounds);
			dock.Controls.Add(m_parentTab);

			// Non-fill docks are sent to the back so they lay out before, and outside, the fill
			// dock, which is brought to the front.
			if (dock.Dock != DockStyle.Fill)
				dock.SendToBack();
			else
				dock.BringToFront();

			// Every other edge dock that is not auto-hiding is also sent back, so the fill area
			// keeps the remaining space.
			foreach (Control sibling in dock.Parent.Controls)
			{
				C1CommandDock siblingDock = sibling as C1CommandDock;
				if (siblingDock != null && siblingDock.Dock != DockStyle.Fill && siblingDock.DockModeValue != DockMode.AutoHide)
					siblingDock.SendToBack();
			}

			// When the target tab has more than one tab and is narrower than the container, the
			// new tab's width is reduced by the central minimum size, absolute pixels or a
			// percentage.
			if (m_targetTab != null && m_targetTab.TabCount > 1 && m_targetTab.Size.Width < baseDock.Parent.ClientSize.Width)
			{
				switch (baseDock.CentralTabMinimumSize.WidthType)
				{
					case SizeType.Absolute:
						bounds.Width = Math.Max(bounds.Width - baseDock.CentralTabMinimumSize.Width, 0);
						break;
					case SizeType.Percent:
						// With a percent minimum of 25 and a width of 400, the width becomes 400 -
						// 100 = 300; the absolute branch never goes below 0.
						bounds.Width -= (int)(bounds.Width * (baseDock.CentralTabMinimumSize.Width / 100d));
						break;
				}
			}

			m_parentTab.Bounds = bounds;
			ReorderEdgeControls(dock.Parent);
			ApplyDockedTabSettings(m_parentTab);
			m_parentTab.ResumeLayout();
			dock.SetPendingDockControl(m_parentTab, m_parentTab.Location);
			dock.ResumeLayout(true);
			dock.Parent.ResumeLayout();
			DisposeEmptyFloatingForm(oldParent);

			m_parentTab.Focus();
			this.Dispose();
			return;
		}

		// A tab-guide hot area without a guide dock falls back to the target tab's own dock.
		if (TabGuide.HotArea != DockPosition.None)
		{
			if (m_targetTab == null)
				return;

			C1CommandDock targetParentDock = m_targetTab.Parent as C1CommandDock;
			// If the target tab is not inside a command dock there is nothing to dock to, so the
			// drag window is dropped and the tab stays in place.
			if (targetParentDock == null)
			{
				m_parentTab.Focus();
				this.Dispose();
				return;
			}

			C1CommandDock dock = GetGuideDock(targetParentDock);

			Control oldParent = m_parentTab.Parent;
			dock.Parent.SuspendLayout();
			dock.SuspendLayout();
			m_parentTab.SuspendLayout();
			m_parentTab.Dock = DockStyle.None;

			Rectangle bounds = TabGuide.GetTargetBounds(base.Width, base.Height);
			bounds = dock.RectangleToClient(bounds);
			dock.Controls.Add(m_parentTab);

			if (dock.Dock != DockStyle.Fill)
				dock.SendToBack();
			else
				dock.BringToFront();

			m_parentTab.Bounds = bounds;
			ReorderEdgeControls(dock.Parent);
			ApplyDockedTabSettings(m_parentTab);
			m_parentTab.ResumeLayout();
			dock.SetPendingDockControl(m_parentTab, m_parentTab.Location);
			dock.ResumeLayout(true);
			dock.Parent.ResumeLayout();
			DisposeEmptyFloatingForm(oldParent);

			m_parentTab.Focus();
			this.Dispose();
			return;
		}

		// No hot area was active: the tab floats unless floating is off, there is no owner
		// container, or the Floating handler returns false, in which case it goes back to its
		// dock.
		FloatingEventArgs args = new FloatingEventArgs(m_parentTab, null);
		ContainerControl container = OwnerContainer;
		if (!m_b_dockParentOnFloat || container == null || !DockTabInfo.ForContainer(container).RaiseFloating(args))
		{
			ReturnToDock();
			return;
		}
		ApplyFloatingArgs(args);
		PlaceFloating(location);
	}

	/// <summary>
	/// Keeps menus, ribbons, status bars and docks with a leading tool bar at the outer edge.
	/// </summary>
	private void ReorderEdgeControls(Control parent)
	{
		// Controls are sent to the back in list order, and the last one sent ends up outermost;
		// docks with a leading tool bar are inserted at the front of the list and bars appended,
		// so bars end up outside those docks.
		List<Control> edgeControls = new List<Control>();
		foreach (Control ctrl in parent.Controls)
		{
			bool leadingDock = ctrl is C1CommandDock && ((C1CommandDock)ctrl).HasLeadingToolBar;
			string typeName = ctrl.GetType().Name;
			// Matching is by type name, so any control whose type name contains Menu or Ribbon
			// counts; status strips and status bars count only when docked to the top or bottom.
			bool isBar = typeName.Contains("Menu") || typeName.Contains("Ribbon")
				|| ((ctrl is StatusStrip || typeName.Contains("StatusBar")) && (ctrl.Dock == DockStyle.Top || ctrl.Dock == DockStyle.Bottom));
			if (isBar || leadingDock)
			{
				if (leadingDock)
					edgeControls.Insert(0, ctrl);
				else
					edgeControls.Add(ctrl);
			}
		}

		foreach (Control ctrl in edgeControls)
			ctrl.SendToBack();
	}

	/// <summary>
	/// Only floating or borderless windows are disposed; any other container, such as a dock, is
	/// left alone.
	/// </summary>
	private void DisposeEmptyFloatingForm(Control container)
	{
		if (container is FloatingDockForm || container is BorderlessForm)
		{
			Form form = (Form)container;
			// Owned forms are released one at a time until none remain, so they are detached
			// before the window they belong to is disposed.
			while (form.OwnedForms.Length != 0)
				form.RemoveOwnedForm(form.OwnedForms[0]);
			container.Dispose();
		}
	}

	/// <summary>
	/// Completes a drop when only the outline is shown.
	/// </summary>
	private void DropWithOutline(Point location)
	{
		// A target dock other than the tab's own that holds one docking tab with no visible pages
		// is turned into a merge into that tab.
		if (m_targetDock != null && m_targetDock != m_parentTab.Parent && m_targetDock.Controls.Count == 1 && m_targetDock.Controls[0] is C1DockingTab)
		{
			C1DockingTab onlyTab = (C1DockingTab)m_targetDock.Controls[0];
			bool noVisiblePages = true;
			foreach (C1DockingTabPage page in onlyTab.TabPages)
			{
				if (page.TabVisible)
				{
					noVisiblePages = false;
					break;
				}
			}
			if (noVisiblePages)
			{
				m_targetDock = null;
				m_targetTab = onlyTab;
			}
		}

		if (m_targetDock != null)
		{
			// The drop rectangle is the drag window's location mapped into the dock, with the
			// window's client size.
			Rectangle bounds = new Rectangle(m_targetDock.PointToClient(base.Location), base.ClientSize);
			if (m_targetDock != m_parentTab.Parent)
			{
				m_parentTab.Dock = DockStyle.None;
				// Negative coordinates are clamped so the tab lands inside the dock.
				if (bounds.Left < 0)
					bounds.X = 0;
				if (bounds.Top < 0)
					bounds.Y = 0;

				Control oldParent = m_parentTab.Parent;
				m_targetDock.SuspendLayout();
				// If the target dock sits inside a control whose parent is the dragged tab, the
				// dock is first moved to the source dock's parent so the tab is not placed inside
				// itself.
				if (m_targetDock.Parent != null && m_targetDock.Parent.Parent != null && m_targetDock.Parent.Parent == m_parentTab)
					m_targetDock.Parent = m_DockFrom.Parent;

				m_parentTab.Parent = null;
				m_parentTab.Bounds = bounds;
				m_targetDock.Controls.Add(m_parentTab);
				m_targetDock.ResumeLayout(true);
				ReorderEdgeControls(m_targetDock.Parent);
				ApplyDockedTabSettings(m_parentTab);
				DisposeEmptyFloatingForm(oldParent);
			}
			else
			{
				// Dropping into the tab's own dock only moves it and queues it for docking at the
				// new position.
				m_targetDock.SuspendLayout();
				m_parentTab.Bounds = bounds;
				m_targetDock.SetPendingDockControl(m_parentTab, bounds.Location);
				m_targetDock.ResumeLayout(true);
			}
			m_parentTab.Focus();
			this.Dispose();
			return;
		}

		if (m_targetTab != null)
		{
			Control oldParent = m_parentTab.Parent;
			C1CommandDock masterDock = m_parentTab.MasterDock;
			m_parentTab.Parent.SuspendLayout();
			m_targetTab.Parent.SuspendLayout();
			m_targetTab.SuspendSelectedIndexChanged();
			m_parentTab.SuspendSelectedIndexChanged();

			if (!m_targetTab.Visible && m_targetTab.Parent is C1CommandDock)
			{
				m_targetDock = m_targetTab.Parent as C1CommandDock;
				m_targetTab.Visible = true;
				m_targetDock.SetPendingDockControl(m_targetTab, new Point(0, 0));
			}
			if (m_targetTab.ImageList == null)
				m_targetTab.ImageList = m_parentTab.ImageList;

			int insertIndex = m_targetTab.TabPages.Count;
			C1DockingTabPage selected = m_parentTab.SelectedTab;
			m_parentTab.BeginUpdate();
			// Child locations are saved before the pages move and restored afterwards, so controls
			// inside the pages keep their positions.
			Dictionary<Control, Point> childLocations = m_parentTab.SaveChildLocations();
			for (int i = m_parentTab.TabPages.Count - 1; i >= 0; i--)
			{
				C1DockingTabPage page = m_parentTab.TabPages[i];
				ConvertPageImage(page, m_parentTab, m_targetTab);
				m_parentTab.TabPages.RemoveAt(i);
				// A page that holds the target tab's master dock gives that dock up, and the
				// target tab is placed in the source dock instead of staying inside the page being
				// moved.
				if (page.Controls.Contains(m_targetTab.MasterDock))
				{
					page.Controls.Remove(m_targetTab.MasterDock);
					m_DockFrom.Controls.Add(m_targetTab);
				}
				m_targetTab.TabPages.Insert(insertIndex, page);
			}
			m_parentTab.RestoreChildLocations(childLocations);
			m_parentTab.EndUpdate();
			m_parentTab.Parent.ResumeLayout();

			if (masterDock != null && !m_parentTab.DisposeOnClose)
			{
				masterDock.SuspendLayout();
				masterDock.Controls.Add(m_parentTab);
				m_parentTab.Visible = false;
				masterDock.ResumeLayout(true);
			}
			else
			{
				m_parentTab.Dispose();
			}

			DisposeEmptyFloatingForm(oldParent);
			m_targetTab.TabPages.SetCaptionVisible(m_targetTab.ShowCaption);
			m_targetTab.EndUpdate();
			m_targetTab.Parent.ResumeLayout(true);
			if (m_targetTab.IsDocking && m_targetTab.Parent.Controls.Count == 1)
				m_targetTab.Size = m_targetTab.Parent.ClientSize;

			m_targetTab.ResumeSelectedIndexChanged();
			m_parentTab.ResumeSelectedIndexChanged();
			if (selected != null)
				m_targetTab.SelectedTab = selected;

			m_targetTab.Focus();
			m_targetTab.ScrollToSelectedTab();
			this.Dispose();
			return;
		}

		FloatingEventArgs args = new FloatingEventArgs(m_parentTab, null);
		ContainerControl container = OwnerContainer;
		if (!m_b_dockParentOnFloat || container == null || !DockTabInfo.ForContainer(container).RaiseFloating(args))
		{
			ReturnToDock();
			return;
		}
		ApplyFloatingArgs(args);
		PlaceFloating(location);
	}

	/// <summary>
	/// Changing the border style can change the outer size, so the size is read first and written
	/// back afterwards; the minimise box is always turned off.
	/// </summary>
	internal void ApplyFloatingArgs(FloatingEventArgs args)
	{
		Size size = base.Size;
		base.FormBorderStyle = args.FormBorderStyle;
		base.MaximizeBox = args.MaximizeBox;
		base.MinimizeBox = false;
		base.Size = size;
	}

	/// <summary>
	/// Turns this drag window into the floating host at the given location; nothing happens when
	/// the tab is already inside it.
	/// </summary>
	private void PlaceFloating(Point location)
	{
		SuspendLayout();

		if (m_parentTab.Parent != this)
		{
			this.m_b_autoSize = false;
			Control oldParent = m_parentTab.Parent;
			m_parentTab.Dock = DockStyle.None;

			// From here on the visibility timer keeps the floating window in step with the owner's
			// focus.
			if (lazyBaseTimer1 != null)
				lazyBaseTimer1.Start();

			// A new Region with no arguments covers the whole window, removing the outline
			// clipping used during the drag.
			ClearRegion();

			// A tab coming out of another floating window copies that window's outer size; a tab
			// from a dock gets its own size as the client size.
			if (oldParent is FloatingDockForm || oldParent is BorderlessForm)
				this.Bounds = new Rectangle(location, new Size(m_windowWidth, m_windowHeight));
			else
			{
				this.Location = location;
				this.ClientSize = new Size(m_windowWidth, m_windowHeight);
				if (oldParent != null)
					oldParent.Focus();
			}

			// When the host allows the diamond guides, the tab is wrapped in a nested fill dock so
			// other tabs can later be docked inside this floating window.
			AllowedAnchors anchors = DockTabInfo.ForControl(DockHost).AllowedAnchors;
			if (anchors == AllowedAnchors.DiamondOnly || anchors == AllowedAnchors.All)
			{
				C1CommandDock contents = new C1CommandDock();
				contents.Dock = DockStyle.Fill;
				contents.DockingStyle = DockHost.DockingStyle;
				contents.Controls.Add(m_parentTab);
				this.Controls.Add(contents);
			}
			else
			{
				this.Controls.Add(m_parentTab);
				m_parentTab.Dock = DockStyle.Fill;
			}

			this.m_parentTab.Refresh();
			ShowNoActivate();
			DisposeEmptyFloatingForm(oldParent);

			// A floating tab with no selected page selects the first one so it does not show
			// empty.
			if (m_parentTab.SelectedTab == null)
				m_parentTab.SelectedIndex = 0;

			m_parentTab.Focus();

			ContainerControl container = OwnerContainer;
			if (container != null)
				DockTabInfo.ForContainer(container).RaiseFloatingWindowCreated(new FloatingWindowCreatedEventArgs(this));
		}
		this.ResumeLayout();
	}

	/// <summary>
	/// During a drag the region is cut to the outline's frame, or filled as a polygon for guide
	/// styles; otherwise it is the full window rectangle.
	/// </summary>
	private void UpdateOutlineRegion(int width, int height, bool tabShape, bool usePolygon)
	{
		Region r;
		if (m_catchDrag)
		{
			// The polygon is inset by half the pen width so edge rectangles stay inside the
			// window; with a width of 4 and a 200 by 100 window, the points span (2, 2) to (198,
			// 98).
			Point[] pts = GetFloatingPoints(s_ThicknessOfDockingIndicator / 2, s_ThicknessOfDockingIndicator / 2, width - s_ThicknessOfDockingIndicator, height - s_ThicknessOfDockingIndicator, tabShape);

			r = new Region();
			r.MakeEmpty();

			// The polygon fills the whole target area for the tinted guide window; the edge
			// rectangles leave the inside see-through, showing only a frame.
			if (usePolygon)
			{
				GraphicsPath gPath = new GraphicsPath();
				gPath.AddPolygon(pts);
				r.Union(gPath);
			}
			else
			{
				for (int i = 0; i < pts.Length - 1; i++)
				{
					r.Union(GetEdgeRectangle(pts[i], pts[i + 1]));
				}
				r.Union(GetEdgeRectangle(pts[pts.Length - 1], pts[0]));
			}
		}
		else
		{
			r = new Region(new Rectangle(0, 0, width, height));
		}

		using (Graphics g = this.CreateGraphics())
		{
			// Regions are compared on this window's graphics; an equal region is not reassigned
			// and the new copy is disposed.
			if (!r.Equals(m_regionOld, g))
			{
				m_regionOld = r;
				this.Region = r;
				return;
			}
			r.Dispose();
		}
	}

	/// <summary>
	/// Returns the form the dock is on, following OwnerForm past any floating windows, so searches
	/// start from the main form; null when there is no dock or no form.
	/// </summary>
	private Form GetTopLevelForm(C1CommandDock dock)
	{
		Form topForm = null;

		if (dock != null)
		{
			topForm = dock.FindForm();
		}

		if (dock == null || topForm == null)
			return null;

		if (topForm is FloatingDockForm)
		{
			do
			{
				topForm = (topForm as FloatingDockForm).OwnerForm;
			} while (topForm is FloatingDockForm);
		}
		return topForm;
	}

	#region Find Dock on Window
	/// <summary>
	/// Searches floating windows owned by the form, and those they own, for a locked docking tab
	/// under the point, preferring the window activated most recently.
	/// </summary>
	private Control GetDockingTabAtPoint(Form f, Point pt)
	{
		Control dock = null;
		DateTime latest = DateTime.MinValue;
		foreach (Form child in f.OwnedForms)
		{
			if (child is FloatingDockForm && child.Controls.Count >= 1)
			{
				FloatingDockForm floating = (FloatingDockForm)child;
				Control c = FindDockingTabAt(child, pt);

				// A window that has never been activated has ActivatedAt equal to
				// DateTime.MinValue and so never beats the starting value.
				if (c != null && floating.ActivatedAt > latest)
				{
					dock = c;
					latest = floating.ActivatedAt;
				}
				else
				{
					// Only when the window itself gives no newer match are its own floating
					// windows searched.
					c = GetDockingTabAtPoint(child, pt);
					if (c != null && floating.ActivatedAt > latest)
					{
						dock = c;
						latest = floating.ActivatedAt;
					}
				}
			}
		}
		return dock;
	}

	/// <summary>
	/// Looks on the form first, then in each owned floating window and its own owned windows,
	/// returning the first command dock found under the point.
	/// </summary>
	private C1CommandDock GetC1CommandDockAtPoint(Form f, Point pt)
	{
		Control comDock = FindC1CommandDock(f, pt);
		if (comDock != null)
			return comDock as C1CommandDock;

		foreach (Form child in f.OwnedForms)
		{
			if (child is FloatingDockForm && child.Controls.Count >= 1)
			{
				comDock = FindC1CommandDock(child, pt);
				if (comDock != null)
					return comDock as C1CommandDock;

				comDock = GetC1CommandDockAtPoint(child, pt);
				if (comDock != null)
					return comDock as C1CommandDock;
			}
		}

		return null;
	}

	private C1CommandDock GetC1CommandDockCore(Point pt)
	{
		Form topLevelForm = GetTopLevelForm(m_DockFrom);
		if (topLevelForm == null)
			return null;

		return GetC1CommandDockAtPoint(topLevelForm, pt);
	}

	/// <summary>
	/// Docked tabs in floating windows win over tabs on the main form, so a floating window
	/// covering a docked tab takes the drop.
	/// </summary>
	private C1DockingTab GetC1DockingTabCore(Point pt)
	{
		Form topLevelForm = GetTopLevelForm(m_DockFrom);

		if (topLevelForm == null)
			return null;

		Control found = GetDockingTabAtPoint(topLevelForm, pt);

		if (found != null)
		{
			Form f = found.FindForm();

			// The found floating window is placed directly below this drag window in the z-order,
			// so the outline stays visible over it.
			if (f != null)
				Win32.SetWindowPos(f.Handle, base.Handle, f.Left, f.Top, f.Width, f.Height
				, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_SHOWWINDOW);
			return found as C1DockingTab;
		}

		found = FindDockingTabAt(topLevelForm, pt);
		if (found != null)
		{
			return found as C1DockingTab;
		}
		return null;
	}

	/// <summary>
	/// Searches down through the visible child that contains the point, returning a locked,
	/// floating or docked tab that is not the one being dragged.
	/// </summary>
	private Control FindDockingTabAt(Control c, Point pt)
	{
		Point local_pt = c.PointToClient(pt);

		foreach (Control ctrl in c.Controls)
		{
			if (ctrl.Visible)
			{
				if (ctrl.Bounds.Contains(local_pt))
				{
					if (ctrl is C1DockingTab)
					{
						C1DockingTab tab = (C1DockingTab)ctrl;
						if (tab != m_parentTab)
						{
							// Only floating or docked tabs that are locked can take a drop; other
							// tabs under the point are passed over and their children searched.
							if (tab.Floating || tab.IsDocking)
							{
								if (tab.IsLocked)
								{
									return ctrl;
								}
							}
						}
					}

					// The search goes into the first visible child containing the point and
					// returns that result even if it is null; MDI clients are not entered.
					if (!(ctrl is MdiClient) && ctrl.Controls.Count > 0)
					{
						return FindDockingTabAt(ctrl, pt);
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Same descent as FindDockingTabAt, returning the first visible command dock under the point.
	/// </summary>
	private Control FindC1CommandDock(Control c, Point pt)
	{
		Point local_pt = c.PointToClient(pt);

		foreach (Control ctrl in c.Controls)
		{
			if (ctrl.Visible)
			{
				if (ctrl.Bounds.Contains(local_pt))
				{
					if (ctrl is C1CommandDock)
					{
						return ctrl;
					}

					if (!(ctrl is MdiClient) && ctrl.Controls.Count > 0)
					{
						return FindC1CommandDock(ctrl, pt);
					}
				}
			}
		}
		return null;
	}
	#endregion

	/// <summary>
	/// Returns the squared distance, which keeps the order of distances without a square root; (0,
	/// 0) to (3, 4) gives 25.
	/// </summary>
	private int CalculateDistance(Point start, Point end)
	{
		return (int)(Math.Pow((double)(start.X - end.X), 2) + Math.Pow((double)(start.Y - end.Y), 2));
	}

	private void ClearRegion()
	{
		base.Region = new Region();
	}

	/// <summary>
	/// Puts the tab control back into its original dock or partner tab.
	/// </summary>
	private void ReturnToDock()
	{
		// The partner tab is used only while it still sits in a command dock or another floating
		// window; otherwise the tab returns to m_DockFrom.
		m_targetDock = m_DockFrom;
		if (m_partnerTab == null || m_partnerTab.Parent == this || (!(m_partnerTab.Parent is C1CommandDock) && !(m_partnerTab.Parent is FloatingDockForm)))
		{
			m_targetTab = null;
		}
		else
		{
			m_targetTab = m_partnerTab;
			m_targetDock = null;
		}

		if (m_targetDock != null)
		{
			if (m_targetDock != m_parentTab.Parent)
			{
				m_targetDock.SuspendLayout();
				m_parentTab.SuspendLayout();
				m_parentTab.Dock = DockStyle.None;

				// The tab goes back to its recorded docked location at this window's client size,
				// clamped to non-negative coordinates.
				Rectangle bounds = new Rectangle(m_dockedLocation, base.ClientSize);
				if (bounds.Left < 0)
					bounds.X = 0;
				if (bounds.Top < 0)
					bounds.Y = 0;

				// The width is limited to what the dock allows, so a wide floating window does not
				// overflow a narrow dock.
				Size maxSize = m_targetDock.GetAdjustedSize();
				if (bounds.Width > maxSize.Width)
					bounds.Width = maxSize.Width;

				Control oldParent = m_parentTab.Parent;
				m_targetDock.Controls.Add(m_parentTab);
				// For a horizontal dock and a top of 30 the limit of 24 is passed, so the tab is
				// also listed in DockedControls; a top of 10 is not.
				if ((m_targetDock.Horizontal && bounds.Top > DockedOffsetLimit) || (!m_targetDock.Horizontal && bounds.Left > DockedOffsetLimit))
					((DockingHost)m_targetDock).DockedControls.Add(m_parentTab);

				m_parentTab.Bounds = bounds;
				ApplyDockedTabSettings(m_parentTab);
				m_parentTab.ResumeLayout();
				m_targetDock.SetPendingDockControl(m_parentTab, m_parentTab.Location);
				m_targetDock.ResumeLayout();
				DisposeEmptyFloatingForm(oldParent);
			}
			// The window is hidden and disposed before focusing the tab, which now lives in the
			// dock.
			base.Hide();
			this.Dispose();
			m_parentTab.Focus();
			m_parentTab.Invalidate();
			return;
		}

		if (m_targetTab != null)
		{
			Control oldParent = m_parentTab.Parent;
			C1CommandDock masterDock = m_parentTab.MasterDock;
			if (m_parentTab.Parent != null)
				m_parentTab.Parent.SuspendLayout();

			m_targetTab.Parent.SuspendLayout();
			m_targetTab.SuspendSelectedIndexChanged();
			m_parentTab.SuspendSelectedIndexChanged();

			// As in the drop paths, a hidden partner in a dock is shown and queued for docking
			// before it receives pages.
			if (!m_targetTab.Visible && m_targetTab.Parent is C1CommandDock)
			{
				m_targetDock = m_targetTab.Parent as C1CommandDock;
				m_targetTab.Visible = true;
				m_targetDock.SetPendingDockControl(m_targetTab, new Point(0, 0));
			}
			if (m_targetTab.ImageList == null)
				m_targetTab.ImageList = m_parentTab.ImageList;

			int insertIndex = m_targetTab.TabPages.Count;
			C1DockingTabPage selected = m_parentTab.SelectedTab;
			m_parentTab.BeginUpdate();
			Dictionary<Control, Point> childLocations = m_parentTab.SaveChildLocations();
			for (int i = m_parentTab.TabPages.Count - 1; i >= 0; i--)
			{
				C1DockingTabPage page = m_parentTab.TabPages[i];
				ConvertPageImage(page, m_parentTab, m_targetTab);
				m_parentTab.TabPages.RemoveAt(i);
				m_targetTab.TabPages.Insert(insertIndex, page);
			}
			m_parentTab.RestoreChildLocations(childLocations);

			// Tabs docked inside this floating window's nested dock are emptied into the partner
			// too, each appended after the pages already there.
			foreach (Control ctrl in base.Controls)
			{
				C1CommandDock innerDock = ctrl as C1CommandDock;
				if (innerDock != null)
				{
					foreach (Control innerCtrl in innerDock.Controls)
					{
						C1DockingTab innerTab = innerCtrl as C1DockingTab;
						if (innerTab != null && innerTab != m_parentTab)
						{
							insertIndex = m_targetTab.TabPages.Count;
							Dictionary<Control, Point> innerLocations = innerTab.SaveChildLocations();
							for (int i = innerTab.TabPages.Count - 1; i >= 0; i--)
							{
								C1DockingTabPage page = innerTab.TabPages[i];
								ConvertPageImage(page, innerTab, m_targetTab);
								innerTab.TabPages.RemoveAt(i);
								m_targetTab.TabPages.Insert(insertIndex, page);
							}
							innerTab.RestoreChildLocations(innerLocations);
						}
					}
				}
			}

			m_parentTab.EndUpdate();
			if (m_parentTab.Parent != null)
				m_parentTab.Parent.ResumeLayout();

			if (masterDock != null && !m_parentTab.DisposeOnClose)
			{
				masterDock.SuspendLayout();
				masterDock.Controls.Add(m_parentTab);
				m_parentTab.Visible = false;
				masterDock.ResumeLayout();
			}
			else
			{
				m_parentTab.Dispose();
			}

			DisposeEmptyFloatingForm(oldParent);
			m_targetTab.TabPages.SetCaptionVisible(m_targetTab.ShowCaption);
			m_targetTab.EndUpdate();
			m_targetTab.Parent.ResumeLayout();
			if (m_targetTab.IsDocking && m_targetTab.Parent.Controls.Count == 1)
				m_targetTab.Size = m_targetTab.Parent.ClientSize;

			m_targetTab.ResumeSelectedIndexChanged();
			m_parentTab.ResumeSelectedIndexChanged();
			if (selected != null)
				m_targetTab.SelectedTab = selected;

			m_targetTab.Focus();
			m_targetTab.ScrollToSelectedTab();
			this.Dispose();
		}
	}

	/// <summary>
	/// Finds a drop target for the default docking style and shows its outline.
	/// </summary>
	private bool TrackCustomDrop(Point screenPoint)
	{
		// Holding the tab's dock-prevent modifier key turns docking off and the caller shows a
		// plain outline.
		if ((Control.ModifierKeys & m_parentTab.DockPreventModifierKey) != Keys.None)
			return false;

		// A docking tab under the cursor that allows tab moves is tried first: merging when over
		// its tabs, splitting otherwise.
		C1DockingTab tab = GetC1DockingTabCore(screenPoint);
		if (tab != null && tab.CanMoveTabs)
		{
			int width = tab.Width;
			int height = tab.Height;
			Point tabScreen = tab.Parent.PointToScreen(tab.Location);
			Point tabClient = tab.PointToClient(screenPoint);
			C1DockingTabPage selected = tab.SelectedTab;

			bool noVisiblePages = true;
			foreach (C1DockingTabPage page in tab.TabPages)
			{
				if (page.TabVisible)
				{
					noVisiblePages = false;
					break;
				}
			}

			bool overTabs;
			// The cursor counts as over the tabs when it is in the selected page's caption or the
			// tab strip; anywhere else over a floating tab also counts.
			if ((selected == null || !selected.CaptionArea.Contains(selected.PointToClient(screenPoint))) && !tab.TabsAreaBounds.Contains(tabClient))
				overTabs = tab.Floating;
			else
				overTabs = true;

			// A tab with no visible pages always takes a merge, since there is nothing to split
			// against.
			if (overTabs || noVisiblePages)
			{
				m_targetDock = null;
				m_targetTab = tab;
				if (!DockTabInfo.ForControl(tab).CanDock(null, m_targetTab, new Rectangle(tabScreen.X, tabScreen.Y, width, height), DockStyle.Fill, m_parentTab, m_parentTab.SelectedTab))
					return false;

				ShowOutline(tabScreen.X, tabScreen.Y, width, height, true);
				return true;
			}
			return TrackSplitDrop(tab, screenPoint);
		}

		// With no dock yet, AttachToDock(null) looks for one on the active form.
		if (m_DockFrom == null)
			AttachToDock(null);

		if (m_DockFrom == null)
			return false;

		// The host's hit test picks the dock under the cursor; the tab's own dock is ignored while
		// the cursor moves away from the grab point.
		C1CommandDock dock = m_DockFrom.HitTestDropTarget(screenPoint, m_parentTab) as C1CommandDock;
		if (dock != null && (dock != m_parentTab.Parent || !m_movingAway))
		{
			m_targetDock = dock;
			m_targetTab = null;

			C1DockingTab hiddenTab = null;
			foreach (Control ctrl in dock.Controls)
			{
				// A visible locked tab in the dock turns the drop into a split of that tab; a
				// hidden one becomes the merge target once sizes are worked out.
				if (ctrl is C1DockingTab && ((C1DockingTab)ctrl).IsLocked)
				{
					if (ctrl.Visible)
						return TrackSplitDrop((C1DockingTab)ctrl, screenPoint);

					hiddenTab = ctrl as C1DockingTab;
				}
			}

			// Empty or thin docks get an outline at least as large as the tab's smaller side, so
			// the drop area stays visible.
			int minSize = Math.Min(m_parentTab.Width, m_parentTab.Height);
			int width = dock.Width;
			int height = dock.Height;
			if (height == 0 || (m_targetDock.Horizontal && m_targetDock.Height < minSize))
				height = minSize;
			if (width == 0 || (!m_targetDock.Horizontal && m_targetDock.Width < minSize))
				width = minSize;

			// Bottom and right docks grow inward: a bottom dock at Y 700 with height 0 and a
			// 150-pixel minimum gives an outline from Y 550.
			Point location = m_targetDock.Parent.PointToScreen(m_targetDock.Location);
			if (m_targetDock.Dock == DockStyle.Bottom)
				location.Y -= height;
			else if (m_targetDock.Dock == DockStyle.Right)
				location.X -= width;

			if (hiddenTab != null)
			{
				m_targetDock = null;
				m_targetTab = hiddenTab;
			}

			if (!DockTabInfo.ForControl(dock).CanDock(dock, m_targetTab, new Rectangle(location.X, location.Y, width, height), dock.Dock, m_parentTab, m_parentTab.SelectedTab))
				return false;

			ShowOutline(location.X, location.Y, width, height, false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Shows an outline for the half of the tab control that the cursor is over.
	/// </summary>
	private bool TrackSplitDrop(C1DockingTab tab, Point screenPoint)
	{
		// Tabs docked in a top or bottom dock split into left and right halves; all others split
		// into top and bottom halves.
		int width = tab.Width;
		int height = tab.Height;
		Point location = tab.Parent.PointToScreen(tab.Location);
		Point clientPoint = tab.PointToClient(screenPoint);
		DockStyle style;

		// Example: a 300-pixel-wide tab in a top dock with the cursor at client X 200 gives a half
		// of 150; 200 is past it, so the right half starting 150 pixels in is chosen.
		if (tab.IsDocking && (tab.Parent.Dock == DockStyle.Top || tab.Parent.Dock == DockStyle.Bottom))
		{
			style = DockStyle.Left;
			width /= 2;
			if (clientPoint.X > width)
			{
				location.X += width;
				style = DockStyle.Right;
			}
		}
		else
		{
			style = DockStyle.Top;
			height /= 2;
			if (clientPoint.Y > height)
			{
				style = DockStyle.Bottom;
				location.Y += height;
			}
		}

		// The target dock stays null when the tab's parent is not a command dock.
		m_targetDock = tab.Parent as C1CommandDock;
		m_targetTab = tab;
		if (!DockTabInfo.ForControl(tab).CanDock(m_targetDock, m_targetTab, new Rectangle(location.X, location.Y, width, height), style, m_parentTab, m_parentTab.SelectedTab))
			return false;

		ShowOutline(location.X, location.Y, width, height, false);
		return true;
	}

	#endregion

	#region Overrides

	/// <summary>
	/// Unhooks both timers and, when the window still has controls, returns the tab hidden to its
	/// dock unless it is set to dispose on close.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (lazyBaseTimer1 != null)
			{
				lazyBaseTimer1.Tick -= new EventHandler(lazyBaseTimer1_Tick);
				lazyBaseTimer1.Stop();
			}
			if (lazyBaseTimer2 != null)
			{
				lazyBaseTimer2.Tick -= new EventHandler(lazyBaseTimer2_Tick);
				lazyBaseTimer2.Stop();
			}
			// Clearing the controls before base.Dispose keeps the form from disposing the tab it
			// carries.
			if (base.Controls.Count > 0)
			{
				m_parentTab.TextChanged -= new EventHandler(OnParentTabTextChanged);
				if (m_DockFrom != null)
					m_DockFrom.RemoveFloatingWindow(this);

				if (!m_parentTab.DisposeOnClose && m_DockFrom != null && !m_DockFrom.IsDisposed)
				{
					m_parentTab.Visible = false;
					m_DockFrom.Controls.Add(m_parentTab);
				}
				base.Controls.Clear();
				m_DockFrom = null;
				m_owner = null;
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// A drag window of the default style is clipped to its outline region as soon as its handle
	/// exists.
	/// </summary>
	protected override void CreateHandle()
	{
		base.CreateHandle();
		bool customStyle = m_DockFrom != null && m_DockFrom.DockingStyle != DockingStyle.Default;
		if (m_b_autoSize && !customStyle)
			UpdateOutlineRegion(m_windowWidth, m_windowHeight, false, false);
	}

	/// <summary>
	/// Arms a pending drag on a left press outside the client area, either anywhere on a borderless
	/// window or above the client area on a caption.
	/// </summary>
	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown(e);
		// A press forwarded from WM_NCLBUTTONDOWN carries screen coordinates, so it is converted
		// to client coordinates first.
		Point point = m_inNcMouseDown ? base.PointToClient(e.Location) : e.Location;
		if (e.Button == MouseButtons.Left)
		{
			if (!base.ClientRectangle.Contains(point.X, point.Y))
			{
				if (base.FormBorderStyle == FormBorderStyle.None || point.Y < 0)
				{
					m_pendingDrag = true;
					m_mouseDownPoint = point;
					m_lastDragPoint = point;
				}
			}
		}
	}

	/// <summary>
	/// Does two jobs: on the floating window it turns a pending drag into a new drag window; on a
	/// drag window it finds the drop target and redraws the outline.
	/// </summary>
	protected override void OnMouseMove(MouseEventArgs e)
	{
		// Saved for lazyBaseTimer2_Tick, which replays this move when the modifier keys differ.
		m_lastMouseMoveEventArg = e;
		m_lastControlModifierKeys = Control.ModifierKeys;
		base.OnMouseMove(e);

		// Once the threshold is passed, the dragging continues in a new drag window and this
		// window is marked detached.
		if (m_pendingDrag && IsBeyondDragThreshold(m_mouseDownPoint, e.Location))
		{
			m_pendingDrag = false;
			m_detached = true;
			FloatingDockForm dragForm = new FloatingDockForm(m_parentTab, m_DockFrom, m_partnerTab, m_dockedLocation);
			dragForm.BeginDrag(e);
			return;
		}

		Point screenPoint = base.PointToScreen(new Point(e.X, e.Y));
		if (!m_catchDrag)
			return;

		m_lastDragPoint = screenPoint;
		// The free outline sits at the cursor minus the grab offset: cursor (500, 300), offset
		// (40, 10) and a 200 by 150 size give (460, 290, 200, 150).
		Rectangle outline = new Rectangle(screenPoint.X - m_ParentTab_MouseDownPos.X, screenPoint.Y - m_ParentTab_MouseDownPos.Y, m_windowWidth, m_windowHeight);
		m_lastDragPoint = ClampToWorkingArea(m_lastDragPoint.Value, outline, m_ParentTab_MouseDownPos);
		outline = new Rectangle(m_lastDragPoint.Value.X - m_ParentTab_MouseDownPos.X, m_lastDragPoint.Value.Y - m_ParentTab_MouseDownPos.Y, m_windowWidth, m_windowHeight);

		// True when the cursor is at least as far from the grab point as it was on the previous
		// move.
		m_movingAway = CalculateDistance(screenPoint, m_ParentTab_MouseDownScreenPosition) >= CalculateDistance(m_lastScreenPoint, m_ParentTab_MouseDownScreenPosition);
		m_lastScreenPoint = screenPoint;

		// Default-style docks use TrackCustomDrop; when it finds nothing, both targets are cleared
		// so a release floats the tab.
		if (m_DockFrom.DockingStyle == DockingStyle.Default)
		{
			if (m_DockFrom == null || !TrackCustomDrop(screenPoint))
			{
				m_targetDock = null;
				m_targetTab = null;
				ShowOutline(outline, false);
			}
			return;
		}

		// The dock-prevent key clears both guides and targets, showing only the free outline.
		if ((Control.ModifierKeys & m_parentTab.DockPreventModifierKey) != Keys.None)
		{
			TabGuide.ClearTargets();
			PaneGuide.ClearTargets();
			m_targetDock = null;
			m_targetTab = null;
			ShowOutline(outline, false);
			return;
		}

		// The target tab and the dock under the cursor are looked up fresh on each move;
		// m_DockFrom is the fallback dock.
		m_targetTab = GetC1DockingTabCore(screenPoint);
		C1CommandDock dock = GetC1CommandDockCore(screenPoint);
		if (dock == null)
			dock = m_DockFrom;

		// No dock is given to the guide when the cursor is outside the dock's parent, which hides
		// the outer guides.
		Point clientPoint = dock.Parent.PointToClient(screenPoint);
		if (!dock.Parent.ClientRectangle.Contains(clientPoint))
			dock = null;

		TabGuide.ShowForDock(dock);
		PaneGuide.ShowForTab(m_targetTab);

		// The owner container may remove anchors from both guides; each guide then keeps only its
		// own remaining anchors.
		Anchors anchors = TabGuide.GetAnchors() | PaneGuide.GetAnchors();
		ContainerControl container = OwnerContainer;
		if (container != null)
			anchors = DockTabInfo.ForContainer(container).FilterAnchors(m_parentTab, m_parentTab.SelectedTab, screenPoint, dock, m_targetTab, anchors);

		Anchors tabAnchors = TabGuide.GetAnchors() & anchors;
		Anchors paneAnchors = PaneGuide.GetAnchors() & anchors;
		TabGuide.SetAnchors(tabAnchors);
		PaneGuide.SetAnchors(paneAnchors);

		// Each guide receives the cursor in the client coordinates of what it is placed over: the
		// dock's parent or the target tab.
		MouseEventArgs guideArgs = new MouseEventArgs(e.Button, e.Clicks, clientPoint.X, clientPoint.Y, e.Delta);
		TabGuide.OnHotAreaMouseMove(guideArgs);
		if (m_targetTab != null)
		{
			clientPoint = m_targetTab.PointToClient(screenPoint);
			guideArgs = new MouseEventArgs(e.Button, e.Clicks, clientPoint.X, clientPoint.Y, e.Delta);
			PaneGuide.OnHotAreaMouseMove(guideArgs);
		}

		// The pane guide's hot area wins over the tab guide's when both are active.
		Rectangle targetBounds = PaneGuide.HotArea != DockPosition.None
			? PaneGuide.GetTargetBounds(m_parentTab.Width, m_parentTab.Height)
			: TabGuide.GetTargetBounds(m_parentTab.Width, m_parentTab.Height);
		DockStyle targetStyle = PaneGuide.HotArea != DockPosition.None ? PaneGuide.GetDockStyle() : TabGuide.GetDockStyle();

		if (PaneGuide.HotArea != DockPosition.None || TabGuide.HotArea != DockPosition.None)
		{
			// The outline jumps to the target only when the host allows docking there; a Tabbed
			// hot area draws the tab-shaped outline.
			if (DockTabInfo.ForControl(dock).CanDock(dock, m_targetTab, targetBounds, targetStyle, m_parentTab, m_parentTab.SelectedTab))
			{
				bool tabShape = PaneGuide.HotArea == DockPosition.Tabbed;
				ShowOutline(targetBounds, tabShape);
				return;
			}
		}

		m_targetDock = null;
		m_targetTab = null;
		ShowOutline(outline, false);
	}

	/// <summary>
	/// Completes the drag at the release point and hides both guides, even if no drag was running.
	/// </summary>
	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		EndDrag(base.PointToScreen(new Point(e.X, e.Y)));
		TabGuide.Hide();
		PaneGuide.Hide();
	}

	/// <summary>
	/// Recording stops during a drag, since the drag window is then sized to the target outlines
	/// instead of the floating size.
	/// </summary>
	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);
		if (!m_catchDrag)
		{
			m_windowWidth = base.Width;
			m_windowHeight = base.Height;
		}
	}

	/// <summary>
	/// Handles caption and border mouse messages itself, so presses there arm a drag and
	/// double-clicks send the tab back to its dock.
	/// </summary>
	protected override void WndProc(ref Message m)
	{
		FormWindowState oldState = base.WindowState;
		switch (m.Msg)
		{
			case WM_NCLBUTTONDOWN:
				m_inNcMouseDown = true;
				// With composition, a press off the sizing borders is first passed to the base
				// handler as a client press so OnMouseDown runs, then handled again as the
				// original non-client press.
				if (AnimationHelper.IsCompositionEnabled() && !IsSizingCursor())
				{
					m.Msg = WM_LBUTTONDOWN;
					// The result set by the first pass is put back so the second pass starts from
					// the original value.
					IntPtr result = m.Result;
					base.WndProc(ref m);
					m.Result = result;
					m.Msg = WM_NCLBUTTONDOWN;
					if (base.WindowState == FormWindowState.Maximized || IsCaptionButtonHit(m.WParam))
						m_pendingDrag = false;
				}
				// The original non-client handling still runs, so sizing and caption buttons keep
				// working.
				base.WndProc(ref m);
				m_inNcMouseDown = false;
				break;
			case WM_NCLBUTTONUP:
				// Release gets the same double pass; outside composition, non-client releases are
				// not passed to the base handler at all.
				if (AnimationHelper.IsCompositionEnabled() && !IsSizingCursor())
				{
					m.Msg = WM_LBUTTONUP;
					base.WndProc(ref m);
					m.Msg = WM_NCLBUTTONUP;
					base.WndProc(ref m);
					if (base.WindowState == FormWindowState.Maximized || IsCaptionButtonHit(m.WParam))
						m_pendingDrag = false;
				}
				break;
			// A double-click on a window that is not maximised sends the tab back to its dock.
			case WM_NCLBUTTONDBLCLK:
			case WM_LBUTTONDBLCLK:
				if (base.WindowState != FormWindowState.Maximized)
					ReturnToDock();
				else
					base.WndProc(ref m);
				break;
			// Reporting the caption as client area stops the system from moving the window itself;
			// caption presses arrive as client presses with a negative Y, which OnMouseDown uses
			// to arm a drag.
			case WM_NCHITTEST:
				base.WndProc(ref m);
				if (m.Result == (IntPtr)HTCAPTION)
					m.Result = (IntPtr)HTCLIENT;
				break;
			// A WM_CONTEXTMENU whose WParam is this window's own handle is dropped; others go to
			// the base handler.
			case WM_CONTEXTMENU:
				if (m.HWnd != m.WParam)
					base.WndProc(ref m);
				break;
			// When the system cancels mouse modes, the drag is completed at the current cursor
			// position.
			case WM_CANCELMODE:
				EndDrag(Cursor.Position);
				break;
			default:
				base.WndProc(ref m);
				break;
		}
		// Maximising or restoring during a press should not start a drag.
		if (oldState != base.WindowState)
			m_pendingDrag = false;
	}

	/// <summary>
	/// A user close of a window holding one docking tab closes or hides its pages instead of
	/// closing the form.
	/// </summary>
	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		m_catchDrag = false;
		m_pendingDrag = false;
		// Closes from the system or the owner go through normally.
		if (e.CloseReason != CloseReason.UserClosing)
		{
			base.OnFormClosing(e);
			return;
		}

		if (base.Controls.Count == 1 && base.Controls[0] is C1DockingTab)
		{
			ContainerControl container = OwnerContainer;
			// With CloseSelectedTabOnly, only the visible selected page is closed or hidden and
			// the window stays.
			bool closeSelectedOnly = container != null ? DockTabInfo.ForContainer(container).CloseSelectedTabOnly : false;
			C1DockingTab tab = (C1DockingTab)base.Controls[0];
			if (closeSelectedOnly && tab.SelectedTab != null && tab.SelectedTab.TabVisible)
			{
				C1DockingTabPage selected = tab.SelectedTab;
				if (selected.CloseTabBehavior == CloseTabBehavior.Close)
					tab.Close(selected);
				else
					selected.TabVisible = false;

				e.Cancel = true;
				return;
			}

			// The visible pages are copied to a list first because closing a page changes the
			// collection; each page's visibility is checked again when it is reached.
			foreach (C1DockingTabPage page in tab.TabPages.Cast<C1DockingTabPage>().Where(x => x.TabVisible).ToList())
			{
				if (page.TabVisible)
				{
					if (page.CloseTabBehavior == CloseTabBehavior.Close)
						tab.Close(page);
					else
						page.TabVisible = false;
				}
			}
			e.Cancel = true;
			return;
		}
		base.OnFormClosing(e);
	}

	/// <summary>
	/// When a nested tab is still here as the form closes, its pages raise closed events and are
	/// recorded with the root tab control.
	/// </summary>
	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		if (m_parentTab.Parent == this && m_parentTab != m_parentTab.RootTabControl)
		{
			foreach (C1DockingTabPage page in m_parentTab.TabPages)
			{
				m_parentTab.OnTabPageClosed(new TabPageEventArgs(page));
				m_parentTab.RootTabControl.AddClosedPage(page);
			}
		}
		base.OnFormClosed(e);
	}

	/// <summary>
	/// The timestamp lets overlapping floating windows be ranked by the most recent activation.
	/// </summary>
	protected override void OnActivated(EventArgs e)
	{
		base.OnActivated(e);

		this.m_createTime = DateTime.Now;
	}

	#endregion

	#region EventHandler

	private void OnParentTabTextChanged(object sender, System.EventArgs e)
	{
		this.Text = m_parentTab.Text;
	}

	private void lazyBaseTimer2_Tick(object sender, EventArgs e)
	{
		// Re-evaluate the drop target when a modifier key changes without mouse movement.
		if (this.m_lastControlModifierKeys != ModifierKeys && this.m_lastMouseMoveEventArg != null)
		{
			this.OnMouseMove(this.m_lastMouseMoveEventArg);
		}
	}

	/// <summary>
	/// Every 100 ms, shows the window when its dock never hides floaters or something related has
	/// focus, and it still has a visible tab; otherwise hides it.
	/// </summary>
	private void lazyBaseTimer1_Tick(object sender, EventArgs e)
	{
		Form ownerForm = OwnerForm;
		if (ownerForm == null)
			return;

		bool value;
		FloatHide floatHide = FloatHide.Default;

		if (m_DockFrom != null)
		{
			floatHide = m_DockFrom.FloatHide;
		}
		// With Never or Default, visibility depends only on having a visible tab.
		if (floatHide == FloatHide.Never || floatHide == FloatHide.Default)
		{
			value = true;
		}
		else
		{
			// Otherwise the owner or this window must have focus and the owner must not be
			// minimised.
			value = (OwnerControl.ContainsFocus || this.ContainsFocus) && (ownerForm == null || ownerForm.WindowState != FormWindowState.Minimized);
			// Focus in another owned window keeps this one visible only when that window is also a
			// floating window.
			if (!value && ownerForm != null && ownerForm.OwnedForms.Length != 0)
			{
				for (int i = 0; i < ownerForm.OwnedForms.Length; i++)
				{
					if (ownerForm.OwnedForms[i].ContainsFocus)
					{
						value = (ownerForm.OwnedForms[i] is FloatingDockForm);
						break;
					}
				}
			}

			// Focus in another floating window whose tab shares this tab's root tab control also
			// counts.
			if (!value)
			{
				FloatingDockForm w = Form.ActiveForm as FloatingDockForm;
				if (w != null && w.ContainsFocus && w.m_parentTab.RootTabControl == this.m_parentTab.RootTabControl)
					value = true;
			}

			// An owner embedded in another form, other than an MDI child, uses the focus of that
			// outer form.
			if (!value && ownerForm != null && ownerForm.Parent != null && !(ownerForm.Parent is MdiClient))
			{
				Form parentForm = ownerForm.Parent.FindForm();
				if (parentForm != null)
				{
					value = parentForm.ContainsFocus;
				}
			}
		}

		// A window with no visible tab is hidden even when focus rules would show it.
		value = value && HasTabUsingWindow;

		if (base.Visible)
		{
			if (value == false)
			{
				this.Hide();
			}
		}
		else
		{
			if (value == true)
			{
				// The border is removed while showing without activation and then restored.
				FormBorderStyle formBorderStyle = base.FormBorderStyle;
				base.FormBorderStyle = FormBorderStyle.None;
				this.ShowNoActivate();
				base.FormBorderStyle = formBorderStyle;
			}
		}
	}
	#endregion

	#region Outline Mode

	private void ShowOutline(Rectangle rect, bool tabShape)
	{
		ShowOutline(rect.X, rect.Y, rect.Width, rect.Height, tabShape);
	}

	/// <summary>
	/// Dispatches on the static outline mode; any mode other than Transparent or Reversible draws
	/// nothing.
	/// </summary>
	private void ShowOutline(int x, int y, int width, int height, bool tabShape)
	{
		switch (s_outlineMode)
		{
			case OutlineModeEnum.Transparent:
				ShowTransparentOutline(x, y, width, height, tabShape);
				return;
			case OutlineModeEnum.Reversible:
				ShowReversibleOutline(x, y, width, height, tabShape);
				return;
		}
	}

	private void BeginOutline()
	{
		switch (s_outlineMode)
		{
			case OutlineModeEnum.Transparent:
				BeginTransparentOutline();
				return;
			case OutlineModeEnum.Reversible:
				BeginReversibleOutline();
				return;
		}
	}

	private void EndOutline()
	{
		switch (s_outlineMode)
		{
			case OutlineModeEnum.Transparent:
				DisposeTransparent();
				return;
			case OutlineModeEnum.Reversible:
				EndReversibleOutline();
				return;
		}
	}

	private void BeginTransparentOutline()
	{
		// Pixels in the pattern's background colour become see-through, so only the pattern marks
		// the outline.
		base.TransparencyKey = CommonResources.PatternBackColor;
		base.AllowTransparency = true;
		// Guide styles use a blue window at 25 percent opacity instead of the pattern.
		if (this.m_DockFrom.DockingStyle != DockingStyle.Default)
		{
			this.BackgroundImage = null;
			this.m_oldBackColor = this.BackColor;
			this.BackColor = Color.Blue;
			base.Opacity = 0.25;
		}
		ShowNoActivate();
	}

	/// <summary>
	/// Turns the layered window off and restores the colour saved by BeginTransparentOutline.
	/// </summary>
	private void DisposeTransparent()
	{
		base.TransparencyKey = Color.Empty;
		if (this.m_oldBackColor != Color.Empty)
		{
			this.BackColor = this.m_oldBackColor;
		}
		base.AllowTransparency = false;
	}

	/// <summary>
	/// Moves the drag window onto the target and clips it to the outline, with a filled polygon for
	/// guide styles.
	/// </summary>
	private void ShowTransparentOutline(int x, int y, int width, int height, bool tabShape)
	{
		base.Bounds = new Rectangle(x, y, width, height);
		bool usePolygon = m_DockFrom != null && m_DockFrom.DockingStyle != DockingStyle.Default;
		UpdateOutlineRegion(width, height, tabShape, usePolygon);
	}

	private void BeginReversibleOutline()
	{
		this.m_points = null;
	}

	private void EndReversibleOutline()
	{
		if (this.m_points != null)
		{
			DrawReversibleOutline();
		}
		this.m_points = null;
	}

	/// <summary>
	/// XOR lines vanish when drawn twice, so the previous outline is redrawn first to erase it
	/// before the new one is drawn.
	/// </summary>
	private void ShowReversibleOutline(int x, int y, int width, int height, bool tabShape)
	{
		base.Bounds = new Rectangle(x, y, width, height);
		// The erase must happen before GetFloatingPoints, because the returned array is a reused
		// buffer that the next call overwrites.
		if (this.m_points != null)
		{
			DrawReversibleOutline();
		}

		this.m_points = GetFloatingPoints(x, y, width, height, tabShape);
		DrawReversibleOutline();
	}

	/// <summary>
	/// Draws a thick horizontal or vertical edge as parallel XOR lines centred on it; only
	/// axis-aligned edges are handled.
	/// </summary>
	private void DrawReversibleEdge(Point point1, Point point2)
	{
		Color lineColor = Color.FromArgb(232, 232, 232);
		if (point1.Y == point2.Y)
		{
			// With a pen width of 3 the first line is moved 1 pixel back, giving lines at -1, 0
			// and +1 from the edge.
			point1.Y = point2.Y = point1.Y - s_ThicknessOfDockingIndicator / 2;
			for (int i = 0; i < s_ThicknessOfDockingIndicator; i++)
			{
				ControlPaint.DrawReversibleLine(point1, point2, lineColor);
				point1.Offset(0, 1);
				point2.Offset(0, 1);
			}
			return;
		}
		point1.X = point2.X = point1.X - s_ThicknessOfDockingIndicator / 2;
		for (int j = 0; j < s_ThicknessOfDockingIndicator; j++)
		{
			ControlPaint.DrawReversibleLine(point1, point2, lineColor);
			point1.Offset(1, 0);
			point2.Offset(1, 0);
		}
	}

	/// <summary>
	/// Draws every edge including the closing one from the last point back to the first.
	/// </summary>
	private void DrawReversibleOutline()
	{
		for (int i = 0; i < this.m_points.Length - 1; i++)
		{
			this.DrawReversibleEdge(this.m_points[i], this.m_points[i + 1]);
		}
		this.DrawReversibleEdge(this.m_points[this.m_points.Length - 1], this.m_points[0]);
	}

	/// <summary>
	/// Returns the rectangle covering one outline edge with the indicator thickness.
	/// </summary>
	private static Rectangle GetEdgeRectangle(Point point1, Point point2)
	{
		// With a pen width of 4, the horizontal edge from (0, 0) to (100, 0) becomes the rectangle
		// (-2, -2, 104, 4).
		int num = s_ThicknessOfDockingIndicator / 2;
		Rectangle result = Rectangle.Empty;
		if (point1.Y == point2.Y)
		{
			result.X = Math.Min(point1.X, point2.X) - num;
			result.Y = point1.Y - num;
			result.Width = Math.Abs(point2.X - point1.X) + num * 2;
			result.Height = num * 2;
		}
		else
		{
			result.X = point1.X - num;
			result.Y = Math.Min(point1.Y, point2.Y) - num;
			result.Width = num * 2;
			result.Height = Math.Abs(point2.Y - point1.Y) + num * 2;
		}
		return result;
	}

	/// <summary>
	/// Returns the outline polygon: a plain rectangle, or a rectangle with a tab on the target's tab side.
	/// </summary>
	private Point[] GetFloatingPoints(int x, int y, int width, int height, bool tabShape)
	{
		// Returns a shared buffer, so each call overwrites the previous result; callers must use
		// or erase the old points first.
		Point[] result;

		if (tabShape)
		{
			// The tab shape needs m_targetTab; the tab notch is 20 pixels deep, 50 long and starts
			// 10 pixels from the corner, on the side of the target's tab alignment.
			result = _points2;
			int tabHeight = 20;
			int tabWidth = 50;
			int tabOffset = 10;
			switch (this.m_targetTab.Alignment)
			{
				case TabAlignment.Top:
					result[0] = new Point(x, y + tabHeight);
					result[1] = new Point(x + tabOffset, y + tabHeight);
					result[2] = new Point(x + tabOffset, y);
					result[3] = new Point(x + tabOffset + tabWidth, y);
					result[4] = new Point(x + tabOffset + tabWidth, y + tabHeight);
					result[5] = new Point(x + width, y + tabHeight);
					result[6] = new Point(x + width, y + height);
					result[7] = new Point(x, y + height);
					break;
				case TabAlignment.Left:
					result[0] = new Point(x + tabHeight, y);
					result[1] = new Point(x + width, y);
					result[2] = new Point(x + width, y + height);
					result[3] = new Point(x + tabHeight, y + height);
					result[4] = new Point(x + tabHeight, y + tabOffset + tabWidth);
					result[5] = new Point(x, y + tabOffset + tabWidth);
					result[6] = new Point(x, y + tabOffset);
					result[7] = new Point(x + tabHeight, y + tabOffset);
					break;
				case TabAlignment.Bottom:
					result[0] = new Point(x, y);
					result[1] = new Point(x + width, y);
					result[2] = new Point(x + width, y + height - tabHeight);
					result[3] = new Point(x + tabOffset + tabWidth, y + height - tabHeight);
					result[4] = new Point(x + tabOffset + tabWidth, y + height);
					result[5] = new Point(x + tabOffset, y + height);
					result[6] = new Point(x + tabOffset, y + height - tabHeight);
					result[7] = new Point(x, y + height - tabHeight);
					break;
				case TabAlignment.Right:
					result[0] = new Point(x, y);
					result[1] = new Point(x + width - tabHeight, y);
					result[2] = new Point(x + width - tabHeight, y + tabOffset);
					result[3] = new Point(x + width, y + tabOffset);
					result[4] = new Point(x + width, y + tabOffset + tabWidth);
					result[5] = new Point(x + width - tabHeight, y + tabOffset + tabWidth);
					result[6] = new Point(x + width - tabHeight, y + height);
					result[7] = new Point(x, y + height);
					break;
			}
		}
		else
		{
			// The plain outline is the four corners in clockwise order from the top-left.
			result = _points;
			result[0] = new Point(x, y);
			result[1] = new Point(x + width, y);
			result[2] = new Point(x + width, y + height);
			result[3] = new Point(x, y + height);
		}

		return result;
	}

	#endregion

	#region Scaling

	/// <summary>
	/// Stores whatever value the auto-hide host assigns; the form only keeps it.
	/// </summary>
	float IAutoHideHost.Scale
	{
		get
		{
			return m_scale;
		}
		set
		{
			m_scale = value;
		}
	}

	/// <summary>
	/// The client size is scaled by the helper before the base class scales the rest.
	/// </summary>
	protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
	{
		ScaleHelper.ScaleClientSize(this, factor);
		base.ScaleControl(factor, specified);
	}
	#endregion
}
