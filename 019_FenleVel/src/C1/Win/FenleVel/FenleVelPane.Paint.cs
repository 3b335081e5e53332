/*
 * Paints and drives the page preview. Ctrl plus the mouse wheel moves the zoom along fixed steps,
 * and the plain wheel scrolls. Page-collection changes are bracketed by layoutSuspendCount, which
 * OnPagesChanging raises and OnPagesChanged lowers, and OnPaint skips drawing while changes are
 * nested. Painting sets up a zoom transform and walks the pageCells grid. For each visible cell it
 * draws the page image, shades the unprintable margins and draws a border whose pens
 * UpdateDrawingPens scales by 1/ZoomFactor. The printer side creates printerSettings lazily and
 * turns it into defaultPageSize and defaultPrintableArea in screen pixels, caches printable areas
 * per paper size, and copies PageSettings into new PrintDocument objects.
 */
using C1.Win;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.FenleVel;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using C1.Win.Themes.Shared;
using C1.Util.Win;

namespace C1.Win.FenleVel
{
#region ** FenleVelPane
	/// <summary>
	/// Represents the barebones control showing the preview of the associated document.
	/// To add functionality, other FenleVel components can be connected to this control.
	/// </summary>
	public partial class FenleVelPane : Panel, INotifyPropertyChanged, ISupportInitialize, ICollectionOwner, IC1ThemeControl
	{
		#region ** overriden methods and event handlers

		/// <summary>
		/// A routine that handles Scroll for FenleVelPane.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// This returns before EndMouseOperation and base.OnMouseWheel, so the wheel does
			// nothing at all while layout is suspended.
			if (IsLayoutSuspended)
			{
				return;
			}

			// This is called before any zoom or scroll change.
			EndMouseOperation(true);

			// The equality test means only Ctrl alone zooms, so Ctrl+Shift with the wheel scrolls
			// instead.
			if (Control.ModifierKeys == Keys.Control) // ctrl key
			{
				// Zoom values are handled as whole percentages and snapped to the grid 10, 25, 40,
				// 55, 70, 85, 100, 115 and so on.
				int current = (int)System.Math.Round(ZoomFactor * 100), min = (int)System.Math.Round(MinZoomFactor * 100), max = (int)System.Math.Round(MaxZoomFactor * 100);
				for (int i = 10; i < max + 15; i += 15)
				{
					// This picks the first grid value above the minimum that is not below the
					// current zoom. At 100% the match is exact: wheel up gives 115 and wheel down
					// gives 85. At 90% the match is 100: wheel up snaps to 100 and wheel down to
					// 85.
					if (i > min && i >= current)
					{
						int next;
						if (i == current)
							next = (e.Delta > 0) ? (i + 15) : (i - 15);
						else
							next = (e.Delta > 0) ? (i) : (i - 15);
						// If no grid value below max+15 qualifies, no step is taken and the zoom
						// stays unchanged.
						ZoomFactor = (double)(next / 100.0);
						break;
					}
				}
			}
			else
			{
				// scrolling
				ScrollByAmount(0, -e.Delta, Continuous || !RestrictScrollToPage);
			}

			base.OnMouseWheel(e);
		}

		/// <summary>
		/// Page-change events are hooked here so that every change to the collection passes through
		/// the suspend counter below.
		/// </summary>
		private void InitializePages()
		{
			previewPages = new PreviewPages();
			previewPages.PagesChanging += new PagesChangeEventHandler(this.OnPagesChanging);
			previewPages.PagesChanged += new PagesChangeEventHandler(this.OnPagesChanged);
		}

		private void OnPagesChanging(object sender, PagesChangeEventArgs e)
		{
			// The counter is raised before the change is applied, which keeps OnPaint and
			// OnPagesChanged informed of nesting. Every PagesChanging must be followed by a
			// PagesChanged, or the counter never returns to zero.
			layoutSuspendCount++;

			EnsureDocument();
		}

		private void OnPagesChanged(object sender, PagesChangeEventArgs e)
		{
			// Only the outermost change, at count 1, triggers a layout or refresh; nested changes
			// skip it. The counter is decremented in every case.
			if (layoutSuspendCount == 1)
			{
				switch (e.PagesChangeType)
				{
					case PagesChangeTypeEnum.PageAppended:
						// An appended page uses UpdateLayout(true, true), and an edit to a single
						// page only refreshes that page. Structural changes re-run the layout with
						// false.
						UpdateLayout(true, true);
						break;
					case PagesChangeTypeEnum.PageChanged:
						RefreshPage(e.NewIndex);
						break;
					case
						PagesChangeTypeEnum.PageAdded:
					case PagesChangeTypeEnum.PageDeleted:
					case PagesChangeTypeEnum.PageMoved:
					case PagesChangeTypeEnum.Reset:
						UpdateLayout(true, false);
						break;
				}
			}

			layoutSuspendCount--;
		}

		/// <summary>
		/// Standard paint event.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting still happens at count 1, which is during a single change; only nested
			// changes suppress it.
			if (layoutSuspendCount > 1) return;

			if (this.CompatibilityOptions.LegacyMouseTrack)
			{
				UpdateRulerTracking(false);
			}

			Graphics g = e.Graphics;

			// The saved state is restored in finally, so the clip and transforms set below never
			// leak to base.OnPaint or survive an exception.
			GraphicsState gStateSave = g.Save();
			try
			{
				#region *** Whitespace background (hscroll/vscroll)
				// Graphics.Clip returns a copy; it is kept so the original clip can be reinstated
				// after the background fill and is disposed further down.
				Region clip = g.Clip;

				// Excluding the preview area and both scrollbars leaves only the gutters, which
				// are filled with the system control colour.
				g.SetClip(PreviewRectangle, CombineMode.Exclude);
				g.SetClip(horizontalScrollBar.Bounds, CombineMode.Exclude);
				g.SetClip(verticalScrollBar.Bounds, CombineMode.Exclude);
				g.FillRectangle(SystemBrushes.Control, e.ClipRectangle);

				g.SetClip(clip, CombineMode.Replace);
				// Page drawing is confined to the preview rectangle so it never paints over the
				// scrollbars.
				g.SetClip(PreviewRectangle, CombineMode.Intersect);
				#endregion

				// The order matters. The origin moves to the preview rectangle, then zoom scaling
				// applies, and the last translation is expressed in unzoomed page units. For
				// example, at zoom 2 a scroll X of -50 shifts the pages 100 device pixels.
				g.TranslateTransform(PreviewRectangle.X, PreviewRectangle.Y);
				g.ScaleTransform((float)ZoomFactor, (float)ZoomFactor);
				g.TranslateTransform(pendingScrollPosition.X + pageOffset.X, pendingScrollPosition.Y + pageOffset.Y);

				// Rows start at firstVisibleRow and the row count is scrollX; the column count
				// comes from the second dimension of pageCells.
				int i_start = firstVisibleRow, i_count = scrollX, j_count = pageCells.GetLength(1);
				bool rendered = false;
				for (int i = i_start; i < i_start + i_count; i++)
				{
					// existed remembers whether the previous row drew anything.
					bool existed = rendered;
					rendered = false;
					for (int j = 0; j < j_count; j++)
					{
						PageCell pageCell = pageCells[i, j];
						// PaintPage returns false for cells outside the clip, so only cells that
						// were actually drawn get margin shading and a border.
						if (pageCell != null && PaintPage(g, pageCell))
						{
							FillPrintableArea(g, pageCell);
							DrawPageBorder(g, pageCell.bounds); // pave rectangle outline over page
							if (!rendered) rendered = true;
						}
					}

					// Once a row that drew pages is followed by a row that draws none, the
					// remaining rows are skipped. Leading empty rows do not stop the loop.
					if (existed && !rendered) break;
				}

				// The rulers read their geometry from the cell of StartPageIdx and are repainted
				// only when that cell is visible.
				PageCell pg = GetVisibleCell(StartPageIdx);
				if (pg != null)
				{
					if ((ShowRulers & ShowRulersFlags.Vertical) != 0)
					{
						// notify ruler changes
						leftRulerPanel.PageCache = pg;
						leftRulerPanel.Invalidate();
					}

					if ((ShowRulers & ShowRulersFlags.Horizontal) != 0)
					{
						// notify ruler changes
						horizontalRuler.PageCache = pg;
						horizontalRuler.Invalidate();
					}
				}

				clip.Dispose();
			}
			finally
			{
				g.Restore(gStateSave);
			}

			// base.OnPaint runs after the restore, so Paint subscribers see untransformed
			// coordinates.
			base.OnPaint(e);
		}

		internal Rectangle ClientBounds
		{
			get
			{
				return ClientRectangle;
			}
		}

		#endregion

		#region **
		private void DrawPanCursor()
		{
			// The marker is chosen from the enabled scrollbars: both enabled gives the four-way
			// marker, horizontal only gives east-west, and any other case gives north-south.
			if (mouseOperation == MouseOpEnum.Pan) // panning, reconstruct mouse grabbing feedback
			{
				using (Graphics g = CreateGraphics())
				{
					Cursor c = null;
					if (horizontalScrollBar.Enabled && verticalScrollBar.Enabled)
						c = cursors.PanMarker;
					else if (horizontalScrollBar.Enabled)
						c = cursors.PanMarkerEW;
					else
						c = cursors.PanMarkerNS;
					c.Draw(g, panMarkerBounds);
				}
			}
		}

		/// <summary>
		/// Returns false without drawing when the cell misses the clip. Otherwise it draws in
		/// cell-local coordinates, and the save and restore stop the per-page transforms from
		/// building up across cells.
		/// </summary>
		private bool PaintPage(Graphics g, PageCell pageCell)
		{
			// figure out if pageCell overlaps with g.ClipBounds
			if (!pageCell.bounds.IntersectsWith(g.ClipBounds))
				return false;

			GraphicsState gState = g.Save();
			try
			{
				// apply centering offset
				g.SetClip(pageCell.bounds, CombineMode.Intersect);
				g.TranslateTransform(pageCell.bounds.Location.X, pageCell.bounds.Location.Y);

				// In printing layout the whole cell is filled first, so the margin left by
				// physOffset shows as a grey surround.
				if (PrintingLayout)
					g.FillRegion(Brushes.WhiteSmoke, g.Clip);

				// apply offset due to optional raw printing area margins
				g.TranslateTransform(pageCell.physOffset.X, pageCell.physOffset.Y);

				// scale to view
				if (PrintingLayout)
					g.ScaleTransform((float)pageCell.scaleToViewPpiCoef, (float)pageCell.scaleToViewPpiCoef);

				// fill page background
				if (!PagesFillColor.IsEmpty) // fill background with pagesFillColor
				{
					using (SolidBrush bkColor = new SolidBrush(PagesFillColor))
						g.FillRectangle(bkColor, 0, 0, pageCell.pageSize.Width, pageCell.pageSize.Height);
				}

				//draw the page content
				if (pageCell.pIndex < Pages.Count)
				{
					g.DrawImage(Pages[pageCell.pIndex].GetImage(false), 0, 0, pageCell.pageSize.Width, pageCell.pageSize.Height);
				}

				// outline actual paper size
				if (!PagesFitPaper && ShowPageOutline)
				{
					RectangleF rf = new RectangleF(PointF.Empty, pageCell.pageSize);
					// Shrinking by 2/ZoomFactor keeps the outline about two screen pixels inside
					// the paper at any zoom, when no printing-layout scale is also applied.
					rf.Inflate((float)(-2.0d / ZoomFactor), (float)(-2.0d / ZoomFactor));
					g.DrawRectangles(printableAreaPen, new RectangleF[] { rf });
				}

				PaintPageOverlay(g, pageCell);

				return true;
			}
			finally
			{
				g.Restore(gState);
			}
		}

		/// <summary>
		/// Shades the unprintable margins. The cell's bounds are filled with printableAreaBrush
		/// except for the printable rectangle. It does nothing unless both ShowPrintableArea and
		/// PrintingLayout are set.
		/// </summary>
		private void FillPrintableArea(Graphics g, PageCell pageCell)
		{
			if (!ShowPrintableArea || !PrintingLayout)
				return;

			using (Region clipReg = new Region(pageCell.bounds))
			{
				RectangleF unprintableMargins;
				// With AutoPaperSource the printer paper matching this page size is used. If none
				// matches and AutoRotate is on, the rotated size is tried, and a hit is rotated
				// back by the printer's landscape angle.
				if (PrintOptions.AutoPaperSource)
				{
					bool found;
					unprintableMargins = GetPaperArea(pageCell.pageSize, out found);
					// When neither lookup finds a paper, GetPaperArea returns a rectangle the size
					// of the whole page, so almost nothing is shaded.
					if (!found && PrintOptions.AutoRotate)
					{
						SizeF swapped = DrawingUtil.RotateSize(pageCell.pageSize);
						unprintableMargins = GetPaperArea(swapped, out found);
						if (found)
						{
							PrintingUtil.RotatePaper(PrintingUtil.PaperRotationAngle(PrintingUtil.LandscapeAngle(GetPrinterSettings(false))), ref swapped, ref unprintableMargins);
						}
					}
				}
				else
				{
					unprintableMargins = defaultPrintableArea;
					// Without AutoPaperSource the printer's default printable area is used, and it
					// is rotated when the page orientation differs from the default paper.
					if (PrintOptions.AutoRotate && PrintingUtil.ShouldRotate(defaultPageSize, pageCell.pageSize))
					{
						SizeF s = defaultPageSize;
						PrintingUtil.RotatePaper(PrintingUtil.PaperRotationAngle(PrintingUtil.LandscapeAngle(GetPrinterSettings(false))), ref s, ref unprintableMargins);
					}
				}

				// The margins are page-local and are moved into cell coordinates here: the cell
				// location plus physOffset, minus scaleToViewPpiOffset.
				unprintableMargins.Offset(pageCell.bounds.Location.X - pageCell.scaleToViewPpiOffset.X + pageCell.physOffset.X,
					pageCell.bounds.Location.Y - pageCell.scaleToViewPpiOffset.Y + pageCell.physOffset.Y);

				clipReg.Exclude(unprintableMargins);
				g.FillRegion(printableAreaBrush, clipReg);
			}
		}

		private void DrawPageBorder(Graphics g, RectangleF rect)
		{
			if (!this.CompatibilityOptions.LegacyPageBorder)
			{
				// DefaultMaxZoomFactor/ZoomFactor keeps the shadow width constant on screen as the
				// zoom changes.
				float offset = (float)(DefaultMaxZoomFactor / ZoomFactor);
				using (GraphicsPath gp = new GraphicsPath())
				{
					// The path traces the page rectangle grown by offset on every side, with
					// quarter-circle corners of radius offset.
					gp.AddLine(new PointF(rect.Left, rect.Top - offset), new PointF(rect.Right, rect.Top - offset));
					gp.AddArc(new RectangleF(rect.Right - offset, rect.Top - offset, offset * 2, offset * 2), 270.0f, 90.0f);
					gp.AddLine(new PointF(rect.Right + offset, rect.Top), new PointF(rect.Right + offset, rect.Bottom));
					gp.AddArc(new RectangleF(rect.Right - offset, rect.Bottom - offset, offset * 2, offset * 2), 0.0f, 90.0f);
					gp.AddLine(new PointF(rect.Right, rect.Bottom + offset), new PointF(rect.Left, rect.Bottom + offset));
					gp.AddArc(new RectangleF(rect.Left - offset, rect.Bottom - offset, offset * 2, offset * 2), 90.0f, 90.0f);
					gp.AddLine(new PointF(rect.Left - offset, rect.Bottom), new PointF(rect.Left - offset, rect.Top));
					gp.AddArc(new RectangleF(rect.Left - offset, rect.Top - offset, offset * 2, offset * 2), 180.0f, 90.0f);
					gp.CloseFigure();

					using (PathGradientBrush pgb = new PathGradientBrush(gp))
					{
						// The gradient centre sits at 60% across and 80% down the page, which
						// pushes the dark side of the shadow toward the lower right.
						pgb.CenterPoint = new PointF(rect.Left + rect.Width * 0.6f, rect.Top + rect.Height * 0.8f);
						pgb.CenterColor = Color.Black;
						pgb.SurroundColors = new Color[] { Color.Transparent };
						pgb.SetBlendTriangularShape(Math.Min((float)(0.09 / ZoomFactor), 1.0f), 1.0f);

						// The path uses the default alternate fill mode, so adding the page
						// rectangle makes its interior a hole. Only the band around the page is
						// shaded.
						gp.AddRectangle(rect);
						g.FillPath(pgb, gp);
					}

					// A pen width of 1/ZoomFactor gives a one-device-pixel black outline.
					using (Pen p = new Pen(Color.Black, (float)(1 / ZoomFactor)))
					{
						g.DrawRectangle(p, Rectangle.Round(rect));
					}
				}
				return;
			}
			// render page outline
			g.DrawRectangle(pageBorderPen, Rectangle.Round(rect));

			// render page curl
			PointF[] points = new PointF[3];
			// The legacy style draws a thick polyline down the right edge and along the bottom,
			// offset by one screen pixel, as a drop shadow.
			float onePixel = (float)(1 / ZoomFactor);
			points[0] = new PointF(rect.Right + onePixel, rect.Top + onePixel);
			points[1] = new PointF(points[0].X, rect.Bottom + onePixel);
			points[2] = new PointF(rect.X + onePixel, points[1].Y);
			g.DrawLines(pageShadowPen, points);

			return;
		}

		/// <summary>
		/// Inverts the pixels of rect with GDI InvertRect. The GDI+ clip is turned into an HRGN and
		/// selected into the DC so the GDI call honours it. The HRGN is deleted and the Region
		/// disposed in finally, and an empty clip selects no region.
		/// </summary>
		private void InvertClipRect(Graphics g, Rectangle rect)
		{
			Region oldClip = g.Clip;
			IntPtr oldClipHandle = IntPtr.Zero;
			if (!oldClip.IsEmpty(g))
			{
				oldClipHandle = oldClip.GetHrgn(g);
			}
			IntPtr hDC = g.GetHdc();
			if (oldClipHandle != IntPtr.Zero)
			{
				Win32.SelectClipRgn(hDC, oldClipHandle);
			}
			try
			{
				Win32.RECT r = new Win32.RECT();
				r.CopyFrom(rect);
				Win32.InvertRect(hDC, ref r);
			}
			finally
			{
				g.ReleaseHdc(hDC);
				if (oldClipHandle != IntPtr.Zero)
				{
					Win32.DeleteObject(oldClipHandle);
				}
				oldClip.Dispose();
			}
		}

		/// <summary>
		/// Pens are created on first use. Their transforms are reset and scaled by 1/ZoomFactor so
		/// the widths stay constant on screen under the zoom transform: at zoom 2 the scale is 0.5,
		/// and a 1-unit pen covers one device pixel.
		/// </summary>
		private void UpdateDrawingPens()
		{
			//reset pen with default values
			if (pageBorderPen == null)
				pageBorderPen = new Pen(Color.Black, 1.0f);
			pageBorderPen.ResetTransform();
			pageBorderPen.ScaleTransform((float)(1 / ZoomFactor), (float)(1 / ZoomFactor));

			//reset pen with default values
			if (pageShadowPen == null)
				pageShadowPen = new Pen(Color.Black, 3);
			pageShadowPen.ResetTransform();
			pageShadowPen.ScaleTransform((float)(1 / ZoomFactor), (float)(1 / ZoomFactor));

			//reset pen with default values
			if (printableAreaPen == null)
				printableAreaPen = new Pen(Color.Violet, 1.0f);
			printableAreaPen.ResetTransform();
			printableAreaPen.ScaleTransform((float)(1 / ZoomFactor), (float)(1 / ZoomFactor));

			// The dash lengths are also divided by ZoomFactor.
			printableAreaPen.DashPattern = new float[] { (float)(8 / ZoomFactor),
                                         (float)(5 / ZoomFactor) };
		}

		#endregion

		#region events
		/// <summary>
		/// Occurs after the preview action is executed.
		/// </summary>
		public event DocumentActionEventHandler PreviewAction
		{
			add { documentAction += value; }
			remove { documentAction -= value; }
		}

		/// <summary>
		/// Called when a document action is executed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual void OnDocumentAction(ActionHandlerBase actionHandler, ref bool handled)
		{
			// handled is left as passed in when there are no subscribers; otherwise it takes the
			// value from the event args.
			if (documentAction != null)
			{
				DocumentActionEventArgs args = new DocumentActionEventArgs(actionHandler);
				documentAction(this, args);
				handled = args.Handled;
			}
		}

		/// <summary>
		/// Occurs after the mouse down/up/move and key down/up action in the viewer.
		/// </summary>
		public event FormsUserActionEventHandler FormsUserAction
		{
			add { formsUserAction += value; }
			remove { formsUserAction -= value; }
		}

		/// <summary>
		/// Called when a mouse down/up/move and key down/up action is executed in the viewer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal virtual void OnFormsUserAction(RenderInputBase ro, UserActionEnum userAction, InputAction inputAction, out bool handled)
		{
			// handled defaults to false, so with no subscribers the caller proceeds with its own
			// processing.
			handled = false;
			if (formsUserAction != null)
			{
				FormsUserActionEventArgs args = new FormsUserActionEventArgs(ro,
					userAction, inputAction);
				formsUserAction(this, args);
				handled = args.Handled;
			}
		}

		/// <summary>
		/// Tab, Shift+Tab and Enter go to inputHandler first, and returning true consumes the key.
		/// Keys it does not handle, and every key when inputHandler is null, fall through to the
		/// base behaviour.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (inputHandler != null)
			{
				switch (keyData)
				{
					// intercept tab key to move focus to the next/previous control
					case Keys.Tab:
						if (inputHandler.ProcessTabKey(true))
						{
							return true;
						}
						break;
					case Keys.Tab | Keys.Shift:
						if (inputHandler.ProcessTabKey(false))
						{
							return true;
						}
						break;
					// intercept return key
					case Keys.Enter:
						if (inputHandler.ProcessEnterKey(ref keyData))
						{
							return true;
						}
						break;
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// These private event accessors only add to or remove from their backing delegate fields.
		/// </summary>
		private event PropertyChangedEventHandler PropertyChangedSubscribers
		{
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}

		private event LongOperationEventHandler LongOperationSubscribers
		{
			add { _longOperation += value; }
			remove { _longOperation -= value; }
		}

		private event System.IO.ErrorEventHandler ErrorSubscribers
		{
			add { _error += value; }
			remove { _error -= value; }
		}

		private event PreviewPrintEventHandler PreviewPrintSubscribers
		{
			add { _previewPrintEvent += value; }
			remove { _previewPrintEvent -= value; }
		}

		private event UserActionEventHandler UserActionSubscribers
		{
			add { _userActionEvent += value; }
			remove { _userActionEvent -= value; }
		}

		private event C1.FenleVel.AdjustPrintPageEventHandler AdjustPrintPageSubscribers
		{
			add { _adjustPrintPage += value; }
			remove { _adjustPrintPage -= value; }
		}

		#endregion

		#region **
		/// <summary>
		/// Sets the focus to a specified <see cref="RenderInput"/> fragment.
		/// </summary>
		/// <param name="inputFragment">The <see cref="RenderInput"/> fragment</param>
		public void SetFocus(RenderInputFragment inputFragment)
		{
			// This does nothing unless inputHandler is a C1DocumentPreviewHandler.
			C1DocumentPreviewHandler handler = inputHandler as C1DocumentPreviewHandler;
			if (handler != null)
				handler.FocusFragment(inputFragment);
		}
		#endregion

		#region **

		/// <summary>
		/// Builds a PrintDocument for the printer described by source, copying its device names and
		/// mode, then layers this control's PageSettings on top. Paper source, resolution and size
		/// are each matched against entries the target printer reports.
		/// </summary>
		PrintDocument CreatePrintDocument(PrinterSettings source)
		{
			PrintDocument document = new PrintDocument();
			document.PrinterSettings.SetHdevnames(source.GetHdevnames());
			document.PrinterSettings.SetHdevmode(source.GetHdevmode());

			PageSettings settings = PageSettings;

			document.DefaultPageSettings.Color = settings.Color;
			document.DefaultPageSettings.Landscape = settings.Landscape;
			document.DefaultPageSettings.Margins.Left = settings.Margins.Left;
			document.DefaultPageSettings.Margins.Right = settings.Margins.Right;
			document.DefaultPageSettings.Margins.Top = settings.Margins.Top;
			document.DefaultPageSettings.Margins.Bottom = settings.Margins.Bottom;

			// initialize PaperSource
			// do not use the page settings from the parent doc directly. specifying a custom paper source
			// will render default page settings invalid.
			PaperSource tempSource = null;
			// A custom source is matched by RawKind and any other source by Kind. When nothing
			// matches, a new PaperSource carrying the name and raw kind is used.
			if (settings.PaperSource.Kind == PaperSourceKind.Custom)
			{
				foreach (PaperSource s in document.PrinterSettings.PaperSources)
				{
					if (s.Kind == PaperSourceKind.Custom && s.RawKind == settings.PaperSource.RawKind)
					{
						tempSource = s;
						break;
					}
				}
			}
			else
			{
				foreach (PaperSource s in document.PrinterSettings.PaperSources)
				{
					if (s.Kind == settings.PaperSource.Kind)
					{
						tempSource = s;
						break;
					}
				}
			}

			if (null == tempSource)
			{
				tempSource = new PaperSource();
				tempSource.SourceName = settings.PaperSource.SourceName;
				tempSource.RawKind = settings.PaperSource.RawKind;
			}
			document.DefaultPageSettings.PaperSource = tempSource;

			// initialize PrinterResolution
			if (settings.PrinterResolution != null && settings.PrinterResolution.Kind == PrinterResolutionKind.Custom)
			{
				PrinterResolution tempResolution = new PrinterResolution();
				tempResolution.Kind = settings.PrinterResolution.Kind;
				tempResolution.X = settings.PrinterResolution.X;
				tempResolution.Y = settings.PrinterResolution.Y;
				document.DefaultPageSettings.PrinterResolution = tempResolution;
			}
			else
			{
				foreach (PrinterResolution pr in document.PrinterSettings.PrinterResolutions)
				{
					if (pr.Kind == settings.PrinterResolution.Kind)
					{
						document.DefaultPageSettings.PrinterResolution = pr;
						break;
					}
				}
			}

			// Only a non-custom paper size the printer lists is applied, and only when it differs
			// from the current default. Custom sizes keep whatever the copied device mode gave.
			if (settings.PaperSize.Kind != PaperKind.Custom)
			{
				foreach (PaperSize sz in document.PrinterSettings.PaperSizes)
				{
					if (sz.Kind == settings.PaperSize.Kind &&
						document.DefaultPageSettings.PaperSize.Kind != settings.PaperSize.Kind)
					{
						document.DefaultPageSettings.PaperSize = settings.PaperSize;
						break;
					}
				}
			}
			return document;
		}
		#endregion

		#region ** ported from DocumentView

		/// <summary>
		/// The key is the size in hundredths of an inch, which is the unit PaperSize uses: at 96
		/// DPI, 816×1056 pixels becomes 850×1100. A match is found by briefly switching the default
		/// paper size to read PrintableArea, then restoring it. The area is scaled back to pixels
		/// and cached. Misses are not cached and return the full size with found false.
		/// </summary>
		private RectangleF GetPaperArea(SizeF size, out bool found)
		{
			SizeF ppiInvariant = DrawingUtil.ZoomSize(size, 100.0f / DpiX, 100.0f / DpiY);
			if (paperAreaCache.Contains(ppiInvariant))
			{
				found = true;
				return (RectangleF)paperAreaCache[ppiInvariant];
			}
			else if (GetPrinterSettings(false) != null && printerSettings.IsValid)
			{
				// unrecognized size, query PrinterSettings about it
				foreach (PaperSize sz in printerSettings.PaperSizes)
				{
					SizeF sizeInch = new SizeF(sz.Width, sz.Height);
					if (C1.FenleVel.Utils.SamePaperSizes(ppiInvariant, sizeInch))
					{
						// save original size
						PaperSize svSz = printerSettings.DefaultPageSettings.PaperSize;

						printerSettings.DefaultPageSettings.PaperSize = sz;
						RectangleF unprintableMargins = DrawingUtil.ZoomRect(printerSettings.DefaultPageSettings.PrintableArea,
							DpiX / 100.0f,
							DpiY / 100.0f);

						// restore original size
						printerSettings.DefaultPageSettings.PaperSize = svSz;
						paperAreaCache[ppiInvariant] = unprintableMargins;

						found = true;
						return unprintableMargins;
					}
				}
			}

			found = false;
			return new RectangleF(PointF.Empty, size);
		}

		private SizeF GetPrintSize(SizeF sheetSz)
		{
			// The paper is the sheet itself under AutoPaperSource and the printer default
			// otherwise. It is rotated when AutoRotate is on and ShouldRotate reports differing
			// orientation.
			SizeF paperSz = (PrintOptions.AutoPaperSource) ? sheetSz : defaultPageSize;
			if (PrintOptions.AutoRotate && PrintingUtil.ShouldRotate(sheetSz, paperSz))
			{
				paperSz = DrawingUtil.RotateSize(paperSz);
			}

			return paperSz;
		}

		/// <summary>
		/// printerSettings is created lazily. Mode None never creates it, Constantly creates it on
		/// first request, and OnReset creates it only when auto is true. The result may therefore
		/// be null.
		/// </summary>
		private PrinterSettings GetPrinterSettings(bool auto)
		{
			if (printerSettings == null)
			{
				switch (PrinterSettingsMode)
				{
					case PrinterSettingsMode.None:
						break;
					case PrinterSettingsMode.Constantly:
						SetPrinterSettings(new PrinterSettings());
						break;
					case PrinterSettingsMode.OnReset:
						if (auto)
						{
							SetPrinterSettings(new PrinterSettings());
						}
						break;
				}
			}

			return printerSettings;
		}

		private void SetPrinterSettings(PrinterSettings settings)
		{
			// Valid settings have their Bounds and PrintableArea converted from hundredths of an
			// inch to screen pixels by DPI/100. In landscape the printable area is rotated by the
			// printer's landscape angle. Null or invalid settings fall back to the default
			// C1PageSettings page, with the whole page printable.
			using (new LayoutSection(this, HistorySavedActionsEnum.PrinterSettings))
			{
				printerSettings = settings;

				if (printerSettings != null && printerSettings.IsValid)
				{
					float ppiXMulti = DpiX / 100.0f;
					float ppiYMulti = DpiY / 100.0f;

					defaultPageSize = new SizeF(printerSettings.DefaultPageSettings.Bounds.Width * ppiXMulti,
						printerSettings.DefaultPageSettings.Bounds.Height * ppiYMulti);

					defaultPrintableArea = DrawingUtil.ZoomRect(printerSettings.DefaultPageSettings.PrintableArea,
							ppiXMulti, ppiYMulti);

					// fix up based on orientation
					if (printerSettings.DefaultPageSettings.Landscape)
					{
						SizeF swapped = DrawingUtil.RotateSize(defaultPageSize);
						PrintingUtil.RotatePaper(PrintingUtil.PaperRotationAngle(printerSettings.LandscapeAngle), ref swapped, ref defaultPrintableArea);
					}
				}
				else
				{
					C1.FenleVel.C1PageSettings pageSettings = C1.FenleVel.C1PageSettings.CreateDefaultPageSettings();
					defaultPageSize = new SizeF((float)pageSettings.Width.ConvertUnit(UnitTypeEnum.Pixel, DpiX),
						(float)pageSettings.Height.ConvertUnit(UnitTypeEnum.Pixel, DpiY));

					defaultPrintableArea = new RectangleF(PointF.Empty, defaultPageSize);
				}
			}
		}

		#endregion ported from DocumentView

		internal FenleVelTextSearchPanel TextSearchPanel
		{
			get
			{
				return textSearchPanel;
			}
			set
			{
				textSearchPanel = value;
			}
		}

#pragma warning disable 1591
		[Browsable(false)]
		public float DpiX
		{
			get
			{
				// DPI is that of the screen, taken from GraphicsUtils, and is the same for every
				// pane.
				return C1.FenleVel.GraphicsUtils.ScreenDpiX;
			}
		}

		[Browsable(false)]
		public float DpiY
		{
			get
			{
				return C1.FenleVel.GraphicsUtils.ScreenDpiY;
			}
		}
#pragma warning restore 1591
	}
	#endregion ** FenleVelPane
}
