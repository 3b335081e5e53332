/*
 * Keyboard, mouse, cursor and page-grid layout for the preview pane. CreateKeyMap binds keys to
 * the public Do* actions, and OnKeyDown sends keys to keyMapStack only when nothing else handled
 * them. RelayoutPages builds the pageCells grid: GetPageSize2 gives each page's display size and
 * CreatePageSlot gives its position data. ResolveCursor runs whenever the Cursor property is read
 * and sets cursorOp, contextMenuStyle and selectionState, which the mouse handlers later use. Each
 * mouse operation is chosen in OnMouseDown, advanced in OnMouseMove and ended in OnMouseUp. Many
 * actions do nothing while IsLayoutSuspended is true.
 */
namespace C1.Win.FenleVel
{
    using System;
    using System.ComponentModel;
    using C1.Win.FenleVel.Util;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    using C1.Win.FenleVel.Localization;
    using C1.FenleVel;

    partial class FenleVelPane
    {
        #region Keyboard

        /// <summary>
        /// Builds the key table used by keyboard handling. Each key value includes its modifier
        /// bits, so Keys.Up and Shift+Up are separate entries even though both point to the same
        /// action. Every action returns true.
        /// </summary>
        private KeyMap CreateKeyMap()
        {
            KeyMap map = new KeyMap();

            // no modifiers
            map.AddHandler(Keys.Escape, new KeyMap.DoAction(DoEscape));
            map.AddHandler(Keys.Home, new KeyMap.DoAction(DoScrollTop));
            map.AddHandler(Keys.End, new KeyMap.DoAction(DoScrollBottom));
            map.AddHandler(Keys.PageUp, new KeyMap.DoAction(DoScrollPageUp));
            map.AddHandler(Keys.PageDown, new KeyMap.DoAction(DoScrollPageDown));
            map.AddHandler(Keys.Up, new KeyMap.DoAction(DoScrollUp));
            map.AddHandler(Keys.Down, new KeyMap.DoAction(DoScrollDown));

            // Shift
            map.AddHandler(Keys.Shift | Keys.Up, new KeyMap.DoAction(DoScrollUp));
            map.AddHandler(Keys.Shift | Keys.Down, new KeyMap.DoAction(DoScrollDown));
            map.AddHandler(Keys.Shift | Keys.Left, new KeyMap.DoAction(DoScrollLeft));
            map.AddHandler(Keys.Shift | Keys.Right, new KeyMap.DoAction(DoScrollRight));
            // These two entries have no modifier. Plain Left and Right change the page, while
            // Shift+Left and Shift+Right scroll sideways.
            map.AddHandler(Keys.Left, new KeyMap.DoAction(DoGoPreviousPage));
            map.AddHandler(Keys.Right, new KeyMap.DoAction(DoGoNextPage));

            // Ctrl
            map.AddHandler(Keys.Control | Keys.A, new KeyMap.DoAction(DoSelectAll));
            map.AddHandler(Keys.Control | Keys.C, new KeyMap.DoAction(DoCopySelection));
            map.AddHandler(Keys.Control | Keys.Insert, new KeyMap.DoAction(DoCopySelection));
            // Keys.Add and Keys.Subtract are the numeric keypad plus and minus keys. The plus and
            // minus keys on the main keyboard are not bound here.
            map.AddHandler(Keys.Control | Keys.Add, new KeyMap.DoAction(DoZoomIn));
            map.AddHandler(Keys.Control | Keys.Subtract, new KeyMap.DoAction(DoZoomOut));

            // Alt
            map.AddHandler(Keys.Alt | Keys.Left, new KeyMap.DoAction(DoGoHistoryBack));
            map.AddHandler(Keys.Alt | Keys.Right, new KeyMap.DoAction(DoGoHistoryForward));

            // Keys.BrowserBack, Keys.BrowserForward
            map.AddHandler(Keys.BrowserBack, new KeyMap.DoAction(DoGoHistoryBack));
            map.AddHandler(Keys.BrowserForward, new KeyMap.DoAction(DoGoHistoryForward));

            return map;
        }

        /// <summary>
        /// When pressing Esc the Preview leaves the search mode of the connected tools and clears the selection.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoEscape()
        {
            // The property is read once into a local. When no tools are attached it is null and
            // search mode is skipped, but the selection is still cleared.
            var tools = ToolsIntegrator;
            if (tools != null)
                tools.ExitSearchMode();
            SelectionClear();
            return true;
        }

        /// <summary>
        /// When pressing Home the Pane is scrolling to the top.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoScrollTop()
        {
            // Passes the largest int on both axes. Here larger values move toward the top and left
            // (Page Up and Shift+Left add to the position), so this asks for the top-left end of
            // the range. It relies on restrictedScroll to limit the value.
            restrictedScroll(int.MaxValue, int.MaxValue);
            return true;
        }

        /// <summary>
        /// When pressing End the Pane is scrolling to the bottom.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoScrollBottom()
        {
            // Mirror of DoScrollTop. The smallest int on both axes asks for the bottom-right end.
            restrictedScroll(int.MinValue, int.MinValue);
            return true;
        }

        /// <summary>
        /// When pressing Page Up the Pane is scrolling up by the height of the visible area.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoScrollPageUp()
        {
            // The step is one screen height converted to unzoomed units. Example: a preview 600 px
            // high at ZoomFactor 1.5 adds 400 to Y. Adding moves up in this scheme.
            restrictedScroll(PreviewScrollPosition.X, PreviewScrollPosition.Y + (float)(PreviewRectangle.Height / ZoomFactor));
            return true;
        }

        /// <summary>
        /// When pressing Page Down the Pane is scrolling down by the height of the visible area.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoScrollPageDown()
        {
            // Subtracts the same one-screen step that DoScrollPageUp adds.
            restrictedScroll(PreviewScrollPosition.X, PreviewScrollPosition.Y - (float)(PreviewRectangle.Height / ZoomFactor));
            return true;
        }

        /// <summary>
        /// When pressing Up or Shift+Up the Pane is scrolling up by one row.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoScrollUp()
        {
            // Steps by the vertical scrollbar's SmallChange, so an arrow key moves as far as
            // clicking a scrollbar arrow.
            restrictedScroll(PreviewScrollPosition.X, PreviewScrollPosition.Y + verticalScrollBar.SmallChange);
            return true;
        }

        /// <summary>
        /// When pressing Down or Shift+Down the Pane is scrolling down by one row.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoScrollDown()
        {
            // Opposite sign to DoScrollUp, with the same SmallChange step.
            restrictedScroll(PreviewScrollPosition.X, PreviewScrollPosition.Y - verticalScrollBar.SmallChange);
            return true;
        }

        /// <summary>
        /// When pressing Shift+Left the Pane is scrolling left by one column.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoScrollLeft()
        {
            // Adding to X moves left, which matches the vertical convention where adding moves up.
            restrictedScroll(PreviewScrollPosition.X + horizontalScrollBar.SmallChange, PreviewScrollPosition.Y);
            return true;
        }

        /// <summary>
        /// When pressing Shift+Right the Pane is scrolling right by one column.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoScrollRight()
        {
            // Subtracts the horizontal SmallChange, so the view moves right.
            restrictedScroll(PreviewScrollPosition.X - horizontalScrollBar.SmallChange, PreviewScrollPosition.Y);
            return true;
        }

        /// <summary>
        /// When pressing Left the Pane is navigating to the previous Page.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoGoPreviousPage()
        {
            // This method does no range check. The decremented value goes straight to the
            // StartPageIdx property, and the method returns true even on the first page.
            StartPageIdx--;
            return true;
        }

        /// <summary>
        /// When pressing Right the Pane is navigating to the next Page.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoGoNextPage()
        {
            // Same as DoGoPreviousPage, in the other direction. Any upper limit is left to the
            // property.
            StartPageIdx++;
            return true;
        }

        /// <summary>
        /// When pressing Ctrl+A all of the text is being selected.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoSelectAll()
        {
            // Selects all content and reports the key as handled.
            SelectAll();
            return true;
        }

        /// <summary>
        /// When pressing Ctrl+C or Ctrl+Insert the selected content is being copied to the clipboard.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoCopySelection()
        {
            // Copies the current selection and reports the key as handled.
            CopySelectionToClipboard();
            return true;
        }

        /// <summary>
        /// When pressing Ctrl+Plus the Pane is zooming in.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoZoomIn()
        {
            // Zoom changes are skipped while layout is suspended. The method still returns true,
            // so the key counts as handled.
            if (!IsLayoutSuspended)
                ZoomFactor = GetNextZoomFactor(true);
            return true;
        }

        /// <summary>
        /// When pressing Ctrl+Minus the Pane is zooming out.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoZoomOut()
        {
            // Uses the same suspension guard as DoZoomIn. Passing false asks GetNextZoomFactor for
            // the next smaller step.
            if (!IsLayoutSuspended)
                ZoomFactor = GetNextZoomFactor(false);
            return true;
        }


        /// <summary>
        /// When pressing Alt+Left the Pane is going back in the navigation history.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoGoHistoryBack()
        {
            // History navigation is skipped while layout is suspended. Mouse XButton1 also uses
            // this method.
            if (!IsLayoutSuspended)
                HistoryBack();
            return true;
        }

        /// <summary>
        /// When pressing Alt+Right the Pane is going forward in the navigation history.
        /// </summary>
        /// <returns>True if key is handled.</returns>
        public bool DoGoHistoryForward()
        {
            // Mirror of DoGoHistoryBack. Mouse XButton2 also uses it.
            if (!IsLayoutSuspended)
                HistoryForward();
            return true;
        }

        /// <summary>
        /// Returns true for every key, so WinForms treats arrows, Tab and similar keys as input to
        /// this control instead of dialog navigation. That lets them reach OnKeyDown.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Any key press first ends a running mouse operation. The base call raises the KeyDown
            // event so subscribers can set Handled, and only keys that are still unhandled go to
            // keyMapStack, and only when HandleKeyboard is on.
            EndMouseOperation(true);

            base.OnKeyDown(e);

            if (!e.Handled && HandleKeyboard)
                keyMapStack.HandleKey(e.KeyData);
        }

        #endregion

        #region Document and PrintingLayout

        /// <summary>
        /// Rebuilds the whole grid from page 0, discarding any existing cells.
        /// </summary>
        private void RelayoutAllPages() { RelayoutPages(false); }
        /// <summary>
        /// Lays out the page cells of the preview grid.
        /// </summary>
        /// <param name="isAddingPages">Indicates that pages are appended to the existing layout.</param>
        private void RelayoutPages(bool isAddingPages)
        {
            // Lays out pages row by row. It computes each cell's size, then sets column widths to
            // the widest page and row heights to the tallest, then centres each page in its cell.
            // In append mode the earlier rows are kept and only the remaining rows are rebuilt.
            // The suspend count stays raised until the end of the method.
            layoutSuspendCount++;

            // Cols is set from PageLayout before GetGridSize is called. For Single layout it is
            // then replaced by the grid width, with a minimum of 1.
            if (PageLayout == PageLayoutEnum.Single)
                Cols = 1;
            else if (PageLayout == PageLayoutEnum.Facing)
                Cols = 2;

            // Width is the number of grid columns and Height is the number of rows. Both the
            // pageCells and pageSz arrays are sized from them.
            var pageIndices = inputHandler.GetGridSize();
            if (PageLayout == PageLayoutEnum.Single)
                Cols = Math.Max(1, pageIndices.Width);

            // Appending needs the same column count and at least two existing rows. The last
            // existing row is always rebuilt because it may be only partly filled. Example: 5 old
            // rows and an 8-row grid give oldRows = 4, so rows 0–3 are kept and rows 4–7 are
            // rebuilt.
            if (pageCells.GetLength(1) != pageIndices.Width || pageCells.GetLength(0) < 2)
                isAddingPages = false;

            int oldRows = isAddingPages ? pageCells.GetLength(0) - 1 : 0;
            int idx = 0;
            int startY = 0;
            if (isAddingPages)
            {
                // Scans the last kept row for its highest page index and lowest bottom edge. Pages
                // in a row are centred and can differ in height, so the maximum is taken. Example:
                // a bottom of 1200.4 rounds to 1200, and a padding of 10 makes startY 1210.
                for (var col = 0; col < Cols; col++)
                {
                    PageCell item = pageCells[oldRows - 1, col];
                    if (item != null)
                    {
                        idx = item.pageIndex;
                        startY = (int)Math.Round(Math.Max(startY, item.rect.Bottom));
                    }
                }
                idx++;
                startY += PagesPaddingCurr.Height;
            }
            else
            {
                idx = 0;
                // A full layout starts at page 0, one side padding below the top.
                startY = SidesPadding.Height;
            }
            // pageSz covers only the rows being laid out, so rows are stored at row - oldRows. A
            // grid position the handler rejects gets SizeF.Empty, which later means an empty cell.
            // index advances only on valid positions, so page numbers run in order through the
            // valid cells.
            var pageSz = new SizeF[pageIndices.Height - oldRows, pageIndices.Width];
            int index = idx;
            for (int row = oldRows; row < pageIndices.Height; row++)
                for (int col = 0; col < pageIndices.Width; col++)
                {
                    if (inputHandler.IsGridPositionValid(this, new Point(col, row), pageIndices))
                        pageSz[row - oldRows, col] = GetPageSize2(index++);
                    else
                        pageSz[row - oldRows, col] = SizeF.Empty;
                }

            // When appending, columnWidths is the stored pageWidths array itself. Old column
            // widths therefore act as minimums and are widened in place.
            int[] rowHeights = new int[pageIndices.Height - oldRows];
            int[] columnWidths = isAddingPages ? pageWidths : new int[pageIndices.Width];
            bool fixedColumnRight = false;
            for (int row = 0; row < rowHeights.Length; row++)
                for (int col = 0; col < columnWidths.Length; col++)
                {
                    // Turns true the first time a new cell's width differs from the stored width
                    // of its column. This can happen because a page is wider, narrower or empty.
                    // It triggers re-centring of the kept rows below.
                    if (!fixedColumnRight && isAddingPages)
                        fixedColumnRight = columnWidths[col] != pageSz[row, col].Width;
                    // Empty sizes count as 0. Example: pages 816 and 850 wide in column 0 make
                    // that column 850 wide.
                    columnWidths[col] = (int)Math.Max(columnWidths[col], pageSz[row, col].Width);
                    rowHeights[row] = (int)Math.Max(rowHeights[row], pageSz[row, col].Height);
                }

            if (!isAddingPages)
            {
                // A full layout starts both flags as true. The cell loop below clears them if any
                // page breaks their rule.
                isPrinting = true;
                isLayoutValid = true;
                pageCells = new PageCell[pageIndices.Height, pageIndices.Width];
            }
            else
            {
                // Array.Copy treats the 2D array as one row-major sequence. Because the column
                // count is unchanged, copying oldRows × Width elements copies exactly the kept
                // rows. Example: 2 columns and 4 kept rows copy 8 cells.
                var oldData = pageCells;
                pageCells = new PageCell[pageIndices.Height, pageIndices.Width];
                Array.Copy(oldData, 0, pageCells, 0, oldRows * pageIndices.Width);
            }

            if (fixedColumnRight)
            {
                // Only X changes here. Kept cells are re-centred inside the new column widths, and
                // their Y positions stay as they were.
                for (int row = 0; row < oldRows; row++)
                {
                    int posx = SidesPadding.Width;
                    for (int col = 0; col < pageIndices.Width; col++)
                    {
                        PageCell item = pageCells[row, col];
                        if (item != null)
                        {
                            // The page is placed at the column's left edge plus half the spare
                            // width. Example: posx 20, column 850 and page 816 give 20 + 17 = 37.
                            item.rect.X = posx + (columnWidths[col] - item.rect.Width) / 2f;
                        }
                        posx += columnWidths[col] + PagesPaddingCurr.Width;
                    }
                }
            }

            // index restarts at idx so CreatePageSlot receives the same page numbers that
            // GetPageSize2 was called with above.
            index = idx;
            int posy = startY;
            Size firstFoundSize = Size.Empty;
            for (int row = oldRows; row < pageIndices.Height; row++)
            {
                int posx = SidesPadding.Width;
                for (int col = 0; col < pageIndices.Width; col++)
                {
                    PageCell item = null;
                    if (!pageSz[row - oldRows, col].IsEmpty)
                    {
                        // The cell spans the full column width and row height. CenterRect places
                        // the page inside it.
                        Rectangle cell = new Rectangle(posx, posy, columnWidths[col], rowHeights[row - oldRows]);
                        item = CreatePageSlot(index++);
                        item.rect = DrawingUtil.CenterRect(pageSz[row - oldRows, col], cell);
                        // isLayoutValid survives only while each created page's rounded real size
                        // equals the previous one. A single mismatch clears it for the rest of
                        // this layout.
                        if (isLayoutValid)
                        {
                            Size sz = Size.Round(item.size);
                            if (!firstFoundSize.IsEmpty)
                                isLayoutValid = firstFoundSize == sz;
                            firstFoundSize = sz;
                        }
                        // In printing layout, any page whose print scale is not 1, or whose paper
                        // size does not match GetPrintSize, clears isPrinting.
                        if (PrintingLayout)
                        {
                            if (item.printScale != 1.0 || !Utils.SamePaperSizes(item.size, GetPrintSize(item.size)))
                                isPrinting = false;
                        }
                    }
                    pageCells[row, col] = item;
                    posx += columnWidths[col] + PagesPaddingCurr.Width;
                }
                // The gap after the last row is the side padding. Between rows the page padding is
                // used.
                posy += rowHeights[row - oldRows] + (row + 1 == pageIndices.Height ? SidesPadding.Height : PagesPaddingCurr.Height);
            }
            // Records the total content extent. Example: columns 850 and 816, page padding 10 and
            // side padding 20 give a width of 10 + 40 + 1666 = 1716.
            pageSize.Height = posy;
            pageSize.Width = PagesPaddingCurr.Width * (columnWidths.Length - 1) + SidesPadding.Width * 2;
            for (int col = 0; col < columnWidths.Length; col++)
                pageSize.Width += columnWidths[col];

            // Stored so that the next append can reuse and widen these column widths.
            pageWidths = columnWidths;

            // A full relayout passes true and an append passes false.
            updateTransform(!isAddingPages);
            layoutSuspendCount--;
        }

        /// <summary>
        /// Replaces the <see cref="PageCell"/> of the page at the specified <paramref name="idx"/> with a freshly created one.
        /// </summary>
        /// <param name="idx">The index of the page in the document.</param>
        /// <returns>true if successful. False if the page at <paramref name="idx"/> is not displayed, or if its new size differs from the size of its cell.</returns>
        private bool TryUpdatePageInPlace(int idx)
        {
            // Replaces a single cell without moving the grid. It returns false, leaving pageCells
            // unchanged, when the page has no cell or its display size has changed.
            int row, col;
            if (!FindCellPosition(idx, out row, out col))
                return false;

            PageCell item = pageCells[row, col];

            // This compares exact float sizes, so any change in display size refuses the in-place
            // update.
            SizeF oldSize = item.rect.Size;
            SizeF newSize = GetPageSize2(idx);
            if (oldSize != newSize)
                return false;


            // The sizes are equal, so centring newSize in the old rect gives the same rect. Only
            // the page data in the cell changes.
            PageCell newItem = CreatePageSlot(idx);
            newItem.rect = DrawingUtil.CenterRect(newSize, item.rect);
            // This can only clear the flag. It compares the real page sizes of the old and new
            // cells.
            if (isLayoutValid)
                isLayoutValid = Size.Round(item.size) == Size.Round(newItem.size);

            pageCells[row, col] = newItem;
            return true;
        }

        /// <summary>
        /// Works out a page's display size. In printing layout without automatic paper source, it
        /// starts from the printer's default page size. It adjusts that size only when auto-rotate
        /// or hidden margins apply. In every other case it uses the handler's page bounds, with
        /// hidden margins already removed.
        /// </summary>
        private SizeF GetPageSize2(int idx)
        {
            SizeF s;
            if (PrintingLayout && !PrintOptions.AutoPaperSource)
            {
                s = defaultPageSize;
                if (PrintOptions.AutoRotate || HorizontalMarginsHidden || VerticalMarginsHidden)
                {
                    SizeF p;
                    RectangleF printableArea;
                    float margL, margR;
                    inputHandler.GetPageLayout(idx, out p, out printableArea, out margL, out margR);
                    PointF inresult;
                    double sci;
                    bool ret90;
                    ComputePrintLayout(p, printableArea, out inresult, out sci, out ret90);

                    // The default size is passed through RotateSize when the print layout reports
                    // a 90-degree turn.
                    if (ret90)
                        s = DrawingUtil.RotateSize(s);

                    // The height becomes the printable height minus both margin values, scaled.
                    // Example: a printable height of 1000, margins of 50 and 30 and a scale of 0.9
                    // give 828.
                    if (HorizontalMarginsHidden)
                        s.Height = (float)((printableArea.Height - margL - margR) * sci);
                    // With vertical margins hidden, the width is the printable width scaled.
                    if (VerticalMarginsHidden)
                        s.Width = (float)(printableArea.Width * sci);
                }
            }
            else
                s = inputHandler.GetPageBounds(idx, HorizontalMarginsHidden, VerticalMarginsHidden).Size;
            return s;
        }

        /// <summary>
        /// Creates a cell holding the page index, real page size, content offset, print scale and
        /// margins. rect is not set here and is left for the caller.
        /// </summary>
        private PageCell CreatePageSlot(int idx)
        {
            PageCell item = new PageCell();

            item.pageIndex = idx;
            SizeF realPageSize;
            RectangleF printableArea;
            float margLeft, margRight;
            inputHandler.GetPageLayout(item.pageIndex, out realPageSize, out printableArea, out margLeft, out margRight);

            item.size = realPageSize;

            // In printing layout, the content offset comes from the print layout. A hidden margin
            // overrides one coordinate with the negative printable-area offset, scaled by the same
            // correction.
            if (PrintingLayout && !PrintOptions.AutoPaperSource)
            {
                PointF inlayout;
                double scaleCorrection;
                bool rotated90;
                ComputePrintLayout(realPageSize, printableArea, out inlayout, out scaleCorrection, out rotated90);

                item.inPrintableAreaPosition = inlayout;
                if (HorizontalMarginsHidden)
                    item.inPrintableAreaPosition.Y = (float)((-printableArea.Y - margLeft) * scaleCorrection);
                if (VerticalMarginsHidden)
                    item.inPrintableAreaPosition.X = (float)(-printableArea.X * scaleCorrection);

                item.printableLayout = inlayout;
                item.printScale = scaleCorrection;
            }
            else
                item.inPrintableAreaPosition = new PointF(VerticalMarginsHidden ? -printableArea.X : 0, HorizontalMarginsHidden ? -printableArea.Y - margLeft : 0);

            // Margins are the gaps between the printable area and the real page. Example: page
            // 850×1100 with printable area (50, 60, 750, 980) gives top 60, bottom 60, left 50 and
            // right 50.
            item.margins.Top = printableArea.Y;
            item.margins.Bottom = realPageSize.Height - printableArea.Bottom;

            item.margins.Left = printableArea.X;
            item.margins.Right = realPageSize.Width - printableArea.Right;

            return item;
        }

        /// <summary>
        /// Printer settings are refreshed only when auto-rotate would turn this page or page
        /// scaling is on. The layout then uses the default page, the default printable area and the
        /// printer's landscape angle, and outputs the content position, scale and rotation flag.
        /// </summary>
        void ComputePrintLayout(SizeF realPageSize, RectangleF printableArea, out PointF inlayout, out double scaleCorrection, out bool rotated90)
        {
            if ((PrintOptions.AutoRotate && C1.FenleVel.PrintingUtil.ShouldRotate(defaultPageSize, realPageSize))
                || PrintOptions.PageScaling != C1.FenleVel.PageScalingEnum.None)
                GetPrinterSettings(false);
            C1.FenleVel.PrintingUtil.LayoutPrintPage(defaultPageSize, defaultPrintableArea, C1.FenleVel.PrintingUtil.LandscapeAngle(printerSettings), realPageSize, printableArea,
                PrintOptions, out inlayout, out scaleCorrection, out rotated90);
        }

        /// <summary>
        /// Forces the preview to update its layout.
        /// </summary>
        public void UpdatePreview()
        {
            // Ends any mouse operation first. The try/finally keeps the suspend count balanced
            // even if layout throws.
            EndMouseOperation(true);
            layoutSuspendCount++;
            try
            {
                LayoutScrollBars();
                UpdateLayoutDefault();
            }
            finally
            {
                layoutSuspendCount--;
            }
        }

        #endregion

        #region Preview style cursors and pointers

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Size DefaultSize
        {
            get
            {
                // The default control size is 200 × 260 pixels.
                return new Size(200, 260);
            }
        }
		/// <summary>
		/// Returns false so WinForms scaling does not resize child controls.
		/// </summary>
		protected override bool ScaleChildren
		{
			get
			{
				return false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Cursor Cursor
        {
            // isDragging works as a re-entry guard here. A nested read during resolution, for
            // example one caused by the changed event, gets the cached cursor instead. While
            // layout is suspended a wait cursor is shown and no hit testing happens.
            get
            {
                if (isDragging)
                    return currentCursor;

                isDragging = true;
                try
                {
                    Cursor res;
                    if (IsLayoutSuspended)
                        res = Cursors.WaitCursor;
                    else
                    {
                        res = ResolveCursor();
                        // The tooltip receives the cursorOp that ResolveCursor has just computed.
                        toolTip.SetCursorOperation(cursorOp);
                    }

                    // The changed event is raised only when the resolved cursor differs from the
                    // previous one. The finally block always clears the guard.
                    if (res != currentCursor)
                        base.OnCursorChanged(EventArgs.Empty);
                    currentCursor = res;
                    return res;
                }
                finally { isDragging = false; }
            }
        }

        /// <summary>
        /// Picks the cursor and, as side effects, sets contextMenuStyle, cursorOp and
        /// selectionState. contextMenuStyle is reset to Default on every call. Checks run in a
        /// fixed order: no parent, then an active margin resize, then any other active operation,
        /// then hit testing.
        /// </summary>
        private Cursor ResolveCursor()
        {
            contextMenuStyle = ContextMenuStyle.Default;
            if (Parent == null)
                return base.Cursor;
            if (mouseOperation == MouseOpEnum.MarginResize)
            {
                // During a margin resize the cursor follows the resize direction. If cursorOp
                // contains ResizeMarginVert bits the cursor is SizeWE, otherwise SizeNS.
                if ((this.cursorOp & (CursorOpEnum.ResizeMarginVert)) != 0)
                    return Cursors.SizeWE;
                else
                    return Cursors.SizeNS;
            }
            if (mouseOperation != MouseOpEnum.None)
                return base.Cursor;

            // cursorOp is cleared only after the active-operation checks. A running operation
            // therefore keeps the cursorOp it started with.
            cursorOp = CursorOpEnum.None;
            Point pt = PointToClient(Control.MousePosition);
            if (PreviewRectangle.Contains(pt))
            {
                if (hoveredHyperlink != null)
                    return Cursors.Hand;

                // Margin hotspots are offered only for flags set in both hideMarginsFlags and
                // HideMarginsAvail. The cursor shows what a click would do: show if the margins
                // are hidden, hide if they are visible.
                HideMarginsFlags flags = hideMarginsFlags & HideMarginsAvail;
                if (flags != HideMarginsFlags.None)
                {
                    flags = HitTestMargins(pt, flags);

                    if (flags == HideMarginsFlags.Horizontal)
                    {
                        contextMenuStyle = ContextMenuStyle.HorzMargins;
                        if (HorizontalMarginsHidden)
                        {
                            cursorOp = CursorOpEnum.ShowMarginsHorz;
                            return cursors.MarginsShowH;
                        }
                        else
                        {
                            cursorOp = CursorOpEnum.HideMarginsHorz;
                            return cursors.MarginsHideH;
                        }
                    }
                    else if (flags == HideMarginsFlags.Vertical)
                    {
                        contextMenuStyle = ContextMenuStyle.VertMargins;
                        if (VerticalMarginsHidden)
                        {
                            cursorOp = CursorOpEnum.ShowMarginsVert;
                            return cursors.MarginsShowV;
                        }
                        else
                        {
                            cursorOp = CursorOpEnum.HideMarginsVert;
                            return cursors.MarginsHideV;
                        }
                    }
                    else if (flags == HideMarginsFlags.All && HorizontalMarginsHidden == VerticalMarginsHidden)
                    {
                        contextMenuStyle = ContextMenuStyle.AllMargins;
                        if (VerticalMarginsHidden)
                        {
                            cursorOp = CursorOpEnum.ShowMarginsAll;
                            return cursors.MarginsShow;
                        }
                        else
                        {
                            cursorOp = CursorOpEnum.HideMarginsAll;
                            return cursors.MarginsHide;
                        }
                    }
                }
                return base.Cursor;
            }
            else if (VertPageRulerRectangle.Contains(pt))
            {
                contextMenuStyle = ContextMenuStyle.VertRuler;
                // selectionState is kept for BeginMarginInteraction and GetMarginDragEndpoints. A
                // null hit falls through to the default cursor.
                selectionState = HitTestVerticalMargin(pt.Y);
                if (selectionState != null)
                {
                    cursorOp = selectionState.CursorOperation;
                    return selectionState.ResizeCursor;
                }
            }
            else if (HorzPageRulerRectangle.Contains(pt))
            {
                contextMenuStyle = ContextMenuStyle.HorzRuler;
                selectionState = HitTestHorizontalMargin(pt.X);
                if (selectionState != null)
                {
                    cursorOp = selectionState.CursorOperation;
                    return selectionState.ResizeCursor;
                }
            }
            return Cursors.Default;
        }

        #endregion

        #region Other
        [C1Category("Appearance")]
        [C1Description("FenleVelPane.BackColor", "Gets or sets the background color for the control.")]
        public override Color BackColor
        {
            // The colour is stored in shadowColor rather than the base property. The setter raises
            // BackColorChanged even when the value is unchanged.
            get { return shadowColor; }
            set
            {
                shadowColor = value;
                base.OnBackColorChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// The designer serializes BackColor only when it differs from ControlDark. ResetBackColor
        /// sets the field without raising the changed event.
        /// </summary>
        protected internal bool ShouldSerializeBackColor() { return BackColor != SystemColors.ControlDark; }
        public override void ResetBackColor() { shadowColor = SystemColors.ControlDark; }
        #endregion

        #region Misc

        protected override void WndProc(ref Message m)
        {
            // This message number is consumed here. It flushes pending actions when the handler is
            // a C1DocumentPreviewHandler, and it never reaches base.WndProc, whatever the handler
            // type.
            if (m.Msg == 1124)
            {
                C1DocumentPreviewHandler r = inputHandler as C1DocumentPreviewHandler;
                if (r != null)
                    r.FlushPendingActions();

                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Layout runs only when the control has a parent. UpdateLayoutDefault runs only if
            // this call raised the count from 0 to 1. If layout was already suspended, the count
            // goes to 2 and the update is skipped.
            EndMouseOperation(true);
            base.OnParentChanged(e);
            if (Parent != null)
            {
                layoutSuspendCount++;
                try
                {
                    LayoutScrollBars();
                    if (layoutSuspendCount == 1)
                        UpdateLayoutDefault();
                }
                finally { layoutSuspendCount--; }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            EndMouseOperation(true);
            // isDirty is true while the resize is handled. A zero width or height skips layout.
            // UpdateLayout runs only for the outermost suspension, and both flags are restored in
            // the finally block.
            isDirty = true;
            layoutSuspendCount++;
            try
            {
                if (Width > 0 && Height > 0)
                {
                    LayoutScrollBars();
                    if (layoutSuspendCount == 1)
                        UpdateLayout(false, false);
                }
            }
            finally { layoutSuspendCount--; isDirty = false; }
            base.OnSizeChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Scrollbars are positioned before the base layout runs.
            LayoutScrollBars();
            base.OnLayout(levent);
        }

        #endregion

        #region Mouse Ops

        /// <summary>
        /// Applies cursorOp to HideMarginsState. The horizontal and vertical operations set or
        /// clear one flag, and the All operations replace the whole value. Any other cursorOp,
        /// including resize operations, changes nothing and returns false.
        /// </summary>
        private bool ToggleMarginsFromCursor()
        {
            switch (cursorOp)
            {
                case CursorOpEnum.HideMarginsHorz:
                    HideMarginsState |= HideMarginsFlags.Horizontal;
                    return true;
                case CursorOpEnum.HideMarginsVert:
                    HideMarginsState |= HideMarginsFlags.Vertical;
                    return true;
                case CursorOpEnum.HideMarginsAll:
                    HideMarginsState = HideMarginsFlags.All;
                    return true;
                case CursorOpEnum.ShowMarginsHorz:
                    HideMarginsState &= ~HideMarginsFlags.Horizontal;
                    return true;
                case CursorOpEnum.ShowMarginsVert:
                    HideMarginsState &= ~HideMarginsFlags.Vertical;
                    return true;
                case CursorOpEnum.ShowMarginsAll:
                    HideMarginsState = HideMarginsFlags.None;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true when the hide state changed or a resize started, and OnMouseDown then skips
        /// its other handling. In double-click mode a hide/show click does nothing here. Holding
        /// Alt at press sets autoScrollPending, which also turns off snapping in
        /// GetMarginDragEndpoints.
        /// </summary>
        bool BeginMarginInteraction(Point pt)
        {
            HideMarginsFlags oldHide = HideMarginsState;
            bool retVal = false;

            if ((cursorOp & CursorOpEnum.HideShowMargins) != CursorOpEnum.None)
            {
                if (CompatibilityOptions.HideMarginsOnSingleClick)
                    ToggleMarginsFromCursor();
            }
            else if ((cursorOp & CursorOpEnum.ResizeMargins) != CursorOpEnum.None)
            {
                mouseOperation = MouseOpEnum.MarginResize;
                mouseDownPoint = pt;
                autoScrollPending = Control.ModifierKeys == Keys.Alt;
                DrawRubberMargin(RubberDrawOp.Begin);
                retVal = true;

                scrollTimer.Start();
            }
            return (oldHide != HideMarginsState) || retVal;
        }

        /// <summary>
        /// mouseDownPoint is updated on each move, so the line follows the pointer. The position is
        /// snapped, then clamped to the snap rectangle intersected with the ruler. Example: a snap
        /// range of 100–500 and a mouse Y of 520 give 500.
        /// </summary>
        bool GetMarginDragEndpoints(out Point start, out Point end)
        {
            start = end = Point.Empty;
            if (mouseOperation != MouseOpEnum.MarginResize)
                return false;

            Point oldpos = mouseDownPoint;
            Rectangle cliprect = selectionState.SnapRectangle;

            switch (cursorOp)
            {
                case CursorOpEnum.ResizeMarginTop:
                case CursorOpEnum.ResizeMarginBottom:
                    // The line runs across the ruler and the whole preview at the clamped
                    // position.
                    oldpos.Y = selectionState.SnapPosition(oldpos.Y, DpiY, !autoScrollPending);
                    cliprect.Intersect(VertPageRulerRectangle);
                    oldpos.Y = Math.Max(cliprect.Top, Math.Min(cliprect.Bottom, oldpos.Y));

                    start = new Point(VertPageRulerRectangle.X, oldpos.Y);
                    end = new Point(PreviewRectangle.Right, oldpos.Y);
                    return true;
                case CursorOpEnum.ResizeMarginLeft:
                case CursorOpEnum.ResizeMarginRight:
                    oldpos.X = selectionState.SnapPosition(oldpos.X, DpiX, !autoScrollPending);
                    cliprect.Intersect(HorzPageRulerRectangle);
                    oldpos.X = Math.Max(cliprect.Left, Math.Min(cliprect.Right, oldpos.X));

                    start = new Point(oldpos.X, HorzPageRulerRectangle.Y);
                    end = new Point(oldpos.X, PreviewRectangle.Bottom);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// On the legacy path the line is drawn with XOR, so drawing it again at the same place
        /// erases it. That path ignores op. Otherwise Begin creates a RubberPainter over the
        /// preview, Begin and Draw draw the line, End disposes the painter, and Erase does nothing.
        /// </summary>
        void DrawRubberMargin(RubberDrawOp op)
        {
            Point start, end;

            bool res = GetMarginDragEndpoints(out start, out end);

            if (isLegacyOs)
            {
                if (res)
                {
                    start = PointToScreen(start);
                    end = PointToScreen(end);
                    ControlPaint.DrawReversibleLine(start, end, markerColor);
                }
            }
            else
            {
                if (op == RubberDrawOp.Begin)
                {
                    rubberPainter = new RubberPainter();
                    rubberPainter.DrawBegin(RectangleToScreen(PreviewRectangle));
                }
                if (rubberPainter != null)
                {
                    if (op == RubberDrawOp.Begin || op == RubberDrawOp.Draw)
                    {
                        start = PointToScreen(start);
                        end = PointToScreen(end);
                        rubberPainter.DrawLine(start, end);
                    }
                    else
                        if (op == RubberDrawOp.End)
                        {
                            rubberPainter.Dispose();
                            rubberPainter = null;
                        }
                }
            }


        }

        /// <summary>
        /// selectionStartPoint holds the last tracked position, and Point.Empty means nothing is
        /// drawn. The lines are reversible, so redrawing at the old point erases them before new
        /// ones are drawn, and only while the mouse is captured.
        /// </summary>
        void UpdateRulerTracking(bool show)
        {
            // Erase
            if (selectionStartPoint != Point.Empty)
            {
                DrawRulerTrackLines(selectionStartPoint);
                selectionStartPoint = Point.Empty;
            }

            // indicator
            if (show && isMouseCaptured)
            {
                selectionStartPoint = PointToClient(Cursor.Position);
                DrawRulerTrackLines(selectionStartPoint);
            }
        }

        void DrawRulerTrackLines(Point pt)
        {
            // vertical ruler
            if ((ShowRulers & ShowRulersFlags.Vertical) != 0)
            {
                Rectangle r = VertPageRulerRectangle;
                if (pt.Y > r.Top && pt.Y < r.Bottom)
                {
                    Point p1 = PointToScreen(new Point(r.Left, pt.Y));
                    Point p2 = PointToScreen(new Point(r.Right, pt.Y));
                    ControlPaint.DrawReversibleLine(p1, p2, markerColor);
                    p2.X -= r.Width / 2;
                    p1.Offset(0, 1);
                    p2.Offset(0, 1);
                    ControlPaint.DrawReversibleLine(p1, p2, markerColor);
                    p1.Offset(0, -2);
                    p2.Offset(0, -2);
                    ControlPaint.DrawReversibleLine(p1, p2, markerColor);
                }
            }

            // horizontal ruler
            if ((ShowRulers & ShowRulersFlags.Horizontal) != 0)
            {
                Rectangle r = HorzPageRulerRectangle;
                if (pt.X > r.Left && pt.X < r.Right)
                {
                    Point p1 = PointToScreen(new Point(pt.X, r.Top));
                    Point p2 = PointToScreen(new Point(pt.X, r.Bottom));
                    ControlPaint.DrawReversibleLine(p1, p2, markerColor);
                    p2.Y -= r.Height / 2;
                    p1.Offset(1, 0);
                    p2.Offset(1, 0);
                    ControlPaint.DrawReversibleLine(p1, p2, markerColor);
                    p1.Offset(-2, 0);
                    p2.Offset(-2, 0);
                    ControlPaint.DrawReversibleLine(p1, p2, markerColor);
                }
            }
        }
        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Takes focus first so that later keys reach this control. While layout is suspended,
            // only the base handler runs.
            Focus();
            if (IsLayoutSuspended)
            {
                base.OnMouseDown(e);
                return;
            }
            Point pt1 = new Point(e.X, e.Y);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // A left press starts nothing new when EndMouseOperation returns true or
                // BeginMarginInteraction handles it. Otherwise the current MouseMode decides what
                // happens inside the preview.
                if ((!EndMouseOperation(true)) && (!BeginMarginInteraction(pt1)))
                {
                    Rectangle pr = PreviewRectangle;
                    if (pr.Contains(pt1))
                    {
                        BeginHyperlinkPress(e);
                        // process mouse mode
                        switch (this.MouseMode)
                        {
                            case MouseModeEnum.Hand:
                                // Hand mode starts a drag only if allowDrag permits. History stays
                                // locked until the drag ends.
                                if (!allowDrag(true, true))
                                    break;
                                mouseOperation = MouseOpEnum.Drag;
                                LockHistory();      // lock the history, restore it after the drag
                                break;
                            case MouseModeEnum.Select:
                                // Select mode sets no mouseOperation in this branch. A single
                                // click toggles the selection and a double click selects a word.
                                if (e.Clicks == 1)
                                    toggleSelection(pt1);
                                else
                                    if (e.Clicks == 2)
                                    SelectWord(pt1);
                                break;
                            case MouseModeEnum.Zoom: //zoom in
                                mouseOperation = MouseOpEnum.ZoomIn;
                                scrollTimer.Start();
                                break;
                            case MouseModeEnum.ZoomOut: //zoom out
                                mouseOperation = MouseOpEnum.ZoomOut;
                                scrollTimer.Start();
                                break;
                        }
                    }
                }
            }
            else
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Middle)
                {
                    // A middle press toggles pan, so a second middle press ends it. Pan starts
                    // only inside the preview and only when a scrollbar can scroll. The cursor is
                    // updated before its size and hotspot are read, so the marker is centred on
                    // the press point's hotspot.
                    if (mouseOperation == MouseOpEnum.Pan)
                    {
                        EndMouseOperation(true);
                    }
                    else
                    {
                        Rectangle pr = PreviewRectangle;
                        if (pr.Contains(pt1) && (horizontalScrollBar.Enabled || verticalScrollBar.Enabled))
                        {
                            LockHistory();      // lock the history, restore it after the pan
                            mouseOperation = MouseOpEnum.Pan;
                            UpdateCursor();
                            panMarkerBounds = new Rectangle(pt1, Cursor.Size);
                            panMarkerBounds.Offset(-Cursor.HotSpot.X, -Cursor.HotSpot.Y);
                            DrawPanCursor();
                            scrollTimer.Start();
                        }
                    }
                }
                else
                {
                    // A right press ends any operation in progress.
                    if (e.Button == MouseButtons.Right)
                        EndMouseOperation(true);
                }
            }

            // try capture
            if (mouseOperation != MouseOpEnum.None)
            {
                // Any started operation records its start point and captures the mouse, so moves
                // outside the control still arrive.
                lastMousePoint = mouseDownPoint = pt1;
                UpdateCursor();
                Capture = true;
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // The side mouse buttons navigate history through the same guarded actions used by the
            // keys.
            if (e.Button == MouseButtons.XButton1)
            {
                DoGoHistoryBack();
            }
            else if (e.Button == MouseButtons.XButton2)
            {
                DoGoHistoryForward();
            }
            else
                base.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Double-click toggling applies only when single-click mode is off, the button is left
            // and no selection is in progress.
            if (!isSelecting && !CompatibilityOptions.HideMarginsOnSingleClick && e.Button == System.Windows.Forms.MouseButtons.Left)
                ToggleMarginsFromCursor();
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing the middle button keeps pan active until the next middle press. A release
            // of any other button ends pan.
            if (mouseOperation == MouseOpEnum.Pan)
            {
                if (e.Button != System.Windows.Forms.MouseButtons.Middle)
                    EndMouseOperation(true);
            }
            else
            {
                bool success = false;
                // For a left release, the argument to EndMouseOperation is true only if
                // CompleteHyperlinkPress succeeded. For other buttons it is always true.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    success = CompleteHyperlinkPress(e);
                EndMouseOperation(success || !(e.Button == System.Windows.Forms.MouseButtons.Left));
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Legacy mode draws XOR tracking lines, hidden during margin resize. Otherwise the
            // rulers are only invalidated so they repaint.
            if (CompatibilityOptions.LegacyMouseTrack)
                UpdateRulerTracking(mouseOperation != MouseOpEnum.MarginResize);
            else if (TrackMousePosition)
            {
                if ((ShowRulers & ShowRulersFlags.Vertical) != 0)
                    this.leftRulerPanel.Invalidate();
                if ((ShowRulers & ShowRulersFlags.Horizontal) != 0)
                    this.horizontalRuler.Invalidate();
            }

            switch (mouseOperation)
            {
                case MouseOpEnum.Drag: //process drag
                    if (e.Button != MouseButtons.Left)
                    {
                        EndMouseOperation(true);
                    }
                    else
                    {
                        // The scroll amount is the pointer movement divided by zoom.
                        // mouseDownPoint is reset on each move, so the steps are incremental.
                        // Example: a 30-pixel move right at zoom 2 passes −15 for X.
                        ScrollByAmount((mouseDownPoint.X - e.X) / ZoomFactor,
                            (mouseDownPoint.Y - e.Y) / ZoomFactor, false);
                        mouseDownPoint = new Point(e.X, e.Y);
                    }
                    break;
                case MouseOpEnum.Pan: //process pan
                    // Pan only records the pointer position. No scrolling happens in this handler.
                    mouseDownPoint = new Point(e.X, e.Y);
                    break;
                case MouseOpEnum.Select:
                    isRulerVisible = true;
                    mouseDownPoint = new Point(e.X, e.Y);
                    // isRulerVisible is raised while this block runs and lowered after it. When
                    // pageController is valid, the current point is passed to peekPnt.
                    if (pageController.IsValid)
                    {
                        if (mouseOperation != MouseOpEnum.Select)
                        {
                            pageController.Cancel();
                            Capture = false;
                        }
                        else
                            peekPnt(mouseDownPoint);
                    }
                    isRulerVisible = false;
                    break;
                case MouseOpEnum.ZoomIn:
                case MouseOpEnum.ZoomOut:
                    isRulerVisible = true;
                    // The previous rubber band is erased at the old point before the new one is
                    // drawn at the current point.
                    DrawRubberBand(RubberDrawOp.Erase);
                    mouseDownPoint = new Point(e.X, e.Y);
                    DrawRubberBand(RubberDrawOp.Draw);
                    isRulerVisible = false;
                    break;
                case MouseOpEnum.MarginResize:
                    isRulerVisible = true;
                    // Erases the line at the previous position before drawing at the new one. This
                    // matters for the XOR path, where an unerased line would stay on screen.
                    DrawRubberMargin(RubberDrawOp.Erase);

                    mouseDownPoint = new Point(e.X, e.Y);
                    DrawRubberMargin(RubberDrawOp.Draw);

                    isRulerVisible = false;
                    break;
                case MouseOpEnum.None:
                default:
                    // nothing to do
                    break;
            }

            // The hovered hyperlink is refreshed on every move, after the operation update.
            UpdateHoveredHyperlink(e, true);
            base.OnMouseMove(e);
        }
        #endregion
    }
}
