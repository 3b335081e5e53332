/*
 * Slides a docking tab's page out of a zero-sized panel next to its dock edge, and asks the
 * docking tab to close it when the mouse leaves, the parent resizes or the tab is hidden. The show
 * and hide methods keep the isShowing flag and a 500 ms poll timer in step, and the timer's tick
 * calls HideTab, which clears the docking tab's selection. Hit testing in WndProc records which
 * edge is the splitter band, and a mouse press there starts a drag. BeginSuspend and EndSuspend
 * calls must pair up, so the panel shrinks back to zero only when no caller still holds it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.Win;
using C1.Win.Command;
using System.Collections;

internal class AutoHidePanel : Panel, DockingTabHost
{
	/// <summary>
	/// Nesting depth of BeginSuspend calls; the size is reset only when this is zero.
	/// </summary>
	private int suspendCount;
	private C1DockingTab dockingTab;		
	private Timer timer;
	private bool isShowing = false;
	/// <summary>
	/// Set by hit testing to the splitter edge under the pointer, or None when the pointer is off
	/// the band.
	/// </summary>
	private AnchorStyles resizeEdge = AnchorStyles.None;
	/// <summary>
	/// Maps each label hidden for an animation to the visibility it had before.
	/// </summary>
	private Hashtable hiddenLabels = new Hashtable();
	/// <summary>
	/// Previous parent, kept so its SizeChanged handler can be detached when the parent changes.
	/// </summary>
	private Control oldParent;

	private void OnDockingTabVisibleChanged(object sender, EventArgs args)
	{
		// Hiding the docking tab closes this panel with force, so CanHideActivePage is not
		// consulted.
		if (!dockingTab.Visible)
			HideTab(true);
	}

	public AutoHidePanel(C1DockingTab dockingTab)
	{
		SetStyle(ControlStyles.Selectable, false);
		this.TabStop = false;

		this.dockingTab = dockingTab;
		this.Size = new Size(0, 0);

		timer = new Timer();
		timer.Interval = 500;
		timer.Tick += new EventHandler(OnTimerTick);

		this.dockingTab.VisibleChanged += new EventHandler(OnDockingTabVisibleChanged);
	}

	public C1CommandDock ParentDock
	{
		get
		{
			return dockingTab.Parent as C1CommandDock;
		}
	}

	bool DockingTabHost.p_ap
	{
		get
		{
			return true;
		}
	}

	C1DockingTab DockingTabHost.DockingTab => dockingTab;

	C1CommandDock DockingTabHost.p_aq
	{
		get 
		{
			return ParentDock;
		}
	}

	/// <summary>
	/// The page is expected as the first child; with no children this returns null.
	/// </summary>
	internal C1DockingTabPage GetPage()
	{
		if (this.Controls.Count == 0)
			return null;
		return this.Controls[0] as C1DockingTabPage;
	}

	public void PlaceAt(Point location, Size size)
	{
		this.Visible = true;
		// IsShowing reads true only while SetWindowPos runs and false again afterwards.
		isShowing = true;
		Win32.SetWindowPos(this.Handle, IntPtr.Zero, location.X, location.Y, size.Width, size.Height, 128);
		isShowing = false;
	}

	public override Rectangle DisplayRectangle
	{
		get
		{
			// Example: a 200x300 base with SplitterWidth 4 docked Left gives (2,2,192,296); docked
			// Right it gives (6,2,192,296), because the splitter band sits on the edge facing away
			// from the dock.
			Rectangle r = base.DisplayRectangle;
			int splitterWidth = dockingTab.SplitterWidth;
			const int border = 2;
			r.Width -= border;
			r.Height -= border;

			switch (ParentDock.Dock)
			{
				case DockStyle.Left:
					r.Y += border; 
					r.Width -= splitterWidth + border;
					r.X += border; 
					r.Height -= border;
					break;
				case DockStyle.Right: 
					r.Y += border; 
					r.X += splitterWidth + border;
					r.Width -= splitterWidth + border;
					r.Height -= border;
					break;
				case DockStyle.Top:
				case DockStyle.Fill:
					r.X += border;
					r.Y += border;
					r.Width -= border;
					r.Height -= splitterWidth + border;
					break;
				case DockStyle.Bottom:
					r.Y += splitterWidth + border;
					r.X += border;
					r.Width -= border;		
					r.Height -= splitterWidth + border;
					break;
			}
			return r;
		}
	}

	public bool IsShowing
	{
		get
		{
			return isShowing;
		}
	}

	public void ShowAnimated()
	{
		uint flags = 0x60000;
		switch (ParentDock.Dock)
		{
			case DockStyle.Right: 
				flags |= Win32.AW_HOR_NEGATIVE; 
				break;
			case DockStyle.Bottom:
				flags |= Win32.AW_VER_NEGATIVE; 
				break;
			case DockStyle.Left: 
				flags |= Win32.AW_HOR_POSITIVE; 
				break;
			case DockStyle.Top: 
			case DockStyle.Fill:
				flags |= Win32.AW_VER_POSITIVE; 
				break;
		}

		// Visible labels are hidden for the length of the animation and put back afterwards.
		hiddenLabels.Clear();
		HideLabels(this);
		Win32.AnimateWindow(Handle, 200, flags);
		RestoreLabels();

		isShowing = true;
		Visible = true;
		Invalidate(true);
		timer.Start();
	}

	public void HideAnimated()
	{
		// Stops early once the panel is being disposed or has been detached from its dock.
		if (Disposing ||Parent == null || ParentDock == null)
			return;

		timer.Stop();
		uint flags = 0x50000;
		switch (ParentDock.Dock)
		{
			case DockStyle.Right: 
				flags |= Win32.AW_HOR_POSITIVE; 
				break;
			case DockStyle.Bottom:
				flags |= Win32.AW_VER_POSITIVE; 
				break;
			case DockStyle.Left: 
				flags |= Win32.AW_HOR_NEGATIVE; 
				break;
			case DockStyle.Top: 
			case DockStyle.Fill:
				flags |= Win32.AW_VER_NEGATIVE; 
				break;
		}

		hiddenLabels.Clear();
		HideLabels(this);
		// When both AnimationHelper checks pass, a 100 ms slide is used and the parent is
		// repainted; otherwise the slide takes 200 ms.
		if (AnimationHelper.p_a && AnimationHelper.m_a()) 
		{

            Win32.AnimateWindow(Handle, 100, flags);
			Parent.Refresh();
		}
		else
			Win32.AnimateWindow(Handle, 200, flags);

		RestoreLabels();
		
		isShowing = false;
		Visible = false;
	}
	
	public void ShowImmediately()
	{
		Visible = true;
		isShowing = true;
		timer.Start();
	}

	public void HideImmediately()
	{
		Visible = false;
		isShowing = false;
	}
	
	public void ResetSizeIfIdle()
	{
		if (suspendCount == 0)
			Size = Size.Empty;
	}

	public void BeginSuspend()
	{
		suspendCount++;
	}

	public void EndSuspend()
	{
		// Example: two Begins and two Ends reset the size on the second End; an extra End drops
		// the count to -1, which is clamped to 0 without a reset.
		if (--suspendCount == 0)
		{
			this.ResetSizeIfIdle();
			return;
		}
		if (suspendCount < 0)
			suspendCount = 0;
	}

	protected override bool ProcessCmdKey(ref Message m, Keys k)
	{
		// Exact equality, so Ctrl+Tab steps forward, Ctrl+Shift+Tab steps back, and any other
		// modifier mix falls through to the base.
		bool forward = (int)k == (int)Keys.Control + (int)Keys.Tab;
		bool backward = (int)k == (int)Keys.Control + (int)Keys.Shift + (int)Keys.Tab;
		if (forward || backward)
		{
			dockingTab.SelectNextTab(forward);
			return true;
		}

		return base.ProcessCmdKey(ref m, k);
	}

	private void OnTimerTick(object sender, EventArgs args)
	{
		// While focus is inside the panel, polling stops; OnLeave starts it again.
		if (Disposing || ContainsFocus || IsDisposed)
		{
			timer.Stop();
			return;
		}

		// Skipped while a splitter drag is flagged and the left button is still down.
		if (C1DockingTab.TimerFlag && MouseButtons == MouseButtons.Left)
			return;

		Point mousePosition = MousePosition;

		if (IsRibbonFocused())
			return;

		// Closes only when the pointer is outside both the panel and the active slide button, so
		// moving between the two keeps it open.
		if (!this.ClientRectangle.Contains(this.PointToClient(mousePosition)) && 
			!dockingTab.ActiveSlideButtonBounds.Contains(dockingTab.PointToClient(mousePosition)))
			HideTab(false);
	}

	protected override void OnPaint(PaintEventArgs p)
	{
		base.OnPaint(p);

		Rectangle r = ClientRectangle;
		if (r.IsEmpty)
			return;

		dockingTab.Renderer.DrawTabFrame(dockingTab, p.Graphics, r, ParentDock.Dock);
	}

	protected override void WndProc(ref Message m)
	{
		// With the docking tab released or detached, no message reaches the base handler.
		if (dockingTab == null || dockingTab.Parent == null)
			return;

		if (m.Msg == 0x84)
		{
			base.WndProc (ref m);
			// LParam holds the screen point as signed 16-bit X (low word) and Y (high word),
			// converted here to client coordinates.
			Point pt = this.PointToClient(new Point(unchecked((short)((long)m.LParam & 0xFFFF)), unchecked((short)(((long)m.LParam >> 16) & 0xFFFF))));
			Rectangle r = this.ClientRectangle;
			int w = dockingTab.SplitterWidth;

			resizeEdge = AnchorStyles.None;
			switch (ParentDock.Dock)
			{
				case DockStyle.Left:
					// Example: docked Left with a client width of 200 and w of 4, X from 196 to
					// 200 marks the right edge as the splitter.
					if (pt.X < r.Right - w || pt.X > r.Right)
						break;
					resizeEdge = AnchorStyles.Right;
                    return;
				case DockStyle.Top:
				case DockStyle.Fill:
					if (pt.Y < r.Bottom - w || pt.Y > r.Bottom)
						break;
					resizeEdge = AnchorStyles.Bottom;
                    return;
				case DockStyle.Right:
					if (pt.X < r.Left || pt.X > r.Left + w)
						break;
					resizeEdge = AnchorStyles.Left;
                    return;
				case DockStyle.Bottom:
					if (pt.Y < r.Top || pt.Y > r.Top + w)
						break;
					resizeEdge = AnchorStyles.Top;
                    return;
			}
			return;
		}
		base.WndProc (ref m);
	}

	protected override void OnResize(EventArgs e)
	{
		base.OnResize (e);
		if (Controls.Count > 0)
		{
			PerformLayout();
			Controls[0].Invalidate();
		}
	}

	protected override void Dispose(bool disposing)
	{
		// Handlers are detached before the base dispose so no tick or resize reaches a disposed
		// panel.
		if (timer != null)
			timer.Tick -= new EventHandler(OnTimerTick);

		if (Parent != null)
			Parent.SizeChanged -= new EventHandler(OnParentSizeChanged);

		base.Dispose( disposing );

		if (timer != null)
			timer.Stop();
		if (disposing)
		{
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}

			if (dockingTab != null)
			{
				// Clearing dockingTab makes WndProc and HideTab return early from here on.
				dockingTab.VisibleChanged -= new EventHandler(OnDockingTabVisibleChanged);
				dockingTab = null;
			}
		}
	}

	protected override void OnLeave(EventArgs e)
	{
		timer.Start();
		base.OnLeave(e);
	}

	protected override void OnParentChanged(EventArgs e)
	{
		base.OnParentChanged (e);

		// The SizeChanged subscription moves with the parent, so only the current parent's resizes
		// close the panel.
		if (oldParent != null)
			oldParent.SizeChanged -= new EventHandler(OnParentSizeChanged);
		if (Parent != null)
			Parent.SizeChanged += new EventHandler(OnParentSizeChanged);

		oldParent = Parent;
	}

	internal void HideTab(bool force)
	{
		if (this.Disposing || dockingTab == null)
			return;
		// Without force, the docking tab can veto closing its active page.
		if (!force && !dockingTab.CanHideActivePage())
			return;
		
		if (timer != null)
			timer.Stop();
		// Selection is cleared only while the panel is showing.
		if (!Disposing && isShowing)
			dockingTab.ClearSelection(true, force);
	}

	private void OnParentSizeChanged(object sender, EventArgs args)
	{

		HideTab(true);
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		base.OnMouseDown (e);
		if (resizeEdge != AnchorStyles.None)
			BeginSplitterDrag();
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);
		switch (resizeEdge)
		{
			case AnchorStyles.Top:
			case AnchorStyles.Bottom:
				Cursor.Current = Cursors.HSplit;
				break;
			case AnchorStyles.Left:
			case AnchorStyles.Right:
				Cursor.Current = Cursors.VSplit;
				break;
			default:
				Cursor.Current = this.Cursor;
				break;
		}
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		if (ContainsFocus)
			timer.Start();
		Cursor.Current = Cursors.Default;
		base.OnMouseLeave (e);
	}

	private void BeginSplitterDrag()
	{
		C1DockingTab.TimerFlag = true;
		C1DockingTab.SplitterHelper.BeginDrag(this, dockingTab.SplitterWidth, resizeEdge, true);
	}

	private void HideLabels(Control parent)
	{
		// Pages whose tab is not visible are left as they are.
		if (parent is C1DockingTabPage && !((C1DockingTabPage)parent).TabVisible)
			return;

		for (int i = 0; i < parent.Controls.Count; i++)
		{
			Control child = parent.Controls[i];
			// Only visible labels are recorded, so each restores to visible; a label's own
			// children are not searched.
			if (child is Label && child.Visible)
			{
				hiddenLabels.Add(child, child.Visible);
				child.Visible = false;
			}
			else
			{
				if (child.Controls.Count > 0)
					HideLabels(child);
			}
		}
	}

	private void RestoreLabels()
	{
		foreach (DictionaryEntry de in hiddenLabels)
			((Control)de.Key).Visible = (bool)de.Value;
	}

	private bool IsRibbonFocused()
	{
		Control container = this;
		// Climbs to the nearest ancestor that implements IContainerControl; with none, the ribbon
		// is treated as unfocused.
		do
		{
			container = container.Parent;
		} while (container != null && !(container is IContainerControl));

		if (container == null)
			return false;

		Control containerControl = (Control)(IContainerControl)container;
		bool hasRibbon = false, otherFocused = false;
		foreach (Control child in containerControl.Controls)
		{
			// Ribbons are found by type name, and only direct children of that container are
			// checked.
			if (child.GetType().Name.Contains("C1Ribbon"))
			{
				if (child.ContainsFocus)
					return true;
				hasRibbon = true;
			}
			else if (child.ContainsFocus)
				otherFocused = true;
		}

		// A ribbon present with no other direct child focused also counts as focused, which keeps
		// the panel open.
		if (hasRibbon && !otherFocused)
			return true;

		return false;
	}
}
