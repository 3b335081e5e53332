using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.Command;

namespace C1.Win.Command
{
	#region CommandStateQueryEventArgs class
	/// <summary>
	/// CommandStateQueryEventArgs class
	/// </summary>
	public class CommandStateQueryEventArgs : EventArgs
	{
		/// <summary>
		/// Visible
		/// </summary>
		public bool Visible;

		/// <summary>
		/// Enabled
		/// </summary>
		public bool Enabled;

		/// <summary>
		/// Checked
		/// </summary>
		public bool Checked;

		/// <summary>
		/// Pressed
		/// </summary>
		public bool Pressed;
	}
	#endregion

	/// <summary>
	/// DropDownEventArgs class
	/// </summary>
	public class DropDownEventArgs : EventArgs
	{
		/// <summary>
		/// CallerLink propety
		/// </summary>
		public readonly C1CommandLink CallerLink;

		/// <summary>
		/// LinkRect property
		/// </summary>
		public readonly System.Drawing.Rectangle LinkRect;

		/// <summary>
		/// DropDownEventArgs constructor
		/// </summary>
		/// <param name="callerLink">link which initiated event</param> 
		/// <param name="linkRect">link rectangle in screen coordinates</param> 
		public DropDownEventArgs(C1CommandLink callerLink, System.Drawing.Rectangle linkRect):base()
		{
			CallerLink = callerLink;
			LinkRect = linkRect;
		}
	}	

	#region MeasureLinkEventArgs class
	/// <summary>
	/// MeasureLinkEventArgs class
	/// </summary>
	public class MeasureLinkEventArgs : EventArgs 
	{
		/// <summary>
		/// Link property
		/// </summary>
		public C1CommandLink Link { get; internal set; } = null!;


		/// <summary>
		/// Graphics property. Can be used to measure link text
		/// </summary>
		public Graphics Graphics { get; internal set; } = null!;


		/// <summary>
		/// Width property. When event raised executor is supposed to set width
		/// when event returns width is used for link sizing
		/// </summary>
		public int Width { get; set; }
		
		/// <summary>
		/// Height property. When event raised executor is supposed to set height
		/// when event returns height is used for link sizing
		/// </summary>
		public int Height { get; set; }

		/// <summary>
		/// MeasureLinkEventArgs constructor 
		/// </summary>
		/// <param name="graphics">Graphics property</param>
		/// <param name="link">Link property</param>
		/// <param name="width">current width, default width</param>
		/// <param name="height">current height, default height</param>
		public MeasureLinkEventArgs(Graphics graphics, C1CommandLink link, int width, int height)
		{
			Graphics = graphics;
			Link = link;
			Width = width;
			Height = height;
		}
	}
	#endregion

	#region LayoutLinkEventArgs class
	/// <summary>
	/// LayoutLinkEventArgs class
	/// </summary>
	public class LayoutLinkEventArgs : EventArgs 
	{
		/// <summary>
		/// Link property, link to set rectangle on
		/// </summary>
		public readonly C1CommandLink Link;

		/// <summary>
		/// Bounds property
		/// </summary>
		public readonly Rectangle Bounds;

		/// <summary>
		/// TextRect property, changing it actually change text location  
		/// </summary>
		public Rectangle TextRect;

		/// <summary>
		/// ImageRect property, changing it actually change image location  
		/// </summary>
		public Rectangle ImageRect;

		/// <summary>
		/// ControlLocation proeprty, changing it actually change attached control
		/// location
		/// </summary>
		public Point ControlLocation;

		/// <summary>
		/// LayoutLinkEventArgs constructor
		/// </summary>
		/// <param name="link">Link to set rectangle on</param>
		/// <param name="bounds">link bounds</param>
		/// <param name="textrect">text rectangle</param>
		/// <param name="imagerect">image rectangle</param>
		/// <param name="controllocation">control location</param>
		public LayoutLinkEventArgs(C1CommandLink link, Rectangle bounds, Rectangle textrect, Rectangle imagerect, Point controllocation)
		{
			Link = link;
			Bounds = bounds;
			TextRect = textrect;
			ImageRect = imagerect;
			ControlLocation = controllocation;
		}
	}
	#endregion
	
	#region MeasureTabEventArgs
	/// <summary>
	/// MeasureTabEventArgs paramter used by tab measurement event
	/// </summary>
	public class MeasureTabEventArgs : EventArgs 
	{
		/// <summary>
		/// Page property
		/// </summary>
		public readonly C1DockingTabPage Page;
		
		/// <summary>
		/// Graphics property, can be used to measure text
		/// </summary>
		public readonly Graphics Graphics;

		/// <summary>
		/// Width property, when event raised executor is supposed to set the width and 
		/// width is used to layout tab
		/// </summary>
		public int Width;

		/// <summary>
		/// MeasureTabEventArgs constructor
		/// </summary>
		/// <param name="graphics">Graphics property</param>
		/// <param name="page">Page property</param>
		/// <param name="width">width property</param>
		public MeasureTabEventArgs(Graphics graphics, C1DockingTabPage page, int width)
		{
			Graphics = graphics;
			Page = page;
			Width = width;
		}
	}
	#endregion
	
	#region MeasureFloatingCaptionEventArgs
	/// <summary>
	/// MeasureFloatingCaptionEventArgs is paremeter of event used to measure 
	/// Command.DockingTabPage floating caption height
	/// </summary>
	public class MeasureFloatingCaptionEventArgs : EventArgs 
	{
		/// <summary>
		/// Graphics property, can be used to measure text
		/// </summary>
		public readonly Graphics Graphics;

		/// <summary>
		/// Height property, when event raised executor is supposed to set the heightproperty
		/// and height is used to layout caption
		/// </summary>
		public int Height;

		/// <summary>
		/// MeasureFloatingCaptionEventArgs constructor
		/// </summary>
		/// <param name="graphics">Graphics property</param>
		/// <param name="height">probable height of caption</param>
		public MeasureFloatingCaptionEventArgs(Graphics graphics, int height)
		{
			Graphics = graphics;
			Height = height;
		}
	}
	#endregion

	#region SelectedIndexChangingEventArgs
	/// <summary>
	/// SelectedIndexChangingEventArgs parameter for selected item changing events, 
	/// include new index and could cancel property  
	/// </summary>
	public class SelectedIndexChangingEventArgs : System.ComponentModel.CancelEventArgs 
	{
		/// <summary>
		/// NewIndex property, new selected item index
		/// </summary>
		public readonly int NewIndex;
		/// <summary>
		/// CanCancel property, program can try to cancel selection, cancelling selection could require fixing changes
		/// and turn user interface back to old state
		/// </summary>
		public readonly bool CanCancel;

		/// <summary>
		/// SelectedIndexChangingEventArgs contructor
		/// </summary>
		/// <param name="newIndex">new selected item index</param>
		/// <param name="canCancel">CanCancel property</param>
		public SelectedIndexChangingEventArgs(int newIndex, bool canCancel):base(false)
		{
			NewIndex = newIndex;
			CanCancel = canCancel;
		}
	}
	#endregion

	#region TabPageEventArgs
	/// <summary>
	/// TabPageEventArgs provides information associated with tab events like adding, removing, renaming,
	/// activation, destroying
	/// </summary>
	public class TabPageEventArgs 
	{
		/// <summary>
		/// TabPage returns the Command.DockingTabPage associated with event
		/// </summary>
		public readonly C1DockingTabPage TabPage;

		/// <summary>
		/// TabPageEventArgs constructor
		/// </summary>
		/// <param name="tabPage">associated Command.DockingTabPage</param>
		public TabPageEventArgs(C1DockingTabPage tabPage)
		{
			TabPage = tabPage;
		} 
	}
	
	#endregion

	#region TabPageMovedEventArgs
	/// <summary>
	/// TabPageMovedEventArgs provides information associated with tab moved event
	/// </summary>
	public class TabPageMovedEventArgs : EventArgs 
	{
		/// <summary>
		/// OldIndex returns tab page old index
		/// </summary>
		public readonly int OldIndex;
		
		/// <summary>
		/// NewIndex returns tab page new index
		/// </summary>
		public readonly int NewIndex;

		/// <summary>
		/// TabPage returns Command.DockingTabPage associated with event
		/// </summary>
		public readonly C1DockingTabPage TabPage;

		/// <summary>
		/// TabPageMovedEventArgs constructor
		/// </summary>
		/// <param name="tabPage">associated Command.DockingTabPage</param>
		/// <param name="oldIndex">tab page old index</param>
		/// <param name="newIndex">tab page new index</param>
		public TabPageMovedEventArgs(C1DockingTabPage tabPage, int oldIndex, int newIndex)
		{
			OldIndex = oldIndex;
			NewIndex = newIndex;
			TabPage = tabPage;
		}
	}
	#endregion

	#region TabPageCancelEventArgs
	/// <summary>
	/// TabPageCancelEventArgs provides information associated with tab cancelable events that occur when myu try to remove, activate, etc 
	/// Command.DockingTabPage
	/// </summary>
	public class TabPageCancelEventArgs : System.ComponentModel.CancelEventArgs 
	{
		/// <summary>
		/// TabPage returns Command.DockingTabPage associated with event
		/// </summary>
		public readonly C1DockingTabPage TabPage;

		/// <summary>
		/// TabPageCancelEventArgs constructor
		/// </summary>
		/// <param name="tabPage">associated Command.DockingTabPage</param>
		public TabPageCancelEventArgs(C1DockingTabPage tabPage):base(false)
		{
			TabPage = tabPage;
		}
	}
	
	#endregion
}

#region MainMenuAddIn class
/// <summary>
/// Layout and painting logic of a main menu bar: links are wrapped onto new rows
/// or moved into a "More" drop-down menu when they do not fit
/// </summary>
internal class MainMenuAddIn : BarAddIn
{
	private C1CommandLink _moreLink;
	private bool _hasMoreLink;
	private bool _forceLayout;
	private bool _wrapEnabled = true;
	private int _prevMoreIndex = -2;
	private int _moreIndex = -1;
	private C1Stack _rowStarts = new C1Stack();
	private ArrayList _layoutLinks = new ArrayList();

	public MainMenuAddIn(IBarInternal bar) : base(bar)
	{
		_hasMoreLink = false;
	}

	public void NotifyStyleChanged()
	{
		if (_moreLink != null)
		{
			((IC1StyledControl)(IBarInternal)_moreLink.Command).StyleDescriptorChanged();
		}
	}

	public bool WrapEnabled
	{
		get { return _wrapEnabled; }
		set { _wrapEnabled = value; }
	}

	public C1VisibleLinks MoreMenuVisibleLinks
	{
		get
		{
			if (_moreLink != null)
			{
				return (_moreLink.Command as C1CommandMenu).MenuVisibleLinks;
			}
			return null;
		}
	}

	public bool ForceLayout
	{
		get { return _forceLayout; }
		set { _forceLayout = value; }
	}

	public override StringFormat TextFormat
	{
		get { return BarAddIn.s_mainMenuFormat; }
	}

	public override void OnInitLayout()
	{
		OnLayout();
	}

	public override bool Horizontal
	{
		get { return true; }
		set { }
	}

	public override void OnLayout()
	{
		Control control = ((IC1StyledControl)_bar).Control;
		if (control.Parent == null)
			return;
		if (_bar.MasterForm != null && _bar.MasterForm.WindowState == FormWindowState.Minimized)
			return;
		if (_bar.CommandHolder == null || _bar.CommandHolder.IsInitializing)
		{
			if (!_bar.DesignMode)
				return;
		}
		if (_updatingLayout != 0)
			return;

		_updatingLayout++;
		// A bar whose Dock is anything other than Top is forced back to Top and pinned at the
		// origin. That keeps the width limit taken from the master parent in CalcLayout in step
		// with the space the bar really gets.
		if (control.Dock != DockStyle.Top)
		{
			control.Dock = DockStyle.Top;
			control.Location = new Point(0, 0);
		}
		// The row starts are copied before CalcLayout clears them, so that the new row breaks can
		// be compared with the old ones afterwards.
		int[] oldRowStarts = (int[])_rowStarts.ToArray(typeof(int));
		// This only makes sure the "More" link and its menu exist; with -1 no links are copied
		// into it yet. CalcLayout needs _moreLink to exist, because it puts it in place of the
		// first link that overflows.
		EnsureMoreMenu(-1);
		int height = CalcLayout();
		// With right-to-left layout this always counts as a change, because ApplyRightToLeft must
		// run again on every layout pass.
		bool heightChanged = control.Height != height || Bar.RightToLeft != RightToLeft.No;
		bool changed = heightChanged || _prevMoreIndex != _moreIndex || _bar.CommandLinks.IsModified() || oldRowStarts.Length != _rowStarts.Length;
		if (!changed)
		{
			for (int i = 0; i < oldRowStarts.Length; i++)
			{
				if (oldRowStarts[i] != (int)_rowStarts[i])
				{
					changed = true;
					break;
				}
			}
		}
		// The links are restored and laid out a second time whenever something changed, or when a
		// forced layout was asked for. The first pass ran with links that may still sit inside the
		// "More" menu from an earlier layout. Only after ResetMoreMenu puts them back on the bar
		// is the index found by the second pass valid for copying.
		if (changed || _forceLayout)
		{
			ResetMoreMenu();
			height = CalcLayout();
			// The links from _moreIndex to the end are cloned into the "More" menu only after the
			// second pass. Before that, the menu would be filled from a stale index.
			if (_moreIndex >= 0)
				EnsureMoreMenu(_moreIndex);
			_bar.CommandLinks.ResetModified(true);
		}
		// _prevMoreIndex is saved whether or not a relayout happened, so that the next call
		// compares against this pass. Its first value of -2 never equals _moreIndex, so the first
		// layout always counts as changed.
		_prevMoreIndex = _moreIndex;
		if (changed || _forceLayout)
		{
			ApplyLayout(true);
			if (heightChanged)
				control.Height = height;
			_bar.Invalidate();
		}
		_forceLayout = false;
		_updatingLayout--;
	}

	public override void OnPopUp(IBarInternal parentBar, C1CommandLink link)
	{
		base.OnPopUp(parentBar, link);
		C1CommandStack.CurrentStack.Push(_bar);
	}

	public override void OnPopDown(bool all)
	{
		BarAddIn.TimerStop();
		C1CommandStack.CurrentStack.Pop();
		SetCurrentItem((C1CommandLink)null);
		base.OnPopDown(all);
	}

	public override void OnPaint(PaintEventArgs e)
	{
		// Painting is skipped while any layout step is running. In that state link bounds and
		// VisibleLinks may be half updated.
		if (_updatingLayout > 0)
			return;

		Rectangle clientRect = ((IC1StyledControl)_bar).Control.ClientRectangle;
		if (e.ClipRectangle.IntersectsWith(clientRect))
		{
			bool done = false;
			DrawBarEventArgs args = new DrawBarEventArgs(e.Graphics, clientRect, null, done);
			_bar.OnDrawBar(_bar, args);
			done = args.Done;
			if (!done)
			{
				((IC1CommandBar)_bar).Renderer.FillMainMenuRegion((C1MainMenu)_bar, ((IC1StyledControl)_bar).Control.ClientRectangle, e.Graphics);
			}
		}
		foreach (C1CommandLink link in _bar.VisibleLinks)
		{
			if (link != null && link.Command != null && link.Command.Visible)
			{
				if (link == _currentCommandLink)
				{
					link.SetState(link.IsInCurrentStack ? ItemStateEnum.Open : ItemStateEnum.Hot);
					DrawItem(link, e.Graphics);
				}
				else
				{
					link.SetState(ItemStateEnum.Normal);
					if (link.CanDragDrop)
						link.SetState(ItemStateEnum.Dragged);
					DrawItem(link, e.Graphics);
				}
			}
		}
	}

	public override void OnMouseMove(MouseEventArgs e)
	{
		if (!BarAddIn.IsRealMouseMove())
			return;
		if (CurrentLinkHasInputFocus)
			return;
		if ((_bar.MasterParent != null && _bar.MasterParent.FindForm().ContainsFocus && C1CommandStack.CurrentStack.IsEmpty)
			|| C1CommandStack.CurrentStack.Contains(_bar))
		{
			C1CommandLink link = CommandLinkAtPoint(e.X, e.Y);
			if (link != null || !BarIsParked)
				SetCurrentItem(link);
			ShowTooltipWindow(link, true);
		}
	}

	public override void DragLinkBegin(C1CommandLink link, int x, int y)
	{
		base.DragLinkBegin(link, x, y);
		if (link == _moreLink)
			return;
		if (_bar.DesignMode)
			DesignLinkDragHandler.StartDrag(link);
	}

	public override Point ScreenPointToClient(int x, int y)
	{
		return (_bar as Control).PointToClient(new Point(x, y));
	}

	public override Rectangle Bounds
	{
		get { return ((Control)_bar).Bounds; }
	}

	public override void DrawItem(C1CommandLink link, Graphics g)
	{
		link.DrawLink(g, _bar);
	}

	public override C1CommandLink CommandLinkAtPoint(int x, int y)
	{
		foreach (C1CommandLink link in _bar.VisibleLinks)
		{
			if (link.Command.Visible)
			{
				if (link.Bounds.Contains(x, y))
					return link;
			}
		}
		return null;
	}

	/// <summary>
	/// Calculates link bounds and returns the height required by the bar
	/// </summary>
	private int CalcLayout()
	{
		// _updatingLayout is a nesting counter, not a flag. Every increment here and in
		// ApplyLayout, ResetMoreMenu and EnsureMoreMenu must be matched by a decrement on every
		// exit path, or OnLayout and OnPaint stay blocked.
		_updatingLayout++;
		Graphics g;
		try
		{
			g = ((IC1StyledControl)_bar).Control.CreateGraphics();
		}
		catch
		{
			// If no Graphics can be created, the last known item height is returned as the bar
			// height, and no link bounds are changed.
			_updatingLayout--;
			return _itemSize;
		}

		CalcPadding(g);
		int arrowWidth = ((IC1CommandBar)_bar).Renderer.GetExtArrowWidth();
		_bar.QueryCommandsStatus();
		Point location = new Point(1, 0);
		Control masterParent = _bar.MasterParent;
		int reservedWidth = ((C1MainMenu)_bar).ReservedWidth;
		int maxWidth;
		// When the master parent has no usable width yet, a fixed limit of 2048 pixels is used, so
		// that a bar that is not yet shown does not wrap every item. For example, a client width
		// of 800 with a ReservedWidth of 100 gives a maxWidth of 700.
		if (masterParent != null && masterParent.ClientSize.Width > 0)
			maxWidth = masterParent.ClientSize.Width - reservedWidth;
		else
			maxWidth = 2048;

		C1CommandLink lastLink = null;
		_hasMoreLink = false;
		_moreIndex = -1;
		_layoutLinks.Clear();
		_rowStarts.Clear();
		bool first = true;

		// This first pass only finds the tallest visible link, so that every row shares one
		// height. For example, links 20, 24 and 22 pixels tall make _itemSize 24, unless it was
		// already larger.
		int itemSize = _itemSize;
		for (int i = 0; i < _bar.CommandLinks.Count; i++)
		{
			C1CommandLink link = _bar.CommandLinks[i];
			if (C1CommandLink.IsLinkVisible(link))
			{
				Size size = link.MeasureLink(g, _bar);
				itemSize = Math.Max(itemSize, size.Height);
			}
		}
		_itemSize = itemSize;

		for (int i = 0; i < _bar.CommandLinks.Count; i++)
		{
			C1CommandLink link = _bar.CommandLinks[i];
			if (C1CommandLink.IsLinkVisible(link))
			{
				Size size = link.MeasureLink(g, _bar);
				// Room for the "More" arrow is kept beside every link except the last one. The
				// last link has nothing after it that could overflow into the menu.
				int reserve = i == _bar.CommandLinks.Count - 1 ? 0 : arrowWidth;
				// A row breaks either at a link marked NewColumn, which applies only when wrapping
				// is on and the link is not the first visible one, or when the link would pass the
				// width limit minus the reserve. Note that && binds tighter than ||. The first
				// visible link can therefore still trigger an overflow break, but lastLink is null
				// for it, so nothing happens.
				bool breakRow = _wrapEnabled && link.NewColumn && !first || location.X + size.Width > maxWidth - reserve;
				first = false;
				if (lastLink != null & breakRow)
				{
					if (!_wrapEnabled || i > 0)
					{
						if (_wrapEnabled)
						{
							location.X = _paddingH;
							// Each new row starts one item height below the top of the previous
							// link. _rowStarts records the _layoutLinks position where the row
							// begins.
							location.Y = _itemSize + lastLink.Bounds.Top;
							_rowStarts.Push(_layoutLinks.Count);
						}
						else
						{
							_hasMoreLink = true;
							_moreIndex = i;
							// When wrapping is off, the overflowing link is replaced by the "More"
							// link, sized to the arrow width. The loop then stops, so no later
							// link gets bounds on this pass.
							link = _moreLink;
							size.Width = arrowWidth;
							location.X += 1;
						}
					}
				}
				link.SetBounds(new Rectangle(location, size));
				_layoutLinks.Add(link);
				location.X += size.Width;
				lastLink = link;
				if (_hasMoreLink)
					break;
			}
			else if (link != null)
			{
				link.SetBounds(Rectangle.Empty);
			}
		}
		g.Dispose();
		ApplyLayout(false);
		_updatingLayout--;
		if (lastLink == null)
			return _itemSize;
		return lastLink.Bounds.Bottom;
	}

	private void ApplyLayout(bool full)
	{
		_updatingLayout++;
		for (int i = 0; i < _bar.CommandLinks.Count; i++)
		{
			C1CommandLink link = _bar.CommandLinks[i];
			if (C1CommandLink.IsLinkVisible(link))
			{
				// Links from _moreIndex onward are not resized, because they live in the "More"
				// menu.
				if (_hasMoreLink && i == _moreIndex)
				{
					if (full)
						link.PositionNestedControl(Rectangle.Empty);
					break;
				}
				// Every link keeps its measured width but takes the shared row height.
				Size size = new Size(link.Bounds.Width, _itemSize);
				link.SetSize(size.Width, size.Height);
			}
			else if (link != null)
			{
				link.SetBounds(Rectangle.Empty);
				if (full)
					link.PositionNestedControl(Rectangle.Empty);
			}
		}
		if (_bar.RightToLeft != RightToLeft.No)
			ApplyRightToLeft();
		// VisibleLinks is rebuilt, and nested controls moved, only when the set of laid out links
		// differs from the one already shown.
		if (full && !_bar.VisibleLinks.MatchesLinks(_layoutLinks))
		{
			_bar.VisibleLinks.ClearBase();
			_bar.VisibleLinks.AddRange(_layoutLinks);
			for (int i = 0; i < _bar.VisibleLinks.Count; i++)
			{
				C1CommandLink link = _bar.VisibleLinks[i];
				link.LayoutLink(_bar);
				link.PositionNestedControl(link.Bounds);
			}
		}
		_updatingLayout--;
	}

	private void ApplyRightToLeft()
	{
		Control masterParent = _bar.MasterParent;
		if (masterParent == null || masterParent.ClientSize.Width == 0)
			return;
		int reservedWidth = ((C1MainMenu)_bar).ReservedWidth;
		int rowRight = masterParent.ClientSize.Width - reservedWidth;
		int x = rowRight;
		for (int i = 0; i < _layoutLinks.Count; i++)
		{
			C1CommandLink link = _layoutLinks[i] as C1CommandLink;
			for (int j = 0; j < _rowStarts.Length; j++)
			{
				// ApplyRightToLeft compares _rowStarts, which holds _layoutLinks positions, with the
				// position in _layoutLinks.
				if (i == (int)_rowStarts[j])
				{
					x = rowRight;
					break;
				}
			}
			// Links are placed from the right edge leftwards. For example, with rowRight at 700
			// and widths of 50 and 60, the links land at x = 650 and x = 590.
			x -= link.Bounds.Width;
			link.SetLocation(x, link.Bounds.Y);
		}
	}

	internal void ResetMoreMenu()
	{
		_updatingLayout++;
		if (_moreLink != null)
		{
			// ResetMoreMenu clears the bar's visible list and empties the menu. It then has
			// CommandLinks restore the links, undoing what the last layout moved into "More".
			_bar.VisibleLinks.ClearBase();
			C1CommandMenu menu = _moreLink.Command as C1CommandMenu;
			if (menu != null)
				menu.CommandLinks.ClearAll();
			_bar.CommandLinks.RestoreLinks();
		}
		_updatingLayout--;
	}

	private void EnsureMoreMenu(int startIndex)
	{
		_updatingLayout++;
		C1CommandMenu menu = null;
		if (_moreLink == null)
		{
			_moreLink = new MoreCommandLink();
			menu = new C1CommandMenu();
			menu.HideNonRecentLinks = false;
			if (_bar.CommandHolder != null)
			{
				menu.Text = _bar.CommandHolder.UIStrings[UIStringsEnum.More];
				// This subscription keeps the "More" caption in step with the UIStrings
				// collection. It is made only once, when the link is first created.
				_bar.CommandHolder.UIStrings.CollectionChanged += new EventHandler(OnUIStringsChanged);
			}
			menu.ApplyStyleDescriptor(((IC1StyledControl)_bar).StyleDescriptor);
			((C1Command)menu).ServiceState = TransferMode.Primary;
			menu.ShowToolTips = _bar.ShowToolTips;
			_moreLink.Command = menu;
		}
		else
		{
			menu = _moreLink.Command as C1CommandMenu;
		}
		// The menu is filled only when it is empty, so that repeated calls do not add the cloned
		// links twice. Its contents therefore reflect startIndex only after ResetMoreMenu has
		// emptied it.
		if (startIndex >= 0 && menu.CommandLinks.Count == 0)
		{
			menu.CloseOnItemClick = ((C1MainMenu)_bar).CloseMoreOnItemClick;
			menu.CommandLinks.BeginUpdate();
			for (int i = startIndex; i < _bar.CommandLinks.Count; i++)
			{
				C1CommandLink copy = _bar.CommandLinks[i].Clone(true);
				menu.CommandLinks.Add(copy);
			}
			menu.CommandLinks.EndUpdate();
		}
		_updatingLayout--;
	}

	private void OnUIStringsChanged(object sender, EventArgs e)
	{
		if (_moreLink != null)
		{
			_moreLink.Command.Text = ((UIStrings)sender)[UIStringsEnum.More];
		}
	}
}
#endregion
