/*
 * Computes the geometry of a tab control: where its tab strip and page frame go, where each tab
 * sits, and how each tab's text, image and close button split its rectangle. LayoutTabArea divides
 * the client area into _frameRect and _tabsArea. LayoutTabsForward or LayoutTabsReverse then place
 * tabs along _tabsArea, wrapping them into rows or truncating the first tab that overflows. Both
 * take each page's natural size from the size already stored in its TabRectangle, and both set
 * shared state read elsewhere: _firstVisible, _lastVisible, _visiblePageCount, _rows, _rowCount,
 * _scrollActive and _lastNotFit. LayoutDockedTabs lays tabs out for docking mode and resizes the
 * control, and MeasureTabSize gives the natural size that the layout passes consume.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.SuperTooltip;
using C1.Win.Command.Docking.Drawing;
using C1.Win.Themes.Shared;

namespace C1.Win.Command
{
	public partial class C1DockingTab : Control, System.ComponentModel.ISupportInitialize, IC1StyledControl
		, DockingTabHost, ISelectedTabListener, IDockingTab, ITabScrollButtons, IFontOwner, DockingHostPanel, ISupportSuperTooltip, IC1ThemeControl, IDockingTabSettings
	{
		#region size calculation

		/// <summary>
		/// Calculates tabs and control's area rectangles
		/// </summary>
		private void LayoutTabArea()
		{
			// The frame starts as the whole client area, and the tab strip stays empty unless tabs
			// end up being shown.
			Rectangle newFrameRect = ClientRectangle;
			Rectangle newTabsArea = Rectangle.Empty;

			// In docking mode a splitter strip of _splitterWidth is reserved on every edge whose
			// master dock relation is None or Primary. For example, width 200, splitter 4, and
			// Left and Right both None give X 4 and Width 192.
			if (_docking)
			{
				if (GetMasterDockRelation(AnchorStyles.Left) == DockRelation.None || GetMasterDockRelation(AnchorStyles.Left) == DockRelation.Primary)
				{
					// The left edge both shifts X and shrinks the width. The right and bottom
					// edges below only shrink the size.
					newFrameRect.X += _splitterWidth;
					newFrameRect.Width -= _splitterWidth;
				}
				if (GetMasterDockRelation(AnchorStyles.Top) == DockRelation.None || GetMasterDockRelation(AnchorStyles.Top) == DockRelation.Primary)
				{
					newFrameRect.Y += _splitterWidth;
					newFrameRect.Height -= _splitterWidth;
				}
				if (GetMasterDockRelation(AnchorStyles.Right) == DockRelation.None || GetMasterDockRelation(AnchorStyles.Right) == DockRelation.Primary)
				{
					newFrameRect.Width -= _splitterWidth;
				}
				if (GetMasterDockRelation(AnchorStyles.Bottom) == DockRelation.None || GetMasterDockRelation(AnchorStyles.Bottom) == DockRelation.Primary)
				{
					newFrameRect.Height -= _splitterWidth;
				}
			}
			// A strip is reserved only with tabs shown, a positive tab height and at least one
			// page. In locked mode a single visible page gets no strip unless _showSingleTab is
			// set.
			if (ShowTabs && _tabHeight > 0 && _pages.Count > 0)
			{
				if (_pages.VisibleCount > 1 || _showSingleTab || !_locked)
				{
					// Strip thickness covers every row plus spacing: _tabHeight 20, _rowCount 2
					// and spacing 3 give 43. The strip starts as a square at the frame origin, and
					// its other side is then stretched to the frame's length.
					int size = _tabHeight * _rowCount + _tabAreaSpacing;
					newTabsArea = new Rectangle(newFrameRect.X, newFrameRect.Y, size, size);
					switch (_alignment)
					{
						case TabAlignment.Top:
							newFrameRect.Height -= size;
							newFrameRect.Y += size;
							newTabsArea.Width = newFrameRect.Width;
							break;
						case TabAlignment.Bottom:
							newFrameRect.Height -= size;
							// The frame height is reduced first, so frame.Bottom is already the
							// strip's top edge here.
							newTabsArea.Y = newFrameRect.Bottom;
							newTabsArea.Width = newFrameRect.Width;
							break;
						case TabAlignment.Left:
							newFrameRect.Width -= size;
							newFrameRect.X += size;
							newTabsArea.Height = newFrameRect.Height;
							break;
						case TabAlignment.Right:
							newFrameRect.Width -= size;
							// As with Bottom, the frame is narrowed before its Right edge is used
							// as the strip's X.
							newTabsArea.X = newFrameRect.Right;
							newTabsArea.Height = newFrameRect.Height;
							break;
					}
				}
			}
			// Both fields are assigned only at the end, so the tab layout passes that read them
			// never see a half-updated pair.
			_frameRect = newFrameRect;
			_tabsArea = newTabsArea;
		}

		/// <summary>
		/// Calculates pages' areas for not fit mode
		/// </summary>
		private void LayoutTabsForward()
		{
	
			// A strip with zero width or height means no tabs are shown, so the tab rectangles are
			// left as they are.
			if (_tabsArea.Width == 0 || _tabsArea.Height == 0)
			{
				return;
			}

            // In single-row mode, or when scrolled, reCalculated starts true. In multi-row mode
            // from the first page, it allows one restart that reserves scroll-button room once the
            // row limit is hit.
            bool reCalculated = !EffectiveMultiRow || _firstVisible > 0;
            // Jumping to reStart re-enters the while loop, so all of the initialisation below runs
            // again, just as it does for the continue further down.
            reStart:
			while (true)
			{
			#region Init
			// A 2-pixel border, when present, is added to both the start and the end indent.
			int space = _tabAreaBorder ? 2 : 0;		
			int scrollW = Renderer.GetStartIndent(this) + space;
			int tabMargin = Renderer.GetEndIndent(this) + space;
			int tabsSpacing = TabsSpacing;

			// tabsEndPos keeps the strip origin; each wrapped row restarts from it.
			Point position = GetTabsOrigin(scrollW);
			Point tabsEndPos = position;

			int currentRow = 1;
			int selectedRow = 1;

			_visiblePageCount = 0;
			// Every page is assumed visible until a tab fails to fit.
			_lastVisible = _pages.Count - 1;
			// A stale _firstVisible beyond the page count resets the layout to start at the first
			// page.
			if (_firstVisible > _pages.Count - 1)
			{
				_firstVisible = 0;
			}
			_lastNotFit = false;
			// Rows are rebuilt on every pass. lastStartPage is the first page index of the row
			// being filled.
			_rows.Clear();
			int lastStartPage = 0;
			#endregion 
			#region rectangles
			// Pages scrolled off before _firstVisible get no area.
			for (int i = 0; i < _firstVisible; i++)
			{
				_pages[i].TabRectangle = Rectangle.Empty;
			}

			for (int i = _firstVisible; i < _pages.Count; i++)
			{
				C1DockingTabPage page = _pages[i];
				if (page == null)
				{
					continue;
				}

				// Hidden tabs get an empty rectangle and consume no space or spacing.
				if (!page.TabVisible)
				{
					page.TabRectangle = Rectangle.Empty;
					continue;
				}
				
				// An empty natural size skips the page entirely: it is neither placed nor counted.
				Size nonFitSize = page.TabRectangle.Size;
				
				if (!nonFitSize.IsEmpty)
				{
					// fitW is the room kept free at the strip's end. It is the end indent for the
					// last page when unscrolled, or during the first multi-row pass; otherwise it
					// is room for two scroll buttons.
					int fitW = i == _pages.Count - 1 && _firstVisible == 0 || !reCalculated ? tabMargin : _scrollW * 2;
					fitW = AddCaptionButtonSpace(fitW);

                    //fit page size to the rectangle of the control by width
                    if ((_vert ?
                        position.Y + nonFitSize.Height > _tabsArea.Height - fitW :
                        position.X + nonFitSize.Width > _tabsArea.Width - fitW) && (EffectiveMultiRow || _sizeMode != TabSizeModeEnum.Fit))
                    {
						#region trancate
						// The tab overflows when its far edge passes the strip length minus fitW,
						// e.g. X 150 + width 60 = 210 > 200 - 16. Single-row Fit mode never enters
						// here; FitTabsToArea resizes its tabs later.
						if (EffectiveMultiRow)
						{
							// _rows does not yet hold the current row, so with MaxRowCount 3,
							// wrapping is allowed while _rows.Count is 0 or 1, giving at most
							// three rows.
							if (MaxRowCount <= 0 || _rows.Count < MaxRowCount - 1)
							{
								if (MaxRowCount <= 0 && _sizeMode == TabSizeModeEnum.FillToEnd)
								{
									// Without a row limit in FillToEnd mode, the finished row is
									// stretched across the strip before wrapping.
									LayoutTabRange(lastStartPage, i - 1, tabsEndPos, position, false);
								}

								// The next row restarts at the strip origin, offset across the
								// strip by _tabHeight times the rows already used.
								position = tabsEndPos;
                                if (_vert)
                                {
                                    position.X += _tabHeight * currentRow;
                                }
                                else
                                {
                                    position.Y += _tabHeight * currentRow;
                                }
								RowRange newRow = new RowRange(lastStartPage, i - 1);
								_rows.Add(newRow);
								// A row holding a single tab may be longer than the strip. A
								// negative remaining space is passed to ExtendPageRect for that
								// tab.
								if (lastStartPage == (i - 1))
								{
									var tmpPg = _pages[lastStartPage];
									if (tmpPg != null)
									{
										Rectangle r = tmpPg.TabRectangle;
										int trunc = GetRemainingTabSpace(new Point(r.Right, r.Bottom), tabMargin);
										if (trunc < 0)
										{
											ExtendPageRect(tmpPg, trunc);
										}
									}
								}
								lastStartPage = i;
								currentRow++;
								// The overflowing tab becomes the first tab of the new row.
								goto nextPage;
							}
							else if (!reCalculated)
							{
								// The row limit was reached on the first pass, so the whole layout
								// restarts once with fitW reserving scroll-button space.
								reCalculated = true;
								goto reStart;
							}
							else
							{
								//try to truncate previous page
								int trunc = GetRemainingTabSpace(position, tabMargin);
								// The overflowing tab is kept, cut to the remaining space, only if
								// that space exceeds its smaller dimension, or if it is the first
								// page and the space exceeds fitW. Otherwise it is dropped.
								if (trunc > Math.Min(nonFitSize.Height, nonFitSize.Width) || i == 0 && trunc > fitW)
								{
									if (_vert)
									{
										nonFitSize.Height = trunc;
									}
									else
									{
										nonFitSize.Width = trunc;
									}
									page.TabRectangle = new Rectangle(position, nonFitSize);
									if (!_vert)
									{
										position.X += nonFitSize.Width;
									}
									else
									{
										position.Y += nonFitSize.Height;
									}
									++_visiblePageCount;
									_lastVisible = i;
									// _lastNotFit marks that the final page is shown cut short
									// while earlier pages are scrolled away.
									if (i == _pages.Count - 1 && _firstVisible < i)
									{
										_lastNotFit = true;
									}
								}
								else
								{
									// Only when the previous page lies in the unfinished row (past
									// the last recorded row's end) does it become the last visible
									// page, with any overshoot passed to ExtendPageRect.
									int last = i - 1;
									if (_rows.Count > 0 && _rows[_rows.Count - 1].endIndex < last)
									{
										_lastVisible = last;
										if (trunc < 0)
										{
											var tmp = _pages[_lastVisible];
											if (tmp != null)
											{
												ExtendPageRect(tmp, trunc);
											}
										}
									}
								}
							}
						}
						else
						{
							//try to truncate previous page
							int trunc = GetRemainingTabSpace(position, tabMargin);
							// Single-row truncation follows the same rule as the multi-row branch,
							// but the position is not advanced because the loop ends right after.
							if (trunc > Math.Min(nonFitSize.Height, nonFitSize.Width) || i == 0 && trunc > fitW)
							{
								if (_vert)
								{
									nonFitSize.Height = trunc;
								}
								else
								{
									nonFitSize.Width = trunc;
								}
								page.TabRectangle = new Rectangle(position, nonFitSize);
								++_visiblePageCount;
								_lastVisible = i;
								if (i == _pages.Count - 1 && _firstVisible < i)
								{
									_lastNotFit = true;
								}
							}
							else
							{
								// The overflowing tab is dropped, and the page before it ends the
								// visible range.
								_lastVisible = i - 1;
							}
						}
						// The loop stops at the first overflow that does not wrap; pages after
						// _lastVisible are cleared below.
						break;
						#endregion
					}
				// Reached for each tab that fits, and by goto after a wrap, with the position
				// already moved to the new row.
				nextPage:
					#region location
					++_visiblePageCount;

					// The row of the selected tab is remembered for SwapTabRows.
					page.SetTabLocation(position);
					page.Row = currentRow;
					if (i == _selectedIndex)
					{
						selectedRow = currentRow;
					}

					int addW = page.TabVisible ? tabsSpacing : 0;
					if (!_vert)
					{
						position.X += nonFitSize.Width + addW;
					}
					else
					{
						position.Y += nonFitSize.Height + addW;
					}
					#endregion
				}
			}
			#endregion
			#region align rows


			// With a row limit above one in FillToEnd mode, rows recorded during the walk are
			// stretched now. Each stretch is clipped to the visible range and ends at the
			// top-right (horizontal) or bottom-right (vertical) corner of the row's last tab.
			if (EffectiveMultiRow && MaxRowCount > 1 && _sizeMode == TabSizeModeEnum.FillToEnd)
			{
				foreach (RowRange r in _rows)
				{
					if (r.endIndex >= 0)
					{
						Rectangle rc = _pages[r.endIndex].TabRectangle;
						Point last = _vert ? new Point(rc.Right, rc.Bottom) : new Point(rc.Right, rc.Top);
	
						int firstVisible = Math.Max(_firstVisible, r.startIndex);
						int lastVisible = Math.Min(_lastVisible, r.endIndex);
						
						LayoutTabRange(firstVisible, lastVisible, tabsEndPos, last, reCalculated);
					}
				}
			}
			#endregion rows
			
			// Pages past the last visible one get no area, since the walk stopped before them.
			for (int i = _lastVisible + 1; i < _pages.Count; i++)
			{
				_pages[i].TabRectangle = Rectangle.Empty;
			}

			// Scrolling counts as active only with more than one page.
			_scrollActive = _pages.Count > 1 && (CanScrollLeft() || CanScrollRight());

			// The final row is always appended and spans to the last page index, even when some of
			// those pages are not visible.
			RowRange lastRow = new RowRange(lastStartPage, _pages.Count - 1);

			_rows.Add(lastRow);

			// A changed row count changes the strip thickness, so LayoutTabArea runs again. With
			// Bottom or Right alignment this moves the strip, and the check below then reruns the
			// whole layout from its new origin.
			bool rowCountChanged = (_rowCount != currentRow);
			_rowCount = currentRow;
			Point widthLoc = _tabsArea.Location;

			if (rowCountChanged)
			{
				LayoutTabArea();
			}
	
			if (EffectiveMultiRow)
			{
				if (!widthLoc.Equals(_tabsArea.Location))
				{
					continue;
				}
				
				// In FillToEnd mode the last row, which was never stretched during the walk, is
				// stretched now.
				if (_sizeMode == TabSizeModeEnum.FillToEnd)
				{
					LayoutTabRange(lastStartPage, _pages.Count - 1, tabsEndPos, position, reCalculated);
				}

				// Called with the row that holds the selected tab.
				SwapTabRows(selectedRow);
			}
			else if (_sizeMode == TabSizeModeEnum.Fit && _visiblePageCount > 1)
			{
				// Fit mode with more than one tab hands the end position to FitTabsToArea to
				// resize tabs into the strip.
				FitTabsToArea(position);
			}
			else if (!_scrollActive && _sizeMode == TabSizeModeEnum.FillToEnd)
			{
				// FillToEnd without scrolling stretches the single row of all pages.
				LayoutTabRange(0, _pages.Count - 1, tabsEndPos, position, false);
			}

			// Breaks out of the while loop once the layout is stable.
			break;
			}

			// Near alignment leaves tabs where the walk put them, so AlignTabPages runs only for
			// other alignments on an unscrolled single row that was not stretched.
			if (!EffectiveMultiRow && !_scrollActive && _sizeMode != TabSizeModeEnum.FillToEnd && AlignTabs != StringAlignment.Near)
			{
				AlignTabPages();
			}


			// Content is recomputed for every page, so pages left with an empty rectangle have
			// their text and image areas cleared.
			for (int i = 0; i < _pages.Count; i++)
			{
				LayoutTabContent(_pages[i]);
			}
		}

		/// <summary>
		/// Calculates pages' areas for not fit mode
		/// </summary>
		private void LayoutTabsReverse()
		{
			// Rectangle.IsEmpty is true only when location and size are all zero, as when
			// LayoutTabArea reserved no strip.
			if (_tabsArea.IsEmpty)
			{
				return;
			}

            bool reCalculated = !EffectiveMultiRow || _firstVisible > 0;
            reStart:
			while (true)
			{
			#region Init
            int space = _tabAreaBorder ? 2 : 0;	
			int scrollW = Renderer.GetStartIndent(this) + space;
			int tabMargin = Renderer.GetEndIndent(this) + space;
			int tabsSpacing = TabsSpacing;

			// Tabs are placed walking back from this origin: each tab's size is subtracted from
			// the position before the tab is located.
			Point position = GetTabsOrigin(scrollW);
			Point tabsEndPos = position;

			int currentRow = 1;
			int selectedRow = 1;
			_visiblePageCount = 0;
			_lastVisible = _pages.Count - 1;
			if (_firstVisible > _pages.Count - 1)
			{
				_firstVisible = 0;
			}
			_lastNotFit = false;
			_rows.Clear();
			int lastStartPage = 0;
			#endregion
			#region rectangles
			for (int i = 0; i < _firstVisible; i++)
			{
				_pages[i].TabRectangle = Rectangle.Empty;
			}

			// Pages are not checked for visibility here; pages whose stored size is empty are
			// skipped.
			for (int i = _firstVisible; i < _pages.Count; i++)
			{
				C1DockingTabPage page = _pages[i];
				if (page == null)
				{
					continue;
				}
				Size nonFitSize = page.TabRectangle.Size;
				if (!nonFitSize.IsEmpty)
				{

					int fitW = i == _pages.Count - 1 && _firstVisible == 0 || !reCalculated ? tabMargin : _scrollW * 2;
					fitW = AddCaptionButtonSpace(fitW);

					// Overflow occurs when the tab's near edge would fall below fitW, e.g. X 50 -
					// width 60 = -10 < 16.
					if ((_vert ?
						position.Y - nonFitSize.Height < fitW :
						position.X - nonFitSize.Width < fitW)
                        && (EffectiveMultiRow || _sizeMode != TabSizeModeEnum.Fit))
					{
						#region trancate
						if (EffectiveMultiRow)
						{
							if (MaxRowCount <= 0 || _rows.Count < MaxRowCount - 1)
							{
								if (MaxRowCount <= 0 && _sizeMode == TabSizeModeEnum.FillToEnd)
								{
									LayoutTabRange(lastStartPage, i - 1, tabsEndPos, position, false);
								}

								// A wrap returns to the strip origin and offsets across the strip
								// by the rows already used, as in the forward pass.
								position = tabsEndPos;
                                if (!_vert)
                                {
                                    position.Y += _tabHeight * currentRow;
                                }
                                else
                                {
                                    position.X += _tabHeight * currentRow;
                                }

								RowRange newRow = new RowRange(lastStartPage, i - 1);
								_rows.Add(newRow);
								if (lastStartPage == (i - 1))
								{
									var tmpPg = _pages[lastStartPage];
									if (tmpPg != null)
									{                                        
										// The tab extends backwards, so its remaining space is
										// measured from its top-left corner.
										int trunc = GetRemainingTabSpace(new Point(tmpPg.TabRectangle.Location.X, tmpPg.TabRectangle.Location.Y), tabMargin);
										if (trunc < 0)
										{
											ExtendPageRect(tmpPg, trunc);
										}
									}
								}
								lastStartPage = i;
								currentRow++;
								goto nextPage;
							}
							else if (!reCalculated)
							{
								reCalculated = true;
								goto reStart;
							}
							else
							{
								//try to truncate previous page
								int trunc =GetRemainingTabSpace(position, tabMargin);
								// A kept tab is cut to the remaining space and placed by first
								// stepping the position back by the cut size.
								if (trunc > Math.Min(nonFitSize.Height, nonFitSize.Width) || i == 0 && trunc > fitW)
								{
									if (!_vert)
									{
										nonFitSize.Width = trunc;
										position.X -= nonFitSize.Width;
									}
									else
									{
										nonFitSize.Height = trunc;
										position.Y -= nonFitSize.Height;
									}
									page.TabRectangle = new Rectangle(position.X, position.Y, nonFitSize.Width, nonFitSize.Height);
									++_visiblePageCount;
									_lastVisible = i;
									if (i == _pages.Count - 1 && _firstVisible < i)
									{
										_lastNotFit = true;
									}
								}
								else
								{
									int last = i - 1;
									// The previous page becomes last visible only when the last
									// recorded row ends at or before it.
									if (_rows.Count > 0 && _rows[_rows.Count - 1].endIndex <= last)
									{
										_lastVisible = last;
										if (trunc < 0)
										{
											C1DockingTabPage tmpPg = _pages[_lastVisible];
											if (tmpPg != null)
											{
												ExtendPageRect(tmpPg, trunc);
											}
										}
									}
								}
							}
						}
						else
						{
							//try to truncate previous page
							int trunc = GetRemainingTabSpace(position, tabMargin);
							// A single-row truncated tab is placed ending at the current position,
							// so its start is the position minus the cut length.
							if (trunc > Math.Min(nonFitSize.Height, nonFitSize.Width) || i == 0 && trunc > fitW)
							{
								if (!_vert)
								{
									nonFitSize.Width = trunc;
									_pages[i].TabRectangle = new Rectangle(position.X - nonFitSize.Width, position.Y, nonFitSize.Width, nonFitSize.Height);
								}
								else
								{
									nonFitSize.Height = trunc;
									page.TabRectangle = new Rectangle(position.X, position.Y - nonFitSize.Height, nonFitSize.Width, nonFitSize.Height);
								}
								++_visiblePageCount;
								_lastVisible = i;
								if (i == _pages.Count - 1 && _firstVisible < i)
								{
									_lastNotFit = true;
								}
							}
							else
							{
								_lastVisible = i - 1;
							}
						}
						break;
						#endregion
					}
				// The position steps back by the tab size before SetTabLocation, so the location
				// is the tab's near corner. Spacing is subtracted afterwards.
				nextPage:
					++_visiblePageCount;
					if (!_vert)
					{
						position.X -= nonFitSize.Width;
					}
					else
					{
						position.Y -= nonFitSize.Height;
					}

					page.SetTabLocation(position);
					page.Row = currentRow;
					if (i == _selectedIndex)
					{
						selectedRow = currentRow;
					}
					if (!_vert)
					{
						position.X -= tabsSpacing;
					}
					else
					{
						position.Y -=tabsSpacing;
					}
				}
			}
			#endregion
			#region align rows

			

			if (EffectiveMultiRow && MaxRowCount > 1 && _sizeMode == TabSizeModeEnum.FillToEnd)
			{
				foreach (RowRange r in _rows)
				{
					if (r.endIndex >= 0)
					{
						Rectangle rc = _pages[r.endIndex].TabRectangle;
						// Rows built backwards end at the left-top (vertical) or left-bottom
						// (horizontal) corner of their last tab.
						Point last = _vert ? new Point(rc.Left, rc.Top) : new Point(rc.Left, rc.Bottom);

						int firstVisible = Math.Max(_firstVisible, r.startIndex);
						int lastVisible = Math.Min(_lastVisible, r.endIndex);

						LayoutTabRange(firstVisible, lastVisible, tabsEndPos, last, reCalculated);
					}
				}
			}
			#endregion rows
			for (int i = _lastVisible + 1; i < _pages.Count; i++)
			{
				_pages[i].TabRectangle = Rectangle.Empty;
			}

			// From here on, the steps match the forward pass: clear the unplaced pages, record the
			// final row, and redo the strip and the layout when the row count moves the strip.
			_scrollActive = _pages.Count > 1 && (CanScrollLeft() || CanScrollRight());

			RowRange lastRow = new RowRange(lastStartPage, _pages.Count - 1);

			_rows.Add(lastRow);

			bool rowCountChanged = (_rowCount != currentRow);
			_rowCount = currentRow;
			Point widthLoc = _tabsArea.Location;

			if (rowCountChanged)
			{
				LayoutTabArea();
			}
			
			if (EffectiveMultiRow)
			{
				if (!widthLoc.Equals(_tabsArea.Location))
				{
					continue;
				}

				if (_sizeMode == TabSizeModeEnum.FillToEnd)
				{
					LayoutTabRange(lastStartPage, _pages.Count - 1, tabsEndPos, position, reCalculated);
				}
				SwapTabRows(selectedRow);
			}
			else if (_sizeMode == TabSizeModeEnum.Fit && _visiblePageCount > 1)
			{
				FitTabsToArea(position);
			}
			else if (!_scrollActive && _sizeMode == TabSizeModeEnum.FillToEnd)
			{
				LayoutTabRange(0, _pages.Count - 1, tabsEndPos, position, false);
			}

			break;
			}

			if (!EffectiveMultiRow && !_scrollActive && _sizeMode != TabSizeModeEnum.FillToEnd && AlignTabs != StringAlignment.Near)
			{
				AlignTabPages();
			}

			for (int i = 0; i < _pages.Count; i++)
			{
				LayoutTabContent(_pages[i]);
			}
		}

		/// <summary>
		/// A fixed 2-pixel gap placed around docked tabs.
		/// </summary>
		internal int DockGap { get { return 2; } }

		/// <summary>
		/// Calculates pages' areas for the docking mode
		/// </summary>
		private void LayoutDockedTabs()
		{
			// Docked layout has nothing to do outside docking mode or without pages.
			if (!_docking || TabCount == 0)
			{
				return;
			}

			// masterLength is the dock's client length along the tab direction and caps the
			// control's length.
			Size masterSize = _masterDock.GetClientSize();
			int masterLength = _dockVert ? masterSize.Height : masterSize.Width;
			Point position = Point.Empty;
			// The start offset leaves a DockGap on the sides given by the dock style; Left
			// docking, for example, offsets only downwards.
			switch (((Control)_masterDock).Dock)
			{
				case DockStyle.Left:
					position = new Point(0, DockGap);
					break;
				case DockStyle.Bottom:
				case DockStyle.Right:
					position = new Point(DockGap, DockGap);
					break;
				case DockStyle.Top:
				case DockStyle.Fill:
					position = new Point(DockGap, 0);
					break;
			}
			C1DockingTabPage lastVisPage = null;
			// Tabs are packed end to end without spacing. Tabs that are hidden or have an empty
			// size are skipped, but every page's content is recomputed.
			for (int i = 0; i < TabCount; i++)
			{
				Size nonFitSize = _pages[i].TabRectangle.Size;
				if (!nonFitSize.IsEmpty && _pages[i].TabVisible)
				{

					lastVisPage = _pages[i];
					_pages[i].SetTabLocation(position);
					if (!_dockVert)
					{
						position.X += nonFitSize.Width;
					}
					else
					{
						position.Y += nonFitSize.Height;
					}
				}
				LayoutTabContent(_pages[i]);
			}

			if (lastVisPage != null)
			{
				// The control size is the far corner of the last visible tab plus a gap on some
				// sides. For example, Top docking with the last tab at right 180 and bottom 24
				// gives 182 x 26.
				Size newSize = Size.Empty;

				switch (((Control)_masterDock).Dock)
				{
					case DockStyle.Top:
					case DockStyle.Left:
					case DockStyle.Fill:
						newSize = new Size(lastVisPage.TabRectangle.Right + DockGap, lastVisPage.TabRectangle.Bottom + DockGap);
						break;
					case DockStyle.Right:
						newSize = new Size(lastVisPage.TabRectangle.Right, lastVisPage.TabRectangle.Bottom + DockGap);
						break;
					case DockStyle.Bottom:
						newSize = new Size(lastVisPage.TabRectangle.Right + DockGap, lastVisPage.TabRectangle.Bottom);
						break;
				}

				// Tabs that run past the dock's length are clamped to it and then resized by
				// SizePagesEvenly.
				if (_dockVert ? newSize.Height > masterLength : newSize.Width > masterLength)
				{
					if (_dockVert)
					{
						newSize.Height = masterLength;
					}
					else
					{
						newSize.Width = masterLength;
					}
					SizePagesEvenly(newSize);
				}

				// Size is assigned only when it differs, so an unchanged layout triggers no
				// resize.
				if (newSize.Width != Width || newSize.Height != Height)
				{
					Size = newSize;
				}
			}
		}

		internal Size MeasureTextSize(string text, Graphics g, StringFormat sf)
		{
            // A null text is measured as an empty string.
            if (text == null)	
            {
                text = "";
            }
			
            // When _selectedTabBold is set, every tab is measured with the bold font.
            Font usedFont = _selectedTabBold ? _boldfont : Font;

            // The width is limited to 1024 for wrapping. One pixel is added before rounding, so
            // 37.4 becomes 38.
            SizeF szF = g.MeasureString(text, usedFont, 1024, sf);

			return new Size((int)Math.Round(szF.Width + 1), (int)Math.Round(szF.Height + 1));
					
		}

		private void UpdateCaptionText()
		{
			string txt = string.Empty;

			// With no selection (-1) the first page supplies the caption. An index past the page
			// count leaves the text empty.
			int realIdx = (_selectedIndex >= 0) ? _selectedIndex : 0;
			if (_pages.Count == 1)
			{
				txt = _pages[0].CaptionText;
			}
			else if (realIdx < _pages.Count)
			{
				txt = _pages[realIdx].CaptionText;
			}
			Text = txt;
		}

		/// <summary>
		/// Gets the size of the page tab based on its content.
		/// </summary>
		/// <param name="g">The graphics instance.</param>
		/// <param name="page">The evaluated page.</param>
		/// <returns>Non - fit page size.</returns>
		private Size MeasureTabSize(Graphics g, C1DockingTabPage page)
		{
			Size size = Size.Empty;
			// Hidden tabs measure as Size.Empty, which the layout passes treat as "skip this
			// page".
			if (!page.TabVisible)
			{
				return size;
			}
			StringFormat sf = GetTabStringFormat();

			Size textSize = MeasureTextSize(page.Text, g, sf);
			// An image reserves a _maxImage square whatever its own size.
			Size imgSize = page.Image != null ?
				new Size(_maxImage, _maxImage) :
				Size.Empty;

			// Tabs run vertically when locked with _vert, or unlocked and docked vertically.
			// horTab says whether text runs along the tab's width.
			bool fromBottomToTop = _locked && _vert || !_locked && _dockVert;
			bool horTab = !fromBottomToTop && (_textDirection == TabTextDirectionEnum.Horizontal || _textDirection == TabTextDirectionEnum.Auto) || fromBottomToTop && _textDirection == TabTextDirectionEnum.Horizontal;
			switch (_tabLook)
			{
				case (ButtonLookFlags.Default):
				case (ButtonLookFlags.TextAndImage):
					// The padding gap between text and image exists only when there is an image.
					int space = imgSize.IsEmpty ? 0 : _padding.X;
					bool textFirst = EffectiveTabLayout == ButtonLayoutEnum.TextOnLeft
								|| EffectiveTabLayout == ButtonLayoutEnum.TextOnRight;
					// Text 50x15, image 16 and padding (4,2) for TextOnLeft horizontally give
					// 50+4+16+8 = 78 wide by max(15,16)+4 = 20 high. The vertical cases swap which
					// padding axis applies.
					if (textFirst && horTab)
					{
						size = new Size(textSize.Width + space + imgSize.Width + _padding.X * 2,
						Math.Max(textSize.Height, imgSize.Height) + _padding.Y * 2);
					}
					else if (!textFirst && horTab)
					{
						size = new Size(Math.Max(textSize.Width, imgSize.Width) + _padding.X * 2,
						textSize.Height + space + imgSize.Height + _padding.Y * 2);
					}
					else if (textFirst)
					{
						size = new Size(Math.Max(textSize.Width, imgSize.Width) + _padding.Y * 2,
						textSize.Height + space + imgSize.Height + _padding.X * 2);
					}
					else
					{
						size = new Size(textSize.Width + space + imgSize.Width + _padding.Y * 2,
						Math.Max(textSize.Height, imgSize.Height) + _padding.X * 2);
					}
					break;
				case (ButtonLookFlags.Image):
					// An image-only tab is a padded square, with the padding axes swapped for
					// vertical tabs.
					if (fromBottomToTop)
					{
						size = new Size(_maxImage + _padding.Y * 2, _maxImage + _padding.X * 2);
					}
					else
					{
						size = new Size(_maxImage + _padding.X * 2, _maxImage + _padding.Y * 2);
					}
					break;
				case (ButtonLookFlags.Text):
					if (horTab)
					{
						size = new Size(textSize.Width + _padding.X * 2, textSize.Height + _padding.Y * 2);
					}
					else
					{
						size = new Size(textSize.Width + _padding.Y * 2, textSize.Height + _padding.X * 2);
					}
					break;
			}

			// In locked mode with tabs closable, a shown close box lengthens the tab by _scrollW
			// along the strip.
			if ((CloseBox == CloseBoxPositionEnum.ActivePage && page.IsSelected) ||
                (CloseBox == CloseBoxPositionEnum.AllPages))
			{
				if (CanCloseTabs && _locked)
				{
					if (fromBottomToTop)
					{
						size.Height += _scrollW;
					}
					else
					{
						size.Width += _scrollW;
					}
				}
			}

			// A positive fixed item width overrides the length along the strip.
			if (_itemSize.Width > 0)
			{
				if (fromBottomToTop)
				{
					size.Height = _itemSize.Width;
				}
				else
				{
					size.Width = _itemSize.Width;
				}
			}

			// In User mode, the MeasureTab event receives the computed length, and whatever Width
			// it leaves becomes the length.
			if (_sizeMode == TabSizeModeEnum.User && _locked)
			{

				MeasureTabEventArgs tea = new MeasureTabEventArgs(g, page, fromBottomToTop ? size.Height : size.Width);
				OnMeasureTab(tea);
				if (fromBottomToTop)
				{
					size.Height = tea.Width;
				}
				else
				{
					size.Width = tea.Width;
				}
			}

			return size;
		}

		/// <summary>
		/// Calculates text and image areas of page
		/// </summary>
		/// <param name="page">Evaluated page</param>
		private void LayoutTabContent(C1DockingTabPage page)
		{
			// Areas are cleared first, so pages without a tab rectangle end with empty text and
			// image areas.
			page.TextRect = Rectangle.Empty;
			page.ImageRect = Rectangle.Empty;

			if (page.TabRectangle.IsEmpty)
			{
				return;
			}

			Rectangle frame = page.TabRectangle;
			Point closebtnOffset = Renderer.GetSlopingTabOffset(_tabHeight);

			bool fromBottomToTop = _locked && _vert || !_locked && _dockVert;
			#region compensate area for closebox
			// In locked mode, the renderer's sloping-tab offsets are trimmed from both ends of the
			// tab along the strip.
			if (_locked)
			{
				if (_alignment == TabAlignment.Left)
				{
					frame.Y += closebtnOffset.Y;
					frame.Height -= closebtnOffset.X + closebtnOffset.Y;
				}
                else if (_alignment == TabAlignment.Right)
                {
                    frame.Y += closebtnOffset.X;
                    frame.Height -= closebtnOffset.X + closebtnOffset.Y;
                }
                else
                {
                    frame.X += closebtnOffset.X;
                    frame.Width -= closebtnOffset.X + closebtnOffset.Y;
                }
			}
			#endregion
			// Text runs vertically on a vertical tab unless forced Horizontal, or on a horizontal
			// tab when forced VerticalLeft or VerticalRight.
			bool tabTextVertical = fromBottomToTop && _textDirection != TabTextDirectionEnum.Horizontal
				|| !fromBottomToTop &&
				(_textDirection == TabTextDirectionEnum.VerticalLeft || _textDirection == TabTextDirectionEnum.VerticalRight);
			if (tabTextVertical)
			{
				frame.Inflate(-_padding.Y, -_padding.X);
			}
			else
			{
				frame.Inflate(-_padding.X, -_padding.Y);
			}

			// Large padding can make the inflated frame negative, so both sides are clamped to
			// zero.
			if (frame.Width < 0)
			{
				frame.Width = 0;
			}

			if (frame.Height < 0)
			{
				frame.Height = 0;
			}
			// space is the image slot plus a padding gap. imgSize is capped by the frame's smaller
			// side.
			int space = (page.Image != null) ? _maxImage + _padding.X : 0;
			int imgSize = Math.Min(_maxImage, Math.Min(frame.Width, frame.Height));
			bool textVisible = true;
			// With TextOnLeft or TextAbove an image's full slot is reserved, otherwise only
			// padding. Text is hidden when too little is left: _maxImage 16 and padding.X 4 give
			// 20, so a horizontal frame narrower than 24 loses its text.
			int perpSpace =
					EffectiveTabLayout == ButtonLayoutEnum.TextOnLeft ||
					EffectiveTabLayout == ButtonLayoutEnum.TextAbove ? space : _padding.X;

			if (tabTextVertical && frame.Height < perpSpace + 10)
			{
				textVisible = false;
			}
			else if (!tabTextVertical && frame.Width < perpSpace + 4)
			{
				textVisible = false;
					
			}


			// is closebtn visible?
			if (page.ShowCloseButtonOnTab && _locked)
			{
				// Vertical tabs take a _scrollW square from the top (Left alignment) or the
				// bottom. Horizontal tabs take a full-height strip from the right. The frame
				// shrinks by that amount.
				if (fromBottomToTop)
				{
					if (Alignment == TabAlignment.Left)
					{
						page.TabCloseArea = new Rectangle(frame.Left, frame.Top, _scrollW, _scrollW);
						frame = new Rectangle(frame.Left, frame.Top + _scrollW, frame.Width, frame.Height - _scrollW);
					}
					else
					{
						page.TabCloseArea = new Rectangle(frame.Left, frame.Bottom - _scrollW, _scrollW, _scrollW);
						frame = new Rectangle(frame.Left, frame.Top, frame.Width, frame.Height - _scrollW);
					}

				}
				else
				{
					page.TabCloseArea = new Rectangle(frame.Right - _scrollW, frame.Top, _scrollW, frame.Height);
					frame = new Rectangle(frame.Left, frame.Top, frame.Width - page.TabCloseArea.Width, frame.Height);
				}
			}
			#region image or text calculate
			switch (_tabLook)
			{
				case (ButtonLookFlags.Default):
				case (ButtonLookFlags.TextAndImage):
					switch (EffectiveTabLayout)
					{
						case (ButtonLayoutEnum.TextOnLeft):
							if (tabTextVertical)
							{
								// For vertical text reading as on a left-aligned strip, TextOnLeft
								// puts the image at the top and the text below it. The other
								// direction mirrors this.
								if (_alignment == TabAlignment.Left && _textDirection == TabTextDirectionEnum.Auto
									|| _textDirection == TabTextDirectionEnum.VerticalLeft)
								{
									if ((page.Image != null) && (imgSize > 0))
									{
										page.ImageRect = new Rectangle(frame.Left, frame.Top, frame.Width, imgSize);
									}

									if (textVisible)
									{
										page.TextRect = new Rectangle(frame.Left, frame.Top + space, frame.Width, frame.Height - space);
									}
								
								}
								else
								{
									if ((page.Image != null) && (imgSize > 0))
									{
										page.ImageRect = new Rectangle(frame.Left, frame.Bottom - space, frame.Width, imgSize);
									}

									if (textVisible)
									{
										page.TextRect = new Rectangle(frame.Left, frame.Top, frame.Width, frame.Height - space);
									}
									
								}
							}
							else
							{
								// Horizontal TextOnLeft puts the image at the right end and the
								// text fills the rest.
								if ((page.Image != null) && (imgSize > 0))
								{
									page.ImageRect = new Rectangle(frame.Right - space, frame.Top, imgSize, frame.Height);
								}
								if (textVisible)
								{
									page.TextRect = new Rectangle(frame.Left, frame.Top, frame.Width - space, frame.Height);
								}
							}
							break;
						case (ButtonLayoutEnum.TextOnRight):
							if (tabTextVertical)
							{
								// TextOnRight mirrors TextOnLeft: the image is at the bottom for
								// left-reading vertical text, at the top otherwise, and at the
								// left for horizontal text.
								if (_alignment == TabAlignment.Left && _textDirection == TabTextDirectionEnum.Auto
									||  _textDirection == TabTextDirectionEnum.VerticalLeft)
								{
									if ((page.Image != null) && (imgSize > 0))
									{
										page.ImageRect = new Rectangle(frame.Left, frame.Bottom - space, frame.Width, imgSize);
									}

									if (textVisible)
									{
										page.TextRect = new Rectangle(frame.Left, frame.Top, frame.Width, frame.Height - space);
									}
								}
								else
								{
									if ((page.Image != null) && (imgSize > 0))
									{
										page.ImageRect = new Rectangle(frame.Left, frame.Top, frame.Width, imgSize);
									}

									if (textVisible)
									{
										page.TextRect = new Rectangle(frame.Left, frame.Top + space, frame.Width, frame.Height - space);
									}
								}
							}
							else
							{
								if ((page.Image != null) && (imgSize > 0))
								{
									page.ImageRect = new Rectangle(frame.Left, frame.Top, imgSize, frame.Height);
								}
								if (textVisible)
								{
									page.TextRect = new Rectangle(frame.Left + space, frame.Top, frame.Width - space, frame.Height);
								}
							}
							break;
						case (ButtonLayoutEnum.TextAbove):
							// TextAbove centres the image on the trailing side: the right edge for
							// vertical text, the bottom for horizontal text.
							if (tabTextVertical)
							{
								if ((page.Image != null) && (imgSize > 0))
								{
									page.ImageRect = new Rectangle(frame.Right - imgSize,
									frame.Top + (frame.Height - imgSize) / 2, imgSize, imgSize);
								}
								if (textVisible)
								{
									page.TextRect = new Rectangle(frame.Left, frame.Top, frame.Width - space, frame.Height);
								}
							}
							else
							{
								if ((page.Image != null) && (imgSize > 0))
								{
									page.ImageRect = new Rectangle(frame.Left + (frame.Width - imgSize) / 2,
									frame.Bottom - imgSize, imgSize, imgSize);
								}
								if (textVisible)
								{
									page.TextRect = new Rectangle(frame.Left, frame.Top, frame.Width, frame.Height - space);
								}
							}
							break;
						case (ButtonLayoutEnum.TextBelow):
							// TextBelow centres the image on the leading side: the left edge for
							// vertical text, the top for horizontal text.
							if (tabTextVertical)
							{
								if ((page.Image != null) && (imgSize > 0))
								{
									page.ImageRect = new Rectangle(frame.Left,
									frame.Top + (frame.Height - imgSize) / 2, imgSize, imgSize);
								}
								if (textVisible)
								{
									page.TextRect = new Rectangle(frame.Left + space, frame.Top, frame.Width - space, frame.Height);
								}
							}
							else
							{
								if ((page.Image != null) && (imgSize > 0))
								{
									page.ImageRect = new Rectangle(frame.Left + (frame.Width - imgSize) / 2,
									frame.Top, imgSize, imgSize);
								}
								if (textVisible)
								{
									page.TextRect = new Rectangle(frame.Left, frame.Top + space, frame.Width, frame.Height - space);
								}
							}
							break;
					}
					break;
				// Image-only and text-only looks give the whole remaining frame to their single
				// element.
				case (ButtonLookFlags.Image):
					page.ImageRect = frame;
					break;
				case (ButtonLookFlags.Text):
					page.TextRect = frame;
					break;
			}
			#endregion

		}
		#endregion


}
}
