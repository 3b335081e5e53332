/*
 * Arranges the controls of a docking host into groups, which form rows or columns of docked,
 * auto-hide and other items. Each Layout call first re-fits the groups after a resize. It then
 * picks a control to place, either the host's new child or one chosen from snapshots, and runs
 * PerformLayoutPass. That pass collects a DockItem per layoutable control, builds and sorts the
 * groups, moves them end to end, lays each one out and, when AutoSize is on, may resize the host.
 * The helpers share _items and _groups, which are rebuilt on every pass, and a
 * LayoutSnapshotTracker records the resulting arrangement so a control that reappears can be put
 * back where it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Drawing;
using C1.Win.Command;

internal class DockLayoutEngine : LayoutEngine
{
	#region Fields

	private readonly DockingHost			_host;
	private readonly LayoutSnapshotTracker	_snapshots;
	/// <summary>
	/// Set by InitLayout when a child other than a docking tab had only its size specified. It is
	/// treated like a host resize until the end of the next Layout call.
	/// </summary>
	private bool							_sizeOnlyResize;
	/// <summary>
	/// Groups of items, sorted into dock order and rebuilt by BuildGroups; elements are cast to
	/// DockGroup when read by index.
	/// </summary>
	private readonly C1Stack				_groups = new C1Stack();
	/// <summary>
	/// One DockItem per layoutable control, rebuilt and sorted by CollectItems.
	/// </summary>
	private readonly List<DockItem>			_items = new List<DockItem>();

	#endregion Fields

	#region Ctor

	public DockLayoutEngine(DockingHost host)
	{
		_host = host;
		_snapshots = new LayoutSnapshotTracker(host);
	}

	#endregion Ctor

	#region Properties

	/// <summary>
	/// Top, Bottom and Fill lay groups out as horizontal rows, and Left and Right as vertical
	/// columns. Any other dock style decides by the preferred size: 300x100 is horizontal, 100x300
	/// is vertical, and a square counts as horizontal.
	/// </summary>
	internal bool IsHorizontalLayout
	{
		get
		{
			if (Dock == DockStyle.Top || Dock == DockStyle.Bottom || Dock == DockStyle.Fill)
				return true;
			if (Dock == DockStyle.Left || Dock == DockStyle.Right)
				return false;
			return LayoutWidth >= LayoutHeight;
		}
	}

	private bool		AutoSize { get { return _host.AutoSize; } }
	private Rectangle	DisplayBounds { get { return _host.DisplayBounds; } }
	private Size		PreferredLayoutSize { get { return _host.PreferredLayoutSize; } set { _host.PreferredLayoutSize = value; } }
	private Control.ControlCollection Controls { get { return _host.LayoutControls; } }
	private bool		DesignMode { get { return _host.DesignMode; } }
	private DockStyle	Dock { get { return _host.Dock; } set { _host.Dock = value; } }
	private DockingStyle DockMode { get { return _host.DockingMode; } }
	private int			LayoutHeight { get { return PreferredLayoutSize.Height; } }
	private bool		IsResizing { get { return _host.IsResizing; } }
	/// <summary>
	/// In this mode CollectItems ignores the pending control and, at run time, places toolbars at
	/// their docked location.
	/// </summary>
	private bool		IsResizeLayout { get { return IsResizing || _sizeOnlyResize; } }
	private Size		ContentSize { get { return _host.ContentSize; } set { _host.ContentSize = value; } }
	private int			LayoutWidth { get { return PreferredLayoutSize.Width; } }

	#endregion Properties

	#region Public Methods

	public override void InitLayout(object child, BoundsSpecified specified)
	{
		_sizeOnlyResize = (specified & BoundsSpecified.Size) != 0
			&& (specified & BoundsSpecified.Location) == 0
			&& !(child is C1DockingTab);
		base.InitLayout(child, specified);
	}

	public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
	{
		// Groups are re-fitted only when the display area has a positive width and height.
		if (IsResizeLayout)
		{
			if (DisplayBounds.Height > 0 && DisplayBounds.Width > 0)
				ApplyDockGroups();
		}

		// Without a new child from the host, and outside resize layouts, the tracker may pick a
		// visible control that is missing from the last snapshot and move it to a stored location;
		// that location is then used to place it.
		Control pending = _host.NewChild;
		Point location = _host.NewPt;
		if (pending == null && !IsResizeLayout)
		{
			pending = FindControlToRelocate();
			location = pending == null ? Point.Empty : pending.Location;
		}

		bool result = PerformLayoutPass(pending, location);
		// The new child is used up once it is placed, so the next pass does not place it again.
		_host.NewChild = null;
		_host.DockedLength = GetDockedLength();
		base.Layout(container, layoutEventArgs);
		// Cleared last, so the size-only flag covers this whole pass.
		_sizeOnlyResize = false;
		return result;
	}

	/// <summary>
	/// Takes the last item of every non-docked group, skipping an item that holds the given
	/// control, and keeps the last one found. The result lies right of that item in horizontal
	/// layouts and below it in vertical ones, or is (0,0) when there is none. For example, last
	/// bounds of (10,0,50,20) in a horizontal layout give (60,0).
	/// </summary>
	public Point GetNewControlLocation(Control control)
	{
		Rectangle last = Rectangle.Empty;
		foreach (DockGroup group in _groups)
		{
			if (group.Kind != DockGroupKind.Docked && group.Items.Count > 0)
			{
				DockItem item = group.Items[group.Items.Count - 1];
				if (item.Control != control)
					last = item.Bounds;
			}
		}

		if (last.IsEmpty)
			return new Point(0, 0);

		if (IsHorizontalLayout)
			return new Point(last.Right, last.Top);
		return new Point(last.Left, last.Bottom);
	}

	/// <summary>
	/// Searches the groups in order for the first gap that fits the size. A gap can lie before the
	/// first item, just after an item when the candidate does not overlap the next item, or after
	/// the last item if it still fits within the preferred size. When nothing fits, the result is
	/// Rectangle.Empty, unless AutoSize is on and groups exist, in which case the slot starts a new
	/// row or column after the last group.
	/// </summary>
	public Rectangle FindFreeSlot(Size size)
	{
		Point? slot = null;
		Size available = PreferredLayoutSize;

		if (IsHorizontalLayout)
		{
			foreach (DockGroup group in _groups)
			{
				if (group.Items[0].Bounds.Left >= size.Width)
				{
					slot = new Point(0, group.Start);
					break;
				}

				for (int index = 0; index < group.Items.Count - 1; index++)
				{
					Rectangle current = group.Items[index].Bounds;
					Rectangle candidate = new Rectangle(current.Right, current.Top, size.Width, size.Height);
					if (!group.Items[index + 1].Bounds.IntersectsWith(candidate))
					{
						slot = candidate.Location;
						break;
					}
				}

				if (slot.HasValue)
					break;

				int rowEnd = group.Items[group.Items.Count - 1].Bounds.Right;
				// Example: with an available width of 400, a requested width of 100 and a row
				// ending at 250, the check 250 <= 300 passes and the slot is (250, group.Start).
				if (rowEnd <= available.Width - size.Width)
				{
					slot = new Point(rowEnd, group.Start);
					break;
				}
			}
		}
		else
		{
			foreach (DockGroup group in _groups)
			{
				if (group.Items[0].Bounds.Top >= size.Height)
				{
					slot = new Point(group.Start, 0);
					break;
				}

				for (int index = 0; index < group.Items.Count - 1; index++)
				{
					Rectangle current = group.Items[index].Bounds;
					Rectangle candidate = new Rectangle(current.Left, current.Bottom, size.Width, size.Height);
					if (!group.Items[index + 1].Bounds.IntersectsWith(candidate))
					{
						slot = candidate.Location;
						break;
					}
				}

				if (slot.HasValue)
					break;

				int columnEnd = group.Items[group.Items.Count - 1].Bounds.Bottom;
				if (columnEnd <= available.Height - size.Height)
				{
					slot = new Point(group.Start, columnEnd);
					break;
				}
			}
		}

		if (!slot.HasValue && AutoSize && _groups.Count > 0)
			slot = IsHorizontalLayout ? new Point(0, ((DockGroup)_groups[_groups.Count - 1]).End) : new Point(((DockGroup)_groups[_groups.Count - 1]).End, 0);

		if (slot.HasValue)
			return new Rectangle(slot.Value, size);
		return Rectangle.Empty;
	}

	/// <summary>
	/// Re-fits the groups to the current display bounds. Nothing happens while the host form or its
	/// MDI parent is minimized.
	/// </summary>
	internal void ApplyDockGroups()
	{
		Form form = _host.GetHostForm();

		if (form != null && form.WindowState == FormWindowState.Minimized)
			return;

		if (form != null && form.MdiParent != null && form.MdiParent.WindowState == FormWindowState.Minimized)
			return;

		if (_groups.Count > 0)
		{
			// Takes the first group, or the last one when docked Top, Left or Fill, and continues
			// only if that group is of the docked kind.
			DockGroup tabGroup = _groups[0] as DockGroup;
			if (_host.Dock == DockStyle.Top || _host.Dock == DockStyle.Left || _host.Dock == DockStyle.Fill)
				tabGroup = _groups[_groups.Count - 1] as DockGroup;

			if (tabGroup != null && tabGroup.Kind == DockGroupKind.Docked)
			{
				// AutoSize is switched off during the rebuild and restored before ForceLayout is
				// called.
				bool oldAutoSize = _host.AutoSize;
				_host.AutoSize = false;

				// Docking tabs that are not auto-hiding and are held by no group are added to the
				// docked group. When any exist, the existing items take their controls' current
				// bounds and are unfixed so that all of them can be redistributed.
				List<Control> collapsed = new List<Control>();
				foreach (Control control in _host.LayoutControls)
				{
					C1DockingTab tab = control as C1DockingTab;
					if (tab != null && !tab.AutoHiding)
						collapsed.Add(tab);
				}

				//remove held tabs
				foreach (DockGroup group in _groups)
				{
					foreach (DockItem item in group.Items)
					{
						if (collapsed.Contains(item.Control))
							collapsed.Remove(item.Control);
					}
				}

				if (collapsed.Count > 0)
				{
					foreach (DockItem item in tabGroup.Items)
					{
						item.Bounds = item.Control.Bounds;
						item.IsFixed = false;
					}
				}

				foreach (Control control in collapsed)
				{
					DockItem item = new DockItem(control, control.Bounds, false);
					tabGroup.Items.Add(item);
				}

				// The extent is reset from the preferred size, and the end is then moved to the
				// far display edge. For Left, Top and Fill that is the right or bottom edge. For
				// Right and Bottom it is that edge minus the span of groups from index 1 onward,
				// so a display bottom of 500 with a 120 span gives 380.
				tabGroup.SetExtentFromSize(PreferredLayoutSize);
				int dockLength = tabGroup.Start;
				switch (_host.Dock)
				{
					case DockStyle.Left:
						dockLength = DisplayBounds.Right;
						break;
					case DockStyle.Top:
					case DockStyle.Fill:
						dockLength = DisplayBounds.Bottom;
						break;
					case DockStyle.Right:
						dockLength = DisplayBounds.Right - GetGroupsExtent();
						break;
					case DockStyle.Bottom:
						dockLength = DisplayBounds.Bottom - GetGroupsExtent();
						break;
				}

				// With Fill the end is not moved; items are redistributed only when the display
				// bottom lies past the group's start.
				if (Dock == DockStyle.Fill)
				{
					if (dockLength > tabGroup.Start)
					{
						tabGroup.DistributeItems();
						tabGroup.UpdateItems();
					}
				}
				else
				{
					tabGroup.End = dockLength;
					tabGroup.DistributeItems();
					tabGroup.UpdateItems();
				}

				_host.AutoSize = oldAutoSize;
				_host.ForceLayout();
			}
		}

		// An auto-hide tab whose slide host is showing loses its selection; any other auto-hide
		// tab is laid out again.
		foreach (DockGroup group in _groups)
		{
			if (group.Kind != DockGroupKind.AutoHide)
				continue;

			foreach (DockItem item in group.Items)
			{
				C1DockingTab tab = item.Control as C1DockingTab;
				if (tab == null)
					continue;

				if (tab.SlideHost.IsShowing)
					tab.ClearSelection(false, true);
				else
					tab.PerformLayout();
			}
		}

		// Sorting, offsetting and updating the items makes the control bounds follow the group
		// positions, and the result is then recorded as a snapshot.
		_groups.Sort();
		UpdateGroupOffsets();

		foreach (DockGroup group in _groups)
			group.UpdateItems();

		_snapshots.RecordSnapshot();
	}

	/// <summary>
	/// Runs one layout pass. It returns true only when AutoSize is on and the groups' extent
	/// differs from the preferred length and is either zero or above the minimum.
	/// </summary>
	internal bool PerformLayoutPass(Control pending, Point location)
	{
		CollectItems(pending);

		// Outside design mode, when the visible controls already tile the preferred area exactly,
		// the arrangement is kept. It is recorded, and items and groups are rebuilt from the
		// current bounds with no pending control, without resizing anything.
		if (!_host.DesignMode && FillsLayoutArea())
		{
			_snapshots.RecordSnapshot();
			CollectItems(null);
			UpdateWrappedControls();
			BuildGroups(null, Point.Empty);
			UpdateGroupOffsets();
			NormalizeGroups();
			return false;
		}

		// A suspended layout, or a minimized host form or MDI parent, stops the pass here with
		// items collected but groups not rebuilt.
		if (_host.IsLayoutSuspended)
			return false;

		Form form = _host.GetHostForm();

		if (form != null && form.WindowState == FormWindowState.Minimized)
			return false;

		if (form != null && form.MdiParent != null && form.MdiParent.WindowState == FormWindowState.Minimized)
			return false;

		BuildGroups(pending, location);
		UpdateGroupOffsets();

		int extent = 0;
		bool sizeChanged = false;
		bool hasOffsetAutoHide = false;

		// For Fill, the group ends are scaled so that the largest one matches the display height
		// or width.
		if (Dock == DockStyle.Fill)
			ScaleGroupsToFill();

		foreach (DockGroup group in _groups)
		{
			LayoutGroup(group);
			extent = Math.Max(extent, group.End);
			if (group.Start > 0 && group.Kind == DockGroupKind.AutoHide)
				hasOffsetAutoHide = true;
		}

		// An auto-hide group that does not start at zero forces the size update below even during
		// a user resize, except with Fill.
		hasOffsetAutoHide = hasOffsetAutoHide && Dock != DockStyle.Fill;

		if (!IsResizing || !_host.IsUserSized || hasOffsetAutoHide)
		{
			if (IsHorizontalLayout)
			{
				// In design mode an empty layout keeps the current height instead of collapsing.
				if (extent == 0 && DesignMode)
					extent = PreferredLayoutSize.Height;

				if (AutoSize && extent != PreferredLayoutSize.Height)
				{
					// In design mode the minimum is the current height, so the host only grows; at
					// run time any positive extent is applied. For example, with a preferred
					// height of 80 and an extent of 50, design mode leaves the height at 80 and
					// run time sets it to 50.
					int minimum = DesignMode ? PreferredLayoutSize.Height : 0;
					sizeChanged |= extent > minimum || extent == 0;

					// A Fill host that the user has not sized switches to Top in the default
					// docking mode, which lets the size assignment below run.
					if (!_host.IsUserSized && Dock == DockStyle.Fill && DockMode == DockingStyle.Default)
						Dock = DockStyle.Top;

					if (Dock != DockStyle.Fill)
					{
						// An extent of zero changes only ContentSize, and PreferredLayoutSize is
						// left as it is.
						if (extent > minimum)
							PreferredLayoutSize = new Size(PreferredLayoutSize.Width, extent);
						else if (extent == 0)
							ContentSize = new Size(ContentSize.Width, extent);
					}
				}
			}
			else
			{
				if (extent == 0 && DesignMode)
					extent = PreferredLayoutSize.Width;

				if (AutoSize && extent != PreferredLayoutSize.Width)
				{
					int minimum = DesignMode ? PreferredLayoutSize.Width : 0;
					sizeChanged |= extent > minimum || extent == 0;

					if (extent > minimum)
						PreferredLayoutSize = new Size(extent, PreferredLayoutSize.Height);
					else if (extent == 0 && Dock != DockStyle.Fill)
						ContentSize = new Size(extent, ContentSize.Height);
				}
			}
		}

		// Items are collected again from the final control bounds before the snapshot and the
		// wrapped-control list are updated.
		CollectItems(null);
		_snapshots.RecordSnapshot();
		UpdateWrappedControls();

		return sizeChanged;
	}

	/// <summary>
	/// Returns the splitter width of the first docked group's first item when that item is a
	/// docking tab, and 0 otherwise.
	/// </summary>
	internal int GetSplitterWidth()
	{
		foreach (DockGroup group in _groups)
		{
			if (group.Kind == DockGroupKind.Docked && group.Items.Count > 0)
			{
				C1DockingTab tab = group.Items[0].Control as C1DockingTab;
				if (tab != null)
					return tab.SplitterWidth;
			}
		}
		return 0;
	}

	/// <summary>
	/// Marks only the given control's item as fixed. For a docking tab in the default mode, another
	/// control at the same location is pushed past the tab and shrunk by the tab's width for
	/// Top/Bottom, or by its height for Left/Right. A control that shares the tab's right and top
	/// edges, or its bottom and left edges, is shrunk the same way. For example, with Top, a
	/// 100-wide tab at (0,0) moves a 300-wide sibling at (0,0) to (100,0) and sets its width to
	/// 200.
	/// </summary>
	internal void AdjustNeighbors(Control control)
	{
		foreach (DockItem item in _items)
			item.IsFixed = item.Control == control;

		if (control is C1DockingTab && DockMode == DockingStyle.Default)
		{
			foreach (Control c in Controls)
			{
				if (c == control)
					continue;

				Point location = c.Location;
				if (location.Equals(control.Location))
				{
					switch (Dock)
					{
						case DockStyle.Top:
						case DockStyle.Bottom:
							c.Location = new Point(c.Left + control.Width, c.Top);
							c.Size = new Size(c.Width - control.Width, c.Height);
							break;
						case DockStyle.Left:
						case DockStyle.Right:
							c.Location = new Point(c.Left, c.Top + control.Height);
							c.Size = new Size(c.Width, c.Height - control.Height);
							break;
					}
				}
				if (c.Bounds.Right.Equals(control.Bounds.Right) && c.Bounds.Top.Equals(control.Bounds.Top))
				{
					switch (Dock)
					{
						case DockStyle.Top:
						case DockStyle.Bottom:
							c.Size = new Size(c.Width - control.Width, c.Height);
							break;
					}
				}
				if (c.Bounds.Bottom.Equals(control.Bounds.Bottom) && c.Bounds.Left.Equals(control.Bounds.Left))
				{
					switch (Dock)
					{
						case DockStyle.Left:
						case DockStyle.Right:
							c.Size = new Size(c.Width, c.Height - control.Height);
							break;
					}
				}
			}
		}
	}

	#endregion Public Methods

	#region Private Methods

	/// <summary>
	/// Rebuilds the host's list of docked controls placed after the first row or column, meaning
	/// their top (horizontal) or left (vertical) lies past the first item's. The list is left
	/// untouched while a layout is being restored, or when any item is auto-hide or of kind None.
	/// It stays empty when there are fewer than two items.
	/// </summary>
	private void UpdateWrappedControls()
	{
		if (_host.IsRestoringLayout)
			return;

		foreach (DockItem item in _items)
		{
			if (item.Kind == DockGroupKind.AutoHide || item.Kind == DockGroupKind.None)
				return;
		}

		_host.WrappedControls.Clear();

		if (_items.Count < 2)
			return;

		int firstOffset = IsHorizontalLayout ? _items[0].Bounds.Top : _items[0].Bounds.Left;
		foreach (DockItem item in _items)
		{
			if (item.Kind != DockGroupKind.Docked)
				continue;

			if (IsHorizontalLayout && item.Bounds.Top > firstOffset || !IsHorizontalLayout && item.Bounds.Left > firstOffset)
				_host.WrappedControls.Add(item.Control);
		}
	}

	/// <summary>
	/// Multiplies every group end by available/extent. For example, a display height of 300 and a
	/// largest end of 200 give a ratio of 1.5, so an end of 100 becomes 150; the groups are then
	/// offset again.
	/// </summary>
	private void ScaleGroupsToFill()
	{
		int available = IsHorizontalLayout ? DisplayBounds.Height : DisplayBounds.Width;
		int extent = 0;

		foreach (DockGroup group in _groups)
			extent = Math.Max(extent, group.End);

		if (extent != available)
		{
			float ratio = (float)available / (float)extent;
			foreach (DockGroup group in _groups)
				group.End = (int)(group.End * ratio);

			UpdateGroupOffsets();
		}

		_groups.Sort();
	}

	/// <summary>
	/// For a Fill host, the last group's end is set to the display bottom. Docked groups
	/// distribute, snap and apply proportions, auto-hide groups only snap, and every group then
	/// updates its items.
	/// </summary>
	private void LayoutGroup(DockGroup group)
	{
		if (group == _groups[_groups.Count - 1] && _host.Dock == DockStyle.Fill)
			group.End = DisplayBounds.Bottom;

		if (group.Kind == DockGroupKind.Docked)
			group.DistributeItems();

		if (group.Kind == DockGroupKind.Docked || group.Kind == DockGroupKind.AutoHide)
			group.SnapItemsTogether();

		if (group.Kind == DockGroupKind.Docked)
			group.ApplyProportions();

		group.UpdateItems();
	}

	/// <summary>
	/// Passes each group's Shift the offset that brings its start to the previous group's end, or
	/// to 0 for the first group.
	/// </summary>
	private void UpdateGroupOffsets()
	{
		int dockLength = 0;

		foreach (DockGroup group in _groups)
		{
			int transposition = dockLength - group.Start;

			group.Shift(transposition);
			dockLength = group.End;
		}
	}

	private void NormalizeGroups()
	{
		foreach (DockGroup group in _groups)
			group.ApplyProportions();
	}

	/// <summary>
	/// Groups are filled in a fixed order: items of kind None, then auto-hide items, then a
	/// non-docked pending item, then docked items, and last a docked pending item. The groups are
	/// sorted afterwards.
	/// </summary>
	private void BuildGroups(Control pending, Point location)
	{
		_groups.Clear();

		foreach (DockItem item in _items)
		{
			if (item.Kind == DockGroupKind.None)
				AddDefaultItem(item);
		}

		foreach (DockItem item in _items)
		{
			if (item.Kind == DockGroupKind.AutoHide)
				AddAutoHideItem(item);
		}

		DockItem pendingItem = null;
		if (pending != null && IsControlLayoutable(pending))
		{
			C1ToolBar toolBar = pending as C1ToolBar;
			// A pending toolbar gets its default size rather than its current size at the drop
			// location, and the pending item is fixed.
			if (toolBar != null)
				pendingItem = new DockItem(pending, new Rectangle(location, toolBar.GetDefaultSize()), true);
			else
				pendingItem = new DockItem(pending, new Rectangle(location, pending.Size), true);

			if (pendingItem.Kind != DockGroupKind.Docked)
			{
				if (pending is C1MainMenu && pendingItem.Bounds.Y == 0)
					pendingItem.Bounds.Offset(0, -1);

				if (pendingItem.Kind == DockGroupKind.AutoHide)
					AddAutoHideItem(pendingItem);

				if (pendingItem.Kind == DockGroupKind.None)
					AddDefaultItem(pendingItem);
			}
		}

		foreach (DockItem item in _items)
		{
			if (item.Kind == DockGroupKind.Docked)
				AddDockedItem(item);
		}

		if (pendingItem != null && pendingItem.Kind == DockGroupKind.Docked)
			AddPendingItem(pendingItem, false);

		_groups.Sort();
	}

	/// <summary>
	/// Adds the item to the first group of the same kind that accepts it; otherwise it goes into a
	/// new group created with the current dock and preferred size.
	/// </summary>
	private void AddAutoHideItem(DockItem item)
	{
		bool added = false;
		foreach (DockGroup group in _groups)
		{
			if (group.Kind == item.Kind)
				added = group.TryAddItem(item);
			if (added)
				break;
		}

		if (!added)
		{
			DockGroup newGroup = new DockGroup(Dock, PreferredLayoutSize);
			_groups.Add(newGroup);
			newGroup.TryAddItem(item);
		}
	}

	/// <summary>
	/// Works like the other Add helpers, but forceNewGroup skips the search of existing groups; the
	/// only caller passes false.
	/// </summary>
	private void AddPendingItem(DockItem item, bool forceNewGroup)
	{
		bool added = false;
		if (!forceNewGroup)
		{
			foreach (DockGroup group in _groups)
			{
				if (group.Kind == item.Kind)
					added = group.TryAddItem(item);
				if (added)
					break;
			}
		}

		if (!added)
		{
			DockGroup newGroup = new DockGroup(Dock, PreferredLayoutSize);
			_groups.Add(newGroup);
			newGroup.TryAddItem(item);
		}
	}

	private void AddDefaultItem(DockItem item)
	{
		bool added = false;
		foreach (DockGroup group in _groups)
		{
			if (group.Kind == item.Kind)
				added = group.TryAddItem(item);
			if (added)
				break;
		}

		if (!added)
		{
			DockGroup newGroup = new DockGroup(Dock, PreferredLayoutSize);
			_groups.Add(newGroup);
			newGroup.TryAddItem(item);
		}
	}

	/// <summary>
	/// Docked items are placed with TryInsertItem rather than TryAddItem.
	/// </summary>
	private void AddDockedItem(DockItem item)
	{
		bool added = false;
		foreach (DockGroup group in _groups)
		{
			if (group.Kind == item.Kind)
				added = group.TryInsertItem(item);
			if (added)
				break;
		}

		if (!added)
		{
			DockGroup newGroup = new DockGroup(Dock, PreferredLayoutSize);
			_groups.Add(newGroup);
			newGroup.TryInsertItem(item);
		}
	}

	/// <summary>
	/// Span from the start of the second group to the end of the last, or 0 with fewer than two
	/// groups. For example, groups at 0..30, 30..70 and 70..100 give 70.
	/// </summary>
	private int GetGroupsExtent()
	{
		int extent = 0;
		if (_groups.Count > 1)
			extent = ((DockGroup)_groups[_groups.Count - 1]).End - ((DockGroup)_groups[1]).Start;
		return extent;
	}

	private bool HasScaleFactor(Control control)
	{
		if (control == null || !(control.Parent is C1CommandDock))
			return false;

		return ((C1CommandDock)control.Parent).ControlScaleFactors.ContainsKey(control);
	}

	/// <summary>
	/// Applies only when there are at least two locked tabs on the same side of the wrap as this
	/// control, and the parent dock stores a finite factor for it. The length then becomes factor
	/// times the display length divided by that count, and in horizontal layout one more pixel is
	/// subtracted. For example, a width of 600, a factor of 1 and 3 tabs give 199.
	/// </summary>
	private Size GetScaledSize(Control control)
	{
		bool wrapped = _host.WrappedControls.Contains(control);
		int count = CountLockedTabs(wrapped);

		if (!HasScaleFactor(control) || count < 2)
			return control.Bounds.Size;

		float factor = ((C1CommandDock)control.Parent).ControlScaleFactors[control];
		if (float.IsNaN(factor) || float.IsInfinity(factor))
			return control.Bounds.Size;
		if (IsHorizontalLayout)
			return new Size((int)(DisplayBounds.Width * factor / count - 1f), control.Bounds.Height);

		return new Size(control.Bounds.Width, (int)(DisplayBounds.Height * factor / count));
	}

	private int CountLockedTabs(bool wrapped)
	{
		int count = 0;
		foreach (Control control in Controls)
		{
			C1DockingTab tab = control as C1DockingTab;
			if (tab != null && tab.IsLocked && wrapped == _host.WrappedControls.Contains(tab))
				count++;
		}
		return count;
	}

	/// <summary>
	/// Scaling applies only while a tab with a stored scale factor is in the middle of a layout.
	/// </summary>
	private bool AnyScaledTabInLayout()
	{
		foreach (Control control in Controls)
		{
			C1DockingTab tab = control as C1DockingTab;
			if (tab != null && tab.LayoutInProgress && HasScaleFactor(tab))
				return true;
		}
		return false;
	}

	private bool IsLockedTab(Control control)
	{
		C1DockingTab tab = control as C1DockingTab;
		if (tab != null && tab.IsLocked)
			return true;
		return false;
	}

	/// <summary>
	/// Rebuilds _items from the layoutable controls and skips the pending control, which is dropped
	/// in resize layouts. Locked tabs may get scaled sizes, with the real size kept in
	/// OriginalSize. In run-time resize layouts a toolbar sits at its docked location with its
	/// default size, or its current size if that is taller. The pending control is fixed, as is a
	/// last-placed toolbar when nothing is pending.
	/// </summary>
	private void CollectItems(Control pending)
	{
		_items.Clear();

		if (IsResizeLayout)
			pending = null;

		bool scaleTabs = AnyScaledTabInLayout();

		for (int index = 0; index < Controls.Count; index++)
		{
			Control control = Controls[index];
			if (!IsControlLayoutable(control) || control == pending)
				continue;

			Rectangle bounds = control.Bounds;
			Size originalSize = Size.Empty;

			if (scaleTabs && IsLockedTab(control))
			{
				Size scaled = GetScaledSize(control);
				originalSize = bounds.Size;
				bounds.Size = scaled;
			}

			if (control is C1ToolBar && IsResizeLayout && !_host.DesignMode)
			{
				C1ToolBar toolBar = (C1ToolBar)control;
				Size size = toolBar.GetDefaultSize();
				if (toolBar.Size.Height > size.Height)
					size = toolBar.Size;

				bounds = new Rectangle(toolBar.DockedLocation, size);
			}

			bool isFixed = control == pending
				|| control is C1ToolBar && index == Controls.Count - 1 && pending == null;

			_items.Add(new DockItem(control, bounds, isFixed) { OriginalSize = originalSize });
		}

		_items.Sort();
	}

	/// <summary>
	/// Throws on null. A hidden control still counts when its form exists and is itself hidden,
	/// which keeps the controls of a form that is not yet shown in the layout.
	/// </summary>
	protected virtual bool IsControlLayoutable(Control control)
	{
		if (control == null)
			throw new ArgumentNullException("control");

		if (control.Visible)
			return true;

		Form form = control.FindForm();
		if (form != null && !form.Visible)
			return true;

		return control.Visible;
	}

	private Control FindControlToRelocate()
	{
		return _snapshots.FindControlToRelocate();
	}

	/// <summary>
	/// True when every layoutable control lies within the display bounds, no two of them overlap,
	/// and their areas add up exactly to the preferred area. For example, a 200x100 area covered by
	/// two 100x100 controls side by side qualifies, while any gap or overlap fails.
	/// </summary>
	private bool FillsLayoutArea()
	{
		int area = PreferredLayoutSize.Height * PreferredLayoutSize.Width;
		bool overlaps = false;
		int covered = 0;

		for (int first = 0; first < Controls.Count; first++)
		{
			Control control = Controls[first];
			if (!IsControlLayoutable(control))
				continue;

			if (!DisplayBounds.Contains(control.Bounds))
				return false;

			covered += control.Bounds.Width * control.Bounds.Height;

			for (int second = first + 1; second < Controls.Count; second++)
			{
				if (IsControlLayoutable(Controls[second]))
					overlaps = overlaps || control.Bounds.IntersectsWith(Controls[second].Bounds);
			}

			if (overlaps)
				break;
		}

		return !overlaps && covered == area;
	}

	/// <summary>
	/// Length taken by the non-docked groups. For Left, Top and Fill it is the end of the last
	/// group before the first docked one; otherwise it is the span from the first non-docked
	/// group's start to the last group's end.
	/// </summary>
	private int GetDockedLength()
	{
		int length = 0;
		foreach (DockGroup group in _groups)
		{
			if (Dock == DockStyle.Left || Dock == DockStyle.Top || Dock == DockStyle.Fill)
			{
				if (group.Kind == DockGroupKind.Docked)
					break;

				length = group.End;
			}
			else if (group.Kind != DockGroupKind.Docked)
			{
				length = ((DockGroup)_groups[_groups.Count - 1]).End - group.Start;
				break;
			}
		}
		return length;
	}

	#endregion Private Methods
}
