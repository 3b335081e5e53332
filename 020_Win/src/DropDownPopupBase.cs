/*
 * Hosts a ribbon drop-down's content view in its own top-level window and manages opening,
 * placing, activating and closing chains of nested drop-downs. Popups link through GetOwnerForm: a
 * popup whose host control lives in another popup is that popup's child, and the first non-popup
 * form up that chain is the root form. The popup being activated registers itself as an
 * application message filter and as the per-thread ActiveInstance, so outside clicks, focus loss
 * and application deactivation can close part or all of the chain. Every close path ends in
 * HidePopup, which hides child popups first, reports commit or cancel to the owning element, then
 * releases the element or defers the release.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using C1.Framework;
using C1.Util.Win;
using C1.Win.Ribbon;
using System.ComponentModel;
using System.Collections;
using C1.Win.Accessibility;
using C1.Win.SuperTooltip;
using C1.Win.Util;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Represents the top drop-down window.
/// </summary>
internal abstract class DropDownPopupBase : Form, IMessageFilter, ISupportUia
{
	private const int WM_SETFOCUS = 0x0007;
	private const int WM_PAINT = 0x000F;
	private const int WM_ACTIVATEAPP = 0x001C;
	private const int WM_CANCELMODE = 0x001F;
	private const int WM_MOUSEACTIVATE = 0x0021;
	private const int WM_NCHITTEST = 0x0084;
	private const int WM_NCACTIVATE = 0x0086;
	private const int WM_NCLBUTTONDOWN = 0x00A1;
	private const int WM_NCLBUTTONDBLCLK = 0x00A3;
	private const int WM_SYSKEYDOWN = 0x0104;
	private const int WM_SYSCOMMAND = 0x0112;
	private const int WM_LBUTTONDOWN = 0x0201;
	private const int WM_LBUTTONDBLCLK = 0x0203;
	private const int WM_RBUTTONDOWN = 0x0204;
	private const int SC_CLOSE = 0xF060;
	private const int SC_KEYMENU = 0xF100;
	private const int HTTRANSPARENT = -1;
	private const int MA_NOACTIVATE = 3;
	private const int CS_SAVEBITS = 0x00000800;
	private const int CS_DROPSHADOW = 0x00020000;
	private const int WS_CHILD = 0x40000000;
	private const int WS_CLIPSIBLINGS = 0x04000000;
	private const int WS_CLIPCHILDREN = 0x02000000;
	private const int WS_MAXIMIZEBOX = 0x00010000;
	private const int WS_MINIMIZEBOX = 0x00020000;
	private const int WS_THICKFRAME = 0x00040000;
	private const int WS_EX_TOPMOST = 0x00000008;
	private const int WS_EX_TOOLWINDOW = 0x00000080;
	private const int WS_EX_NOACTIVATE = 0x08000000;
	private const int GWL_EXSTYLE = -20;
	private const uint GA_ROOT = 2;

	/// <summary>
	/// One active popup per UI thread; set by InstallMessageFilter and cleared by
	/// UninstallMessageFilter, and compared against this in Dispose, HidePopup and CloseUpTo to
	/// decide whether the filter must be removed.
	/// </summary>
	[ThreadStatic]
	private static DropDownPopupBase activeInstance; // thread-safe singleton (see http://en.wikipedia.org/wiki/Singleton_pattern#The_solution_using_thread-local_storage)
	/// <summary>
	/// Non-null only while OnDeactivate runs CloseAll for a topmost ribbon root form; HidePopup
	/// then queues itself here instead of calling ReleaseElement at once.
	/// </summary>
	private List<DropDownPopupBase> deferredReleaseList;
	/// <summary>
	/// -1 means no region is cached; UpdateRegion compares the window size against these to avoid
	/// rebuilding an unchanged region.
	/// </summary>
	private int cachedRegionWidth = -1;
	private int cachedRegionHeight = -1;
	/// <summary>
	/// The one nested popup opened from this one; set in ShowPopup and cleared whenever that child
	/// closes, so HidePopup can close it first.
	/// </summary>
	private DropDownPopupBase childPopup;
	/// <summary>
	/// Popups that were already marked before MarkChain ran, so UnmarkChain clears only the marks
	/// it set itself.
	/// </summary>
	private ArrayList preMarkedPopups;
	private bool tooltipHooked;
	private ContextMenuStrip contextMenu;
	/// <summary>
	/// Keeps the position of a repeated mnemonic search so pressing the same key again moves to the
	/// next matching element; UpdatePosition resets it.
	/// </summary>
	private IEnumerator<IMnemonicElement> mnemonicEnumerator;
	private char lastMnemonic;

	/// <summary>
	/// The virtual CreateView runs here, before any subclass constructor body, and its result is
	/// cast to CalendarView, so an override must return a CalendarView or a type derived from it.
	/// </summary>
	public DropDownPopupBase(XRibbonDropDownBase /*!*/ owner)
	{
		ribbonOwner = owner;

		SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		SetStyle(ControlStyles.UserPaint, true);
		SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		KeyPreview = true;
		StartPosition = FormStartPosition.Manual;
		FormBorderStyle = FormBorderStyle.None;
		ShowInTaskbar = false;
		ShowIcon = false; // D30185

		contentView = CreateView();
		((CalendarView)ContentView).Owner = this;
		ContentView.BorderStyle = BorderStyle.None;
		ContentView.Cursor = Cursors.Default;
		ContentView.ScrollBars = ScrollBars.None;
		ContentView.Element = owner.ImageCell;
		ContentView.Dock = DockStyle.None;
		ContentView.Anchor = AnchorStyles.Left | AnchorStyles.Top;  // D33217
		ContentView.SizeChanged += new EventHandler(OnContentSizeChanged);
		// Element-level focus handling follows the ribbon control's Selectable setting.
		ContentView.HandleElementFocus = RibbonOwner.RibbonItem.RibbonControl.Selectable;
		// The content inherits the text rendering and font of the host view when the owner is
		// hosted in an XView; otherwise the view keeps its defaults.
		XView hostView = ((Element)RibbonOwner).HostControl as XView;
		if (hostView != null)
		{
			ContentView.TextRenderingHint = hostView.TextRenderingHint;
			ContentView.Font = hostView.Font;
		}
		(Controls as IList).Add(ContentView);
	}

	/// <summary>
	/// Subscribes to the content view's effective tooltip at most once; later calls do nothing, as
	/// do calls after disposal.
	/// </summary>
	internal void EnsureTooltipHooks()
	{
		if (!tooltipHooked && !IsDisposed)
		{
			tooltipHooked = true;
			C1SuperTooltipBase stb = ContentView.EffectiveTooltip;
			stb.LinkClicked += new C1SuperLabelLinkClickedEventHandler(OnTooltipLinkClicked);
			stb.Popup += new C1.Win.SuperTooltip.PopupEventHandler(OnTooltipPopup);
		}
	}

	private void OnTooltipLinkClicked(object sender, C1SuperLabelLinkClickedEventArgs e)
	{
		if (RibbonOwner != null)
		{
			IRibbonControl rc = RibbonOwner.RibbonItem.RibbonControl;
			if (rc != null)
				rc.RaiseLinkClickedEvent(sender, e);
		}
	}

	private void OnTooltipPopup(object sender, C1.Win.SuperTooltip.PopupEventArgs e)
	{
		OnTooltipPopupShowing(e);
	}

	/// <summary>
	/// Hook for subclasses to adjust a tooltip before it appears; the base does nothing.
	/// </summary>
	protected virtual void OnTooltipPopupShowing(C1.Win.SuperTooltip.PopupEventArgs e)
	{
	}

	/// <summary>
	/// The context menu handler and the application message filter are removed before the form is
	/// disposed, so a disposed popup no longer receives filtered messages.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		DetachContextMenu();
		if (ActiveInstance == this)
			UninstallMessageFilter();
		base.Dispose(disposing);
	}

	/// <summary>
	/// True only when the owner belongs to a C1Ribbon that currently shows key tips; OnKeyPress
	/// ignores Enter and Escape while it is true.
	/// </summary>
	protected bool KeyTipsShown
	{
		get
		{
			C1Ribbon rc = RibbonOwner.RibbonItem.RibbonControl as C1Ribbon;
			return (rc != null && rc.KeyTipsVisible);
		}
	}

	internal static DropDownPopupBase ActiveInstance
	{
		get
		{
			return activeInstance;
		}
	}

	internal static bool SuppressAutoClose
	{
		get { return suppressAutoClose; }
		set { suppressAutoClose = value; }
	}

	internal XRibbonDropDownBase RibbonOwner
	{
		get { return ribbonOwner; }
	}

	internal XView ContentView
	{
		get { return contentView; }
	}

	/// <summary>
	/// True only when the owner belongs to a C1StatusBar configured to show its drop-downs above
	/// it.
	/// </summary>
	protected bool StatusBarDropsOnTop
	{
		get
		{
			C1StatusBar statusBar = RibbonOwner.RibbonItem.RibbonControl as C1StatusBar;
			return (statusBar != null && statusBar.ShowDropDownsOnTop);
		}
	}

	private static bool suppressAutoClose;
	private readonly XRibbonDropDownBase ribbonOwner;
	private readonly XView contentView;

	internal bool RestoreFocusOnClose
	{
		get { return restoreFocusOnClose; }
		set { restoreFocusOnClose = value; }
	}

	internal bool IsClosing
	{
		get { return isClosing; }
		set { isClosing = value; }
	}

	internal bool IsInteractive
	{
		get { return isInteractive; }
		set { isInteractive = value; }
	}

	internal bool UsesDropShadow
	{
		get { return usesDropShadow; }
		set { usesDropShadow = value; }
	}

	internal bool SuppressActivation
	{
		get { return suppressActivation; }
		set { suppressActivation = value; }
	}

	internal bool IsLayoutPending
	{
		get { return isLayoutPending; }
		set { isLayoutPending = value; }
	}

	internal bool IsMarkedInChain
	{
		get { return isMarkedInChain; }
		set { isMarkedInChain = value; }
	}

	internal bool IsPinned
	{
		get { return isPinned; }
		set { isPinned = value; }
	}

	internal bool IsPositioning
	{
		get { return isPositioning; }
		set { isPositioning = value; }
	}

	internal bool SkipDeferredClose
	{
		get { return skipDeferredClose; }
		set { skipDeferredClose = value; }
	}

	internal bool EscapeDisabled
	{
		get { return escapeDisabled; }
		set { escapeDisabled = value; }
	}

	internal bool IsModal
	{
		get { return isModal; }
		set { isModal = value; }
	}

	internal bool EnterDisabled
	{
		get { return enterDisabled; }
		set { enterDisabled = value; }
	}

	internal bool HasFrame
	{
		get { return hasFrame; }
		set { hasFrame = value; }
	}

	protected virtual bool UsesCustomBorder
	{
		get { return HasRoundedCorners; }
	}

	internal bool HasRoundedCorners
	{
		get { return hasRoundedCorners; }
		set { hasRoundedCorners = value; }
	}

	internal bool IsEmbedded
	{
		get { return isEmbedded; }
		set { isEmbedded = value; }
	}

	private bool restoreFocusOnClose;
	private bool isClosing;
	private bool isInteractive;
	private bool usesDropShadow;
	private bool suppressActivation;
	private bool isLayoutPending;
	private bool isMarkedInChain;
	private bool isPinned;
	private bool isPositioning;
	private bool skipDeferredClose;
	private bool escapeDisabled;
	private bool isModal;
	private bool enterDisabled;
	private bool hasFrame;
	private bool hasRoundedCorners;
	private bool isEmbedded;

	/// <summary>
	/// Factory for the content view; the constructor requires the result to be a CalendarView.
	/// </summary>
	internal virtual XView CreateView()
	{
		return new CalendarView();
	}

	/// <summary>
	/// Lets a subclass set the final screen bounds itself; returning true skips the content layout
	/// and ComputePlacement in UpdatePosition.
	/// </summary>
	protected virtual bool TryCustomPlacement(ref int x, ref int y, ref int width, ref int height, Rectangle anchor)
	{
		return false;
	}

	protected virtual Image PopupBackgroundImage
	{
		get { return null; }
	}

	/// <summary>
	/// Turns the content size and the screen rectangle of the owner element (anchor) into popup
	/// bounds inside the anchor screen's working area. Example, left to right, not split style,
	/// working area 0..1920 wide: anchor X 100 width 80, popup width 200 gives x = 100 because the
	/// popup is wider than the anchor; a popup width of 60 gives x = 180 - 60 = 120, aligning the
	/// right edges.
	/// </summary>
	protected virtual void ComputePlacement(ref int x, ref int y, ref int width, ref int height, Rectangle anchor)
	{
		// D26183
		if (HasFrame || PopupBackgroundImage != null)
		{
			// A frame or background image adds 2 device units on each side, matching the inset
			// UpdatePosition gives the content view.
			width += LogicalToDeviceUnits(4);
			height += LogicalToDeviceUnits(4);
		}

		Rectangle r = Screen.FromRectangle(anchor).WorkingArea;

		// D27444 - add horizontal adjustment for top drop-down
		bool topDropDown = RibbonOwner.IsSplitStyle;

		// Split-style owners open beside the anchor with a 1 device unit gap: to the right first,
		// then to the left, and if neither fits the popup is pushed against the working area's far
		// edge.
		if (!RibbonOwner.IsRightToLeft)
		{
			if (topDropDown)
			{
				x = anchor.Right + LogicalToDeviceUnits(1);
				if (x + width > r.Right)
				{
					x = anchor.Left - width - LogicalToDeviceUnits(1);
					if (x < r.Left)
						x = r.Right - width;
				}
			}
			else
			{
				// D27242 - don't stick drop-down to the right is there is not enough room
				if (width >= anchor.Width)
					x = anchor.X;
				else
					x = anchor.Right - width;
			}
		}
		else
		{
			if (topDropDown)
			{
				x = anchor.Left - width - LogicalToDeviceUnits(1);
				if (x < r.Left)
				{
					x = anchor.Right + LogicalToDeviceUnits(1);
					if (x + width > r.Right)
						x = r.Left;
				}
			}
			else
			{
				// D27242 - don't stick drop-down to the left is there is not enough room
				if (width >= anchor.Width)
					x = anchor.Right - width;
				else
					x = anchor.X;
			}
		}

		// D27444 - top drop-down opens horizontally
		if (topDropDown)
		{
			// Side-opening popups start level with the anchor's top and are then shifted up, and
			// finally down, to stay within the working area.
			y = anchor.Top;

			// D27417 - keep within working area
			if (y + height > r.Bottom)
				y = r.Bottom - height;
			if (y < r.Top)
				y = r.Top;
		}
		else
		{
			// D27417 - keep within working area
			if (x + width > r.Right)
				x = r.Right - width;
			if (x < r.Left)
				x = r.Left;

			// Below the anchor by default; if that overflows the bottom, it flips above the
			// anchor, and if that overflows the top it is pinned to the bottom of the working
			// area. Example: anchor Top 900, Bottom 920, height 300, area 0..1040: 920 + 300 >
			// 1040, so y = 600.
			y = anchor.Bottom; // D32900

			// D27242 - if not enough space below, keep drop-down attachted to the top
			if (y + height > r.Bottom)
			{
				y = anchor.Top - height;

				// D27417
				if (y < r.Top)
					y = r.Bottom - height;
			}
		}
	}

	/// <summary>
	/// The control hosting the owner element; GetOwnerForm, positioning and working-area checks all
	/// start from it.
	/// </summary>
	protected virtual Control GetHostControl()
	{
		return ((Element)RibbonOwner).HostControl;
	}

	protected virtual void OnShownRefresh()
	{
		RibbonOwner.ApplyTooltipSuppression();
	}

	protected virtual void OnCloseWithElement(Element element)
	{
		RibbonOwner.OnElementAttached(element);
	}

	protected virtual void OnCloseWithoutElement()
	{
		RibbonOwner.OnDropDownReset();
	}

	protected virtual void OnHiddenRefresh()
	{
		RibbonOwner.OnDropDownClosed();
	}

	internal event EventHandler<BoundsChangedEventArgs> LayoutBoundsChanged;

	/// <summary>
	/// Lets CancelClosing subscribers veto a close; TryClose and CloseFromInput stop when Cancel is
	/// set.
	/// </summary>
	protected virtual void RaiseCancelClosing(CancelEventArgs e)
	{
		EventHandler<CancelEventArgs> dropDownCancel = this.CancelClosing;
		if (dropDownCancel != null) {
			dropDownCancel(this, e);
		}
	}

	public EventHandler<CancelEventArgs> CancelClosing;

	protected override CreateParams CreateParams
	{
		get
		{
			// CS_SAVEBITS lets the system save the pixels the popup covers; the drop shadow
			// depends on both RibbonTextHelper.p_a and UsesDropShadow.
			CreateParams cp = base.CreateParams;
			cp.ClassStyle |= CS_SAVEBITS;
			if (RibbonTextHelper.p_a && UsesDropShadow)
				cp.ClassStyle |= CS_DROPSHADOW; // D7927
			cp.Style |= WS_CLIPSIBLINGS;
			// Sizing, minimizing and maximizing frame styles are removed, and WS_EX_TOOLWINDOW
			// keeps the popup out of the taskbar and Alt+Tab list.
			cp.Style &= ~(WS_MINIMIZEBOX | WS_MAXIMIZEBOX | WS_THICKFRAME);
			cp.ExStyle |= WS_EX_TOOLWINDOW;
			// Topmost only when the outermost owner's control tree ends in a Form.
			if (IsHostedInForm())
				cp.ExStyle |= WS_EX_TOPMOST;
			// A non-interactive popup is created as a child window with WS_EX_NOACTIVATE, so
			// clicking it never takes activation from the application.
			if (!IsInteractive/*D28237*/)
			{
				cp.Style |= WS_CHILD | WS_CLIPCHILDREN; // D9697
				cp.ExStyle |= WS_EX_NOACTIVATE;
			}
			return cp;
		}
	}

	protected override void CreateHandle()
	{
		// Skipped after disposal so a handle is never created for a disposed form.
		if (!IsDisposed) // D11618
		{
			base.CreateHandle();
			// B2155
			if (!IsEmbedded)
			{
				// Non-embedded popups are reparented to the desktop so they behave as top-level
				// windows; interactive ones then get a WM_SETFOCUS passed straight to the default
				// window procedure, bypassing this class's WndProc.
				Win32.SetParent(Handle, IntPtr.Zero);
				if (IsInteractive && !IsDisposed)
				{
					Message msg = Message.Create(Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
					DefWndProc(ref msg);
				}
				else
					Parent = null;
			}
		}
	}

	/// <summary>
	/// Showing never activates the popup; ActivatePopup handles focus explicitly.
	/// </summary>
	protected override bool ShowWithoutActivation
	{
		get { return true; }
	}

	protected override void OnPaint(PaintEventArgs pe)
	{
		base.OnPaint(pe);
		if (HasFrame)
		{
			// D13619, D13634

			RibbonStyle style = RibbonOwner.ControlStyle;

			// With a frame, the whole surface is cleared to the popup back color before the border
			// is drawn over it.
			pe.Graphics.Clear(GetPopupBackColor(style));

			int dx = LogicalToDeviceUnits(1);
			if (!UsesCustomBorder)
			{
				// A pen of width dx is centred on its path, so offsetting by dx / 2 keeps the full
				// stroke inside the window; at dx = 2 the rectangle is drawn at (1, 1) with size
				// Width - 2 by Height - 2.
				using (Pen pen = new Pen(style.ColorSet[StyleColor.DropDownBorder], dx))
					pe.Graphics.DrawRectangle(pen, dx / 2, dx / 2, Width - dx, Height - dx);
			}
			else
			{
				// With rounded corners the border path from DrawUtil.CreateBorderPath is filled,
				// rounding only the bottom corners to match the region from UpdateRegion.
				using (SolidBrush brush = new SolidBrush(style.ColorSet[StyleColor.DropDownBorder]))
				using (GraphicsPath path = DrawUtil.CreateBorderPath(Corners.BottomLeft | Corners.BottomRight, false, ClientRectangle, dx))
					pe.Graphics.FillPath(brush, path);
			}
		}
		else
		{
			Image image = PopupBackgroundImage;
			if (image != null)
				RibbonTextHelper.m_l(pe.Graphics, image, 0, 0, Width, Height);
		}
	}

	protected override void OnVisibleChanged(EventArgs e)
	{
		base.OnVisibleChanged(e);
		if (IsDisposed)
			return;

		// Hiding notifies the owner; an embedded popup inside a C1RibbonForm also invalidates the
		// ribbon control so the area it covered is repainted.
		if (!Visible) // hiding
		{
			OnHiddenRefresh();

			Control ribbonControl = RibbonOwner.RibbonItem.RibbonControl as Control;
			if (ribbonControl != null && ribbonControl.Parent is C1RibbonForm && IsEmbedded) // B2766
				ribbonControl.Invalidate();
		}
		else // showing
		{
			// D12360
			UpdatePosition();
			ContentView.CheckHover();
			OnShownRefresh();
		}
	}

	/// <summary>
	/// Processes Windows messages.
	/// </summary>
	/// <param name="m">The Windows Message to process.</param>
	protected override void WndProc(ref Message m)
	{
		switch (m.Msg)
		{
			case WM_NCACTIVATE:
				// A one-shot suppression set by ProcessOutsideInput: when the window is being
				// deactivated, returning 0 tells Windows not to change the caption to inactive,
				// and the flag is cleared so only one deactivation is blocked.
				if (m.WParam.ToInt32() == 0 && SuppressActivation) // D15965
				{
					SuppressActivation = false;
					m.Result = IntPtr.Zero;
					return;
				}
				break;
			case WM_SYSCOMMAND:
				int cmd = m.WParam.ToInt32();
				// SC_CLOSE is forwarded to the root form so Alt+F4 closes the application window
				// rather than the popup; SC_KEYMENU is swallowed so Alt does not open a system
				// menu on the popup.
				if (cmd == SC_CLOSE || cmd == SC_KEYMENU)
				{
					// pass closing on to the root form
					if (cmd == SC_CLOSE)
					{
						Form rootForm = GetRootForm();
						if (rootForm != null)
							Win32.SendMessage(rootForm.Handle, m.Msg, m.WParam, IntPtr.Zero);
					}
					m.Result = IntPtr.Zero;
					return;
				}
				break;
			case WM_ACTIVATEAPP:
				// D17623
				if (m.WParam == IntPtr.Zero)
					CloseAll();
				break;
			case WM_CANCELMODE:
				CloseAll();
				break;
			case WM_NCHITTEST:
				// After base processing the hit-test result is forced to HTTRANSPARENT and mouse
				// activation to MA_NOACTIVATE, so clicks do not activate the popup window.
				m.Result = new IntPtr(HTTRANSPARENT);
				break;
		}

		base.WndProc(ref m);

		switch (m.Msg)
		{
			case WM_MOUSEACTIVATE:
				m.Result = new IntPtr(MA_NOACTIVATE);
				break;
			case WM_NCHITTEST:
				m.Result = new IntPtr(HTTRANSPARENT);
				break;
		}
	}

	protected override void OnDeactivate(EventArgs e)
	{
		base.OnDeactivate(e);

		// Deactivation during a close is ignored, as is deactivation while the tooltip is
		// tracking.
		if (!IsClosing)
		{
			// 68701
			if (this.tooltipHooked && ContentView.EffectiveTooltip.TrackingMode)
				return;

			Form rootForm = GetRootForm();
			if (rootForm != null)
			{
				Form activeForm = Form.ActiveForm;
				// The chain closes only when activation moved to a form that is neither another
				// popup nor the root form.
				if (!(activeForm is DropDownPopupBase) && activeForm != rootForm) // 9949
				{
					C1RibbonForm rf = rootForm as C1RibbonForm;
					if (rf != null && rf.TopMost)
					{
						// When the root is a topmost C1RibbonForm and the new active form is null
						// or on another thread, closed popups are queued in rf.k instead of being
						// released; the finally block ensures the queue is detached even if
						// closing throws.
						if (activeForm == null || activeForm.InvokeRequired) // B1861
							this.deferredReleaseList = rf.k;
					}
					try
					{
						CloseAll();
					}
					finally
					{
						this.deferredReleaseList = null;
					}
					if (rf != null)
						rf.m_g();
				}
			}
		}
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (base.ProcessCmdKey(ref msg, keyData))
			return true;

		// Alt and F10 reach this popup instead of the ribbon form, so they are handed to the
		// ribbon's KeyboardHook when the form supports key tips.
		if (msg.Msg == WM_SYSKEYDOWN)
		{
			C1RibbonForm rf = ((Control)RibbonOwner.RibbonItem.RibbonControl).Parent as C1RibbonForm;
			if (rf != null)
			{
				IRibbonFormHost rb = rf.Ribbon;
				if (rb != null && rb.SupportsKeyTips && !rb.KeyboardHook.p_a)
				{
					if (keyData == (Keys.Alt | Keys.Menu)) // D18424
					{
						// In a terminal session the Alt key is captured only if the ribbon opts
						// in.
						if (rb.CaptureAltKeyInTerminalSession || /*D18424*/!SystemInformation.TerminalServerSession)
						{
							return rb.KeyboardHook.sup();
						}
					}
					else if (keyData == Keys.F10 && rb.CaptureF10Key)
					{
						rb.KeyboardHook.yrd();
						return true;
					}
				}
			}
		}
		return false;
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		base.OnKeyPress(e);

		if (!e.Handled && !KeyTipsShown/*D17788*/)
		{
			// Enter commits through CloseFromInput without forcing, so a modal popup stays open;
			// Escape closes this popup without committing.
			if (e.KeyChar == '\r' && !this.EnterDisabled)
			{
				e.Handled = true;
				CloseFromInput(null, true, /*B2373*/false);
			}

			if (e.KeyChar == 27 && !this.EscapeDisabled)
			{
				e.Handled = true;
				CloseDropDown(false);
			}
		}
	}

	/// <summary>
	/// Captures the bounds before and after the change so LayoutBoundsChanged, exposed as the UIA
	/// BoundsChanged event, reports both.
	/// </summary>
	protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
	{
		Rectangle oldBounds = Bounds;
		base.SetBoundsCore(x, y, width, height, specified);
		this.LayoutBoundsChanged?.Invoke(this, new BoundsChangedEventArgs(oldBounds, Bounds));
	}

	/// <summary>
	/// Resizes the popup to follow its content while no positioning is in progress; IsPositioning
	/// also stops the SetBounds here from re-entering. The frame allowance is 4 pixels here without
	/// DPI scaling. Example: right edge 1900, width 100, working area right 1920 gives x = 1820; it
	/// is never moved past the working area's left edge.
	/// </summary>
	private void OnContentSizeChanged(object sender, EventArgs e)
	{
		if (!this.IsPositioning)
		{
			IsPositioning = true;
			// D32119
			int x = Bounds.X;
			int y = Bounds.Y;
			int width = ContentView.Width;
			int height = ContentView.Height;
			if (HasFrame || PopupBackgroundImage != null) // D10325
			{
				width += 4;
				height += 4;
			}

			// D33515
			Rectangle workingArea = Screen.FromControl(GetHostControl()).WorkingArea;
			if (x + width > workingArea.Right/*D32768*/)
			{
				x = workingArea.Right - width;
				if (x < workingArea.Left)
					x = workingArea.Left;
			}
			if (y + height > workingArea.Bottom)
			{
				y = workingArea.Bottom - height;
				if (y < workingArea.Top)
					y = workingArea.Top;
			}

			SetBounds(x, y, width, height);
			UpdateRegion();
			IsPositioning = false;
		}
	}

	/// <summary>
	/// Follows PopupScopeNode links to the outermost drop-down owner, then climbs that owner's host
	/// control to the top of its parent chain; returns true if the top is a Form, and also when
	/// there is no owner.
	/// </summary>
	private bool IsHostedInForm()
	{
		XRibbonDropDownBase rd = RibbonOwner;
		if (rd == null)
			return true;
		DropDownPopupBase pp = rd.PopupScopeNode;
		while (pp != null)
		{
			rd = pp.RibbonOwner;
			pp = rd.PopupScopeNode;
		}
		// A null host control leaves c null, so the result is false.
		Control c = ((Element)rd).HostControl;
		if (c != null)
		{
			for (Control ctl = c.Parent; ctl != null; ctl = ctl.Parent)
				c = ctl;
		}
		return c is Form;
	}

	/// <summary>
	/// Applies right-to-left, rounded corners, back color and the pane style from the ribbon
	/// control; nothing happens while the owner is not attached to a ribbon control.
	/// </summary>
	internal void ApplyRibbonStyle()
	{
		IRibbonControl ric = RibbonOwner.RibbonItem.RibbonControl;
		if (ric != null)
		{
			EnsureTooltipHooks();
			bool rtl = ric.Rtl;
			ContentView.RightToLeft = rtl ? RightToLeft.Yes : RightToLeft.No;
			XRibbonDropDownPane pane = RibbonOwner.ImageCell;
			HasRoundedCorners = ric.RibbonStyle.FlagSet[StyleFlag.DropDownCorners];

			// The style is applied while holding the RibbonUtil.a lock, bracketed by calls to
			// RibbonUtil.m_a, m_b and m_c with the same number, as in the other locked sections of
			// this file.
			RibbonUtil.m_a(17);
			lock (RibbonUtil.a)
			{
				RibbonUtil.m_b(17);
				ContentView.Element.RightToLeft = rtl; // D2855 //D2893
				this.BackColor = GetPopupBackColor(ric.RibbonStyle);
				pane.ApplyStyle(ric.XStyleSet); // B889
			}
			RibbonUtil.m_c(17);
		}
	}

	/// <summary>
	/// The ribbon style's drop-down background color passed through RibbonTextHelper.m_h; OnPaint
	/// and ApplyRibbonStyle both use it.
	/// </summary>
	protected virtual Color GetPopupBackColor(RibbonStyle style)
	{
		return RibbonTextHelper.m_h(style.ColorSet[StyleColor.DropDownBackground]);
	}

	/// <summary>
	/// Recomputes the popup's screen bounds from the owner element. Precondition: GetHostControl
	/// must return an XView, because hostView is used without a null check.
	/// </summary>
	internal void UpdatePosition()
	{
		this.mnemonicEnumerator = null;
		XView hostView = GetHostControl() as XView;
		Element visual = RibbonOwner.VisualElement;
		// A dirty owner element has stale bounds, so the host's root element is laid out first.
		if (visual.IsDirty)
		{
			using (Graphics g = hostView.CreateGraphics())
			{
				Element root = hostView.Element;
				if (root != null)
					root.Layout(g);
			}
		}
		// The anchor is the owner element's bounds minus its right-to-left-aware margins, in
		// screen coordinates.
		Rectangle pos = hostView.GetBounds(visual);
		if (visual.Style != null)
			pos = visual.Style.MarginsRtl.Deflate(pos);
		pos = hostView.RectangleToScreen(pos);
		// The popup moves to the anchor, keeping its current size, before the content is measured
		// and the final bounds are computed.
		if (IsEmbedded)
		{
			Win32.MoveWindow(Handle, pos.X, pos.Y, Width, Height, false);
		}
		else
		{
			SetBounds(pos.X, pos.Y, Width, Height);
		}
		int x = 0;
		int y = 0;
		int width = 0;
		int height = 0;
		// Set so that resizing ContentView below does not trigger OnContentSizeChanged.
		IsPositioning = true;    // D11949
		// B2764
		RibbonUtil.m_a(18);
		lock (RibbonUtil.a)
		{
			RibbonUtil.m_b(18);
			if (!this.TryCustomPlacement(ref x, ref y, ref width, ref height, pos))
			{
				Element content = ContentView.Element;
				// The content element is forced dirty and laid out again so its Width and Height
				// reflect current data before placement.
				content.SetDirty();
				using (Graphics g = ContentView.CreateGraphics())
				{
					content.Layout(g);
				}
				width = content.Width;
				height = content.Height;
				ComputePlacement(ref x, ref y, ref width, ref height, pos);
			}
		}
		RibbonUtil.m_c(18);
		if (IsEmbedded)
			Win32.MoveWindow(Handle, x, y, width, height, false);
		else
			this.SetBounds(x, y, width, height);

		if (HasFrame || PopupBackgroundImage != null)
		{
			// Framed popups inset the content by 2 device units on each side, matching the 4 units
			// added in ComputePlacement.
			int dx = LogicalToDeviceUnits(2);
			int dx2 = LogicalToDeviceUnits(4);
			ContentView.SetBounds(dx, dx, width - dx2, height - dx2);
		}
		else
		{
			ContentView.SetBounds(0, 0, width, height);
		}
		UpdateRegion();
		IsPositioning = false;
	}

	/// <summary>
	/// Shows the popup and makes it the active one. An active popup on another thread is closed
	/// through Invoke; otherwise any active chain is closed back to this popup's owner form, or
	/// fully closed when there is no owner form.
	/// </summary>
	internal void ShowPopup()
	{
		// D16465
		Form ownerForm = GetOwnerForm();
		DropDownPopupBase active = ActiveInstance;
		if (active != null && active.InvokeRequired)
		{
			active.Invoke(new CloseDelegate(active.CloseAll)); // use delegate to workaround CF11537
			active = null;
		}

		if (ownerForm != null)
		{
			if (IsEmbedded)
			{
				TopLevel = false;
				ownerForm.Controls.Add(this);
			}
			else
			{
				// for non-mdi forms: setting owner may affect the z order (make the drop-down appear behind the form),
				// therefore, only do this for terminal sessions or cross-screen (drop-down will otherwise times appear behind the form)
				var mainScreenName = Screen.FromControl(ownerForm).DeviceName;
				// True if any form already owned by the owner form sits on a different monitor
				// from it.
				var ownedFormsMonitorIsNotSameAsMainForm = ownerForm.OwnedForms.Any(form => Screen.FromControl(form).DeviceName != mainScreenName);
				if (SystemInformation.TerminalServerSession || ownedFormsMonitorIsNotSameAsMainForm)
				{
					base.Owner = ownerForm; // z-order (drop-down is always on top of owner)
				}
			}

			if (active != null && active != ownerForm)
				active.CloseUpTo(ownerForm);

			DropDownPopupBase parentPopup = ownerForm as DropDownPopupBase;
			if (parentPopup != null)
			{
				// The parent's filter is removed here; ActivatePopup installs this popup's filter.
				parentPopup.childPopup = this;
				if (parentPopup == ActiveInstance)
					parentPopup.UninstallMessageFilter();
			}
		}
		else if (active != null)
		{
			active.CloseAll();
		}

		base.DialogResult = DialogResult.None;
		// The root host form is told to be compact while the popup is shown and activated; the
		// finally block turns this off even if showing fails.
		IRibbonHostForm hostForm = GetRootForm() as IRibbonHostForm;
		if (hostForm != null)
			hostForm.SetCompact(true);

		try
		{
			// Interactive popups mark their chain during showing and activation, and the marks
			// they set are cleared afterwards.
			if (IsInteractive/*D28237*/)
				MarkChain();
			Visible = true;
			if (!IsDisposed) // B2180
				ActivatePopup(false);
		}
		finally
		{
			if (IsInteractive/*D28237*/)
				UnmarkChain();
			if (hostForm != null)
				hostForm.SetCompact(false);
		}
	}

	/// <summary>
	/// Closes unless a CancelClosing handler cancels, committing according to RestoreFocusOnClose.
	/// </summary>
	internal void TryClose()
	{
		CancelEventArgs c = new CancelEventArgs();
		RaiseCancelClosing(c);
		if (!c.Cancel)
			CloseDropDown(RestoreFocusOnClose);
	}

	/// <summary>
	/// Closes only this popup and hands focus back. On a selectable C1Ribbon the owner element
	/// takes focus; otherwise focus returns to the owner form when it can take focus and is not a
	/// non-interactive popup, and a non-interactive parent popup is passed to HidePopup to keep its
	/// chain marked while hiding.
	/// </summary>
	internal void CloseDropDown(bool commit)
	{
		RibbonOwner.ShortcutText = true;
		// D26489, D27210
		C1Ribbon rb = RibbonOwner.RibbonItem.RibbonControl as C1Ribbon;
		if (rb != null && rb.Selectable)
		{
			RibbonOwner.Focus();
			HidePopup(null, commit, null);
			RibbonOwner.ShortcutText = false; // D25098
			return; // <<< EXIT <<<
		}

		// D14123
		Form ownerForm = GetOwnerForm();
		DropDownPopupBase parentPopup = ownerForm as DropDownPopupBase;
		DropDownPopupBase focusKeeper = null;
		if (ownerForm != null && ownerForm.CanFocus && (parentPopup == null || parentPopup.IsInteractive)) // 9975
			ownerForm.Focus();
		else if (parentPopup != null && !parentPopup.IsInteractive)
			focusKeeper = parentPopup;
		HidePopup(null, commit, focusKeeper);
		// The parent popup forgets this child and becomes the active popup again.
		if (parentPopup != null)
		{
			parentPopup.childPopup = null;
			parentPopup.ActivatePopup(true);
		}
		RibbonOwner.ShortcutText = false;
	}

	/// <summary>
	/// Decides whether a click or focus change in window hwnd counts as handled, closing part of
	/// the chain when needed. Returns true for key tip labels, ZoomGalleryItemPopup children, this
	/// popup, and any click in another popup or the root form; returns false when hwnd is zero or
	/// belongs to no managed control.
	/// </summary>
	private bool ProcessOutsideInput(IntPtr hwnd)
	{
		bool accepted = false;

		// determines whether to accept mouse message in active control (No option when tracking in C1Scrollbar makes test fail).
		if (hwnd != IntPtr.Zero)
		{
			Form form = null;
			Control control = Control.FromChildHandle(hwnd);
			if (control != null)
			{
				if (control is KeyTipLabel)
					return true;

				form = control.FindForm();
				if (form == null && control.Parent is ZoomGalleryItemPopup) // B2600
					return true;

				if (form == this)
					accepted = true;
				else if (form is DropDownPopupBase || form == GetRootForm())
				{
					// Clicks on the owner's own drop-down control in the top non-popup form leave
					// the chain alone.
					if (form != GetTopNonPopupForm() || control != RibbonOwner.GetDropDownControl()) // B2047
					{
						// B2027 - D15995
						if (((RibbonOwner is XRibbonMenu) || (RibbonOwner is XRibbonGallery) ||
							(RibbonOwner is XRibbonSplitButton) || (RibbonOwner is ComboBoxElement)) // B2278
							&& ((Element)RibbonOwner).HostControl is XView hostView)
						{
							// D18128
							if (RibbonOwner.IsInMenuOrSplit || RibbonOwner.IsInApplicationMenu)
							{
								Element target = RibbonOwner;
								if (RibbonOwner is XRibbonSplitButton)
									target = RibbonOwner.MainButton; // single click except over the drop arrow
								if (hostView.RectangleToScreen(hostView.GetBounds(target)).Contains(Cursor.Position))
								{
									SuppressActivation = true;
									accepted = true;
								}
							}
						}

						if (!accepted)
						{
							// D28237
							if (RibbonOwner is GalleryBase && form is DropDownPopupBase)
							{
								CloseDropDown(false);
							}
							else
							{
								CloseUpTo(form);
							}
						}
					}
					accepted = true;
				}
			}
		}
		return accepted;
	}

	/// <summary>
	/// Hides only this popup, committing according to RestoreFocusOnClose, without moving focus or
	/// closing parents.
	/// </summary>
	internal void ReleaseFocusAndClose()
	{
		RibbonOwner.ShortcutText = true;
		// D20024
		HidePopup(null, RestoreFocusOnClose, null);
		RibbonOwner.ShortcutText = false; // D25098
	}

	/// <summary>
	/// Marshals CloseAll to the popup's own thread when called from another thread.
	/// </summary>
	internal void CloseSelfAndParents()
	{
		if (InvokeRequired)
			Invoke(new CloseDelegate(CloseAll)); // use delegate to workaround CF11537
		else
			CloseAll();
	}

	/// <summary>
	/// Hides this popup and every popup in its owner chain up to the root form, clearing each
	/// parent's childPopup link as it goes.
	/// </summary>
	private void CloseAll()
	{
		DropDownPopupBase current = this;
		while (true)
		{
			DropDownPopupBase parentPopup = current.GetOwnerForm() as DropDownPopupBase;
			current.HidePopup(null, current.RestoreFocusOnClose, null);
			if (parentPopup == null)
				break;
			parentPopup.childPopup = null;
			current = parentPopup;
		}
	}

	/// <summary>
	/// Closes this popup and its owners until reaching a popup that belongs to target's own owner
	/// chain, which stays open and is activated first. Example: root, A, B, C nested,
	/// C.CloseUpTo(A) hides C and B and stops at A; when target is not a popup, the whole chain
	/// closes.
	/// </summary>
	private void CloseUpTo(Form target)
	{
		if (ActiveInstance == this)
			UninstallMessageFilter();

		DropDownPopupBase targetPopup = target as DropDownPopupBase;
		if (target != null && targetPopup != null)
			targetPopup.ActivatePopup(true);

		DropDownPopupBase current = this;
		bool done;
		do
		{
			done = false;
			DropDownPopupBase parentPopup = current.GetOwnerForm() as DropDownPopupBase;

			// D26989
			current.HidePopup(null, current.RestoreFocusOnClose, null);

			current = parentPopup;
			if (current != null)
			{
				current.childPopup = null;
				for (DropDownPopupBase chain = targetPopup; chain != null; chain = chain.GetOwnerForm() as DropDownPopupBase)
					if (current == chain)
					{
						done = true;
						break;
					}
			}
			else
				done = true;
		}
		while (!done);
	}

	/// <summary>
	/// Closes one popup; the IsClosing guard makes re-entrant calls during the close do nothing.
	/// Order matters: the child is hidden first, the filter is removed before hiding, and the owner
	/// is notified before the element is released.
	/// </summary>
	private void HidePopup(Element element, bool commit, DropDownPopupBase focusKeeper)
	{
		if (!IsClosing)  // B1764
		{
			IsClosing = true;

			// D16538
			if (this.childPopup != null)
			{
				this.childPopup.HidePopup(null, this.childPopup.RestoreFocusOnClose, null);
				this.childPopup = null;
			}

			if (ActiveInstance == this)
				UninstallMessageFilter();

			if (focusKeeper == null)
			{
				Form ownerForm = GetOwnerForm();
				DropDownPopupBase parentPopup = ownerForm as DropDownPopupBase;

				// D22949
				if (IsEmbedded)
				{
					// An embedded popup returns focus to the owner form's active MDI child when
					// the owner is an MDI container with a created child handle.
					if (parentPopup == null || parentPopup.IsInteractive)
					{
						if (ownerForm != null && ownerForm.CanFocus && ownerForm.IsMdiContainer && ownerForm.ActiveMdiChild != null && ownerForm.ActiveMdiChild.IsHandleCreated) // we do have an active mdi child
						{
							Win32.SetFocus(ownerForm.ActiveMdiChild.Handle); // we try and refocus the mdi child that had focus
						}
					}
				}

				Visible = false;
			}
			else
			{
				// The focus keeper's chain stays marked while this popup hides.
				focusKeeper.MarkChain();
				Visible = false;
				focusKeeper.UnmarkChain();
			}

			// Commit passes the chosen element, possibly null, to the owner; otherwise the owner
			// is reset.
			if (commit)
			{
				OnCloseWithElement(element);
			}
			else
			{
				OnCloseWithoutElement();
			}

			// When SkipDeferredClose is set, the element is neither released nor queued.
			if (!this.SkipDeferredClose) // D15965
			{
				if (this.deferredReleaseList != null)
					this.deferredReleaseList.Add(this);
				else
					ReleaseElement();
			}

			IsClosing = false;
		}
	}

	internal void ReleaseElement()
	{
		// D10056 - clear elements upon dropping because the ribbon control will most likely not be destroyed (win2k8 bug)
		ContentView.Element = null;
		// ContentView's element is cleared before the owner closes its popup.
		RibbonOwner.ClosePopup();
	}

	internal void CloseWithElement(Element element)
	{
		// Commits when an element was chosen, or otherwise when RestoreFocusOnClose is set.
		CloseFromInput(element, element != null || RestoreFocusOnClose, false);
	}

	/// <summary>
	/// Closes this popup and its owners after user input, stopping at the first modal owner, which
	/// stays open and is activated; with no modal owner the root form is activated and focused. A
	/// modal popup itself stays open unless force is true.
	/// </summary>
	internal void CloseFromInput(Element element, bool commit, bool force)
	{
		// MY: Moved this up so that we show the tooltip
		CancelEventArgs c = new CancelEventArgs();
		RaiseCancelClosing(c);
		if (c.Cancel)
			return;

		// D22949
		if (IsEmbedded)
			IsClosing = false;

		// B2373 - keep a modal drop-down open unless closing is forced
		if (!force && IsModal)
			return;

		// D14949
		Form rootForm = GetRootForm();
		if (rootForm != null && rootForm.CanFocus /*D10380*/)
		{
			MarkChain();
			rootForm.Focus();
			UnmarkChain();
		}

		DropDownPopupBase current = this;
		do
		{
			current.HidePopup(element, commit, null);
			// Only the first popup receives element; each owner after it is hidden with commit
			// taken from the RestoreFocusOnClose of the popup just closed.
			commit = current.RestoreFocusOnClose;
			element = null;
			current = current.GetOwnerForm() as DropDownPopupBase;
			if (current == null)
				break;
			current.childPopup = null;
		}
		while (!current.IsModal);

		if (current == null)
			ActivateRootForm(true);
		else
			current.ActivatePopup(true);
	}

	/// <summary>
	/// An old region is disposed when the size changed or no custom border is used; popups without a custom border stay rectangular.
	/// </summary>
	internal void UpdateRegion()
	{
		// Bounds are refreshed first so Width and Height match the real window before they are
		// compared with the cache.
		UpdateBounds();

		if (Region != null && (!UsesCustomBorder || Width != cachedRegionWidth || Height != cachedRegionHeight))
		{
			Region.Dispose();
			Region = null;
			cachedRegionWidth = -1;
		}

		if (!UsesCustomBorder)
			return;

		int n1 = Width;
		int n2 = Height;
		if (n1 != cachedRegionWidth || n2 != cachedRegionHeight/*D25883*/)
		{
			cachedRegionWidth = n1; cachedRegionHeight = n2; // caching size
			// Only the bottom corners are rounded; the region is rebuilt only when the size
			// differs from the cached one.
			using (GraphicsPath path = DrawUtil.CreatePath(Corners.BottomLeft | Corners.BottomRight, false, new Rectangle(0, 0, n1, n2)))
			{
				Region = new Region(path); // 25835
			}
		}
	}

	/// <summary>
	/// Marks this popup and every popup up its owner chain, recording the ones that were already
	/// marked; callers pair it with UnmarkChain around focus or visibility changes.
	/// </summary>
	private void MarkChain()
	{
		preMarkedPopups = new ArrayList();
		DropDownPopupBase current = this;
		do
		{
			if (current.IsMarkedInChain)
				preMarkedPopups.Add(current);
			else
				current.IsMarkedInChain = true;
			current = current.GetOwnerForm() as DropDownPopupBase;
		}
		while (current != null);
	}

	private void UnmarkChain()
	{
		if (preMarkedPopups != null)
		{
			DropDownPopupBase current = this;
			do
			{
				// Disposed popups are skipped when clearing marks.
				if (!preMarkedPopups.Contains(current) && !current.IsDisposed)
					current.IsMarkedInChain = false;
				current = current.GetOwnerForm() as DropDownPopupBase;
			}
			while (current != null);
			preMarkedPopups = null;
		}
	}

	/// <summary>
	/// Makes this popup the active one: removes any context menu hook, installs the message filter,
	/// brings the window forward and keeps the root caption active. Interactive popups then focus
	/// their content, with the chain marked during the focus change when keepMarks is set and the
	/// popup is not embedded.
	/// </summary>
	private void ActivatePopup(bool keepMarks)
	{
		DetachContextMenu();
		InstallMessageFilter();
		BringToFront();
		if (!IsEmbedded)
			ActivateRootForm(false);
		if (IsInteractive/*D28237*/ && ContentView.CanFocus)
		{
			if (keepMarks && !IsEmbedded) // 22978
				MarkChain();
			ContentView.Focus();
			if (keepMarks && !IsEmbedded)
				UnmarkChain();
		}
	}

	private void ActivateRootForm(bool focus)
	{
		Form rootForm = GetRootForm();
		if (rootForm != null)
		{
			// keep the caption of the root form drawn as active
			if (rootForm != null && rootForm != Form.ActiveForm) // B2378
				Win32.SendMessage(rootForm.Handle, WM_NCACTIVATE, (IntPtr)1, IntPtr.Zero);

			if (focus && rootForm.CanFocus)
			{
				MarkChain();
				rootForm.Focus();
				UnmarkChain();
			}

			// Forms using AllowTransparency are invalidated to refresh their drawing.
			if (rootForm != null && rootForm.AllowTransparency)
				rootForm.Invalidate();
		}
	}

	/// <summary>
	/// Walks owner forms past every popup; returns the first non-popup form, or null when a host
	/// control is missing.
	/// </summary>
	internal Form GetRootForm()
	{
		Form form = GetOwnerForm();
		DropDownPopupBase popup = form as DropDownPopupBase;
		while (popup != null)
		{
			form = popup.GetOwnerForm();
			popup = form as DropDownPopupBase;
		}
		return form;
	}

	/// <summary>
	/// Starting with this popup, skips non-interactive popups through their owners; returns the
	/// first form that is not a popup or is an interactive popup, including this one, or null.
	/// </summary>
	internal Form GetTopNonPopupForm()
	{
		Form m = this;
		do
		{
			DropDownPopupBase c = m as DropDownPopupBase; // look for last (deepest) dropdown
			if (c == null || c.IsInteractive) // find active [mdi] parent
				return m;
			m = c.GetOwnerForm();
		}
		while (m != null);
		return null;
	}

	/// <summary>
	/// The form containing the host control, or null when there is no host control.
	/// </summary>
	internal Form GetOwnerForm()
	{
		Control c = GetHostControl();
		if (c == null) // 31
			return null;
		return c.FindForm();
	}

	private void InstallMessageFilter()
	{
		// The filter is added after any already registered; activeInstance is per thread.
		Application.AddMessageFilter(this); // always add last
		activeInstance = this;
	}

	private void UninstallMessageFilter()
	{
		Application.RemoveMessageFilter(this);
		activeInstance = null;
	}

	/// <summary>
	/// Watches messages for the whole application thread while this popup is active and always
	/// returns false, so every message is still dispatched normally.
	/// </summary>
	public bool PreFilterMessage(ref Message m)
	{
		if (!IsDisposed)
		{
			bool handled = false;

			// B2924 - making sure qat button highlight is always removed
			if (m.Msg == WM_LBUTTONDOWN)
			{
				IRibbonFormHost rb = RibbonOwner.RibbonItem.RibbonControl as IRibbonFormHost;
				if (rb != null)
					rb.KeyboardHook.vux(); // 1093
			}

			// On paint, if focus has moved outside the top non-popup form, the focused window is
			// treated like an outside click.
			if (m.Msg == WM_PAINT)
			{
				Form topForm = GetTopNonPopupForm();
				IntPtr focused = Win32.GetFocus();
				if (topForm != null && !Win32.IsChild(topForm.Handle, focused))
					ProcessOutsideInput(focused);
			}
			else if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK ||
				m.Msg == WM_RBUTTONDOWN || m.Msg == WM_NCLBUTTONDOWN ||
				m.Msg == WM_NCLBUTTONDBLCLK)
			{
				Control c = Control.FromChildHandle(m.HWnd); // changed from FromHandle

				// In a gallery popup, clicking a context menu hooks its Closed event once and
				// keeps the popup open.
				if (this is GalleryDropDownPopup) // B1693: context menu
				{
					ContextMenuStrip cms = c as ContextMenuStrip;
					if (cms != null)
					{
						if (this.contextMenu == null)
						{
							this.contextMenu = cms;
							this.contextMenu.Closed += new ToolStripDropDownClosedEventHandler(OnContextMenuClosed);
						}
						return false; // don't close dropdown when showing context menu
					}
				}

				handled = ProcessOutsideInput(m.HWnd);
				if (!handled)
				{
					// B1863 - avoid closing when clicking on an owned form (i.e. toolbar (B1854))
					int exStyle = Win32.GetWindowLong(Win32.GetAncestor(m.HWnd, GA_ROOT), GWL_EXSTYLE);
					if ((exStyle & WS_EX_TOPMOST) != WS_EX_TOPMOST ||
						(exStyle & WS_EX_TOOLWINDOW) != WS_EX_TOOLWINDOW) /*D9640*/
					{
						CloseAll();
						handled = true;
					}
				}
			}

			// A DialogResult set by the content forces a close, committing for OK or Yes.
			if (!handled && DialogResult != DialogResult.None/*D10361*/)
			{
				CloseFromInput(null, DialogResult == DialogResult.OK || DialogResult == DialogResult.Yes, true);
			}
		}
		return false;
	}

	/// <summary>
	/// After the context menu closes, the chain closes if focus is no longer inside the top
	/// non-popup form.
	/// </summary>
	private void OnContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
	{
		DetachContextMenu();
		IntPtr focused = Win32.GetFocus();
		Form topForm = GetTopNonPopupForm();
		if (topForm != null && !Win32.IsChild(topForm.Handle, focused))
			CloseAll();
	}

	private void DetachContextMenu()
	{
		if (this.contextMenu != null)
		{
			this.contextMenu.Closed -= new ToolStripDropDownClosedEventHandler(OnContextMenuClosed);
			this.contextMenu = null;
		}
	}

	/// <summary>
	/// Implements mnemonic search.
	/// </summary>
	/// <param name="charCode">A mnemonic character.</param>
	/// <returns>A <see cref="Boolean"/> that indicates whether a mnemonic was handled.</returns>
	protected override bool ProcessMnemonic(char charCode)
	{
		// Mnemonics apply only while Alt is held.
		if ((Control.ModifierKeys & Keys.Alt) != 0)
		{
			IMnemonicElement e = this.FindMnemonicElement(ContentView.Element, charCode);
			if (e != null)
				return e.HandleMnemonic();
		}
		return false;
	}

	/// <summary>
	/// Cycles through visible matches for repeated presses of the same character; when the current
	/// search runs out it restarts once from the first match, and returns null if nothing visible
	/// matches.
	/// </summary>
	IMnemonicElement FindMnemonicElement(Element root, char mnemonic)
	{
		if (this.lastMnemonic != mnemonic || this.mnemonicEnumerator == null)
		{
			this.lastMnemonic = mnemonic;
			this.mnemonicEnumerator = this.EnumerateMnemonicElements(root, mnemonic).GetEnumerator();
		}
		while (this.mnemonicEnumerator.MoveNext())
		{
			if (((Element)this.mnemonicEnumerator.Current).IsVisible)
			{
				return this.mnemonicEnumerator.Current;
			}
		}
		this.mnemonicEnumerator = this.EnumerateMnemonicElements(root, mnemonic).GetEnumerator();
		while (this.mnemonicEnumerator.MoveNext())
		{
			if (((Element)this.mnemonicEnumerator.Current).IsVisible)
			{
				return this.mnemonicEnumerator.Current;
			}
		}
		return null;
	}

	/// <summary>
	/// Depth-first search for ContentElement text whose mnemonic is mnemonicChar, yielding the
	/// nearest IMnemonicElement found by GetParentOfType. Children are searched even when the
	/// element itself is hidden or disabled, and one IMnemonicElement can be yielded more than
	/// once.
	/// </summary>
	IEnumerable<IMnemonicElement> EnumerateMnemonicElements(Element element, char mnemonicChar)
	{
		if (element.IsVisible && element.IsEnabled)
		{
			ContentElement c = element as ContentElement;
			if (c != null && c.RenderStyle.HotkeyPrefix != HotkeyPrefix.None) // only ContentElement supports HotkeyPrefix, see D28536
			{
				string text = c.GetValue() as string;
				if (text != null && Control.IsMnemonic(mnemonicChar, text))
				{
					IMnemonicElement imnem = c.GetParentOfType(typeof(IMnemonicElement)) as IMnemonicElement;
					if (imnem != null)
						yield return imnem;
				}
			}
		}
		if (element.HasChildren)
		{
			IEnumerator enmChild = element.Children.GetEnumerator();
			while (enmChild.MoveNext())
			{
				Element child = (Element)enmChild.Current;
				var enmMnem = this.EnumerateMnemonicElements(child, mnemonicChar).GetEnumerator();
				while (enmMnem.MoveNext())
				{
					yield return enmMnem.Current;
				}
			}

			// The child enumerator is disposed when it implements IDisposable.
			var enm = enmChild as IDisposable;
			if (enm != null) enm.Dispose();
		}

		yield break;
	}

	/// <summary>
	/// UI Automation data comes from the owner element for the name and parent, and from the form
	/// for visibility, bounds, events and focus.
	/// </summary>
	string ISupportUia.UiaName
	{
		get { return ((Element)RibbonOwner).UiaName; }
	}

	bool ISupportUia.IsOffscreen
	{
		get { return false; }
	}

	bool ISupportUia.Visible
	{
		get { return Visible; }
	}

	bool ISupportUia.Enabled
	{
		get { return Enabled; }
	}

	ISupportUia ISupportUia.Parent
	{
		get { return RibbonOwner; }
	}

	Point ISupportUia.Location
	{
		get { return Location; }
	}

	Size ISupportUia.Size
	{
		get { return Size; }
	}

	event EventHandler ISupportUia.VisibleChanged
	{
		add { VisibleChanged += value; }
		remove { VisibleChanged -= value; }
	}

	event EventHandler ISupportUia.EnabledChanged
	{
		add { EnabledChanged += value; }
		remove { EnabledChanged -= value; }
	}

	event EventHandler<BoundsChangedEventArgs> ISupportUia.BoundsChanged
	{
		add { LayoutBoundsChanged += value; }
		remove { LayoutBoundsChanged -= value; }
	}

	event EventHandler ISupportUia.GotFocus
	{
		add { GotFocus += value; }
		remove { GotFocus -= value; }
	}

	event EventHandler ISupportUia.LostFocus
	{
		add { LostFocus += value; }
		remove { LostFocus -= value; }
	}

	void ISupportUia.SetFocus()
	{
		Focus();
	}

	/// <summary>
	/// Content view for the popup; Owner is set by the popup constructor.
	/// </summary>
	internal class CalendarView : XView
	{
		protected override void Dispose(bool disposing)
		{
			XRibbonElement.ReleaseThreadEntry(this);
			base.Dispose(disposing);
		}

		internal DropDownPopupBase Owner
		{
			get { return owner; }
			set { owner = value; }
		}
		private DropDownPopupBase owner;

		/// <summary>
		/// True when the window under the mouse is this view or one of its descendants: the loop
		/// climbs from that window through its parents until it reaches this view or runs out.
		/// </summary>
		protected override bool IsMouseInsideXView()
		{
			IntPtr hwnd = Win32.WindowFromPoint(new Win32.POINT(Control.MousePosition));
			for (IntPtr self = Handle; hwnd != IntPtr.Zero && hwnd != self; hwnd = Win32.GetParent(hwnd))
			{
				;
			}
			return hwnd != IntPtr.Zero;
		}

		/// <summary>
		/// Offers the wheel to the hit element, then each enabled ancestor; the first one that
		/// handles it marks the event handled and stops it from bubbling.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			for (Element el = base.HitTest(e.Location); null != el; el = el.Parent)
			{
				if (el.Enabled)
				{
					// handle by element and avoid bubbling
					if (el.OnMouseWheel(e))
					{
						HandledMouseEventArgs hme = e as HandledMouseEventArgs;
						if (hme != null)
							hme.Handled = true;
						return;
					}
				}
			}
			base.OnMouseWheel(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!IsDisposed) // B1381
				base.OnMouseUp(e);
		}

		/// <summary>
		/// Painting runs while holding the RibbonUtil.a lock, like ApplyRibbonStyle and
		/// UpdatePosition.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			RibbonUtil.m_a(16);
			lock (RibbonUtil.a)
			{
				RibbonUtil.m_b(16);
				base.OnPaint(e);
			}
			RibbonUtil.m_c(16);
		}
	}

	/// <summary>
	/// An event handler.
	/// </summary>
	internal delegate void CloseDelegate();
}
