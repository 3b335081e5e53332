/*
 * Lays out and runs the popup of a command menu, in one of two modes. In a scrolling single
 * column, only links in the inclusive range _firstIndex.._lastIndex are shown, framed by up and
 * down arrow links. In wrap mode, links are split into balanced columns. CalcRequiredSize measures
 * links and fills _layoutLinks, _allLinks, _columns and _requiredSize. LayoutItems then positions
 * them and syncs the bar's VisibleLinks, so it must run after that measuring pass. A recent-only
 * mode hides links below a usage threshold until the down link is clicked or a hover timer fires.
 * Either action unsuppresses the links and re-lays out through RecalcRefresh.
 */
using C1.Win.SuperTooltip;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PointF = System.Drawing.PointF;
using SizeF = System.Drawing.SizeF;
namespace C1.Win.Command
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class MenuCommandAddIn : BarAddIn
	{
		[CLSCompliant(false)]
		protected MenuPopup _popup;
		/// <summary>
		/// Size cached by the last LayoutColumns or LayoutSingleColumn call; LayoutItems places
		/// items inside it without measuring again.
		/// </summary>
		private Size _requiredSize = Size.Empty;
		/// <summary>
		/// ColumnInfo entries built by LayoutColumns, one per wrapped column, read in order by
		/// LayoutItems.
		/// </summary>
		private ArrayList	_columns = new ArrayList();
		/// <summary>
		/// Links to show in the current layout, including the arrow links when they are inserted;
		/// LayoutItems copies this list into the bar's VisibleLinks.
		/// </summary>
		private ArrayList	_layoutLinks = new ArrayList();
		/// <summary>
		/// Clone of the bar's CommandLinks taken at each layout, sorted by priority in recent-only
		/// mode, so sorting never reorders the bar's own collection.
		/// </summary>
		private ArrayList	_allLinks = new ArrayList();
		/// <summary>
		/// Scroll arrow links, wrapping private commands whose Click and state-query handlers are
		/// wired in CreateScrollCommands.
		/// </summary>
		private C1CommandLink	_upLink, _downLink;
		private C1Command	_upCommand = new C1Command();
		private C1Command	_downCommand = new C1Command();
		/// <summary>
		/// Inclusive index range into the bar's CommandLinks that the single-column layout may
		/// show; moved by ScrollTo.
		/// </summary>
		private int			_firstIndex;
		private int			_lastIndex;
		private int 		_arrowHeight = 12;
		/// <summary>
		/// _scrollMode is set when links did not fit the available height; _showDownLink is set by
		/// that case and also when recent-only mode cut the list short.
		/// </summary>
		private bool 		_scrollMode, _showDownLink;
		private int _availableHeight;
		private Font _layoutFont;
		/// <summary>
		/// Percent a link needs to be shown in recent-only mode; 100 or more turns that mode off
		/// (see CalcPadding and CalcRequiredSize).
		/// </summary>
		private int _recentThreshold = 100;
		private bool _recentOnly;
		private bool _showNonRecent = true;
		private IComparer	_priorityComparer = new LinkPriorityComparer();
		private IComparer	_indexComparer = new IndexOrderComparer();
		/// <summary>
		/// One-shot timer started on popup: if the mouse still rests on the opening link when it
		/// ticks, non-recent links are revealed.
		/// </summary>
		private GuardedTimer	_hoverTimer;
		private C1CommandLink	_hoverLink;
		private IBarInternal	_hoverBar;

		/// <summary>
		/// Extra space between a link's text and its shortcut text, counted into column widths.
		/// </summary>
		private int ShortcutGap { get { return _paddingH * 2; } }
		private int ImageColumnWidth { get { return _itemSize; } }
		/// <summary>
		/// Width reserved for the menu's side caption, or 0 when it has none; set by the layout
		/// methods and read by LayoutItems and OnPaint.
		/// </summary>
		private int _sideCaptionWidth;

		public MenuCommandAddIn(IBarInternal bar) : base(bar)
		{
			CreateScrollCommands();
			_hoverTimer = new GuardedTimer();
			C1CommandHolder holder = C1CommandHolder.GetHolder(bar);
			if(holder != null)
			{
				// The holder's delay is in seconds; the timer interval is in milliseconds.
				_hoverTimer.Interval = holder.ShowNonRecentLinksHoverDelay * 1000;
			}
			else
			{
				_hoverTimer.Interval = 3000;
			}
			_hoverTimer.Tick += new EventHandler(OnHoverTimerTick);
		}

        /// <summary>
        /// Width and visible-item count of one wrapped column. LayoutItems starts the next column
        /// once ItemCount items are placed.
        /// </summary>
        internal class ColumnInfo
        {
            public int ColumnWidth;
            public int ItemCount;
        }

		// The popup Menu

		/// <summary>
		/// <para>Returns the popup control that is used to display the client commands of this <c>MenuCommandAddIn</c> instance.</para>
		/// </summary>
		public MenuPopup MenuPopup
		{
			get{  return _popup;  }
		}

		/// <summary>
		/// <para>Invalidate the client area of the popup window used to display the client commands.</para>
		/// </summary>
		public void Invalidate()
		{
			if(_popup != null)
				_popup.Invalidate();
		}

		/// <summary>
		/// <para>Invalidate the specified region of the popup window used to display the client commands.</para>
		/// </summary>
		/// <param name="r"><para>A <see cref="Rectangle"/> structure that represents the area to invalidate, in the client coordinates of the popup window that displays the client commands.</para></param>
		public void Invalidate(Rectangle r)
		{
			if(_popup != null)
				_popup.Invalidate(r, false);
		}

		public override StringFormat TextFormat
		{
			// Uses the right-to-left format when the bar is right-to-left.
			get{  return (_bar.RightToLeft == RightToLeft.No) ? s_subMenuFormat : s_subMenuFormatR;  }
		}

		public override bool CustMode
		{
			get{  return base.CustMode;  }
			set{  base.CustMode = value;  }
		}

		// Support

		public override void CalcPadding(Graphics g)
		{
			C1CommandHolder holder = C1CommandHolder.GetHolder(_bar);
			if(holder != null)
			{
				// Refreshes the recent-links settings from the holder before measuring. A run
				// count above s_runCount forces the threshold to 100, which disables recent-only
				// mode.
				_recentThreshold = holder.RecentLinksThreshold;
				if(holder.RecentLinksRunCount > C1CommandHolder.s_runCount)
				{
					_recentThreshold = 100;
				}
				_showNonRecent = holder.ShowNonRecentLinks;
			}
			base.CalcPadding(g);
		}

		public override void OnInitLayout()
		{
		}

		public override void OnLayout()
		{
		}

		public override bool Horizontal
		{
			get{  return false;  }
			set { }
		}

		// Navigation

		public override void NavigateKeyDown()
		{
			if(_scrollMode)
			{
				// VisibleLinks holds the up arrow first and the down arrow last, so Count - 2 is
				// the last real item. Moving down from it scrolls one line and selects the newly
				// revealed link at _lastIndex.
				if(_bar.VisibleLinks.IndexOf(CurrentCL) == _bar.VisibleLinks.Count - 2
					&& _lastIndex < _bar.CommandLinks.Count - 1)
				{
					ScrollTo(_lastIndex + 1);
					SetCurrentItem(_bar.CommandLinks[_lastIndex]);
				}
				else
				{
					base.NavigateKeyDown();
				}
			}
			else
			{
				base.NavigateKeyDown();
			}
		}

		public override void NavigateKeyUp()
		{
			if(_scrollMode)
			{
				// Index 1 is the first real item after the up arrow. Moving up from it scrolls one
				// line and selects the link now at _firstIndex.
				if(_bar.VisibleLinks.IndexOf(CurrentCL) == 1 && _firstIndex > 0)
				{
					ScrollTo(_firstIndex - 1);
					SetCurrentItem(_bar.CommandLinks[_firstIndex]);
				}
				else
				{
					base.NavigateKeyUp();
				}
			}
			else
			{
				base.NavigateKeyUp();
			}
		}

		// Layout

		public Size LayoutItems(Graphics g)
		{
			// Returns the cached size unchanged; re-entrant calls made while a layout is in
			// progress do nothing.
			Size sz = _requiredSize; // calculated size
			if(_updatingLayout > 0)
				return sz;
			_layoutFont = ((IC1StyledControl)_bar).Font;
			_bar.QueryCommandsStatus();

            // Items start at the popup's items offset. In left-to-right the side caption takes the
            // left strip and pushes items right; in right-to-left it sits at the right edge and
            // items stay put.
            System.Drawing.Point offset = (_popup != null) ? _popup.ItemsOffset : new Point(0, 0);
			if(_sideCaptionWidth > 0)
			{
				if(_bar.RightToLeft == RightToLeft.No)
				{
					((C1CommandMenu)_bar).SideCaption.LayoutCaption(new Rectangle(offset.X, offset.Y, _sideCaptionWidth, sz.Height));
					offset.X += _sideCaptionWidth;
				}
				else
				{
					((C1CommandMenu)_bar).SideCaption.LayoutCaption(new Rectangle(offset.X + sz.Width - _sideCaptionWidth, offset.Y, _sideCaptionWidth, sz.Height));
				}
			}

			if(((C1CommandMenu)Bar).LargeMenuDisplay == LargeMenuDisplayEnum.Wrap && !_recentOnly)
			{
				// No columns have been measured yet, so there is nothing to place; the counter is
				// not incremented on this path.
				if(_columns.Count == 0)
				{
					return sz;
				}

				_updatingLayout++;

				int columnHeight = 0;
				int ci = 0;
				int startY = offset.Y;
				ColumnInfo col = (ColumnInfo)_columns[ci];
				// A single column stretches to the full width minus the side caption, which may
				// exceed the measured column when the menu width was applied.
				int curColW = 
                    (_columns.Count == 1) 
                    ? sz.Width - _sideCaptionWidth 
                    : col.ColumnWidth;
				for(int i = 0; i < _allLinks.Count; ++i)
				{
					C1CommandLink cl = (C1CommandLink)_allLinks[i];
					cl.VerticalSeparator = ((C1CommandMenu)_bar).ShowVerticalSeparator;
                    if(C1CommandLink.IsLinkVisible(cl))
					{
						// Starts the next column once this one holds its measured item count,
						// resetting Y to the top row.
						if(columnHeight >= col.ItemCount)
						{
							offset.X += col.ColumnWidth;
                            offset.Y = startY;
							columnHeight = 0;
							++ci;
							col = (ColumnInfo)_columns[ci];
							curColW = col.ColumnWidth;
						}
						cl.SetLocation(offset.X, offset.Y);
						cl.SetSize(curColW, cl.Bounds.Height);
						offset.Y += cl.Bounds.Height;
						++columnHeight;
					}
					else
					{
						// Hidden links get empty bounds and are laid out again so their nested
						// controls are positioned on that empty rectangle.
						if(cl != null)
						{
							cl.SetBounds(Rectangle.Empty);
							cl.LayoutLink(_bar);
                            cl.PositionNestedControl(cl.Bounds);
						}
					}
				}
			}
			else
			{
				_updatingLayout++;
				if(_scrollMode)
				{
					_upLink.SetLocation(offset.X, offset.Y);
					_upLink.SetSize(sz.Width - _sideCaptionWidth, _arrowHeight);
					offset.Y += _arrowHeight;
				}
				// In scroll mode _layoutLinks[0] is the up arrow, placed separately above; the
				// down arrow, when shown, is the last entry and is placed after the loop.
				bool first = _scrollMode ? true : false;
				int last = _showDownLink ? _layoutLinks.Count - 1 : _layoutLinks.Count;
                for (int i = first ? 1 : 0; i < last; ++i)
				{
					C1CommandLink cl = (C1CommandLink)_layoutLinks[i];
					cl.SetLocation(offset.X, offset.Y);
					cl.SetSize(sz.Width - _sideCaptionWidth, cl.Bounds.Height);
                    offset.Y += cl.Bounds.Height;
				}
				if(_showDownLink)
				{
					_downLink.SetLocation(offset.X, offset.Y);
					_downLink.SetSize(sz.Width - _sideCaptionWidth, _arrowHeight);
                    offset.Y += _arrowHeight;
				}
			}

			// update visible links and
			// state of command links if necessary
			if(!_bar.VisibleLinks.MatchesLinks(_layoutLinks))
			{
				_bar.VisibleLinks.ClearBase();
				_bar.VisibleLinks.AddRange(_layoutLinks);
				_upLink.Command.StateQuery();
				_downLink.Command.StateQuery();
                for (int i = 0; i < _bar.VisibleLinks.Count; ++i )
                {
                    C1CommandLink cl = _bar.VisibleLinks[i];
                    cl.LayoutLink(_bar);
                    cl.PositionNestedControl(cl.Bounds);
                }
			}

            _updatingLayout--;
			return sz;
		}

		public Size CalcRequiredSize(Graphics g, bool tabVert, Rectangle tabBounds)
		{
			_bar.QueryCommandsStatus();
			// calc padding for current TextFont
			CalcPadding(g);

			// Default area is the working area of the screen containing (0,0); a holder's
			// ScreenRect replaces it.
			Rectangle screen = Screen.GetWorkingArea(Point.Empty);

			// shortcut for overloaded environment
			C1CommandHolder holder = C1CommandHolder.GetHolder(_bar);
			if(holder != null)
				screen = holder.ScreenRect;

			// check available space
			if(tabVert)
			{
				// popup position equal to tab position
				if(tabBounds.Top - screen.Top > screen.Bottom - tabBounds.Bottom)
					screen.Height = tabBounds.Top - screen.Top;
				else
					screen.Height = screen.Bottom - tabBounds.Bottom;
			}
			_availableHeight = screen.Height;
			Size sz = Size.Empty;
			// special mode
			_recentOnly = ! _bar.DesignMode && _recentThreshold < 100 && _bar.HideNonRecentLinks && ! _showNonRecent;
			if(((C1CommandMenu)Bar).LargeMenuDisplay != LargeMenuDisplayEnum.Wrap || _recentOnly)
			{
				// calculate size for single scrolling column
				sz = LayoutSingleColumn(g, screen.Height);
			}
			else
			{
				// calculate size for multicolumn
				sz = LayoutColumns(g, screen.Height);
			}
			return sz;
		}

		// Multicolumn

		private int AddColumn(int width, int itemCount)
		{
			ColumnInfo column;
            column = new ColumnInfo();
			// Adds the image column width minus one horizontal padding to the measured text width;
			// the adjusted width is both stored and returned.
			width += ImageColumnWidth - _paddingH;
            column.ColumnWidth = width;
			column.ItemCount = itemCount;
			_columns.Add(column);
			return width;
		}

		private Size LayoutColumns(Graphics g, int maxHeight)
		{
			_updatingLayout++;

			Size sz = Size.Empty;
			_columns.Clear();
			_firstIndex = 0;
			int linkCount = _bar.CommandLinks.Count; // number of links
			_lastIndex = linkCount - 1;

			_scrollMode = false;
			_showDownLink = false;

			// Lines per column leave one row spare, then columns are balanced. Example: height
			// 600, item size 22 gives 26 lines. With 60 links that is ceil(60/26) = 3 columns, and
			// the limit drops to ceil(60/3) = 20 lines each.
			int maxLines = maxHeight / _itemSize - 1; // maximum lines in one column
			int columns = (int)Math.Ceiling(linkCount * 1.0 / maxLines); // calculate number of columns at this height
			maxLines = Math.Min(maxLines, (int)Math.Ceiling(linkCount * 1.0 / columns));

			int maxitem = 0;// column items count
			columns = 0;// column order
			int maxcw = 0;// column width
			int maxh = 0;// column height
			_layoutLinks.Clear();
			_allLinks.Clear();
			_allLinks = (ArrayList)_bar.CommandLinks.Clone();
			bool first = true;
			for(int i = 0; i < linkCount; ++i)
			{
				C1CommandLink cl = (C1CommandLink)_allLinks[i];
				if(C1CommandLink.IsLinkVisible(cl))
				{
					Size size = cl.MeasureLink(g, _bar);
					// A new column starts when the height would overflow, the line limit is
					// reached, or the link asks for a new column. That last case is ignored for
					// the first visible link, so it never produces an empty leading column.
					if(maxh + size.Height > maxHeight || maxitem >= maxLines || cl.NewColumn && !first)
					{
						sz.Width += AddColumn(maxcw, maxitem);
						sz.Height = Math.Max(maxh, sz.Height);
						maxcw = 0;
						maxh = 0;
						maxitem = 0;
						columns++;
					}
					first = false;
					maxh += size.Height;
                    cl.SetSize(size.Width, size.Height);
					_layoutLinks.Add(cl);
					int cw = size.Width;
					// The shortcut text and gap count only toward column width, not toward the
					// link's own measured size.
					if(cl.Command.Shortcut != Shortcut.None && cl.Command.ShowShortcut)
						cw += MeasureText(ShortcutHelper.GetShortcutDisplayText(cl.Command), g).Width + ShortcutGap;
					++maxitem;
					maxcw = Math.Max(maxcw, cw);
				}
			}
			sz.Width += AddColumn(maxcw, maxitem);
			sz.Height = Math.Max(maxh, sz.Height);
            C1CommandMenu mnu = (C1CommandMenu)_bar;
            int bw = mnu.Width;
			// The menu's Width acts as a minimum only when everything fits in one column.
			if(bw > 0 && sz.Width < bw && (_columns.Count == 1))
			{
                sz.Width = bw;
			}
			_sideCaptionWidth = 0;
			if(!mnu.SideCaption.IsEmpty())
			{
				// Side caption width falls back from SideCaption.Width to ImageBarWidth, then to
				// ItemSize, using the first that is positive.
				int imgW = ItemSize;
				int imageBarW = mnu.ImageBarWidth;
				if(imageBarW > 0)
				{
					imgW = imageBarW;
				}
				int capW = (mnu.SideCaption.Width > 0) ? mnu.SideCaption.Width : imgW;
				sz.Width += capW;
				_sideCaptionWidth = capW;
			}

			_requiredSize = sz; // save calculated to property
			_updatingLayout--;
			return sz;
		}

		// Singlecolumn

		private Size LayoutSingleColumn(Graphics g, int maxHeight)
		{
			_updatingLayout++;

			Size sz = Size.Empty;
			// _firstIndex is kept, so a scrolled position survives re-layout; _lastIndex is
			// recomputed from the end.
			_lastIndex = _bar.CommandLinks.Count - 1;

			_layoutLinks.Clear();
			_allLinks.Clear();
			_allLinks = (ArrayList)_bar.CommandLinks.Clone();
			if(_recentOnly)
				_allLinks.Sort(_priorityComparer);
			for(int i = 0; i < _allLinks.Count; ++i)
			{
				C1CommandLink cl = (C1CommandLink)_allLinks[i];
				if(C1CommandLink.IsLinkVisible(cl))
				{
					Size size = cl.MeasureLink(g, _bar);
					// Links before _firstIndex are not placed but still count toward the width
					// below, so the width does not shrink as the menu scrolls.
					if(IsInScrollRange(i))
					{
						// Room for three arrow heights is kept. The first link that would overflow
						// ends the range at the previous index and turns on scrolling.
						if(sz.Height + size.Height + _arrowHeight * 3 > maxHeight)
						{
							_lastIndex = i - 1;
							_scrollMode = true;
							_showDownLink = true;
							break;
						}
						// In recent-only mode, links are taken in priority order until the first
						// one below the threshold. The first link is always taken, so the menu is
						// never empty.
						if ( !_recentOnly || cl.Percent >= _recentThreshold || _layoutLinks.Count == 0 )
						{
							cl.SetSize(size.Width, size.Height);
							_layoutLinks.Add(cl);
							sz.Height += size.Height;
						}
						else
						{
							_firstIndex = 0;// stop navigation here
							_lastIndex = i - 1;
							_showDownLink = true;
							break;
						}
					}
					int cw = size.Width;
					if(cl.Command.Shortcut != Shortcut.None && cl.Command.ShowShortcut)
						cw += MeasureText(ShortcutHelper.GetShortcutDisplayText(cl.Command), g).Width + ShortcutGap;
					sz.Width = Math.Max(sz.Width, cw);
				}
			}

			// Accepted links were picked in priority order but are shown in their original order.
			if(_recentOnly)
				_layoutLinks.Sort(_indexComparer);

			// Arrow links are added only when part of the list is hidden.
			if(_firstIndex > 0 || _lastIndex < _bar.CommandLinks.Count - 1)
			{
				if(_scrollMode)
				{
					_layoutLinks.Insert(0, _upLink);
					sz.Height += _arrowHeight;
				}
				if(_showDownLink)
				{
					_layoutLinks.Add(_downLink);
                    sz.Height += _arrowHeight;
				}
			}
			sz.Width += ImageColumnWidth - _paddingH;// icon container
			C1CommandMenu mnu = (C1CommandMenu)_bar;
			int bw = mnu.Width;
			if(bw > 0 && sz.Width < bw)
				sz.Width = bw;
			_sideCaptionWidth = 0;
			if(!mnu.SideCaption.IsEmpty())
			{
				int imgW = ItemSize;
				int imageBarW = mnu.ImageBarWidth;
				if(imageBarW > 0)
				{
					imgW = imageBarW;
				}
				int capW = mnu.SideCaption.Width > 0 ? mnu.SideCaption.Width : imgW;
				sz.Width += capW;
				_sideCaptionWidth = capW;
			}

			_requiredSize = sz; // save calculated to property
			_updatingLayout--;
			return sz;
		}

		private bool IsInScrollRange(int index)
		{
			// Range is inclusive at both ends.
			return index >= _firstIndex && index <= _lastIndex;
		}

		public override void OnPopUp(IBarInternal parentBar, C1CommandLink cl)
		{
			// Sets the active-state change flag while popping up and restores its previous value
			// at the end, so nested pop-ups keep the outer value.
			bool oldChangingActiveState = _changingActiveState;
			_changingActiveState = true;
			base.OnPopUp(parentBar, cl);

			if(parentBar != null && ((IC1StyledControl)parentBar).Control != null)
			{
				((IC1StyledControl)parentBar).Control.Capture = false;
			}
			((C1CommandMenu)_bar).m_d(cl);

			// Pushes the bar on the current command stack; OnPopDown pops it, and OnMouseMove
			// tracks the mouse when this stack is non-empty.
			C1CommandStack.CurrentStack.Push(_bar);

			StartHoverTimer(parentBar, cl);

			// Each pop-up starts unscrolled.
			_firstIndex = 0;
			_lastIndex = 0;
			_scrollMode = false;
			_showDownLink = false;

			if(_popup == null)
			{
				Bar.CommandLinks.SortIfNeeded();
				if(!_bar.DesignMode)
				{
					_popup = new MenuPopup(this, cl, Point.Empty);
				}
				if(_popup != null)
				{
					// Measures with a screen Graphics because the popup is not shown yet.
					Graphics g = Graphics.FromHwnd(IntPtr.Zero);
					Bar.VisibleLinks.ResetAll(); // auto clone
					// When the font has changed since the last layout, all links are unsuppressed
					// before laying out again.
					if(_layoutFont == null || ! _layoutFont.Equals(((IC1StyledControl)Bar).Font))
						Bar.CommandLinks.SetAllSuppressed(false); // auto clone

					LayoutItems(g);
					g.Dispose();
					_popup.Show();

					// Activates the owning form, or its MDI parent for an MDI child, unless the
					// form is minimized.
					if(_bar.MasterForm != null)
					{
						if(_bar.MasterForm.WindowState != FormWindowState.Minimized)
						{
							if(_bar.MasterForm.IsMdiChild && _bar.MasterForm.MdiParent != null)
							{
								_bar.MasterForm.MdiParent.Activate();
							}
							else
							{
								_bar.MasterForm.Activate();
							}
						}
					}
				}
			}
			ParkOnBar();

			_changingActiveState = oldChangingActiveState;
		}

		public override void OnPopDown(bool restoreActive)
		{
            // A call from a thread other than the popup's does nothing.
            if (_popup != null && _popup.InvokeRequired)
                return;

			TimerStop();
			StopHoverTimer();
			C1CommandStack.CurrentStack.Pop();
			
            // Hosted controls are detached so they are no longer children of the popup when it
            // closes.
            if(_popup != null) 
            { 
                // detach child controls
                foreach(Control c in _popup.Controls)
                    c.Parent = null;
				// hide our menu
				_popup.Close();
            }
			Bar.VisibleLinks.ClearBase();
			_popup = null;
			if(_bar.MasterForm != null && _bar.MasterForm.IsMdiChild)
			{
				_ = _bar.MasterForm.MdiParent.ActiveMdiChild; // may be null
				_bar.MasterForm.Activate();
			}

			((C1CommandMenu)_bar).m_d(null);
			_currentCommandLink = null;

			base.OnPopDown(restoreActive);
		}

		public override void OnPaint(PaintEventArgs e)
		{
            // Skips painting while a layout is in progress, since link bounds may be half updated.
            if (_updatingLayout > 0)
                return;

			// paint visible items (inside rectangle) that we cached from LayoutItems()
			if(_sideCaptionWidth > 0)
			{
				((C1CommandMenu)_bar).SideCaption.PaintCaption(e.Graphics);
			}
			foreach(C1CommandLink cc in _bar.VisibleLinks)
			{
				if(cc != null && cc.Command.Visible)
				{
					if(e.ClipRectangle.IntersectsWith(cc.Bounds))
					{
						// Each link's state is reset before drawing: current or normal, then
						// dragged when CanDragDrop is set.
						cc.SetState(cc == CurrentCL ? ItemStateEnum.Current : ItemStateEnum.Normal); // reset state
						if(cc.CanDragDrop) cc.SetState(ItemStateEnum.Dragged); // check for dragged item
						DrawItem(cc, e.Graphics);
					}
				}
			}
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			// ignore our mousemoves when command(s) executing (invoking)
			if(!BarAddIn.IsRealMouseMove())
				return;

			if(CurrentLinkHasInputFocus)
				return;

			// Tracks the mouse only when the master parent has focus or some menu is on the
			// command stack.
			if((_bar.MasterParent != null && _bar.MasterParent.ContainsFocus) || 
				! C1CommandStack.CurrentStack.IsEmpty)
			{
				// get the command link given the mouse position
				C1CommandLink cl = CommandLinkAtPoint(e.X, e.Y);

				// A disabled link, or a point on no link, clears the current item; the tooltip is
				// updated in both cases.
				if(cl != null && cl.Enabled)
				{
					SetCurrentItem(cl);
					TimerStart(this, _currentCommandLink);
				}
				else
					SetCurrentItem(null);

				ShowTooltipWindow(cl, false);
			}
		}

		public override void DragLinkBegin(C1CommandLink cl, int x, int y)
		{
			base.DragLinkBegin(cl, x, y);

			// Arrow links are internal to this popup, so the design-time handling is skipped for
			// them.
			if(cl == _upLink || cl == _downLink)
				return;

			// for design mode only - show design dialog
			if(_bar.DesignMode)
			{
				DragDropHelper.m_b(cl);
			}
		}

		public override Point ScreenPointToClient(int x, int y)
		{
			if(_bar.MenuForm != null)
			{
				// convert to form client position
				return _bar.MenuForm.PointToClient(new Point(x, y));
			}
			// Returns Point.Empty when there is no menu form.
			return Point.Empty;
		}

		public override Rectangle Bounds
		{
			get {  return _bar.MenuForm.Bounds; }
		}

		public override C1CommandLink CommandLinkAtPoint(int x, int y)
		{
			// Returns the first link in VisibleLinks order whose bounds contain the point,
			// skipping links whose command is hidden.
			foreach(C1CommandLink cl in _bar.VisibleLinks)
			{
				if(cl.Command.Visible)
				{
					if(cl.Bounds.Contains(x, y))
					{
						return cl;
					}
				}
			}
			return null;
		}

		public override void DrawItem(C1CommandLink cl, Graphics g)
		{
			// The last argument tells the drawing code whether this link is the down arrow.
			cl.DrawLinkMenu(g, _bar, cl == _downLink);
		}

		public void RecalcRefresh()
		{
			// Exceptions during re-layout are swallowed, so a failed refresh leaves the popup as
			// it was.
			try
			{
				PopDownAllChildren();
				_popup.m_a();
				using(Graphics g = Graphics.FromHwnd(IntPtr.Zero))
					LayoutItems(g);
				Invalidate();
			}
            catch { }
		}

		private void CreateScrollCommands()
		{
			_upCommand.Click += new ClickEventHandler(OnScrollUpClick);
			_upCommand.CommandStateQuery += new CommandStateQueryEventHandler(OnScrollUpStateQuery);
			_downCommand.Click += new ClickEventHandler(OnScrollDownClick);
			_downCommand.CommandStateQuery += new CommandStateQueryEventHandler(OnScrollDownStateQuery);

			_upLink = new C1CommandLink(_upCommand);
			_downLink = new C1CommandLink(_downCommand);

			// The arrow commands are marked as secondary.
			_upCommand.ServiceState = TransferMode.Secondary;
			_downCommand.ServiceState = TransferMode.Secondary;
		}

		private void OnScrollUpClick(object sender, ClickEventArgs e)
		{
			// scroll up
			ScrollTo(_firstIndex - 1);
		}

		private void OnScrollDownClick(object sender, ClickEventArgs e)
		{
			// force scroll
			if(_scrollMode)
				ScrollTo(_lastIndex + 1);
			else
			{
				C1CommandHolder.GetHolder(_bar).ShowNonRecentLinks = true;
				// recreate links to save the command properties.
				_bar.CommandLinks.SetAllSuppressed(false);
				RecalcRefresh();
			}
		}

		private void ScrollTo(int index)
		{
			// Moves the window only as far as needed. Example: range 0..19 and ScrollTo(20) shifts
			// _firstIndex to 1, and the re-layout recomputes _lastIndex. An index already in range
			// does nothing.
			if(index < _firstIndex)
				_firstIndex = index;
			else if(index > _lastIndex)
				_firstIndex += index - _lastIndex;
			else
				return;
			RecalcRefresh();
		}

		public void ScrollMenu(C1CommandLink cl, int lines)
		{
			// Scrolls several lines at once, clamped to 0 or to the last link.
			if(cl == _upLink) // up
				ScrollTo(Math.Max(_firstIndex - lines, 0));
			else 
			{
				if(_scrollMode) // down
					ScrollTo(Math.Min(_lastIndex + lines, _bar.CommandLinks.Count - 1));
				else
				{
					C1CommandHolder.GetHolder(_bar).ShowNonRecentLinks = true;
					// recreate links to save the command properties.
					_bar.CommandLinks.SetAllSuppressed(false);
					RecalcRefresh();
				}
			}
		}

		private void OnScrollUpStateQuery(object sender, CommandStateQueryEventArgs e)
		{
			// The up arrow is enabled only when links are hidden above, and the down arrow only
			// when links are hidden below.
			e.Enabled = (_firstIndex > 0);
		}

		private void OnScrollDownStateQuery(object sender, CommandStateQueryEventArgs e)
		{
			e.Enabled = (_lastIndex < _bar.CommandLinks.Count - 1);
		}

        private void StartHoverTimer(IBarInternal parentBar, C1CommandLink link)
        {
            StopHoverTimer();
            C1CommandHolder holder = C1CommandHolder.GetHolder(parentBar);
            // A delay of 0 or less falls back to 3000 ms.
            if (holder != null && holder.ShowNonRecentLinksHoverDelay > 0)
            {
                _hoverTimer.Interval = holder.ShowNonRecentLinksHoverDelay * 1000;
            }
            else
            {
                _hoverTimer.Interval = 3000;
            }
            // The timer starts only when both a parent bar and an opening link are given.
            if (parentBar != null && link != null)
            {
                _hoverLink = link;
                _hoverBar = parentBar;
                _hoverTimer.Start();
            }
        }

        private void StopHoverTimer()
        {
            _hoverTimer.Stop();
            _hoverLink = null;
            _hoverBar = null;
        }

        private void OnHoverTimerTick(object sender, System.EventArgs e)
        {
            // The timer fires once per StartHoverTimer call.
            _hoverTimer.Stop();
            try
            {
                // Acts only in recent mode and only if the mouse is still over the same link of
                // the parent bar. The parent bar's links are unsuppressed and this menu is laid
                // out again.
                if (_recentThreshold < 100
                    && _hoverLink != null
                    && _hoverBar != null
                    && _hoverBar.BarAddIn.CommandLinkAtScreenPoint(System.Windows.Forms.Control.MousePosition) == _hoverLink)
                {
                    if (_hoverLink.Command.Owner != null)
                        _hoverLink.Command.Owner.ShowNonRecentLinks = true;
                    _hoverBar.CommandLinks.SetAllSuppressed(false);
                    RecalcRefresh();
                }
            }
            catch { }
            // Hover state is cleared whether or not the reveal happened.
            _hoverLink = null;
            _hoverBar = null;
        }
	}
}
