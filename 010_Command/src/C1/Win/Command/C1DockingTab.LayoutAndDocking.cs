/*
 * Lays out a docking tab control's tab strip and handles its docking state, floating copies, hover
 * selection and saved layouts. The layout helpers read shared geometry in `_tabsArea`, `_vert`,
 * `_scrollW`, the indents and `IsRightToLeftLayout`, and write each page's `TabRectangle`. Later
 * passes such as alignment and fit-to-area adjust rectangles that earlier passes produced.
 * `FitTabsToArea` uses each page's `RefreshPending` as a scratch mark and clears it again. Static
 * members share one hover timer across all instances and save or restore every docking tab of a
 * form as XML under `ControlLayoutHelper.SyncRoot`.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using C1.Win.Command.Docking.Drawing;
using C1.Win.Command.Docking.Style;
using C1.Win.SuperTooltip;
using C1.Win.Themes.Shared;

namespace C1.Win.Command
{
	public partial class C1DockingTab : Control, ISupportInitialize, IC1StyledControl, DockingTabHost, ISelectedTabListener, IDockingTab, ITabScrollButtons, IFontOwner, DockingHostPanel, ISupportSuperTooltip, IC1ThemeControl, IDockingTabSettings
	{
		/// <summary>
		/// Scans from the end, so it returns the highest-index page whose tab is visible. Returns
		/// null when the list is empty or every tab is hidden.
		/// </summary>
		private C1DockingTabPage GetLastVisiblePage()
		{
			for (int i = this._pages.Count - 1; i >= 0; i--)
			{
				if (this._pages[i].TabVisible)
				{
					return this._pages[i];
				}
			}
			return null;
		}

		private void AlignTabPages()
		{
			// Near alignment keeps tabs where layout put them, so only Far and Center need a
			// shift.
			if (this.AlignTabs == StringAlignment.Near || this._pages.Count == 0)
			{
				return;
			}
			C1DockingTabPage lastPage = this.GetLastVisiblePage();
			if (lastPage == null)
			{
				return;
			}
			// Free space after the last visible tab. In right-to-left layout the tabs run toward
			// the start, so the gap sits at Left or Top. Example: horizontal, `_tabsArea.Right`
			// 400 and last tab `Right` 300 give offset 100.
			int offset;
			if (this._vert)
			{
				offset = (this.IsRightToLeftLayout ? (lastPage.TabRectangle.Top - this._tabsArea.Top) : (this._tabsArea.Bottom - lastPage.TabRectangle.Bottom));
			}
			else
			{
				offset = (this.IsRightToLeftLayout ? (lastPage.TabRectangle.Left - this._tabsArea.Left) : (this._tabsArea.Right - lastPage.TabRectangle.Right));
			}
			// A tab area border adds 2 px at each end.
			int startIndent = this.Renderer.GetStartIndent(this) + (this._tabAreaBorder ? 2 : 0);
			int endIndent = this.Renderer.GetEndIndent(this) + (this._tabAreaBorder ? 2 : 0);
			// The close and tab-list buttons each take `_scrollW` at the end unless the caption
			// hosts them. The list button is only reserved in single-row layout, the same rule as
			// `AddCaptionButtonSpace`.
			if (this._canCloseTabs && !this._showCaption)
			{
				endIndent += this._scrollW;
			}
			if (this._showTabList && !this._showCaption)
			{
				if (!this.IsMultiRowLayout)
				{
					endIndent += this._scrollW;
				}
			}
			// Far moves tabs by the free space less the end indent. Center moves them by half of
			// what remains after both indents. Example: offset 100, start 4, end 20 gives 80 for
			// Far and (100-4-20)/2 = 38 for Center.
			if (this.AlignTabs == StringAlignment.Far)
			{
				offset -= endIndent;
			}
			else
			{
				offset = (offset - startIndent - endIndent) / 2;
			}
			// Every non-empty tab rectangle moves by the same amount, toward smaller coordinates
			// in right-to-left layout. Empty rectangles of hidden tabs are left untouched.
			for (int i = this._pages.Count - 1; i >= 0; i--)
			{
				Rectangle tabRect = this._pages[i].TabRectangle;
				if (!tabRect.IsEmpty)
				{
					if (this._vert)
					{
						tabRect.Y = (this.IsRightToLeftLayout ? (tabRect.Y - offset) : (tabRect.Y + offset));
					}
					else
					{
						tabRect.X = (this.IsRightToLeftLayout ? (tabRect.X - offset) : (tabRect.X + offset));
					}
					this._pages[i].TabRectangle = tabRect;
				}
			}
		}

		/// <summary>
		/// Adds `_scrollW` for the close button and another for the tab-list button in single-row
		/// layout, each only when the caption is hidden. Example: space 10 with `_scrollW` 16 and
		/// both buttons gives 42.
		/// </summary>
		private int AddCaptionButtonSpace(int space)
		{
			if (this._canCloseTabs && !this._showCaption)
			{
				space += this._scrollW;
			}
			if (this._showTabList && !this._showCaption)
			{
				if (!this.IsMultiRowLayout)
				{
					space += this._scrollW;
				}
			}
			return space;
		}

		/// <summary>
		/// Returns the point `offset` pixels along the tab axis from the tabs area origin. In
		/// right-to-left layout the offset is measured back from the far end. Example: width 300
		/// and offset 10 give X 290.
		/// </summary>
		private Point GetTabsOrigin(int offset)
		{
			Point location = this._tabsArea.Location;
			if (this._vert)
			{
				offset = (this.IsRightToLeftLayout ? (this._tabsArea.Height - offset) : offset);
				location.Y += offset;
			}
			else
			{
				offset = (this.IsRightToLeftLayout ? (this._tabsArea.Width - offset) : offset);
				location.X += offset;
			}
			// Spacing is added across the strip only for Top and Left alignment, so Bottom and
			// Right strips start at the area edge.
			if (this._alignment == TabAlignment.Top)
			{
				location.Y += this._tabAreaSpacing;
			}
			else if (this._alignment == TabAlignment.Left)
			{
				location.X += this._tabAreaSpacing;
			}
			return location;
		}

		/// <summary>
		/// Reserves two scroll buttons when there is more than one page, otherwise `endSpace`, plus
		/// any caption-button space. In left-to-right layout the result is the length left after
		/// `position`. In right-to-left layout it is the position coordinate itself, because tabs
		/// grow toward zero. Example: width 400, two pages, `_scrollW` 16, X 100 gives 400-32-100 =
		/// 268.
		/// </summary>
		private int GetRemainingTabSpace(Point position, int endSpace)
		{
			int reserved = (this._pages.Count > 1) ? (this._scrollW * 2) : endSpace;
			reserved = this.AddCaptionButtonSpace(reserved);
			if (this.IsRightToLeftLayout)
			{
				if (this._vert)
				{
					return position.Y - reserved;
				}
				return position.X - reserved;
			}
			else if (this._vert)
			{
				return this._tabsArea.Height - reserved - position.Y;
			}
			else
			{
				return this._tabsArea.Width - reserved - position.X;
			}
		}

		/// <summary>
		/// Grows the tab's length by `delta`, or shrinks it when `delta` is negative. In
		/// right-to-left layout the origin moves back by the same amount, so the right or bottom
		/// edge stays fixed and the tab grows toward the start.
		/// </summary>
		private void ExtendPageRect(C1DockingTabPage page, int delta)
		{
			Rectangle tabRect = page.TabRectangle;
			if (this.IsRightToLeftLayout)
			{
				if (this._vert)
				{
					tabRect.Location = new Point(tabRect.X, tabRect.Y - delta);
					tabRect.Height += delta;
				}
				else
				{
					tabRect.Location = new Point(tabRect.X - delta, tabRect.Y);
					tabRect.Width += delta;
				}
			}
			else if (this._vert)
			{
				tabRect.Height += delta;
			}
			else
			{
				tabRect.Width += delta;
			}
			page.TabRectangle = tabRect;
		}

		/// <summary>
		/// When the laid-out tabs overflow, caps tab length so all visible tabs fit and then packs
		/// them edge to edge. Tabs already shorter than the cap keep their length and give their
		/// unused share to the rest. Example: free length 300 with tabs 50, 150 and 150 gives cap
		/// 100. The 50 tab is taken out, leaving 250 for 2 tabs, so the cap becomes 125. The result
		/// is 50, 125, 125.
		/// </summary>
		private void FitTabsToArea(Point end)
		{
			bool rightToLeft = this.IsRightToLeftLayout;
			int border = this._tabAreaBorder ? 2 : 0;
			int startIndent = this.Renderer.GetStartIndent(this) + border;
			int endIndent = this.AddCaptionButtonSpace(this.Renderer.GetEndIndent(this) + border);
			int freeLength = this._vert ? (this._tabsArea.Height - startIndent - endIndent) : (this._tabsArea.Width - startIndent - endIndent);
			int maxTabLength = 0;
			if (this._vert)
			{
				// Vertical strips only test overflow past the bottom. Horizontal strips also catch
				// right-to-left tabs that ran past X 0.
				if (end.Y > this._tabsArea.Height - endIndent)
				{
					maxTabLength = (this._tabsArea.Height - startIndent - endIndent) / this._visiblePageCount;
				}
			}
			else if (end.X > this._tabsArea.Width - endIndent || (rightToLeft && end.X < 0))
			{
				maxTabLength = (this._tabsArea.Width - startIndent - endIndent) / this._visiblePageCount;
			}
			int remainingCount = this._visiblePageCount;
			bool repeat = true;
			while (repeat)
			{
				repeat = false;
				for (int j = 0; j < this._pages.Count; j++)
				{
					Rectangle tabRect = this._pages[j].TabRectangle;
					if (!tabRect.IsEmpty && tabRect.Height > 0 && tabRect.Width > 0)
					{
						int tabLength = this._vert ? tabRect.Height : tabRect.Width;
						// `RefreshPending` stops a tab from being counted twice across restarts.
						// `remainingCount > 1` keeps at least one tab to share the cap.
						if (tabLength <= maxTabLength && remainingCount > 1 && !this._pages[j].RefreshPending)
						{
							freeLength -= tabLength;
							remainingCount--;
							this._pages[j].RefreshPending = true;
							maxTabLength = freeLength / remainingCount;
							// Each match restarts the scan with the new cap. A match on the last
							// page ends the loop without a restart.
							if (j >= this._pages.Count - 1)
							{
								break;
							}
							repeat = true;
							break;
						}
					}
				}
			}
			// A cap of 0 means no overflow was found, or there was nothing to divide, so the
			// rectangles stay as laid out.
			if (maxTabLength == 0)
			{
				return;
			}
			// `position` is the trailing edge of the previous tab. The first tab keeps its
			// coordinate, except in right-to-left layout, where its right edge is set to the area
			// width less the start indent. Each later tab then ends where the previous one begins.
			int position = 0;
			for (int k = 0; k < this._pages.Count; k++)
			{
				C1DockingTabPage page = this._pages[k];
				Rectangle pageRect = page.TabRectangle;
				if (!pageRect.IsEmpty)
				{
					if (this._vert)
					{
						if (pageRect.Height > maxTabLength)
						{
							pageRect.Height = maxTabLength;
						}
						if (k > 0)
						{
							pageRect.Y = position;
						}
						page.TabRectangle = pageRect;
						position = page.TabRectangle.Bottom;
					}
					else
					{
						if (pageRect.Width > maxTabLength)
						{
							pageRect.Width = maxTabLength;
						}
						if (k > 0)
						{
							pageRect.X = (rightToLeft ? (position - pageRect.Width) : position);
						}
						else if (rightToLeft)
						{
							pageRect.X = this._tabsArea.Width - startIndent - pageRect.Width;
						}
						page.TabRectangle = pageRect;
						position = (rightToLeft ? page.TabRectangle.Left : page.TabRectangle.Right);
					}
					// Clears the mark so the next fit pass starts fresh.
					page.RefreshPending = false;
				}
			}
		}

		/// <summary>
		/// Splits the area evenly among visible pages along the dock orientation `_dockVert`, not
		/// the tab orientation. The remainder pixels are dropped. Example: height 305 with 3
		/// visible pages gives 101 each and leaves 2 px unused. Hidden pages, and pages with empty
		/// rectangles, get `Rectangle.Empty`.
		/// </summary>
		private void SizePagesEvenly(Size area)
		{
			int tabLength;
			if (this._dockVert)
			{
				tabLength = area.Height / this._pages.VisibleCount;
			}
			else
			{
				tabLength = area.Width / this._pages.VisibleCount;
			}
			// A zero length leaves all rectangles unchanged.
			if (tabLength == 0)
			{
				return;
			}
			int position = 0;
			for (int i = 0; i < this.TabCount; i++)
			{
				C1DockingTabPage page = this._pages[i];
				Rectangle tabRect = page.TabRectangle;
				if (!tabRect.IsEmpty && page.TabVisible)
				{
					if (this._dockVert)
					{
						tabRect.Height = tabLength;
						// While `position` is still 0, the first sized tab keeps its own
						// coordinate. Content is laid out right after each rectangle is set.
						if (position > 0)
						{
							tabRect.Y = position;
						}
					}
					else
					{
						tabRect.Width = tabLength;
						if (position > 0)
						{
							tabRect.X = position;
						}
					}
					page.TabRectangle = tabRect;
					this.LayoutTabContent(page);
					if (this._dockVert)
					{
						position = page.TabRectangle.Bottom;
					}
					else
					{
						position = page.TabRectangle.Right;
					}
				}
				else
				{
					page.TabRectangle = Rectangle.Empty;
				}
			}
		}

		/// <summary>
		/// Counts visible, non-null pages in an inclusive range whose lower bound is clamped to 0.
		/// </summary>
		private int CountVisiblePages(int first, int last)
		{
			int count = 0;
			for (int i = Math.Max(first, 0); i <= Math.Min(last, this._pages.Count); i++)
			{
				C1DockingTabPage page = this._pages[i];
				if (page != null && page.TabVisible)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Scales the tabs `first`..`last` in proportion so their total length fills the tabs area
		/// after indents, reserved buttons and spacing. Only end space is reserved when scrolling
		/// is not forced and either the range shows everything from page 0 to the last page or the
		/// layout is multi-row. Otherwise two scroll buttons are reserved.
		/// </summary>
		private void LayoutTabRange(int first, int last, Point start, Point end, bool forceScroll = false)
		{
			if (this._pages.Count == 0 || first > last)
			{
				return;
			}
			int startIndent = this.Renderer.GetStartIndent(this) + (this._tabAreaBorder ? 2 : 0);
			int endIndent = this.Renderer.GetEndIndent(this) + (this._tabAreaBorder ? 2 : 0);
			int tabsSpacing = this.TabsSpacing;
			int reserved = (!forceScroll && ((last == this._pages.Count - 1 && this._firstVisible == 0) || this.IsMultiRowLayout)) ? endIndent : (this._scrollW * 2);
			if (this._canCloseTabs && !this._showCaption)
			{
				if (!this.IsMultiRowLayout)
				{
					reserved += this._scrollW;
				}
			}
			if (this._showTabList && !this._showCaption)
			{
				if (!this.IsMultiRowLayout)
				{
					reserved += this._scrollW;
				}
			}
			int visibleCount = this.CountVisiblePages(first, last);
			int totalSpacing = tabsSpacing * (visibleCount - 1);
			// `usedLength` is the span from `start` to `end`, less one spacing and the gaps
			// between visible tabs. Example: start X 4, end X 250, spacing 2 and 3 visible tabs
			// give 250-2-4-4 = 240.
			int usedLength = this._vert ? (end.Y - tabsSpacing - start.Y - totalSpacing) : (end.X - tabsSpacing - start.X - totalSpacing);
			// A single-tab range, or a zero span, falls back to the first tab's own length, which
			// avoids dividing by zero.
			if (usedLength == 0 || first == last)
			{
				usedLength = (this._vert ? this._pages[first].TabRectangle.Height : this._pages[first].TabRectangle.Width);
			}
			// Example: width 400, start indent 4, reserved 20 and total spacing 4 leave 372. With
			// 240 used the scale is 1.55, so an 80 px tab becomes 124. The horizontal value is
			// replaced below for vertical strips.
			double scale = (double)(this._tabsArea.Width - startIndent - reserved - totalSpacing) * 1.0 / (double)usedLength;
			if (this._vert)
			{
				scale = (double)(this._tabsArea.Height - startIndent - reserved - totalSpacing) * 1.0 / (double)usedLength;
			}
			// Tabs are packed from the first tab's current coordinate. Truncating to int can leave
			// a few pixels unfilled.
			int position = this._vert ? this._pages[first].TabRectangle.Location.Y : this._pages[first].TabRectangle.Location.X;
			for (int i = first; i <= last; i++)
			{
				Rectangle r = this._pages[i].TabRectangle;
				if (this._vert)
				{
					r.Y = position;
					r.Height = (int)((double)r.Height * scale);
					position += r.Height + tabsSpacing;
				}
				else
				{
					r.X = position;
					r.Width = (int)((double)r.Width * scale);
					position += r.Width + tabsSpacing;
				}
				this._pages[i].TabRectangle = r;
			}
		}

		/// <summary>
		/// Places buttons at the end of the strip with the close button outermost, then the
		/// tab-list button, then the two scroll arrows. Each slot is `_scrollW` long and spans the
		/// strip's thickness, and `offset` accumulates past the slots already used. Example:
		/// horizontal left-to-right, `Right` 400, `_scrollW` 16 gives close at 384, list at 368 and
		/// arrows at 336 and 352.
		/// </summary>
		private void LayoutTabButtons()
		{
			int offset = 0;
			// Only the Default close-box position puts the button in the strip. Other positions
			// give it an empty rectangle.
			if (this._canCloseTabs && !this._showCaption && this.CloseBox == CloseBoxPositionEnum.Default)
			{
				if (this._vert)
				{
					this._closeRect = new Rectangle(this._tabsArea.Left, this._tabsArea.Bottom - this._scrollW, this._tabsArea.Width, this._scrollW);
				}
				else if (this.IsRightToLeftLayout)
				{
					this._closeRect = new Rectangle(this._tabsArea.Left, this._tabsArea.Top, this._scrollW, this._tabsArea.Height);
				}
				else
				{
					this._closeRect = new Rectangle(this._tabsArea.Right - this._scrollW, this._tabsArea.Top, this._scrollW, this._tabsArea.Height);
				}
				// Shrinks the slot by 1 px on each side, so a 16 px slot gives a 14 px button.
				this._closeRect.Inflate(-1, -1);
				offset += this._scrollW;
			}
			else
			{
				this._closeRect = Rectangle.Empty;
			}
			if (this._showTabList && !this._showCaption)
			{
				if (!this.IsMultiRowLayout)
				{
					if (this._vert)
					{
						this._listRect = new Rectangle(this._tabsArea.Left, this._tabsArea.Bottom - this._scrollW - offset, this._tabsArea.Width, this._scrollW);
					}
					else if (this.IsRightToLeftLayout)
					{
						this._listRect = new Rectangle(this._tabsArea.Left + offset, this._tabsArea.Top, this._scrollW, this._tabsArea.Height);
					}
					else
					{
						this._listRect = new Rectangle(this._tabsArea.Right - this._scrollW - offset, this._tabsArea.Top, this._scrollW, this._tabsArea.Height);
					}
					this._listRect.Inflate(-1, -1);
					offset += this._scrollW;
				}
				else
				{
					this._listRect = Rectangle.Empty;
				}
			}
			else
			{
				this._listRect = Rectangle.Empty;
			}
			// Without active scrolling both arrow rectangles are empty, so hit tests and painting
			// skip them.
			if (!this._scrollActive)
			{
				this._leftArrowRect = Rectangle.Empty;
				this._rightArrowRect = Rectangle.Empty;
				return;
			}
			if (!this.IsRightToLeftLayout)
			{
				if (this._vert)
				{
					this._leftArrowRect = new Rectangle(this._tabsArea.Left, this._tabsArea.Bottom - this._scrollW * 2 - offset, this._tabsArea.Width, this._scrollW);
					this._rightArrowRect = new Rectangle(this._tabsArea.Left, this._tabsArea.Bottom - this._scrollW - offset, this._tabsArea.Width, this._scrollW);
				}
				else
				{
					this._leftArrowRect = new Rectangle(this._tabsArea.Right - this._scrollW * 2 - offset, this._tabsArea.Top, this._scrollW, this._tabsArea.Height);
					this._rightArrowRect = new Rectangle(this._tabsArea.Right - this._scrollW - offset, this._tabsArea.Top, this._scrollW, this._tabsArea.Height);
				}
			}
			else if (this._vert)
			{
				this._leftArrowRect = new Rectangle(this._tabsArea.Left, this._tabsArea.Top + offset, this._tabsArea.Width, this._scrollW);
				this._rightArrowRect = new Rectangle(this._tabsArea.Left, this._tabsArea.Top + offset + this._scrollW, this._tabsArea.Width, this._scrollW);
			}
			else
			{
				this._leftArrowRect = new Rectangle(this._tabsArea.Left + offset, this._tabsArea.Top, this._scrollW, this._tabsArea.Height);
				this._rightArrowRect = new Rectangle(this._tabsArea.Left + offset + this._scrollW, this._tabsArea.Top, this._scrollW, this._tabsArea.Height);
			}
			this._leftArrowRect.Inflate(-1, -1);
			this._rightArrowRect.Inflate(-1, -1);
		}

		/// <summary>
		/// Gives every page the same display rectangle. `_updatingLayout` is a counter raised for
		/// the loop and lowered after it, so nested calls stay balanced.
		/// </summary>
		private void ApplyDisplayBounds()
		{
			this._updatingLayout++;
			Rectangle displayRectangle = this.DisplayRectangle;
			for (int i = 0; i < this._pages.Count; i++)
			{
				this._pages[i].Bounds = displayRectangle;
			}
			this._updatingLayout--;
		}

		/// <summary>
		/// Stores the gap between two non-overlapping tabs along the strip in `_deadSpace`,
		/// whichever comes first. Overlapping tabs clear it. Example: horizontal tabs (0,0,50,20)
		/// and (60,0,50,20) give left 50, top 0, right 60, bottom 20.
		/// </summary>
		private void UpdateDeadSpace(Rectangle first, Rectangle second)
		{
			if (!first.IntersectsWith(second))
			{
				if (this._vert)
				{
					if (first.Bottom < second.Top)
					{
						this._deadSpace = Rectangle.FromLTRB(first.Left, first.Bottom, second.Right, second.Top);
						return;
					}
					this._deadSpace = Rectangle.FromLTRB(second.Left, second.Bottom, first.Right, first.Top);
					return;
				}
				else
				{
					if (first.Right < second.Left)
					{
						this._deadSpace = Rectangle.FromLTRB(first.Right, first.Top, second.Left, second.Bottom);
						return;
					}
					this._deadSpace = Rectangle.FromLTRB(second.Right, second.Top, first.Left, first.Bottom);
				}
			}
			else
			{
				this._deadSpace = Rectangle.Empty;
			}
		}

		/// <summary>
		/// Clears the dead space and the hot index, then repaints the previously hot tab, only when
		/// hot tracking is on and its rectangle is not empty. The index is cleared before
		/// invalidating, so the page is no longer hot when painted. The selected tab is always
		/// repainted when its index is in range.
		/// </summary>
		private void ClearHotPage()
		{
			this._deadSpace = Rectangle.Empty;
			if (this._hotPageIdx >= 0 && this._hotPageIdx < this._pages.Count)
			{
				int hotPageIdx = this._hotPageIdx;
				this._hotPageIdx = -1;
				C1DockingTabPage hotPage = this._pages[hotPageIdx];
				if (hotPage != null && this._hotTrack)
				{
					if (!hotPage.TabRectangle.IsEmpty)
					{
						base.Invalidate(hotPage.TabRectangle);
					}
				}
			}
			if (this._selectedIndex >= 0 && this._selectedIndex < this._pages.Count)
			{
				base.Invalidate(this._pages[this._selectedIndex].TabRectangle);
			}
		}

		/// <summary>
		/// Hit-tests in client coordinates and returns the first visible tab in index order that
		/// contains the point. Returns -1 when tabs are hidden or nothing is hit.
		/// </summary>
		internal int GetTabIndexAt(int x, int y)
		{
			if (!this.ShowTabs)
			{
				return -1;
			}
			for (int i = 0; i < this._pages.Count; i++)
			{
				C1DockingTabPage page = this._pages[i];
				if (page.TabVisible)
				{
					if (page.TabRectangle.Contains(x, y))
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Does nothing without a parent. A parent that is a floating dock form or floating host
		/// form marks the control floating. A change recomputes whether the caption shows the close
		/// button and raises `FloatingChanged`.
		/// </summary>
		private void UpdateParentState()
		{
			if (base.Parent == null)
			{
				return;
			}
			bool wasFloating = this._floating;
			this._floating = (base.Parent is FloatingDockForm || base.Parent is FloatingHostForm || base.Parent == null);
			if (this._floating != wasFloating)
			{
				this._pages.SetCloseButtonOnCaption(!this.Floating && this._canCloseTabs && (this.CloseBox == CloseBoxPositionEnum.Default || !this._locked));
				this.OnFloatingChanged(EventArgs.Empty);
			}
			// Only a command dock parent counts as docking. Left and Right dock styles make
			// `_dockVert` true. When not docking, `_masterDock` and `_dockVert` keep their old
			// values.
			this._docking = (base.Parent is C1CommandDock);
			if (this._docking)
			{
				this._masterDock = (base.Parent as C1CommandDock);
				this._dockVert = (this._masterDock != null && (this._masterDock.Dock == DockStyle.Left || this._masterDock.Dock == DockStyle.Right));
			}
			// Auto-hide-capable docked tabs show the pin button as Pinned when `_locked` and as
			// AutoHide otherwise. All other tabs get no pin button.
			if (this._canAutoHide && this._docking)
			{
				this._pages.SetPinButtonMode(this._locked ? C1DockingTabPage.PinButtonMode.Pinned : C1DockingTabPage.PinButtonMode.AutoHide);
				return;
			}
			this._pages.SetPinButtonMode(C1DockingTabPage.PinButtonMode.None);
		}

		/// <summary>
		/// Sets up `dockingTab` as a one-page copy of this control inside `frm`. The name gets a
		/// random suffix from 0 to 9999. The size comes from `_oldBounds` when unlocked and
		/// recorded, otherwise from this control. The copy is marked `_dummy` and locked, and it
		/// shares the master dock.
		/// </summary>
		internal void CopyToFloatingHost(C1DockingTab dockingTab, C1DockingTabPage tabPage, Form frm)
		{
			Random random = new Random();
			dockingTab.Name = "Dummy_" + random.Next(10000).ToString();
			dockingTab.SetCreator(this);
			dockingTab.Size = base.Size;
			frm.Size = base.Size;
			if (!this._locked && !this._oldBounds.IsEmpty)
			{
				dockingTab.Size = this._oldBounds.Size;
				frm.Size = this._oldBounds.Size;
			}
			dockingTab._dummy = true;
			dockingTab._masterDock = this._masterDock;
			dockingTab._locked = true;
			dockingTab.Alignment = this.Alignment;
			dockingTab.AlignTabs = this.AlignTabs;
			dockingTab.Animate = this.Animate;
			dockingTab.BackColor = this.BackColor;
			dockingTab.ForeColor = this.ForeColor;
			dockingTab.Font = this.Font;
			dockingTab.TabAreaBackColor = this.TabAreaBackColor;
			dockingTab.BackgroundImage = this.BackgroundImage;
			dockingTab.BorderStyle = this.BorderStyle;
			dockingTab.ShowCaption = this.ShowCaption;
			dockingTab.ContextMenuStrip = this.ContextMenuStrip;
			dockingTab.CanMoveTabs = this.CanMoveTabs;
			dockingTab.CanCloseTabs = this.CanCloseTabs;
			dockingTab.CloseBox = this.CloseBox;
			dockingTab.ShowTabList = this.ShowTabList;
			dockingTab.CanAutoHide = this.CanAutoHide;
			dockingTab.HotTrack = this.HotTrack;
			dockingTab.ImageList = this.ImageList;
			dockingTab.ItemSize = this.ItemSize;
			dockingTab.Indent = this.Indent;
			dockingTab.MultiLine = this.MultiLine;
			dockingTab.Padding = this.Padding;
			dockingTab.RightToLeft = this.RightToLeft;
			dockingTab.RightToLeftLayout = this.RightToLeftLayout;
			dockingTab.TabSizeMode = this.TabSizeMode;
			dockingTab.SplitterWidth = this.SplitterWidth;
			dockingTab.ShowSingleTab = this.ShowSingleTab;
			dockingTab.ShowToolTips = this.ShowToolTips;
			dockingTab.TabLook = this.TabLook;
			dockingTab.TabLayout = this.TabLayout;
			dockingTab.TabShape = this.TabShape;
			dockingTab.TabsCanFocus = this.TabsCanFocus;
			dockingTab.SelectedTabBold = this.SelectedTabBold;
			dockingTab.TabAreaBorder = this.TabAreaBorder;
			dockingTab.TabAreaSpacing = this.TabAreaSpacing;
			dockingTab.TabsSpacing = this.TabsSpacing;
			dockingTab.TextDirection = this.TextDirection;
			dockingTab.UseWaitCursor = base.UseWaitCursor;
			dockingTab.DockPreventModifierKey = this.DockPreventModifierKey;
			dockingTab.TabTextAlignment = this.TabTextAlignment;
			dockingTab.TabsShowFocusCues = this.TabsShowFocusCues;
			// UI strings are copied by index, so both collections must list the same entries.
			for (int i = 0; i < this.UIStrings.Count; i++)
			{
				dockingTab.UIStrings.SetValueAt(i, this.UIStrings.GetValueAt(i));
			}
			// The page is added before `SelectedIndex` is set to 0, so index 0 exists. The tooltip
			// and theme are copied only after the copy sits in the form.
			dockingTab.TabPages.Add(tabPage);
			dockingTab.SelectedIndex = 0;
			frm.Controls.Add(dockingTab);
			dockingTab.Dock = DockStyle.Fill;
			C1DockingTab.TabRegistry.CopyToolTip(this, dockingTab);
			dockingTab.CopyThemeFrom(this);
		}

		/// <summary>
		/// Positions a new host form at this control's screen location, converted from the parent's
		/// coordinates. The page is made visible, copied into a new docking tab, and that tab is
		/// returned. The form is not shown here.
		/// </summary>
		private C1DockingTab FloatPage(C1DockingTabPage page)
		{
			FloatingHostForm hostForm = new FloatingHostForm();
			page.Visible = true;
			hostForm.Location = base.Parent.PointToScreen(base.Location);
			C1DockingTab dockingTab = new C1DockingTab(true);
			this.CopyToFloatingHost(dockingTab, page, hostForm);
			return dockingTab;
		}

		/// <summary>
		/// Classifies how `child` touches the `align` edge of `control`'s client area. Unlocked
		/// always gives None. Touching the edge gives Primary when `control` is docked to the
		/// opposite side, otherwise Secondary. Left and Top compare exactly to 0, while Right and
		/// Bottom allow 2 px. A child one `size` in from the edge of a control docked to that side,
		/// or to Fill, is Secondary.
		/// </summary>
		internal static DockRelation ResolveDockRelation(Control control, Control child, bool locked, int size, AnchorStyles align)
		{
			int tolerance = 2;
			DockRelation result = DockRelation.None;
			if (!locked)
			{
				return result;
			}
			int px = size;
			DockStyle dock = control.Dock;
			switch (align)
			{
			case AnchorStyles.Left:
				if (child.Left == 0)
				{
					if (dock == DockStyle.Right)
					{
						result = DockRelation.Primary;
					}
					else
					{
						result = DockRelation.Secondary;
					}
				}
				else if (dock == DockStyle.Left || dock == DockStyle.Fill)
				{
					if (child.Left == px)
					{
						result = DockRelation.Secondary;
					}
				}
				break;
			case AnchorStyles.Top:
				if (child.Top == 0)
				{
					if (dock == DockStyle.Bottom)
					{
						result = DockRelation.Primary;
					}
					else
					{
						result = DockRelation.Secondary;
					}
				}
				else if (dock == DockStyle.Top || dock == DockStyle.Fill)
				{
					if (child.Top == px)
					{
						result = DockRelation.Secondary;
					}
				}
				break;
			case AnchorStyles.Right:
				if (Math.Abs(child.Left + child.Width - control.ClientRectangle.Right) <= tolerance)
				{
					if (dock == DockStyle.Left)
					{
						result = DockRelation.Primary;
					}
					else
					{
						result = DockRelation.Secondary;
					}
				}
				else if ((dock == DockStyle.Right || dock == DockStyle.Fill) && (Math.Abs(child.Left + child.Width - (control.ClientRectangle.Right - px)) <= tolerance || control.ClientRectangle.Width == 0))
				{
					result = DockRelation.Secondary;
				}
				break;
			case AnchorStyles.Bottom:
				if (Math.Abs(child.Top + child.Height - control.ClientRectangle.Bottom) <= tolerance)
				{
					if (dock == DockStyle.Top)
					{
						result = DockRelation.Primary;
					}
					else
					{
						result = DockRelation.Secondary;
					}
				}
				else if ((dock == DockStyle.Bottom || dock == DockStyle.Fill) && (Math.Abs(child.Top + child.Height - (control.ClientRectangle.Bottom - px)) <= tolerance || control.ClientRectangle.Height == 0))
				{
					result = DockRelation.Secondary;
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns None without a master dock. Uses `IsDocking` as the lock flag and the dock's
		/// splitter thickness as the offset.
		/// </summary>
		internal DockRelation GetMasterDockRelation(AnchorStyles side)
		{
			if (this._masterDock == null)
			{
				return DockRelation.None;
			}
			return C1DockingTab.ResolveDockRelation(this._masterDock, this, this.IsDocking, this._masterDock.SplitterThickness, side);
		}

		/// <summary>
		/// When this tab lies on the master dock's edge in `_direction` as Primary, the master
		/// dock's splitter is dragged. Otherwise `TimerFlag` is set and the control's own splitter
		/// is dragged. Other `_direction` values always take the own-splitter path.
		/// </summary>
		private void ArrangeSplitter()
		{
			bool useMasterDock = false;
			switch (this._direction)
			{
			case AnchorStyles.Left:
				useMasterDock = (this.GetMasterDockRelation(AnchorStyles.Left) == DockRelation.Primary);
				break;
			case AnchorStyles.Top:
				useMasterDock = (this.GetMasterDockRelation(AnchorStyles.Top) == DockRelation.Primary);
				break;
			case AnchorStyles.Right:
				useMasterDock = (this.GetMasterDockRelation(AnchorStyles.Right) == DockRelation.Primary);
				break;
			case AnchorStyles.Bottom:
				useMasterDock = (this.GetMasterDockRelation(AnchorStyles.Bottom) == DockRelation.Primary);
				break;
			}
			if (useMasterDock)
			{
				C1DockingTab.SplitterHelper.BeginDrag(this._masterDock, this._splitterWidth, this._direction, true);
				return;
			}
			C1DockingTab.TimerFlag = true;
			C1DockingTab.SplitterHelper.BeginDrag(this, this._splitterWidth, this._direction, true);
		}

		/// <summary>
		/// Walks the control tree depth first and collects other docking tabs whose root tab
		/// control is this one. It does not descend into an MDI client. For forms it also checks
		/// owned floating dock forms that hold exactly one control.
		/// </summary>
		private void CollectDockedTabs(Control root, IList tabs)
		{
			foreach (Control control in root.Controls)
			{
				if (control is C1DockingTab && control != this && ((C1DockingTab)control).RootTabControl == this)
				{
					tabs.Add(control);
				}
				if (!(control is MdiClient))
				{
					if (control.Controls.Count > 0)
					{
						this.CollectDockedTabs(control, tabs);
					}
				}
			}
			if (root is Form)
			{
				foreach (Form form in ((Form)root).OwnedForms)
				{
					if (form is FloatingDockForm && form.Controls.Count == 1)
					{
						Control floatingControl = form.Controls[0];
						if (floatingControl is C1DockingTab && floatingControl != this && ((C1DockingTab)floatingControl).RootTabControl == this)
						{
							tabs.Add(floatingControl);
						}
					}
				}
			}
		}

		/// <summary>
		/// Records the new tab before raising the event, so a notification arriving during the
		/// handler finds nothing changed and raises nothing.
		/// </summary>
		private void RaiseSelectedTabChangedIfNeeded()
		{
			if (this.SelectedTab != this._lastSelectedTab)
			{
				this._lastSelectedTab = this.SelectedTab;
				this.OnSelectedTabChanged(new EventArgs());
			}
		}

		/// <summary>
		/// Repaints only the tab strip area.
		/// </summary>
		internal void InvalidateTabsArea()
		{
			base.Invalidate(this._tabsArea);
		}

		float DockingHostPanel.ScaleRatio
		{
			get
			{
				return this._scaleRatio;
			}
			set
			{
				this._scaleRatio = value;
			}
		}

		/// <summary>
		/// The layout helper receives the scale factor before the base class scales the control.
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			ControlLayoutHelper.ApplyScale(this, factor);
			base.ScaleControl(factor, specified);
		}

		/// <summary>
		/// Disposes any old descriptor, builds a new one from the current properties, resets it,
		/// and invalidates the control together with its children.
		/// </summary>
		void IC1StyledControl.RecreateStyleDescriptor()
		{
			if (this._styleDescriptor != null)
			{
				this._styleDescriptor.Dispose();
			}
			this._styleDescriptor = VisualStyleDescriptor.CreateStyleDescriptor(this);
			this._styleDescriptor.Reset();
			base.Invalidate(true);
		}

		Font IC1StyledControl.Font
		{
			get
			{
				return this.Font;
			}
		}

		Color IC1StyledControl.ForeColor
		{
			get
			{
				return this.ForeColor;
			}
		}

		Color IC1StyledControl.BackColor
		{
			get
			{
				return this.BackColor;
			}
		}

		/// <summary>
		/// The highlight colors return the normal fore and back colors, so no separate highlight
		/// colors exist.
		/// </summary>
		Color IC1StyledControl.ForeHiColor
		{
			get
			{
				return this.ForeColor;
			}
		}

		Color IC1StyledControl.BackHiColor
		{
			get
			{
				return this.BackColor;
			}
		}

		VisualStyleDescriptor IC1StyledControl.StyleDescriptor
		{
			get
			{
				return this._styleDescriptor;
			}
		}

		/// <summary>
		/// Layout is recomputed before the repaint, since style metrics can change tab sizes.
		/// </summary>
		void IC1StyledControl.StyleDescriptorChanged()
		{
			this.UpdateLayout();
			base.Invalidate();
		}

		Control IC1StyledControl.Control
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Restores the ambient back and fore colors, empties the tab area color and removes the
		/// background image.
		/// </summary>
		private void ResetColors()
		{
			this.ResetBackColor();
			this.ResetForeColor();
			this._tabAreaBackColor = Color.Empty;
			this.BackgroundImage = null;
		}

		/// <summary>
		/// Goes through the change check, so repeated notifications for the same tab raise the
		/// event only once.
		/// </summary>
		void ISelectedTabListener.NotifySelectedTabChanged()
		{
			this.RaiseSelectedTabChangedIfNeeded();
		}

		bool IDockingTab.HasBackgroundImage
		{
			get
			{
				return this.BackgroundImage != null;
			}
		}

		/// <summary>
		/// True only for `RightToLeft.Yes`. `Inherit` reports false.
		/// </summary>
		bool IDockingTab.RightToLeft
		{
			get
			{
				return this.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
			}
		}

		/// <summary>
		/// The control itself supplies the scroll-button state.
		/// </summary>
		ITabScrollButtons IDockingTab.ScrollButtons
		{
			get
			{
				return this;
			}
		}

		internal IDockingTabStyle CurrentStyleDescriptor
		{
			get
			{
				return this._style;
			}
		}

		/// <summary>
		/// Each access creates a new renderer instance.
		/// </summary>
		internal global::ImageRenderer PaintHelper
		{
			get
			{
				return new global::ImageRenderer();
			}
		}

		/// <summary>
		/// Each item is cast, so anything in `TabPages` that is not a docking tab page throws
		/// `InvalidCastException`.
		/// </summary>
		private void RefreshPages()
		{
			foreach (object obj in this.TabPages)
			{
				((C1DockingTabPage)obj).RedrawPage();
			}
		}

		IDockingTabStyle IDockingTab.Style
		{
			get
			{
				return this.CurrentStyleDescriptor;
			}
		}

		IDockingTabPage IDockingTab.HotPage
		{
			get
			{
				return this._hotPage;
			}
		}

		bool IDockingTab.ElementPressed
		{
			get
			{
				return this._elementPressed;
			}
		}

		/// <summary>
		/// The previous and next buttons are enabled exactly when scrolling in that direction is
		/// possible.
		/// </summary>
		bool ITabScrollButtons.PrevEnabled
		{
			get
			{
				return this.CanScrollLeft();
			}
		}

		bool ITabScrollButtons.NextEnabled
		{
			get
			{
				return this.CanScrollRight();
			}
		}

		/// <summary>
		/// Returns false when `c` is a descendant of any control in `s_layoutExclude`, and true
		/// when the list is empty.
		/// </summary>
		internal static bool IsLayoutIncluded(Control c)
		{
			foreach (Control control in C1DockingTab.s_layoutExclude)
			{
				if (control.Contains(c))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// One static timer serves every instance. For the same owner and index, a stopped timer is
		/// started and a running one keeps counting. A new target stops the timer and retargets it,
		/// so the interval starts over.
		/// </summary>
		private static void StartHoverTimer(C1DockingTab tab, int index)
		{
			if (C1DockingTab.s_timerIndex == index && C1DockingTab.s_timerOwner == tab)
			{
				if (!C1DockingTab.s_timer.Enabled)
				{
					C1DockingTab.s_timer.Start();
					return;
				}
			}
			else
			{
				C1DockingTab.s_timer.Stop();
				C1DockingTab.s_timerOwner = tab;
				C1DockingTab.s_timerIndex = index;
				C1DockingTab.s_timer.Start();
			}
		}

		/// <summary>
		/// Fires once: stops the timer and clears its target, with -1 meaning no index. The tab is
		/// selected only if the owner is not being disposed and the cursor is still over the same
		/// tab.
		/// </summary>
		private static void OnHoverTimerTick(object sender, EventArgs e)
		{
			C1DockingTab.s_timer.Stop();
			C1DockingTab owner = C1DockingTab.s_timerOwner;
			int index = C1DockingTab.s_timerIndex;
			C1DockingTab.s_timerOwner = null;
			C1DockingTab.s_timerIndex = -1;
			if (owner != null && !owner.IsDisposing)
			{
				Point point = owner.PointToClient(Cursor.Position);
				if (owner.GetTabIndexAt(point.X, point.Y) == index)
				{
					owner.SetSelectedIndexCore(index, false, true, true, true);
				}
			}
		}

		/// <summary>
		/// Builds the layout snapshot of `form`, including the named page properties, under
		/// `ControlLayoutHelper.SyncRoot` after `Prepare`. Serialization to the stream happens
		/// outside the lock.
		/// </summary>
		public static void SaveLayout(Form form, Stream stream, params string[] pageProperties)
		{
			XmlSerializer xmlSerializer = XmlSerializer.FromTypes(new Type[]
			{
				typeof(AllDockingTabs)
			})[0];
			TextWriter textWriter = new StreamWriter(stream);
			AllDockingTabs layout;
			lock (ControlLayoutHelper.SyncRoot)
			{
				ControlLayoutHelper.Prepare(form);
				layout = new AllDockingTabs(form, pageProperties);
			}
			xmlSerializer.Serialize(textWriter, layout);
		}

		public static void SaveLayout(Form form, string filename, params string[] pageProperties)
		{
			// `FileMode.Create` replaces any existing file. `FileShare.Read` lets other readers
			// open it during the write.
			FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read);
			C1DockingTab.SaveLayout(form, fileStream, pageProperties);
			fileStream.Close();
		}

		/// <summary>
		/// Clears skip-auto-hide state first. The reader parses a DTD but caps entity expansion at
		/// 1024 characters and has no resolver, so external references are not loaded.
		/// Deserialization runs under the lock after `Prepare`. The layout is then applied outside
		/// the lock, and tabs the layout left unused are disposed.
		/// </summary>
		public static void RestoreLayout(Form form, Stream stream)
		{
			C1DockingTab.ClearSkipAutoHide(form);
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(AllDockingTabs));
			XmlReaderSettings settings = new XmlReaderSettings
			{
				DtdProcessing = DtdProcessing.Parse,
				MaxCharactersFromEntities = 1024L,
				XmlResolver = null,
				IgnoreWhitespace = true,
				IgnoreComments = true,
				IgnoreProcessingInstructions = true
			};
			AllDockingTabs allDockingTabs;
			using (XmlReader xmlReader = XmlReader.Create(stream, settings))
			{
				lock (ControlLayoutHelper.SyncRoot)
				{
					ControlLayoutHelper.Prepare(form);
					allDockingTabs = (AllDockingTabs)xmlSerializer.Deserialize(xmlReader);
				}
			}
			allDockingTabs.Restore(form);
			C1DockingTab.DisposeUnusedTabs(form);
		}

		public static void RestoreLayout(Form form, string filename)
		{
			// `FileMode.Open` requires the file to exist.
			FileStream fileStream = new FileStream(filename, FileMode.Open);
			C1DockingTab.RestoreLayout(form, fileStream);
			fileStream.Close();
		}
	}
}
