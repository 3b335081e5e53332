/*
 * Maps points between screen, preview and document coordinates over the two-dimensional pageCells
 * grid of laid-out pages, and drives layout, zoom, mouse operations and document loading for the
 * pane. Lookups such as FindCellPosition, GetCell and HitTestCell walk pageCells and feed the zoom
 * calculations in ApplyZoomMode and GetTextWidth, which UpdateLayout runs after relayout and
 * before page positioning, scroll bars and repaint. Mouse operations keep their state in
 * mouseOperation, mouseDownPoint and lastMousePoint; OnDragTick advances them on each timer tick,
 * and EndMouseOperation resets them and applies the result. Assigning a document goes through
 * LoadDocument, or through a 200 ms timer while layout is suspended.
 */
using System;
using System.ComponentModel;
using C1.Win.FenleVel;
using C1.FenleVel;

namespace C1.Win.FenleVel
{
	using System.Drawing;
	using System.Windows.Forms;


	public partial class FenleVelPane
	{
		/// <summary>
		/// Finds the grid cell whose Index equals index. The search starts at the row index /
		/// colCount would hold in a fully filled grid. It scans forward, left to right, and stops
		/// at the first cell with a larger Index. It then scans backward from the row above, right
		/// to left, and stops at a smaller Index. These early stops rely on Index growing along the
		/// rows. Returns false with row and col set to -1 when the grid is empty or nothing
		/// matches. Example: index 7 with 3 columns starts at row 2.
		/// </summary>
		private bool FindCellPosition(int index, out int row, out int col)
		{
			int rowCount = pageCells.GetLength(0);
			if (rowCount != 0)
			{
				int colCount = pageCells.GetLength(1);
				if (colCount != 0)
				{
					// Clamping keeps the first guess inside the grid when it holds fewer rows than
					// the index implies; index 20 with 3 columns and 4 rows gives min(6, 3) = 3.
					int startRow = Math.Min(index / colCount, rowCount - 1);
					bool passed = false;
					for (row = startRow; row < rowCount; row++)
					{
						for (col = 0; col < colCount; col++)
						{
							PageCell cell = pageCells[row, col];
							if (cell != null)
							{
								if (cell.Index == index)
								{
									return true;
								}
								if (cell.Index > index)
								{
									// The flag lets the outer row loop stop too, because the inner
									// break only leaves the column loop.
									passed = true;
									break;
								}
							}
						}
						if (passed)
						{
							break;
						}
					}
					// Reset so the backward pass makes its own stop test and does not reuse the
					// forward result.
					passed = false;
					for (row = startRow - 1; row >= 0; row--)
					{
						for (col = colCount - 1; col >= 0; col--)
						{
							PageCell cell = pageCells[row, col];
							if (cell != null)
							{
								if (cell.Index == index)
								{
									return true;
								}
								if (cell.Index < index)
								{
									passed = true;
									break;
								}
							}
						}
						if (passed)
						{
							break;
						}
					}
				}
			}
			// Reached for an empty grid or when neither pass matched; the out parameters must
			// still be assigned.
			row = col = -1;
			return false;
		}

		private PageCell GetCell(int index)
		{
			int row, col;
			// Null when no cell carries this index.
			return FindCellPosition(index, out row, out col) ? pageCells[row, col] : null;
		}


		/// <summary>
		/// Looks only in rows firstVisibleRow up to firstVisibleRow + scrollX, across every column,
		/// and returns null when the page is outside that band. RefreshPage uses the result to
		/// decide whether to repaint.
		/// </summary>
		private PageCell GetVisibleCell(int index)
		{
			for (int r = firstVisibleRow; r < firstVisibleRow + scrollX; r++)
			{
				for (int c = 0; c < pageCells.GetLength(1); c++)
				{
					if (pageCells[r, c] != null && pageCells[r, c].Index == index)
					{
						return pageCells[r, c];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Inverse of ToScreenPoint: removes the PreviewRectangle origin, divides by ZoomFactor,
		/// then subtracts the scroll position and page offset. Example: X 210 with
		/// PreviewRectangle.X 10, zoom 2, scroll 30 and offset 20 gives 200 / 2 - 30 - 20 = 50.
		/// </summary>
		private PointF ToDocumentPointF(PointF pagePos)
		{
			pagePos.X -= PreviewRectangle.X;
			pagePos.Y -= PreviewRectangle.Y;
			pagePos.X = (float)(pagePos.X / ZoomFactor - pendingScrollPosition.X - pageOffset.X);
			pagePos.Y = (float)(pagePos.Y / ZoomFactor - pendingScrollPosition.Y - pageOffset.Y);
			return pagePos;
		}

		// clientPos is in world(this) coordinates
		private Point ToDocumentPoint(Point clientPos)
		{
			// The float result is rounded to whole units, so points less than half a unit apart
			// collapse to the same document point.
			return Point.Round(ToDocumentPointF(new PointF(clientPos.X, clientPos.Y)));
		}

		// pagePos is in document coordinates
		private Point ToScreenPoint(PointF pagePos)
		{
			// Adds the page offset and scroll, multiplies by ZoomFactor, rounds, then shifts by
			// the PreviewRectangle origin; with the numbers above, 50 maps back to (50 + 20 + 30)
			// * 2 + 10 = 210.
			Point docPos = Point.Empty;
			docPos.X = (int)Math.Round(ZoomFactor * (pagePos.X + pageOffset.X + pendingScrollPosition.X));
			docPos.Y = (int)Math.Round(ZoomFactor * (pagePos.Y + pageOffset.Y + pendingScrollPosition.Y));
			docPos.X += PreviewRectangle.X;
			docPos.Y += PreviewRectangle.Y;
			return docPos;
		}

		// pageRect is in document coordinates
		private Rectangle ToScreenRectangle(RectangleF pageRect)
		{
			// Each corner is converted and rounded on its own, so width and height come from the
			// rounded corners and not from scaling the size.
			Point tl = ToScreenPoint(pageRect.Location);
			Point br = ToScreenPoint(new PointF(pageRect.Right, pageRect.Bottom));
			return Rectangle.FromLTRB(tl.X, tl.Y, br.X, br.Y);
		}

		// docPos is in world(this) coordinates
		private bool HitTestCell(Point docPos, out int hitRow, out int hitCol)
		{
			// Returns true with the hit row and column when the point lies inside a visible cell's
			// Rect. Otherwise it returns false but still reports the last scanned cell whose top
			// lies above the point, or row 0 and column -1 if there is none. Only the visible row
			// band is scanned, and the scan stops after a row whose minTop lies below the point.
			hitRow = hitCol = -1;
			// An empty grid leaves both outputs at -1.
			if (pageCells.GetLength(0) == 0 || pageCells.GetLength(1) == 0)
			{
				return false;
			}
			// Cell rectangles are in document coordinates, so the point is converted before any
			// test.
			docPos = ToDocumentPoint(docPos);
			int lastRow = 0, lastCol = -1;
			int minTop = 0;
			int start = firstVisibleRow;
			int end = firstVisibleRow + scrollX;
			for (int row = start; row < end; row++)
			{
				for (int col = 0; col < pageCells.GetLength(1); col++)
				{
					PageCell pp = pageCells[row, col];
					if (pp != null)
					{
						if (pp.Rect.Contains(docPos))
						{
							hitRow = row;
							hitCol = col;
							return true;
						}
						if (docPos.Y > pp.Rect.Y)
						{
							lastRow = row;
							lastCol = col;
						}
						// Column 0 leaves minTop unchanged; later columns lower it to the smallest
						// cell top seen in the row. It is reset to 0 before the next row.
						minTop = col == 0 ? minTop : (int)Math.Min(minTop, pp.Rect.Y);
					}
				}
				if (docPos.Y < minTop)
				{
					break;
				}
				minTop = 0;
			}
			hitRow = lastRow;
			hitCol = lastCol;
			return false;
		}

		// pagePos is in document coordinates
		private PointF CellToScreenPoint(PageCell pp, PointF pagePos)
		{
			// Scales pagePos by the cell's ScaleFactor, moves it by the cell's Rect origin and
			// IndentOffset, adds scroll and page offset, then applies ZoomFactor and the
			// PreviewRectangle origin. Example: X 10, ScaleFactor 0.5, Rect.X 100, no indent,
			// scroll or offset, zoom 2 and preview X 5 give (5 + 100) * 2 + 5 = 215.
			pagePos.X = (float)(pagePos.X * pp.ScaleFactor);
			pagePos.Y = (float)(pagePos.Y * pp.ScaleFactor);

			pagePos.X += pp.Rect.X;
			pagePos.Y += pp.Rect.Y;

			pagePos.X += pp.IndentOffset.X;
			pagePos.Y += pp.IndentOffset.Y;

			pagePos.X += pendingScrollPosition.X + pageOffset.X;
			pagePos.Y += pendingScrollPosition.Y + pageOffset.Y;
			return new PointF((float)(pagePos.X * ZoomFactor) + PreviewRectangle.X, (float)(pagePos.Y * ZoomFactor) + PreviewRectangle.Y);
		}

		/// <summary>
		/// Returns the share of the cell's Rect that lies in the visible area, as a percentage
		/// rounded to two places. The visible area is the PreviewRectangle size divided by
		/// ZoomFactor and shifted by the negative scroll position. A null cell, or one that
		/// IsPageVisible2 rejects, gives 0. Example: a 100 x 200 rect with a 100 x 50 overlap gives
		/// 25.00.
		/// </summary>
		private double GetCellVisiblePercent(PageCell pp)
		{
			if (pp == null || !IsPageVisible2(pp.Index))
			{
				return 0;
			}
			RectangleF clientPos = C1.FenleVel.DrawingUtil.ZoomRect(new RectangleF(PointF.Empty, PreviewRectangle.Size), 1 / ZoomFactor);

			// bring the point to the real virtual world space
			clientPos.Offset(-pendingScrollPosition.X, -pendingScrollPosition.Y);
			// Intersect leaves an empty rectangle when there is no overlap, which makes the result
			// 0.
			clientPos.Intersect(pp.Rect);

			// Calculate the percentage of the intersected components
			// the following code could output
			//  "0.00"	if there is an intersection but small
			return Math.Round(((clientPos.Width * clientPos.Height) * 100) / (pp.Rect.Width * pp.Rect.Height), 2);
		}

		/// <summary>
		/// In Continuous mode the top is 0 and the height is pageSize.Height. Otherwise the row
		/// range comes from FindStartPageRange, with its second output used as a row count. The
		/// height is the sum of the tallest cell in each row. The top is the smallest cell top plus
		/// pageOffset.Y. If firstRow is -1, the top stays int.MaxValue and the height stays 0.
		/// </summary>
		private void GetPagesExtent(out int pageTop, out int pageHeight)
		{
			if (Continuous)
			{
				pageTop = 0;
				pageHeight = pageSize.Height;
				return;
			}
			int firstRow, index;
			FindStartPageRange(out firstRow, out index);
			int columnsCount = pageCells.GetLength(1);

			pageTop = int.MaxValue;
			pageHeight = 0;
			if (firstRow != -1)
			{
				for (int r = firstRow; r < firstRow + index; r++)
				{
					int rowMaxHeight = 0;
					for (int c = 0; c < columnsCount; c++)
					{
						if (pageCells[r, c] != null)
						{
							pageTop = (int)Math.Min(pageTop, pageCells[r, c].Rect.Y);
							rowMaxHeight = (int)Math.Max(rowMaxHeight, pageCells[r, c].Rect.Height);
						}
					}
					pageHeight += rowMaxHeight;
				}
				pageTop += pageOffset.Y;
			}
		}


		/// <summary>
		/// Derives a zoom factor from zoomMode: ActualSize gives 1 and Custom keeps the current
		/// value. The width modes divide the PreviewRectangle width by the page or text width, and
		/// WholePage also caps the factor by height. The factor is assigned only when the
		/// difference, rounded to three decimals, is nonzero. TextWidth then scrolls horizontally
		/// to the measured text edge.
		/// </summary>
		private void ApplyZoomMode()
		{
			double zoomFactor = ZoomFactor;
			float diffToCenter = 0;
			switch (zoomMode)
			{
				case ZoomModeEnum.ActualSize:
					zoomFactor = 1;
					break;
				case ZoomModeEnum.PageWidth:
				case ZoomModeEnum.TextWidth:
				case ZoomModeEnum.WholePage:
					// A relayout runs first when no page size is known yet and layout is not
					// suspended, because the width modes divide by pageSize.
					if (pageSize.IsEmpty && layoutSuspendCount == 0)
					{
						RelayoutAllPages();
					}
					// With no pages or an out-of-range StartPageIdx, the current factor is kept.
					if (Pages.Count == 0 || StartPageIdx < 0 || StartPageIdx >= Pages.Count)
					{
						break;
					}
					if (zoomMode == ZoomModeEnum.TextWidth && !VerticalMarginsHidden)
					{
						float bodyWidth = GetTextWidth(out diffToCenter);
						// 2% of the text width is added on each side. Example: preview width 800
						// and text width 500 give 800 / (500 + 10 * 2) ≈ 1.54, and the scroll
						// target moves 10 units further left.
						float bodyAdditionalWidth = bodyWidth * 0.02f;
						zoomFactor = (double)PreviewRectangle.Width / (bodyWidth + bodyAdditionalWidth * 2);
						diffToCenter -= bodyAdditionalWidth;
					}
					else
					{
						zoomFactor = (double)PreviewRectangle.Width / pageSize.Width;
						if (zoomMode == ZoomModeEnum.WholePage)
						{
							// Adds the top and bottom side padding and the gaps between rows (none
							// in Continuous mode). It then adds the start page's height times the
							// row count and takes the smaller of the width and height factors.
							// Example: padding 10, gap 5, 2 rows and page height 300 give 20 + 5 +
							// 600 = 625.
							double internalSize = SidesPadding.Height * 2 + (Continuous ? 0 : PagesPaddingCurr.Height * (Rows - 1));
							var pp = GetCell(StartPageIdx);
							if (pp != null)
							{
								internalSize += pp.Rect.Height * (Continuous ? 1 : Rows);
							}
							zoomFactor = Math.Min(zoomFactor, PreviewRectangle.Height / internalSize);
						}
					}
					break;
				case ZoomModeEnum.Custom:
					break;
			}
			if (Math.Round(zoomFactor - ZoomFactor, 3) != 0)
			{
				// layoutSuspendCount is nonzero during the assignment, so OnLayoutPropertyChanged
				// returns without relaying out if it is raised at that point.
				layoutSuspendCount++;
				ZoomFactor = zoomFactor;
				layoutSuspendCount--;
			}
			// Only the TextWidth branch sets diffToCenter. Scroll bars and page position are
			// updated before scrolling, so ScrollTo works against the new zoom.
			if (diffToCenter != 0)
			{
				UpdateScrollBars(true);
				UpdatePagePosition();
				ScrollTo(-diffToCenter, pendingScrollPosition.Y, true);
			}
		}

		/// <remarks>
		/// Run this if there are changes in the layout
		/// </remarks>
		private void UpdateLayout(bool doPageJustify, bool isPageSizeChanging)
		{
			if (doPageJustify)
			{
				RelayoutPages(isPageSizeChanging);
			}

			// Zoom is recomputed after the relayout because the width modes read the new page
			// sizes; the old value tells whether the scroll bars must be rebuilt for a zoom
			// change.
			double oldZoom = ZoomFactor;
			ApplyZoomMode();

			UpdatePagePosition();
			CenterVerticallyOnPage();
			bool zoomChanged = oldZoom != ZoomFactor;
			UpdateScrollBars(zoomChanged);

			// When zoom Factor changed due work of ScrollTo function 
			// layout already was done.
			if (!zoomChanged)
			{
				ScrollTo(pendingScrollPosition.X, pendingScrollPosition.Y, true);
			}

			Invalidate();
		}

		private void UpdateLayoutDefault()
		{
			UpdateLayout(true, false);
		}

		private void RefreshPage(int pageIndex)
		{
			// When the page cannot be updated in place, the whole layout is rebuilt with page
			// justification.
			if (TryUpdatePageInPlace(pageIndex))
			{
				// Repaints only when the page sits in one of the visible rows.
				if (GetVisibleCell(pageIndex) != null)
				{
					Invalidate();
				}
			}
			else
			{
				UpdateLayout(true, false);
			}
		}

		/// <summary>
		/// Measures the text width across the visible rows, using only the first non-null cell
		/// found in each column. The leftmost column gives the left edge: Rect.Left +
		/// IndentOffset.X + left margin. The rightmost gives the right edge: the same left point
		/// plus the scaled page width, minus the right margin. Example: left 20, indent 5, margins
		/// 30, width 600, scale 1 give 55 and 595, so the width is 540 and offset is 55. With no
		/// visible cells, both edges stay 0.
		/// </summary>
		private float GetTextWidth(out float offset)
		{
			bool[] columns = new bool[Cols];
			float leftMost = 0, rightMost = 0;
			int columnFirst = int.MaxValue, columnLast = int.MinValue;

			for (int r = firstVisibleRow; r < firstVisibleRow + scrollX; r++)
			{
				for (int c = 0; c < Cols; c++)
				{
					// columns[c] marks a column already measured, so only its first visible cell
					// counts.
					if (!columns[c] && pageCells[r, c] != null)
					{
						columns[c] = true;
						var pp = pageCells[r, c];
						if (columnFirst > c)
						{
							leftMost = pp.Rect.Left + pp.IndentOffset.X + pp.Margins.Left;
							columnFirst = c;
						}
						if (columnLast < c)
						{
							rightMost = (float)(pp.Rect.Left + pp.IndentOffset.X + pp.Size.Width * pp.ScaleFactor - pp.Margins.Right);
							columnLast = c;
						}
					}
				}
			}
			offset = leftMost;
			return rightMost - leftMost;
		}

		private bool HorizontalMarginsHidden
		{
			get { return (hideMargins & HideMarginsFlags.Horizontal) != 0; }
		}

		/// <summary>
		/// When set, ApplyZoomMode treats TextWidth like PageWidth and does no horizontal
		/// centering.
		/// </summary>
		private bool VerticalMarginsHidden
		{
			get { return (hideMargins & HideMarginsFlags.Vertical) != 0; }
		}

		/// <summary>
		/// The active mouse operation picks the cursor first: Pan maps worldDirection to a
		/// directional marker, and Drag shows a grabbing hand. All other operations, MarginResize
		/// included, fall through to the cursor chosen by mouseModeDefault.
		/// </summary>
		private void UpdateCursor()
		{
			bool handled = false;
			switch (mouseOperation)
			{
				case MouseOpEnum.Pan:
					switch (worldDirection)
					{
						case WorldDirectionFlags.None:
							// With no direction yet, the marker shows which axes can scroll; if
							// neither scroll bar is enabled, the cursor is left unchanged.
							if (horizontalScrollBar.Enabled && verticalScrollBar.Enabled)
							{
								Cursor = cursors.PanMarker;
							}
							else if (horizontalScrollBar.Enabled)
							{
								Cursor = cursors.PanMarkerEW;
							}
							else if (verticalScrollBar.Enabled)
							{
								Cursor = cursors.PanMarkerNS;
							}
							break;
						case WorldDirectionFlags.North:
							Cursor = cursors.PanMarkerN;
							break;
						case WorldDirectionFlags.NorthEast:
							Cursor = cursors.PanMarkerNE;
							break;
						case WorldDirectionFlags.East:
							Cursor = cursors.PanMarkerE;
							break;
						case WorldDirectionFlags.SouthEast:
							Cursor = cursors.PanMarkerSE;
							break;
						case WorldDirectionFlags.South:
							Cursor = cursors.PanMarkerS;
							break;
						case WorldDirectionFlags.SouthWest:
							Cursor = cursors.PanMarkerSW;
							break;
						case WorldDirectionFlags.West:
							Cursor = cursors.PanMarkerW;
							break;
						case WorldDirectionFlags.NorthWest:
							Cursor = cursors.PanMarkerNW;
							break;
					}
					handled = true;
					break;
				case MouseOpEnum.Drag:
					Cursor = cursors.HandGrab;
					handled = true;
					break;
				case MouseOpEnum.MarginResize:
					// leave it up to below switch
					break;
				default:
					break;
			}

			if (!handled)
			{
				switch (mouseModeDefault)
				{
					case MouseModeEnum.Hand:
						Cursor = cursors.HandHover;
						break;
					case MouseModeEnum.Select:
						Cursor = Cursors.IBeam;
						break;
					case MouseModeEnum.Zoom:
						Cursor = cursors.ZoomIn;
						break;
					case MouseModeEnum.ZoomOut:
						Cursor = cursors.ZoomOut;
						break;
					default:
						Cursor = Cursors.Default;
						break;
				}
			}
		}

		/// <summary>
		/// Zooms so the given control-space rectangle fills the preview, centered on it. The offset
		/// from the preview center to the rectangle center is converted to document units at the
		/// old zoom. Zooming in multiplies by the smaller of the width and height ratios, and
		/// zooming out divides by it. A zero-size rectangle uses GetNextZoomFactor to zoom in, or
		/// divides by 1.2 to zoom out. Nothing happens while layout is suspended, and the change
		/// runs inside a LayoutSection tagged with the ZoomFactor history action.
		/// </summary>
		private void ZoomToRectangle(Rectangle rect, bool isZoomingIn)
		{
			if (IsLayoutSuspended) return;

			FenleVelPane.LayoutSection layoutSection = new FenleVelPane.LayoutSection(this, HistorySavedActionsEnum.ZoomFactor);
			
			using (layoutSection)
			{
				Rectangle r = PreviewRectangle;
				double zoomFactor = ZoomFactor;
				double xscroll = rect.X + rect.Width / 2 - r.X - r.Width / 2;
				double yscroll = rect.Y + rect.Height / 2 - r.Y - r.Height / 2;

				xscroll /= ZoomFactor;
				yscroll /= ZoomFactor;
				xscroll -= pageOffset.X;
				yscroll -= pageOffset.Y;

				// split new custom zoom factor into horiz or vert one
				ZoomMode = ZoomModeEnum.Custom;
				if (isZoomingIn)
				{
					if (rect.Width == 0 || rect.Height == 0)
					{
						ZoomFactor = GetNextZoomFactor(isZoomingIn);
					}
					else
					{
						// Example: an 800 x 600 preview and a 200 x 100 selection give min(4, 6) =
						// 4, so zoom 1 becomes 4.
						ZoomFactor *= Math.Min(Math.Abs((double)r.Width / (double)rect.Width),
						Math.Abs((double)r.Height / (double)rect.Height));
					}
				}
				else
				{
					if (rect.Width == 0 || rect.Height == 0)
					{
						ZoomFactor /= 1.2;
					}
					else
					{
						ZoomFactor /= Math.Min(Math.Abs((double)r.Width / (double)rect.Width),
						Math.Abs((double)r.Height / (double)rect.Height));
					}
				}
				// handle the scroll

				xscroll += (int)Math.Round((r.Width * (ZoomFactor / zoomFactor) - r.Width) / 2 / ZoomFactor);
				// Each axis gets half the growth of the preview size, in document units at the new
				// zoom; width 800 going from zoom 1 to 4 adds (3200 - 800) / 2 / 4 = 300. The
				// negated totals are the scroll target.
				yscroll += (int)Math.Round((r.Height * (ZoomFactor / zoomFactor) - r.Height) / 2 / ZoomFactor);

				ScrollTo(-xscroll, -yscroll, false);
			}

		}

		/// <summary>
		/// Ends the current mouse operation and returns false if none was active. mouseOperation is
		/// cleared and the scroll timer stopped before cleanup, so OnDragTick does nothing further.
		/// Drag, Pan and Select unlock history with a Scroll action. ZoomIn, ZoomOut and
		/// MarginResize remove their rubber drawing. Unless cancel is set, the zoom is applied or
		/// the margin values are captured. The margin is applied last, after pointer state and
		/// cursor are reset, and only when layout is not suspended.
		/// </summary>
		private bool EndMouseOperation(bool cancel)
		{
			if (mouseOperation == MouseOpEnum.None)
			{
				return false;
			}

			MouseOpEnum op = mouseOperation;
			mouseOperation = MouseOpEnum.None;
			MarginIndexEnum hitMarginIdx = MarginIndexEnum.None;
			float marginValue = 0;
			scrollTimer.Stop();

			switch (op)
			{
				case MouseOpEnum.Drag:
					UnlockHistory(HistorySavedActionsEnum.Scroll, C1.Win.FenleVel.Localization.Strings.History.Scroll);
					break;
				case MouseOpEnum.Pan:
					Invalidate(panMarkerBounds);
					panMarkerBounds = Rectangle.Empty;
					UnlockHistory(HistorySavedActionsEnum.Scroll, C1.Win.FenleVel.Localization.Strings.History.Scroll);
					break;
				case MouseOpEnum.Select:
					pageController.FinishSelection();
					UnlockHistory(HistorySavedActionsEnum.Scroll, C1.Win.FenleVel.Localization.Strings.History.Scroll);
					break;
				case MouseOpEnum.ZoomIn:
				case MouseOpEnum.ZoomOut:
					DrawRubberBand(RubberDrawOp.End);
					if (!cancel)
					{
						// RectFromCorners builds the zoom rectangle from the two drag points.
						Rectangle rect = DrawingUtil.RectFromCorners(lastMousePoint, mouseDownPoint);
						ZoomToRectangle(rect, op == MouseOpEnum.ZoomIn);
					}
					break;
				case MouseOpEnum.MarginResize:
					DrawRubberMargin(RubberDrawOp.End);
					if (!cancel)
					{
						hitMarginIdx = selectionState.MarginIndex;
						marginValue = selectionState.Value;
					}
					// selectionState is dropped even on cancel; any values needed were copied
					// above.
					selectionState = null;
					break;
			}
			worldDirection = WorldDirectionFlags.None;
			lastMousePoint = mouseDownPoint = Point.Empty;
			autoScrollPending = false;
			UpdateCursor();

			if (!IsLayoutSuspended && hitMarginIdx != MarginIndexEnum.None)
			{
				ApplyMargins(hitMarginIdx, marginValue);
			}

			return true;
		}

		/// <summary>
		/// Runs on the scroll timer while a mouse operation is active. isRulerVisible blocks
		/// reentry: a tick that arrives while another is still running returns at once, and the
		/// flag is cleared at the end. If the control loses focus outside design mode, the
		/// operation is cancelled.
		/// </summary>
		private void OnDragTick(object sender, EventArgs e)
		{
			if (isRulerVisible) return;
			isRulerVisible = true;
			if ((!Focused && !DesignMode))
			{
				EndMouseOperation(true);
				isRulerVisible = false;
				return;
			}
			int x = 0, y = 0;
			PointF pt;
			switch (mouseOperation)
			{
				case MouseOpEnum.None:
					break;
				case MouseOpEnum.Pan:
					{
						var wdfOld = worldDirection;
						worldDirection = WorldDirectionFlags.None;
						if (verticalScrollBar.Enabled)
						{
							// The scroll step is half the distance between mouseDownPoint and
							// lastMousePoint on each axis, using integer division, so a gap of 101
							// scrolls 50 per tick. Within DefaultPageMargin of each other there is
							// no movement on that axis.
							y = (mouseDownPoint.Y - lastMousePoint.Y) / 2;
							if (mouseDownPoint.Y < lastMousePoint.Y - DefaultPageMargin)
							{
								worldDirection = WorldDirectionFlags.North;
							}
							else if (mouseDownPoint.Y > lastMousePoint.Y + DefaultPageMargin)
							{
								worldDirection = WorldDirectionFlags.South;
							}
							else
							{
								y = 0;
							}
						}
						if (horizontalScrollBar.Enabled)
						{
							x = (mouseDownPoint.X - lastMousePoint.X) / 2;
							if (mouseDownPoint.X < lastMousePoint.X - DefaultPageMargin)
							{
								// The horizontal flag is OR-ed onto the vertical one, giving
								// diagonal directions such as NorthWest.
								worldDirection |= WorldDirectionFlags.West;
							}
							else if (mouseDownPoint.X > lastMousePoint.X + DefaultPageMargin)
							{
								worldDirection |= WorldDirectionFlags.East;
							}
							else
							{
								x = 0;
							}
						}
						// The cursor is refreshed only when the direction changes.
						if (worldDirection != wdfOld)
						{
							UpdateCursor();
						}
						ScrollByAmount(x, y, true);
						DrawPanCursor();
					}
					break;
				case MouseOpEnum.Select:
					AutoScrollToPoint(mouseDownPoint, true);
					UpdateSelection(mouseDownPoint);
					break;
				case MouseOpEnum.ZoomIn:
				case MouseOpEnum.ZoomOut:
					{
						DrawRubberBand(RubberDrawOp.Erase);
						// The scroll change made by AutoScrollToPoint is turned back into pixels
						// and added to lastMousePoint, so the band keeps its anchor on the
						// document while the view moves. The band is erased before and redrawn
						// after.
						pt = pendingScrollPosition;
						AutoScrollToPoint(mouseDownPoint, false);
						x = (int)Math.Round((pendingScrollPosition.X - pt.X) * ZoomFactor);
						y = (int)Math.Round((pendingScrollPosition.Y - pt.Y) * ZoomFactor);
						lastMousePoint.Offset(x, y);
						DrawRubberBand(RubberDrawOp.Draw);
					}
					break;
				case MouseOpEnum.MarginResize:
					{
						DrawRubberMargin(RubberDrawOp.Erase);
						pt = pendingScrollPosition;
						Point pos;
						// A horizontal margin auto-scrolls using the mouse Y at the preview's left
						// edge, and a vertical margin uses the mouse X at its top edge.
						if (selectionState.IsHorizontal)
						{
							pos = new Point(PreviewRectangle.X, mouseDownPoint.Y);
						}
						else
						{
							pos = new Point(mouseDownPoint.X, PreviewRectangle.Y);
						}
						AutoScrollToPoint(pos, false);
						x = (int)Math.Round((pendingScrollPosition.X - pt.X) * ZoomFactor);
						y = (int)Math.Round((pendingScrollPosition.Y - pt.Y) * ZoomFactor);
						lastMousePoint.Offset(x, y);
						// x is used unless it is 0, in which case y is used.
						selectionState.Offset(x == 0 ? y : x);
						// Pending only when Alt is the sole modifier held.
						autoScrollPending = ModifierKeys == Keys.Alt;
						DrawRubberMargin(RubberDrawOp.Draw);
					}
					break;
				default:
					break;
			}
			isRulerVisible = false;
		}

		/// <summary>
		/// Returns which margin zones contain clickpoint, limited to the requested flags. A zone is
		/// the gap between consecutive visible rows (Horizontal) or columns (Vertical), plus an
		/// open band after the last one. Points outside PreviewRectangle hit nothing, and a row or
		/// column without any cell makes the result None.
		/// </summary>
		private HideMarginsFlags HitTestMargins(Point clickpoint, HideMarginsFlags hideMarginsFlags)
		{
			// The zone is 6 screen units in document units and truncated; ZoomFactor 0.5 gives 12,
			// and a gap thinner than that grows by 6 on each side.
			int hideMarginsZone = (int)(6 / ZoomFactor);
			HideMarginsFlags hideMargins = HideMarginsFlags.None;
			if (!PreviewRectangle.Contains(clickpoint))
			{
				return hideMargins;
			}
			clickpoint = ToDocumentPoint(clickpoint);

			int rLast = Math.Min(firstVisibleRow + scrollX, pageCells.GetLength(0));
			if ((hideMarginsFlags & HideMarginsFlags.Horizontal) != 0)
			{
				// The first row's gap starts pageOffset.Y above the document top when the first
				// visible row is row 0; later gaps start at the previous row's bottom.
				float prevBottom = firstVisibleRow == 0 ? -pageOffset.Y : 0;
				for (int r = firstVisibleRow; r < rLast; r++)
				{
					PageCell pp = null;
					RectangleF rect;
					for (int col = 0; col < pageCells.GetLength(1); col++)
					{
						pp = pageCells[r, col];
						if (pp != null)
						{
							break;
						}
					}
					if (pp == null)
					{
						return HideMarginsFlags.None;
					}
					// The gap spans the page width plus the offset on both sides, from the
					// previous bottom down to this row's first cell top.
					rect = new RectangleF(-pageOffset.X, prevBottom, pageSize.Width + pageOffset.X * 2, pp.Rect.Top - prevBottom);
					if (rect.Height < hideMarginsZone)
					{
						rect.Inflate(0, hideMarginsZone / 2);
					}
					if (rect.Contains(clickpoint))
					{
						hideMargins |= HideMarginsFlags.Horizontal;
						break;
					}
					prevBottom = pp.Rect.Bottom;
					if (r + 1 == rLast)
					{
						// The band below the last visible row is very tall, so any point under
						// that row falls into it.
						rect = new RectangleF(-pageOffset.X, pp.Rect.Bottom, pageSize.Width + pageOffset.X * 2, 1073741824);
						if (rect.Height < hideMarginsZone)
						{
							rect.Inflate(0, hideMarginsZone / 2);
						}
						if (rect.Contains(clickpoint))
						{
							hideMargins |= HideMarginsFlags.Horizontal;
							break;
						}
					}
				}
			}
			if ((hideMarginsFlags & HideMarginsFlags.Vertical) != 0)
			{
				// Columns are tested against every row of the grid, not only the visible band, and
				// the first non-null cell in each column defines that column's edges.
				int prevTop = firstVisibleRow == 0 ? pageOffset.Y : 0;
				float prevRight = -pageOffset.X;
				for (int col = 0; col < pageCells.GetLength(1); col++)
				{
					PageCell pp = null;
					RectangleF rect;
					for (int r = 0; r < pageCells.GetLength(0); r++)
					{
						pp = pageCells[r, col];
						if (pp != null)
						{
							break;
						}
					}
					if (pp == null)
					{
						return HideMarginsFlags.None;
					}
					rect = new RectangleF(prevRight, -prevTop, pp.Rect.Left - prevRight, pageSize.Height + prevTop * 2);
					if (rect.Width < hideMarginsZone)
					{
						rect.Inflate(hideMarginsZone / 2, 0);
					}
					if (rect.Contains(clickpoint))
					{
						hideMargins |= HideMarginsFlags.Vertical;
						break;
					}
					prevRight = pp.Rect.Right;
					if (col + 1 == pageCells.GetLength(1))
					{
						rect = new RectangleF(pp.Rect.Right, -prevTop, 1073741824, pageSize.Height + prevTop * 2);
						if (rect.Width < hideMarginsZone)
						{
							rect.Inflate(hideMarginsZone / 2, 0);
						}
						if (rect.Contains(clickpoint))
						{
							hideMargins |= HideMarginsFlags.Vertical;
							break;
						}
					}
				}
			}
			return hideMargins;
		}

		/// <summary>
		/// Draws the zoom selection between lastMousePoint and mouseDownPoint in screen
		/// coordinates. With isLegacyOs, the four edges are clipped to the preview and drawn with
		/// DrawReversibleLine, which inverts pixels, so drawing the same lines again removes them;
		/// op is not consulted on that path. Otherwise a RubberPainter bounded to the preview is
		/// created on the first Draw or Undefined call and redraws the rectangle, End disposes it,
		/// and Erase does nothing.
		/// </summary>
		private void DrawRubberBand(RubberDrawOp op)
		{
			Point first = PointToScreen(lastMousePoint), second = PointToScreen(mouseDownPoint);
			if (isLegacyOs)
			{
				// Corners are sorted so the edge rectangles get non-negative sizes.
				if (first.X > second.X)
				{
					int t = first.X;
					first.X = second.X;
					second.X = t;
				}
				if (first.Y > second.Y)
				{
					int t = first.Y;
					first.Y = second.Y;
					second.Y = t;
				}
				// the following rectangles represent
				// lines on top, right, left and bottom
				Rectangle t1 = new Rectangle(first.X, first.Y, second.X - first.X, 0),
					t2 = new Rectangle(second.X, first.Y, 0, second.Y - first.Y),
					t3 = new Rectangle(first.X, first.Y, 0, second.Y - first.Y),
					t4 = new Rectangle(first.X, second.Y, second.X - first.X, 0);

				Rectangle r = RectangleToScreen(PreviewRectangle);

				t1.Intersect(r);
				t2.Intersect(r);
				t3.Intersect(r);
				t4.Intersect(r);

				ControlPaint.DrawReversibleLine(
					t1.Location,
					new Point(t1.Right, t1.Y),
					rubberBandColor);
				ControlPaint.DrawReversibleLine(
					t2.Location,
					new Point(t2.X, t2.Bottom),
					rubberBandColor);
				ControlPaint.DrawReversibleLine(
					t3.Location,
					new Point(t3.X, t3.Bottom),
					rubberBandColor);
				ControlPaint.DrawReversibleLine(
					t4.Location,
					new Point(t4.Right, t4.Y),
					rubberBandColor);
			}
			else
			{
				if (op == RubberDrawOp.Undefined || op == RubberDrawOp.Draw)
				{
					if (rubberPainter == null)
					{
						rubberPainter = new Util.RubberPainter();
						rubberPainter.DrawBegin(RectangleToScreen(PreviewRectangle));
					}
					rubberPainter.DrawRectangle(first, second);
				}
				else if (op == RubberDrawOp.End && rubberPainter != null)
				{
					rubberPainter.Dispose();
					rubberPainter = null;
				}
			}
		}

		/// <summary>
		/// With ZoomSteps, zooming in returns the first step above the current zoom and zooming out
		/// returns the last step below it. The current zoom is returned when there is no such step.
		/// The scan stops at the first larger step, so steps are read as ascending. Without steps,
		/// the zoom is multiplied by 1.1 or 0.9 and clamped to MinZoomFactor and MaxZoomFactor.
		/// Example: steps 0.5, 1, 2 at zoom 1 give 2 in and 0.5 out.
		/// </summary>
		private double GetNextZoomFactor(bool zoomIn)
		{
			if (ZoomSteps != null)
			{
				double curZoom = ZoomFactor;
				double left = curZoom, right = curZoom;
				foreach (float step in ZoomSteps)
				{
					if (curZoom > step)
					{
						left = step;
					}
					else if (curZoom < step)
					{
						right = step;
						break;
					}
				}
				return zoomIn ? right : left;
			}
			else
			{
				return Math.Min(Math.Max(ZoomFactor * (zoomIn ? 1.1 : 0.9), MinZoomFactor), MaxZoomFactor);
			}
		}

		private void OnHistoryOptionsChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("HistoryOptions");
		}

		private void OnLayoutPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Ignored while layoutSuspendCount is nonzero; otherwise a full relayout with page
			// justification runs.
			if (layoutSuspendCount != 0)
			{
				return;
			}
			UpdateLayoutDefault();
		}

		private void SetToolTips(object sender, PreviewToolTip.ToolTipRequestEventArgs e)
		{
			// Picks the DoubleClick variants of the hide and show texts unless
			// HideMarginsOnSingleClick is set; the four resize texts are the same in both cases.
			if (!CompatibilityOptions.HideMarginsOnSingleClick)
			{
				e.Tooltips[CursorOpEnum.HideMarginsHorz] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.DoubleClickToHideMarginsHorz;
				e.Tooltips[CursorOpEnum.HideMarginsVert] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.DoubleClickToHideMarginsVert;
				e.Tooltips[CursorOpEnum.HideMarginsAll] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.DoubleClickToHideMarginsAll;
				e.Tooltips[CursorOpEnum.ShowMarginsHorz] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.DoubleClickToShowMarginsHorz;
				e.Tooltips[CursorOpEnum.ShowMarginsVert] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.DoubleClickToShowMarginsVert;
				e.Tooltips[CursorOpEnum.ShowMarginsAll] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.DoubleClickToShowMarginsAll;
			}
			else
			{
				e.Tooltips[CursorOpEnum.HideMarginsHorz] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.HideMarginsHorz;
				e.Tooltips[CursorOpEnum.HideMarginsVert] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.HideMarginsVert;
				e.Tooltips[CursorOpEnum.HideMarginsAll] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.HideMarginsAll;
				e.Tooltips[CursorOpEnum.ShowMarginsHorz] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.ShowMarginsHorz;
				e.Tooltips[CursorOpEnum.ShowMarginsVert] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.ShowMarginsVert;
				e.Tooltips[CursorOpEnum.ShowMarginsAll] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.ShowMarginsAll;
			}
			e.Tooltips[CursorOpEnum.ResizeMarginTop] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.ResizeMarginTop;
			e.Tooltips[CursorOpEnum.ResizeMarginBottom] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.ResizeMarginBottom;
			e.Tooltips[CursorOpEnum.ResizeMarginLeft] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.ResizeMarginLeft;
			e.Tooltips[CursorOpEnum.ResizeMarginRight] = C1.Win.FenleVel.Localization.Strings.PreviewPaneToolTips.ResizeMarginRight;
		}

		private void CreateComponents()
		{
			this.components = new System.ComponentModel.Container();
		}

		internal void ScheduleDocument(object value)
		{
			// Loads at once, or while layout is suspended stores the value in syncRoot and starts
			// a 200 ms timer. Later calls overwrite syncRoot, so only the latest value is loaded.
			// If refreshTimer already exists, no new timer is made, and the handler already
			// attached to that timer takes the stored value.
			if (IsLayoutSuspended)
			{
				syncRoot = value;
				if (refreshTimer == null)
				{
					refreshTimer = new Timer();
					refreshTimer.Tick += new EventHandler(OnScheduledDocumentTick);
					refreshTimer.Interval = 200;
					refreshTimer.Enabled = true;
				}
			}
			else
			{
				LoadDocument(value);
			}
		}

		private void OnScheduledDocumentTick(object sender, EventArgs e)
		{
			// The timer keeps ticking until layout is no longer suspended. It is disposed before
			// loading, so an exception from LoadDocument does not leave it running.
			if (!IsDisposed && !IsLayoutSuspended)
			{
				if (refreshTimer != null)
				{
					refreshTimer.Dispose();
					refreshTimer = null;
				}
				object s = syncRoot;
				syncRoot = null;
				LoadDocument(s);
			}
		}

		/// <summary>
		/// Swaps the input handler for value. Ruler caches are cleared, the old handler is
		/// disposed, and NullPreviewHandler is used in between. Pages are cleared and rebuilt
		/// unless isPainting is set. suppressRefresh stays set during the swap, so EnsureDocument
		/// returns early. On failure the new handler is disposed, the null handler restored and the
		/// exception rethrown. A null value leaves the null handler in place.
		/// </summary>
		internal void LoadDocument(object value)
		{
			if ((ShowRulers & ShowRulersFlags.Vertical) != 0)
				leftRulerPanel.Cache = null;
			if ((ShowRulers & ShowRulersFlags.Horizontal) != 0)
				horizontalRuler.Cache = null;

			suppressRefresh = true;
			inputHandler.Dispose();
			inputHandler = NullPreviewHandler.Instance;
			try
			{
				// EnsureDocument sets isPainting, so in that case existing pages are kept and not
				// rebuilt.
				if (!isPainting)
				{
					Pages.Clear();
				}

				if (value != null)
				{
					inputHandler = PreviewHandlerBase.Create(this, value);
					if (!isPainting)
					{
						inputHandler.RebuildPages();
					}
				}

			}
			catch
			{
				inputHandler.Dispose();
				inputHandler = NullPreviewHandler.Instance;
				throw;
			}
			finally
			{
				suppressRefresh = false;
			}

			// Reached only on success; the file actions and property listeners see the new
			// document.
			fileActions.Document = Document;
			OnPropertyChanged("Document");
		}

		internal PreviewHandlerBase ActiveDocument
		{
			get { return inputHandler; }
		}

		/// <summary>
		/// Gets or sets the document that is shown by the preview.
		/// </summary>
		[Localization.C1Description("FenleVelPane.Document", "Gets or sets the document shown by the preview.")]
		[Localization.C1Category("Preview")]
		[TypeConverter(typeof(FenleVelPane.DocumentTypeConverter))]
		[DefaultValue(null)]
		public object Document
		{
			get { return inputHandler.Document; }
			// While layout is suspended, the value waits in syncRoot for OnDocumentTick, which
			// applies it through SetDocument.
			set
			{
				if (!IsLayoutSuspended)
				{
					SetDocument(value);
					return;
				}
				syncRoot = value;
				if (refreshTimer == null)
				{
					refreshTimer = new Timer();
					refreshTimer.Tick += new EventHandler(OnDocumentTick);
					refreshTimer.Interval = 200;
					refreshTimer.Enabled = true;
				}
			}
		}

		private void OnDocumentTick(object sender, EventArgs e)
		{
			if (!IsDisposed && !IsLayoutSuspended)
			{
				if (refreshTimer != null)
				{
					refreshTimer.Dispose();
					refreshTimer = null;
				}
				object document = syncRoot;
				syncRoot = null;
				SetDocument(document);
			}
		}

		private void SetDocument(object value)
		{
			// Storage is ensured before loading, and a DocumentOpen history entry is recorded
			// after it.
			EnsureDocumentStorage();

			LoadDocument(value);
			RecordDocumentOpen(HistorySavedActionsEnum.DocumentOpen);
		}

		/// <summary>
		/// Gets a value indicating whether the SetPageSettings functionality is available 
		/// for the current <see cref="Document"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CanSetPageSettings
		{
			get { return inputHandler.IsDocumentLoaded; }
		}

		private void EnsureDocument()
		{
			// Assigns a PagesDocument when nothing else supplies one. This is skipped while
			// LoadDocument runs, when inputHandler.HasOwnDocument is true, or when a PagesDocument
			// is already set. isPainting is set around the assignment so LoadDocument keeps Pages
			// instead of clearing and rebuilding them, and it is reset even if the assignment
			// throws.
			if (suppressRefresh || inputHandler.HasOwnDocument)
			{
				return;
			}
			if (Document is PagesDocument)
			{
				return;
			}
			isPainting = true;
			try
			{
				PagesDocument documentSource = new PagesDocument(this);
				Document = documentSource;
			}
			finally
			{
				isPainting = false;
			}
		}
	}
}
