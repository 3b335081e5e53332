using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using C1.FenleVel;
using C1.FenleVel.Export;
using C1.Win.FenleVel.Localization;
using System.Windows.Forms;
using System.Threading;

#pragma warning disable CS1591

namespace C1.Win.FenleVel
{
	public partial class FenleVelPane : global::System.Windows.Forms.Panel, global::System.ComponentModel.INotifyPropertyChanged, global::System.ComponentModel.ISupportInitialize, global::C1.FenleVel.ICollectionOwner, global::C1.Win.Themes.Shared.IC1ThemeControl
	{
			/// <summary>
			/// Private accessor pair for the query-page-settings handler chain. Add and remove each
			/// retry a compare-and-swap loop until no other thread has replaced the field in
			/// between, so concurrent subscriptions are not lost.
			/// </summary>
			private event global::C1.FenleVel.PrintQueryPageSettingsEventHandler QueryPageSettingsHandlers
			{
				add
				{
					global::C1.FenleVel.PrintQueryPageSettingsEventHandler current = _queryPageSettings;
					global::C1.FenleVel.PrintQueryPageSettingsEventHandler previous;
					do
					{
						previous = current;
						var combined = (global::C1.FenleVel.PrintQueryPageSettingsEventHandler)Delegate.Combine(previous, value);
						// CompareExchange writes the combined delegate only if the field still
						// holds 'previous'. Otherwise it returns the newer value and the loop
						// retries against that value.
						current = Interlocked.CompareExchange(ref _queryPageSettings, combined, previous);
					} while (current != previous);
				}
				remove
				{
					global::C1.FenleVel.PrintQueryPageSettingsEventHandler current = _queryPageSettings;
					global::C1.FenleVel.PrintQueryPageSettingsEventHandler previous;
					do
					{
						previous = current;
						// Delegate.Remove returns null when the last handler goes. The field then
						// becomes null, and HandleQueryPageSettings skips invocation.
						var reduced = (global::C1.FenleVel.PrintQueryPageSettingsEventHandler)Delegate.Remove(previous, value);
						current = Interlocked.CompareExchange(ref _queryPageSettings, reduced, previous);
					} while (current != previous);
				}
			}
				/// <summary>
			/// Fired when Print() creates the page settings for the page it is currently printing.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.QueryPageSettings", "Fired from within the QueryPageSettings event handler of the C1PrintManager used to change page settings.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			
			public event global::C1.FenleVel.PrintQueryPageSettingsEventHandler QueryPageSettings
			{
				// The public event uses plain += and -=, not the compare-and-swap loop of the
				// private accessor above. Both write the same field.
				add
				{
					_queryPageSettings += value;
				}
				remove
				{
					_queryPageSettings -= value;
				}
			}
			
			/// <summary>
			/// Fired after preparing a page in System.Drawing.Printing.PrintDocument.PrintPage, before printing it
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.AdjustPrintPage", "Fired from within the PrintPage event handler of the C1PrintManager used to print the document.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			
			public event global::C1.FenleVel.AdjustPrintPageEventHandler AdjustPrintPage
			{
				add
				{
					_adjustPrintPage += value;
				}
				remove
				{
					_adjustPrintPage -= value;
				}
			}
			/// <summary>
			/// Occurs whenever the user clicks of of the predefined FenleVelPane toolbar buttons.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.UserAction", "Occurs whenever the user clicks one of the predefined preview toolbar buttons such as print or file open.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			
			public event UserActionEventHandler UserAction
			{
				add
				{
					_userActionEvent += value;
				}
				remove
				{
					_userActionEvent -= value;
				}
			}
			internal void OnUserAction(UserActionEventArgs a)
			{
				if (_userActionEvent != null)
				{
					_userActionEvent(this, a);
				}
			}

			/// <summary>
			/// Occurs immediately before a print dialog is shown by the preview in response to user action.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.PreviewPrint", "Occurs immediately before a print dialog is shown by the preview in response to user action.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			
			public event PreviewPrintEventHandler PreviewPrint
			{
				add
				{
					_previewPrintEvent += value;
				}
				remove
				{
					_previewPrintEvent -= value;
				}
			}
			
			/// <summary>
			/// Raises the <see cref="PreviewPrint"/> event.
			/// </summary>
			/// <param name="e"></param>
			protected virtual void OnPreviewPrint(PreviewPrintEventArgs e)
			{
				if (_previewPrintEvent != null)
				{
					_previewPrintEvent(this, e);
				}
			}
			/// <summary>
			/// Occurs when a property of the preview pane is changed.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.PropertyChanged", "Occurs when a property of the preview pane that is not inherited from the base class changes.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("PropertyChanged")]
			
			public event PropertyChangedEventHandler PropertyChanged
			{
				add
				{
					_propertyChanged += value;
				}
				remove
				{
					_propertyChanged -= value;
				}
			}
			/// <summary>
			/// A long operation is in progress.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.LongOperation", "Occurs periodically when a long operation is in progress.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			
			public event LongOperationEventHandler LongOperation
			{
				add
				{
					_longOperation += value;
				}
				remove
				{
					_longOperation -= value;
				}
			}

			
			/// <summary>
			/// An external exception occurred.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.Error", "Occurs when an external exception is thrown (e.g. while printing).")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			
			public event System.IO.ErrorEventHandler Error
			{
				add
				{
					_error += value;
				}
				remove
				{
					_error -= value;
				}
			}

			/// <summary>
			/// Raises the <see cref="PropertyChanged"/> event.
			/// </summary>
			/// <param name="propertyName">The property that was changed.</param>
			protected virtual void OnPropertyChanged(string propertyName)
			{
				// Nothing is raised after disposal. Setters such as Busy can still run while the
				// control is being torn down.
				if (IsDisposed) return;
				if (_propertyChanged != null)
				{
					_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}

			/// <summary>
			/// Raises the <see cref="LongOperation"/> event.
			/// </summary>
			/// <param name="e"></param>
			protected virtual void OnLongOperation(LongOperationEventArgs e)
			{
				// Progress callbacks can still arrive from a print manager after the pane is
				// disposed. They are dropped here rather than forwarded.
				if (IsDisposed) return;
				if (_longOperation != null)
				{
					_longOperation(this, e);
				}
			}

			/// <summary>
			/// Forwards print-manager progress so that host handlers see this pane as the sender,
			/// not the print manager.
			/// </summary>
			private void HandleLongOperation(object a, LongOperationEventArgs b)
			{
				OnLongOperation(b);
			}

			/// <summary>
			/// Unlike ReportError, this rethrows when no Error handler is attached. The print
			/// manager's exception then surfaces from the Print call inside PrintInternal, and
			/// Print's catch passes it to ReportError.
			/// </summary>
			private void HandleError(object a, System.IO.ErrorEventArgs b)
			{
				if (_error != null)
				{
					_error(this, b);
				}
				else
				{
					throw b.GetException();
				}
			}

			/// <summary>
			/// The original sender (the print manager) is passed through unchanged, so handlers see
			/// the print manager as the sender rather than this pane.
			/// </summary>
			private void HandleQueryPageSettings(object a, QueryPageSettingsEventArgs b)
			{
				if (_queryPageSettings != null)
				{
					_queryPageSettings(a, b);
				}
			}

			private void HandleAdjustPrintPage(object a, C1.FenleVel.AdjustPrintPageEventArgs b)
			{
				if (_adjustPrintPage != null)
				{
					_adjustPrintPage(a, b);
				}
			}


			/// <summary>
			/// Fires the <see cref="LongOperation"/> event.
			/// </summary>
			/// <param name="complete">How much was completed (in percentage)</param>
			/// <param name="canCancel">Indicates whether to allow the operation to cancel</param>
			/// <returns>True to cancel the operation, false otherwise</returns>
			public bool OnLongOperation(double complete, bool canCancel)
			{
				// Cancel is read back after every handler has run. The last handler to set it
				// decides the result.
				var e = new LongOperationEventArgs(complete, canCancel);
				OnLongOperation(e);
				return e.Cancel;
			}
	
			/// <summary>
			/// Without an Error subscriber the exception is shown to the user instead of thrown, so
			/// callers such as FileOpen and Print can return false normally.
			/// </summary>
			internal void ReportError(Exception ex)
			{
				if (_error != null)
				{
					_error(this, new System.IO.ErrorEventArgs(ex));
				}
				else
				{
					ShowMessage.Show(ex);
				}
			}
			/// <summary>
			/// Shows a message for the passed exception, trying to parse wrapped exceptions.
			/// </summary>
			/// <param name="ex">The raised exception.</param>
			public void ShowErrorMessage(Exception ex)
			{
				ShowMessage.Show(ex);
			}

			#region ** layout section 

			/// <summary>
			/// Converts a point in client coordinates to a point in document coordinates (in factual 1/96th inch units).
			/// </summary>
			/// <param name="pt">The point in client coordinates.</param>
			/// <param name="pageIdx">Receives the number of the page hit by the client point.</param>
			/// <param name="ptPage">Receives the point in the page's local coordinate system.</param>
			/// <returns>True if the client point hit a preview page, false otherwise.</returns>
			public bool ClientToDocument(Point pt, out int pageIdx, out PointF ptPage)
			{
				int row, col;
				// No hit-testing is done while a layout section is open, because the cell grid may
				// be half rebuilt. In that case the method reports a miss.
				if (layoutSuspendCount == 0 && HitTestCell(pt, out row, out col))
				{
					// Client point to page-local point: convert to document space, subtract the
					// cell origin (b) and the offset hc, then divide by the cell scale e. For
					// example, with a document point (300,200), b=(100,50), hc=(0,0) and e=2, the
					// result is (100,75).
					ptPage = ToDocumentPointF(new PointF(pt.X, pt.Y));
					PageCell li = pageCells[row, col];
					pageIdx = li.a;
					ptPage.X -= li.b.X;
					ptPage.Y -= li.b.Y;
					ptPage.X -= li.hc.X;
					ptPage.Y -= li.hc.Y;
					ptPage.X = (float)(ptPage.X / li.e);
					ptPage.Y = (float)(ptPage.Y / li.e);
					return true;
				}
				pageIdx = -1;
				ptPage = PointF.Empty;
				return false;
			}

			/// <summary>
			/// Converts from document coordinates (in factual 1/96th inch units) to client coordinates.
			/// </summary>
			/// <param name="pageIdx">The index of the logical page.</param>
			/// <param name="ptPage">The point to convert.</param>
			/// <param name="pt">Receives the point in client coordinate system.</param>
			/// <returns>True if the passed page index is visible in the preview.</returns>
			public bool DocumentToClient(int pageIdx, PointF ptPage, out Point pt)
			{
				int row, col;
				if (FindCellPosition(pageIdx, out row, out col))
				{
					PageCell li = pageCells[row, col];
					// The same transform in reverse, applied in CellToScreenPoint. The result is
					// rounded to whole pixels, so a round trip can differ by up to half a pixel.
					pt = Point.Round(CellToScreenPoint(li, ptPage));
					return true;
				}
				pt = Point.Empty;
				return false;
			}

			/// <summary>
			/// Converts a rectangle in document coordinates (in factual 1/96th inch units) to a rectangle in client coordinates.
			/// </summary>
			/// <param name="pageIdx">The index of the logical page.</param>
			/// <param name="rPage">The rectangle of the specified page in its own coordinates.</param>
			/// <param name="r">Receives the corresponding rectangle in client coordinates.</param>
			/// <returns>True if the passed page index is visible in the preview.</returns>
			public bool DocumentToClient(int pageIdx, RectangleF rPage, out Rectangle r)
			{
				int row, col;
				if (FindCellPosition(pageIdx, out row, out col))
				{
					PageCell li = pageCells[row, col];
					PointF pCorner1 = CellToScreenPoint(li, rPage.Location);
					PointF pCorner2 = CellToScreenPoint(li, new PointF(rPage.Right, rPage.Bottom));
					// The rectangle is built from the two transformed corners, so the result stays
					// normalized even if the mapping flips an axis.
					r = DrawingUtil.RectFromCorners(Point.Round(pCorner1), Point.Round(pCorner2));
					return true;
				}
				r = Rectangle.Empty;
				return false;
			}

			/// <summary>
			/// Converts a rectangle in document coordinates (in factual 1/96th inch) to a rectangle in client coordinates.
			/// </summary>
			/// <param name="pageIdx">The index of the logical page</param>
			/// <param name="rPage">The rectangle of the specified page in its own coordinates</param>
			/// <returns>The rectangle in client coordinates on successful conversion, otherwise <see cref="Rectangle.Empty"/>.</returns>
			public Rectangle DocumentToClient(int pageIdx, RectangleF rPage)
			{
				Rectangle rClient;
				if (DocumentToClient(pageIdx, rPage, out rClient))
				{
					return rClient;
				}
				return Rectangle.Empty;
			}

			/// <summary>
			/// Converts from document coordinates (in factual 1/96th inch units) to client coordinates.
			/// </summary>
			/// <param name="pageIdx">The index of the logical page.</param>
			/// <param name="pPage">The point to convert.</param>
			/// <returns>The point in client coordinates on successful conversion, otherwise <see cref="Point.Empty"/>.</returns>
			public Point DocumentToClient(int pageIdx, PointF pPage)
			{
				Point ptClient;
				if (DocumentToClient(pageIdx, pPage, out ptClient))
				{
					return ptClient;
				}
				return Point.Empty;
			}

			/// <summary>
			/// Calculates the intersection of the visible part of a page with that page's boundary (the page
			/// area itself, without the shadow or the surrounding space).
			/// </summary>
			/// <param name="pageIdx">The index of the logical page.</param>
			/// <returns>The visible portion of a given page in that document's coordinates (in factual 1/96th inch units).</returns>
			public RectangleF GetPageVisibleArea(int pageIdx)
			{
				PageCell li = GetCell(pageIdx);
				// Pages that are not visible return an empty area, even though the page may exist
				// in the document.
				if (li == null || !IsPageVisible2(li.a))
				{
					return RectangleF.Empty;
				}
				// The visible window is computed in document units: scale the preview size by
				// 1/ZoomFactor, then shift by the scroll position.
				RectangleF rPreview = new RectangleF(PointF.Empty, PreviewRectangle.Size);
				rPreview = DrawingUtil.ZoomRect(rPreview, 1 / ZoomFactor);
				rPreview.Offset(-PreviewScrollPosition.X, -PreviewScrollPosition.Y);
				// The window is clipped to the cell, and then moved into the cell's local frame.
				rPreview.Intersect(li.b);
				rPreview.Offset(-li.b.X, -li.b.Y);
				rPreview.Offset(-li.hc.X, -li.hc.Y);
				RectangleF rPhysical = new RectangleF(PointF.Empty, li.c);
				// It is clipped again to the physical page size scaled by e, which excludes the
				// shadow and margins. Finally it is divided back by e to get page units.
				rPreview.Intersect(DrawingUtil.ZoomRect(rPhysical, li.e));
				return DrawingUtil.ZoomRect(rPreview, 1 / li.e);
			}

			/// <summary>
			/// Returns the boundary rectangle for a given page (without the shadow or the surrounding space).
			/// </summary>
			/// <param name="pageIdx">The index of the logical page</param>
			/// <returns></returns>
			public RectangleF GetPagePreviewRect(int pageIdx)
			{
				PageCell li = GetCell(pageIdx);
				if (li == null || !IsPageVisible2(li.a))
				{
					return RectangleF.Empty;
				}
				return li.b;
			}

			/// <summary>
			/// Returns the size of a given page in document units (in factual 1/96th inch).
			/// </summary>
			/// <param name="pageIdx">The index of the logical page</param>
			public SizeF GetPageSize(int pageIdx)
			{
				PageCell li = GetCell(pageIdx);
				if (li != null)
				{
					return li.c;
				}
				// Pages without a layout cell get their size from the input handler instead of the
				// layout.
				return inputHandler.m_ad(pageIdx, false, false).Size;
			}

			/// <summary>
			/// Gets the visible portion of a page.
			/// </summary>
			/// <param name="pageIdx">The index of the page to query.</param>
			/// <returns>The visible portion of the page (0 to 1).</returns>
			public double GetPageVisibility(int pageIdx)
			{
				return GetCellVisiblePercent(GetCell(pageIdx));
			}

			/// <summary>
			/// Returns true if a page is visible in the PreviewPane.
			/// </summary>
			/// <param name="pageIdx">The index of the logical page.</param>
			public bool IsPageVisible(int pageIdx)
			{
				return GetPageVisibility(pageIdx) > 0;
			}

			/// <summary>
			/// Alters the visible part of the pages.
			/// </summary>
			/// <param name="dx">The amount of scrolling horizontally (in client coordinates).</param>
			/// <param name="dy">The amount of scrolling vertically (in client cordinates).</param>
			/// <param name="allowRowChange">Indicates whether vertical scrolling is allowed to change rows (in non-continuous mode).</param>
			public void ScrollClient(int dx, int dy, bool allowRowChange)
			{
				// Client pixels are multiplied by ZoomFactor before scrolling. For example, dx=10
				// at zoom 2 passes 20 to ScrollByAmount.
				ScrollByAmount(dx * ZoomFactor, dy * ZoomFactor, allowRowChange);
			}

			/// <summary>
			/// Alters the visible part of the pages.
			/// </summary>
			/// <param name="dx">The amount of scrolling horizontally (in client coordinates).</param>
			/// <param name="dy">The amount of scrolling vertically (in client cordinates).</param>
			public void ScrollClient(int dx, int dy)
			{
				ScrollClient(dx, dy, true);
			}

			/// <summary>
			/// Alters the visible part of the pages.
			/// </summary>
			/// <param name="dx">The amount of scrolling horizontally (in preview coordinates).</param>
			/// <param name="dy">The amount of scrolling vertically (in preview coordinates).</param>
			/// <param name="allowRowChange">Indicates whether vertical scrolling is allowed to change rows (in non-continuous mode).</param>
			public void ScrollPreview(float dx, float dy, bool allowRowChange)
			{
				ScrollByAmount(dx, dy, allowRowChange);
			}

			/// <summary>
			/// Alters the visible part of the pages.
			/// </summary>
			/// <param name="dx">The amount of scrolling horizontally (in preview coordinates).</param>
			/// <param name="dy">The amount of scrolling vertically (in preview coordinates).</param>
			public void ScrollPreview(float dx, float dy)
			{
				ScrollPreview(dx, dy, true);
			}
			/// <summary>
			/// If the client area is not within the preview rectangle, the page is scrolled so that the client rectangle
			/// is fully within the visible rectangle.
			/// Changing the preview's scroll position may trigger a relayout.
			/// </summary>
			/// <param name="rClient">The rectangle in client coordinates which must be made visible.</param>
			public void MakeClientVisible(Rectangle rClient)
			{
				if (!PreviewRectangle.Contains(rClient))
				{
					Point ptOffsetP = ToDocumentPoint(rClient.Location);
					// The target's document point is negated to form the scroll position. The
					// 4-unit adjustment leaves a small margin before the target, and this setter
					// may trigger a relayout.
					PreviewScrollPosition = new PointF(-ptOffsetP.X + 4, -ptOffsetP.Y + 4);
				}
			}

			/// <summary>
			/// If the client point is not within the preview rectangle, the page is scrolled so that the point
			/// is in the center of the visible rectangle.
			/// Changing the preview's scroll position may trigger a relayout.
			/// </summary>
			/// <param name="clientPt">The point in client coordinates which must be made visible.</param>
			public void MakeClientVisible(Point clientPt)
			{
				if (!PreviewRectangle.Contains(clientPt))
				{
					Point ptOffsetP = ToDocumentPoint(clientPt);
					PreviewScrollPosition = new PointF(-ptOffsetP.X + 4, -ptOffsetP.Y + 4);
				}
			}
			#endregion

			#region ** text search section

			/// <summary>
			/// Searches the document for the specified text and selects the found fragment.
			/// </summary>
			/// <param name="tsa">The search parameters.</param>
			/// <returns>True if the text was found.</returns>
			public bool TextSearch(C1TextSearchArgs tsa)
			{
				// The old selection region is captured before the search. The XOR with the new
				// region afterwards repaints only the areas that changed.
				using (Region rgnSelection = m_dr())
				{
					// The search arguments are inverted where the callee's parameters mean the
					// opposite: FromTop becomes "continue from current", and IgnoreCase becomes
					// "match case".
					bool found = pageController.m_n(tsa.Text, !tsa.FromTop, tsa.Forward, !tsa.IgnoreCase, tsa.WholeWord);
					if (found)
					{
						GoToSelection();
					}
					rgnSelection.Xor(m_dr());
					Invalidate(rgnSelection, false);
					return found;
				}
			}

			/// <summary>
			/// Searches the document for all occurrences of the specified text.
			/// </summary>
			/// <param name="tsa">The search parameters.</param>
			/// <returns>The found text fragments.</returns>
			public C1TextFragment[] TextSearchAll(C1TextSearchArgs tsa)
			{
				return pageController.m_m(tsa.Text, !tsa.IgnoreCase, tsa.WholeWord, !tsa.Forward);
			}

			/// <summary>
			/// Selects the specified text fragment.
			/// </summary>
			/// <param name="frag">The fragment to select.</param>
			public void SelectTextFragment(C1TextFragment frag)
			{
				// The same before-and-after XOR is used here, so only the changed selection is
				// invalidated.
				using (Region rgnSelection = m_dr())
				{
					pageController.m_l(frag);
					rgnSelection.Xor(m_dr());
					Invalidate(rgnSelection, false);
				}
			}

			/// <summary>
			/// Scrolls the preview so that the current text selection becomes visible.
			/// </summary>
			public void GoToSelection()
			{
				// Exits early based on a controller flag, with no scrolling. Only the first
				// rectangle of the selection on the current page is brought into view.
				if (pageController.p_b) return;
				int pageIdx = pageController.p_e;
				Rectangle[] rects = pageController.m_a(pageIdx);
				Rectangle rClient;
				if (rects.Length != 0 && DocumentToClient(pageIdx, rects[0], out rClient))
				{
					MakeClientVisible(rClient);
				}
			}

			#endregion

			#region ** persistence section 

			/// <summary>
			/// Opens a Dialog to let the user select a PDF,XML or C1D preview file to display in the preview.
			/// </summary>
			/// <returns>True if a file was selected and successfully loaded.</returns>
			public bool FileOpen()
			{
				return FileOpen(string.Empty);
			}

			/// <summary>
			/// Open a specified PDF, XML or C1D preview file to display it in the preview.
			/// </summary>
			/// <param name="fileName">The file to open or null/Empty to show a file dialog.</param>
			/// <returns>True if the file was successfully loaded.</returns>
			public bool FileOpen(string fileName)
			{
				// The pane stays busy for the whole load. Nested busy-setting throws PaneIsBusy,
				// so callers must not already be inside a BusySection.
				using (BusySection bs = new BusySection(this))
				{
					try
					{
						// A null result means the dialog was cancelled or nothing loaded. That
						// returns false and reports no error.
						object document = fileActions.FileOpen(fileName, false);
						if (document != null)
						{
							Document = document;
							Focus();
							return true;
						}
					}
					catch (Exception ex)
					{
						// The failure is wrapped with a localized message and the original kept as
						// the inner exception, so ShowMessage can show both.
						ex = new Exception(Strings.ShowMessage.CannotOpenFile, ex);
						ReportError(ex);
					}
				}
				return false;
			}

			/// <summary>
			/// Shows a Save As dialog and saves the rendered document to the chosen file.
			/// </summary>
			/// <returns>True if the file was saved successfully.</returns>
			public bool FileSave()
			{
				return FileSave(null, null);
			}
			/// <summary>
			/// Shows a Save As dialog and saves the rendered document in the C1Document format.
			/// </summary>
			/// <param name="fileName">The file to save the doucument to or null/Emprty to show a file dialog.</param>
			/// <param name="exportProvider">The save format provider or null to use the default provider.</param>
			/// <returns>True if the saving was successful.</returns>
			public bool FileSave(string fileName, ExportProvider exportProvider)
			{
				using (new BusySection(this))
				{
					try
					{
						return fileActions.FileSave(fileName, exportProvider);
					}
					catch (Exception ex)
					{
						ReportError(ex);
					}
					return false;
 				}
			}
			/// <summary>
			/// Instructs the DataEngine to reflow the currently rendered doucment using
			/// its current target width.
			/// </summary>
			public void Reflow()
			{
				if (IsLayoutSuspended) return;
				// Reflow requires a reflowable document. Unlike the other operations, this throws
				// rather than reporting an error.
				if (!inputHandler.p_f)
					throw new Exception("The currently loaded document is non-reflowable.");
				// The layout section records DocumentReflow in history itself, using
				// HistorySavedActionsEnum.None, so the section does not add a second entry.
				using (new LayoutSection(this, HistorySavedActionsEnum.None))
				{
					EnsureDocumentStorage();
					inputHandler.m_r();
					RecordDocumentOpen(HistorySavedActionsEnum.DocumentReflow);
				}
			}

			#endregion

			/// <summary>
			/// Shows the System.Windows.Forms.PageSetupDialog initialized from the current printer and page settings.
			/// </summary>
			/// <returns>True if the user confirmed the dialog, false otherwise.</returns>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[Obsolete("Use PageSetup instead.")]
			public bool PageSetupOld()
			{
				if (IsLayoutSuspended) return false;
				if (GetPrinterSettings(true) == null) return false;

				try
				{
					PointF ptScroll = PreviewScrollPosition;
					var dlg = new PageSetupDialog();
					// use the fallback in case it fails after installing new printers or having
					//  conflicting printer settings between different printers 
					try
					{
						dlg.PrinterSettings = PrinterSettings;
						dlg.PageSettings = PageSettings;
						if (Util.ShowPageSetupDialog(dlg, FindForm()) != DialogResult.OK)
							return false;
					}
					catch
					{
						// The fallback dialog starts from fresh default printer settings when the
						// stored ones make the dialog throw.
						dlg.PrinterSettings = new PrinterSettings();
						dlg.PageSettings = new PageSettings(PrinterSettings);
						if (Util.ShowPageSetupDialog(dlg, FindForm()) != DialogResult.OK)
							return false;
					}

					using (new LayoutSection(this, HistorySavedActionsEnum.DocumentChangePageSettings))
					{
						PrinterSettings = dlg.PrinterSettings;
						PageSettings = dlg.PageSettings;
						// The scroll position is restored inside the layout section, so a
						// page-size change does not jump the view.
						PreviewScrollPosition = ptScroll;
						return true;
					}
				}
				catch (Exception ex)
				{
					ReportError(ex);
				}

				return false;
			}
			/// <summary>
			/// Shows the System.Windows.Forms.PageSetupDialog and updates the FenleVelPane's PageSettings if user confirmed the dialog.
			/// </summary>
			/// <returns>True if the operation was successful, false otherwise.</returns>
			public bool PageSetup()
			{
				if (IsLayoutSuspended) return false;

				try
				{
					PrinterSettings printerSettings = GetPrinterSettings(true);
					// An invalid or missing printer falls back to default settings, so the dialog
					// can still open.
					if (printerSettings == null || !printerSettings.IsValid)
					{
						printerSettings = new PrinterSettings();
					}
					PointF ptScroll = PreviewScrollPosition;
					// The dialog edits the PrintDocument. Its printer and default page settings
					// are read back only when the user clicks OK.
					using (PrintDocument doc = CreatePrintDocument(printerSettings))
					{
						using (var dlg = new PageSetupDialog())
						{
							dlg.Document = doc;

							if (Util.ShowPageSetupDialog(dlg, FindForm()) != DialogResult.OK)
								return false;

							using (new LayoutSection(this, HistorySavedActionsEnum.DocumentChangePageSettings))
							{
								PrinterSettings = doc.PrinterSettings;
								PageSettings = doc.DefaultPageSettings;
								PreviewScrollPosition = ptScroll;
								return true;
							}
						}
					}
				}
				catch (Exception ex)
				{
					ReportError(ex);
				}

				return false;
			}

			/// <summary>
			/// A shortcut for Print(null, null).
			/// </summary>
			/// <returns>True if printing began successfully.</returns>
			public bool Print()
			{
				// A tools integrator, when present, takes over printing completely, and
				// Print(null, null) is bypassed.
				if (ToolsIntegrator == null)
				{
					return Print(null, null);
				}
				return ToolsIntegrator.Print();
			}

			/// <summary>
			/// Prints the document currently shown in the preview.
			/// </summary>
			/// <param name="printerName">The printer the document should be printed to or null/Empty to show a print dialog</param>
			/// <param name="selectedPageNumbers">The array of page numbers to print in case a print dlug should be shown and the print range is set to selected pages or null.</param>
			/// <returns>True if printing began successfully.</returns>
			public bool Print(string printerName, int[] selectedPageNumbers)
			{
				try
				{
					return PrintInternal(printerName, selectedPageNumbers);
				}
				catch (Exception ex)
				{
					ReportError(ex);
				}
				return false;
			}

			private bool PrintInternal(string printerName, int[] selectedPageNumbers)
			{
				if (IsLayoutSuspended) return false;
				if (Document == null) return false;

				if (GetPrinterSettings(true) == null) return false;

				PrintDocument printDocument = null;
				PrintDialog dlg = null;
				// The current settings are snapshotted so that a relayout happens only when the
				// dialog actually changes them.
				C1PageSettings oldPageSettings = new C1PageSettings(PageSettings);

				PrintRange range;
				int fromPage;
				int toPage;

				// show a print dialog 
				using (new BusySection(this))
				{
					printDocument = new PrintDocument();
					// The printer settings are cloned so that changes made in the dialog do not
					// touch the pane until OK is clicked.
					printDocument.PrinterSettings = (PrinterSettings)PrinterSettings.Clone();
					printDocument.DefaultPageSettings = PageSettings;
					dlg = new PrintDialog();
					dlg.Document = printDocument;
					if (!string.IsNullOrEmpty(printerName))
					{
						dlg.PrinterSettings.PrinterName = printerName;
					}
					// The page range shown in the dialog spans 1 to Pages.Count. If there are zero
					// pages, MaximumPage is 0, which is below the minimum.
					dlg.PrinterSettings.MinimumPage = 1;
					dlg.PrinterSettings.MaximumPage = Pages.Count;
					dlg.PrinterSettings.FromPage = dlg.PrinterSettings.MinimumPage;
					dlg.PrinterSettings.ToPage = dlg.PrinterSettings.MaximumPage;
					dlg.AllowPrintToFile = true;
					// The Selection option is offered only when the caller passed a non-empty page
					// list. PrintRange.Selection uses that list later.
					dlg.AllowSelection = ((selectedPageNumbers != null) && (selectedPageNumbers.Length > 0));
					dlg.AllowSomePages = true;

					if (IntPtr.Size == 8)
					{
						// use extended print dialog for 64-bit
						dlg.UseEXDialog = true;
					}

					PreviewPrintEventArgs e = new PreviewPrintEventArgs(dlg);
					// Handlers may adjust the dialog or cancel through e.Cancel before it is
					// shown.
					OnPreviewPrint(e);

					if (e.Cancel)
						return false;

					if (dlg.ShowDialog() != DialogResult.OK)
						return false;

					// The chosen printer name is copied into the document's page settings so that
					// they match the dialog.
					dlg.Document.DefaultPageSettings.PrinterSettings.PrinterName = dlg.PrinterSettings.PrinterName;
				}

				// The range is read after the busy section is disposed. The dialog object stays
				// valid because it is not disposed.
				range = dlg.PrinterSettings.PrintRange;
				fromPage = dlg.PrinterSettings.FromPage;
				toPage = dlg.PrinterSettings.ToPage;

				// apply changes only if the changes were neccessary
				C1PageSettings newPageSettings = new C1PageSettings(dlg.Document.DefaultPageSettings);
				if (!newPageSettings.Compare(oldPageSettings))
				{
					// Changed page settings relayout the document, and the scroll position is
					// restored afterwards. With unchanged settings, only the printer is stored.
					PointF ptScroll = PreviewScrollPosition;

					using (new LayoutSection(this, HistorySavedActionsEnum.DocumentChangePageSettings))
					{
						PrinterSettings = dlg.PrinterSettings;
						inputHandler.p_d = dlg.Document.DefaultPageSettings;
					}

					PreviewScrollPosition = ptScroll;
				}
				else
				{
					PrinterSettings = dlg.PrinterSettings;
				}

				// render the entire document
				using (new BusySection(this))
				{
					C1.FenleVel.C1PrintManager pm = new C1.FenleVel.C1PrintManager();
					// Documents the print manager cannot handle directly are printed from cloned
					// page images.
					if (C1.FenleVel.C1PrintManager.IsSupportedDocument(Document))
					{
						pm.Document = Document;
					}
					else
					{
						pm.Document = Pages.ClonePageImages();
					}

					switch (range)
					{
						case PrintRange.AllPages:
							pm.Range = new OutputRange(Pages.Count);
							break;
						case PrintRange.Selection:
							pm.Range = new OutputRange(selectedPageNumbers);
							break;
						case PrintRange.SomePages:
							pm.Range = new OutputRange(fromPage, toPage);
							break;
						// Any other print range, such as CurrentPage, prints nothing and returns
						// false.
						default:
							return false;
					}

					pm.PrintOptions = this.PrintOptions;
					// The pane's handlers are attached only for the duration of this print. The
					// finally block detaches them so this pane's handlers do not stay on the print
					// manager.
					pm.LongOperation += HandleLongOperation;
					pm.Error += HandleError;
					pm.AdjustPrintPage += HandleAdjustPrintPage;
					pm.QueryPageSettings += HandleQueryPageSettings;
					try
					{
						if (ShowPrintProgressDialog)
						{
							C1.FenleVel.Forms.ProgressForm.DoPrint(pm, dlg.PrinterSettings, PageSettings);
							return true;
						}
						else
						{
							pm.Print(dlg.PrinterSettings, PageSettings);
							return true;
						}
					}
					finally
					{
						pm.LongOperation -= HandleLongOperation;
						pm.Error -= HandleError;
						pm.AdjustPrintPage -= HandleAdjustPrintPage;
						pm.QueryPageSettings -= HandleQueryPageSettings;
					}
				}
			}

			internal static global::PrinterSettingsMode PrinterSettingsMode
			{
				get { return am; }
				set { am = value; }
			}

			/// <summary>
			/// Automatic scrolling is not supported; this property always returns false.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public new bool AutoScroll
			{
				get { return false; }
				set { }
			}

			/// <summary>
			/// Determines whether to allow any changes on the screen as a result of user input.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DefaultValue(true)]
			[Browsable(false)]
			public bool DoEvents
			{
				get { return isFirstLoad; }
				set { isFirstLoad = value; }
			}
			/// <summary>
			/// True if the user must not be allowed to interact with the view (it is marked read-only).
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[Browsable(false)]
			public bool Busy
			{
				get { return isSelecting; }
				set
				{
					// test for double-set
					if (value && (isSelecting || isScrolling))
					{
						throw new WinPreviewException(Strings.PreviewPane.PaneIsBusy);
					}

					// isScrolling marks the setter as running, so IsLayoutSuspended stays true
					// while handlers react to the change.
					isScrolling = true;
					try
					{
						isSelecting = value;
						if (IsDisposed == false)
						{
							OnPropertyChanged("Busy");

							if (!value)
							{
								UpdateCursor();
							}
						}
					}
					finally
					{
						isScrolling = false;
					}
				}
			}
			private bool IsLayoutSuspended
			{
				// Layout-affecting actions such as print, page setup and reflow are refused while
				// busy or while the Busy setter runs.
				get { return isSelecting || isScrolling; }
			}
			/// <summary>
			/// <para>Indicates whether generation should happen continuously (when the document is being generated, new pages are</para>
			/// <para>added) or all at once when the process finishes.</para>
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.Continuous", "Indicates whether to show document pages continuously.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(true)]
			[RefreshProperties(RefreshProperties.All)]
			public bool Continuous
			{
				get { return isEnabledFlag; }
				set
				{
					using (new LayoutSection(this, HistorySavedActionsEnum.Continuous))
					{
						isEnabledFlag = value;
					}
					OnPropertyChanged("Continuous");
				}
			}

			/// <summary>
			/// Restricts scrolling using scrollbars or the mouse wheel to the current page in non-continuous mode.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.RestrictScrollToPage", "Restricts scrolling with the scrollbar or mouse wheel to the current page (for non-continuous mode only).")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(false)]
			[RefreshProperties(RefreshProperties.All)]
			public bool RestrictScrollToPage
			{
				get { return isSearching; }
				set
				{
					using (new LayoutSection(this, HistorySavedActionsEnum.Continuous))
					{
						isSearching = value;
					}
					OnPropertyChanged("RestrictScrollToPage");
				}
			}

			/// <summary>
			/// The preview layout.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.PageLayout", "The preview layout.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(PageLayoutEnum.Normal)]
			[RefreshProperties(RefreshProperties.All)]
			public PageLayoutEnum PageLayout
			{
				get { return pageLayout; }
				set
				{
					using (new LayoutSection(this, HistorySavedActionsEnum.PageLayout))
					{
						pageLayout = value;
					}
					OnPropertyChanged("PageLayout");
				}
			}

			/// <summary>
			/// Specifies how the document zoom factor is driven.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.ZoomMode", "The preview zoom mode.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(ZoomModeEnum.WholePage)]
			[RefreshProperties(RefreshProperties.All)]
			public ZoomModeEnum ZoomMode
			{
				get { return zoomMode; }
				set
				{
					using (new LayoutSection(this, HistorySavedActionsEnum.ZoomMode))
					{
						zoomMode = value;
					}
					OnPropertyChanged("ZoomMode");
				}
			}

			/// <summary>
			/// The zomm factor used to zoom in & out the pages shown in the Preview. A zoom factor of one corresponds to 100% (actual size).
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.ZoomFactor", "The current zoom factor (1 is actual size).")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[RefreshProperties(RefreshProperties.All)]
			public double ZoomFactor
			{
				get { return zoomFactorValue; }
				set
				{
					using (new LayoutSection(this, HistorySavedActionsEnum.ZoomFactor))
					{
						// The value is clamped into [MinZoomFactor, MaxZoomFactor]. For example,
						// 20 becomes 10 with the default maximum.
						zoomFactorValue = Math.Min(MaxZoomFactor, Math.Max(MinZoomFactor, value));
						// The history entry is updated only inside a nested layout section with
						// pending changes.
						if (CurrentHistoryEntry != null && layoutSuspendCount > 1 && isDirty)
						{
							CurrentHistoryEntry.m_a(zoomFactorValue);
						}
						UpdateDrawingPens();
						// Only a direct, outermost set switches ZoomMode. Zoom changes made while
						// another layout section is open keep the current mode.
						if (layoutSuspendCount == 1)
						{
							// Exactly 1 becomes ActualSize. Any other value becomes Custom, which
							// also makes ShouldSerializeZoomFactor return true.
							ZoomMode = zoomFactorValue == 1 ? ZoomModeEnum.ActualSize : ZoomModeEnum.Custom;
						}
					}
					OnPropertyChanged("ZoomFactor");
				}
			}
			/// <summary>
			/// Returns a value indicating whether the <see cref="ZoomFactor"/> property value should be serialized
			/// </summary>
			protected internal bool ShouldSerializeZoomFactor()
			{
				return ZoomMode == ZoomModeEnum.Custom;
			}
			/// <summary>
			/// Resets the <see cref="ZoomFactor"/> property value
			/// </summary>
			protected internal void ResetZoomFactor()
			{
				if (ShouldSerializeZoomFactor())
				{
					ZoomFactor = 1;
				}
			}

			/// <summary>
			/// Denotes the minimum zoom factor that can be applied to the document visual contents shown in the Preview (default = 0.05).
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.MinZoomFactor", "The minimum allowed zoom factor.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(.05)]
			public double MinZoomFactor
			{
				get { return minZoomValue; }
				set
				{
					using (new LayoutSection(this, HistorySavedActionsEnum.Zoom))
					{
						minZoomValue = value;
						// The current zoom is raised if the new minimum exceeds it. No check
						// ensures that the minimum stays at or below the maximum.
						if (ZoomFactor < minZoomValue)
						{
							ZoomFactor = minZoomValue;
						}
					}
					OnPropertyChanged("MinZoomFactor");
				}
			}

			/// <summary>
			/// Denotes the maximum zoom factor that can be applied to the document visual contents shown in the Preview (default = 10.0).
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.MaxZoomFactor", "The maximum allowed zoom factor.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(10.0)]
			public double MaxZoomFactor
			{
				get { return maxZoomValue; }
				set
				{
					using (new LayoutSection(this, HistorySavedActionsEnum.Zoom))
					{
						maxZoomValue = value;
						if (ZoomFactor > maxZoomValue)
						{
							ZoomFactor = maxZoomValue;
						}
					}
					OnPropertyChanged("MaxZoomFactor");
				}
			}

			/// <summary>
			/// Indicates whether the rulers should display marks showing the current cursor position.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.TrackMousePosition", "Indicates whether the rulers should display marks showing the current cursor position.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(false)]
			public bool TrackMousePosition
			{
				get
				{
					return isMouseCaptured;
				}
				set
				{
					isMouseCaptured = value;
					// When tracking is turned off, the rulers are repainted so the last cursor
					// marks are erased.
					if (!isMouseCaptured)
					{
						Invalidate(HorzPageRulerRectangle);
						Invalidate(VertPageRulerRectangle);
					}
					OnPropertyChanged("TrackMousePosition");
				}
			}

			/// <summary>
			/// Specifies what measurement units should be used by the rulers.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.RulerUnits", "Specifies what measurement units should be used by the rulers.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(C1.Win.FenleVel.RulerUnits.Default)]
			public RulerUnits RulerUnits
			{
				get
				{
					return rulerUnits;
				}
				set
				{
					rulerUnits = value;
					Invalidate(true);
					OnPropertyChanged("RulerUnits");
				}
			}

			/// <summary>
			/// The number of page previews shown in non-continuous mode.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.Rows", "The number of page rows shown in non-continuous mode.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(1)]
			public int Rows
			{
				get { return rowCount; }
				set
				{
					using (new LayoutSection(this, HistorySavedActionsEnum.Rows))
					{
						rowCount = value;
					}
					OnPropertyChanged("Rows");
				}
			}

			/// <summary>
			/// The number of page columns shown.
			/// </summary>
			[C1.Win.FenleVel.Localization.C1DescriptionAttribute("FenleVelPane.Cols", "The number of page columns shown.")]
			[C1.Win.FenleVel.Localization.C1CategoryAttribute("Preview")]
			[DefaultValue(1)]
			[RefreshProperties(RefreshProperties.All)]
			public int Cols
			{
				get { return columnCount; }
				set
				{
					// Values below 1 are rejected, because the layout needs at least one column.
					if (value < 1)
						throw new ArgumentOutOfRangeException();
					using (new LayoutSection(this, HistorySavedActionsEnum.Cols))
					{
						columnCount = value;
						// Only a direct, outermost set switches PageLayout to Custom. Nested sets
						// made by layout changes keep the chosen layout.
						if (layoutSuspendCount == 1)
						{
							PageLayout = PageLayoutEnum.Custom;
						}
					}
					OnPropertyChanged("Cols");
				}
			}

			
		
	}
}
