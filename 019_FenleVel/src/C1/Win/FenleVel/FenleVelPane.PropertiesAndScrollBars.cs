using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using C1.FenleVel;
using C1.Win.FenleVel.Localization;
using C1.Win.Themes.Shared;

namespace C1.Win.FenleVel {
	public partial class FenleVelPane : Panel, INotifyPropertyChanged, ISupportInitialize, ICollectionOwner, IC1ThemeControl {
		#region property StartPageIdx
		/// <summary>
		/// Page index (from 0 to PagesCount-1) to display in the top left corner
		/// of the preview pane.
		/// </summary>
		[
		DefaultValue(0),
		Browsable(false),
		RefreshProperties(RefreshProperties.All)
		]
		public int StartPageIdx {
			get { return currentPageIndex; }
			set {
				// ApplyStartPage clamps the value into 0..Pages.Count-1 and returns false when the
				// index does not change, so setting the current page again neither scrolls nor
				// records history.
				if (ApplyStartPage(value)) {
					PageCell params1 = GetCell(currentPageIndex);
					if (params1 != null) {
						// The scroll is bracketed by LockHistory/UnlockHistory so the page change
						// is recorded as one StartPageChange history entry rather than as a
						// scroll; the entry text shows the page number counted from 1.
						LockHistory();
						// The scroll position is the negated page origin, so the page's top-left
						// corner lands at the window edge, pulled back by the smaller of the side
						// padding and the current page padding. For example, with a page at X=500,
						// pageOffset.X=0, SidesPadding.Width=10 and PagesPaddingCurr.Width=20, X
						// becomes -500+10 = -490.
						ApplyScrollPosition(-params1.ClipRectangle.X - pageOffset.X + Math.Min(SidesPadding.Width, PagesPaddingCurr.Width),
							-params1.ClipRectangle.Y - pageOffset.Y + Math.Min(SidesPadding.Height, PagesPaddingCurr.Height), true);
						UnlockHistory(HistorySavedActionsEnum.StartPageChange, string.Format(Strings.History.StartPageChange, currentPageIndex + 1));
					}
				}
			}
		}

		private bool ApplyStartPage(int value) {
			// Clamped to the range 0..Pages.Count-1. With no pages, Min gives -1 and Max raises it
			// to 0, so the index is 0 even though no page 0 exists.
			value = Math.Max(0, Math.Min(Pages.Count - 1, value));
			if (currentPageIndex != value) {
				currentPageIndex = value;
				OnPropertyChanged("StartPageIdx");
				return true;
			}
			return false;
		}
		#endregion
		#region property PreviewScrollPosition
		/// <summary>
		/// Scroll position of the preview pane.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public PointF PreviewScrollPosition {
			get { return pendingScrollPosition; }
			set { SetScrollPosition(value.X, value.Y); }
		}
		#endregion
		#region property MouseMode
		/// <summary>
		/// The mouse mode (zoom, selection etc.).
		/// Determines whether mouse actions examine the structure of the
		/// document (and can be used for selecting text or jumping to bookmarks
		/// or hyperlinks), or can be used to zoom in or out etc.
		/// </summary>
		[
		C1Description("FenleVelPane.MouseMode", "The mouse mode (zoom, selection etc.)."),
		C1Category("Preview"),
		DefaultValue(MouseModeEnum.Hand)
		]
		public MouseModeEnum MouseMode {
			get { return mouseModeDefault; }
			set {
				mouseModeDefault = value;
				UpdateCursor();
				OnPropertyChanged("MouseMode");
			}
		}
		#endregion
		#region property HideMargins
		/// <summary>
		/// Indicates whether the user is allowed to hide/show margins
		/// by double-clicking the mouse in the gap between pages.
		/// </summary>
		[
		C1Description("FenleVelPane.HideMargins", "Indicates whether the user is allowed to hide/show margins by double-clicking the mouse in the gap between pages."),
		C1Category("Preview"),
		DefaultValue(HideMarginsFlags.All)
		]
		public HideMarginsFlags HideMargins {
			get { return hideMarginsFlags; }
			set {
				hideMarginsFlags = value;
				UpdateCursor();
				OnPropertyChanged("HideMargins");
			}
		}
		#endregion
		#region property HideMarginsAvail
		/// <summary>
		/// Gets which margins can be hidden in the current preview.
		/// </summary>
		[Browsable(false)]
		public HideMarginsFlags HideMarginsAvail {
			get {
				// A valid layout allows both directions to be hidden. Otherwise only a single
				// column allows horizontal hiding, and several columns allow none.
				if (isLayoutValid) {
					return HideMarginsFlags.All;
				}
				else if (Cols == 1) {
					return HideMarginsFlags.Horizontal;
				}
				else {
					return HideMarginsFlags.None;
				}
			}
		}
		#endregion
		#region property HideMarginsState
		/// <summary>
		/// Indicates whether horizontal and/or vertical margins should be hidden.
		/// </summary>
		[
		C1Description("FenleVelPane.HideMarginsState", "Indicates whether horizontal and/or vertical margins should be hidden."),
		C1Category("Preview"),
		DefaultValue(HideMarginsFlags.None)
		]
		public HideMarginsFlags HideMarginsState {
			get { return hideMargins; }
			set {
				// The value must either be None or overlap HideMarginsAvail. A value that shares
				// no bit with the available flags throws, and the field keeps its previous state.
				if (value != HideMarginsFlags.None && (value & HideMarginsAvail) == 0) {
					throw new InvalidOperationException();
				}
				// The LayoutSection scope surrounds the assignment so that the layout is rebuilt
				// and a HideMarginsState history entry is recorded once the scope is disposed.
				// PropertyChanged is raised only after that.
				using (new LayoutSection(this, HistorySavedActionsEnum.HideMarginsState)) {
					hideMargins = value;
				}
				OnPropertyChanged("HideMarginsState");
			}
		}
		#endregion
		#region property ShowRulers
		/// <summary>
		/// Indicates whether to show horizontal and/or vertical rulers.
		/// </summary>
		[
		C1Description("FenleVelPane.ShowRulers", "Indicates whether to show horizontal and/or vertical rulers."),
		C1Category("Preview"),
		DefaultValue(ShowRulersFlags.All)
		]
		public ShowRulersFlags ShowRulers {
			get { return showRulersFlags; }
			set {
				using (new LayoutSection(this, HistorySavedActionsEnum.ShowRulers)) {
					showRulersFlags = value;
					UpdateRulerSize();
				}
				OnPropertyChanged("ShowRulers");
			}
		}
		#endregion
		#region property ShowPrintableArea
		/// <summary>
		/// Indicates whether to highlight the printable area of the current printer.
		/// </summary>
		[
		C1Description("FenleVelPane.ShowPrintableArea", "Indicates whether to highlight the printable area of the current printer."),
		C1Category("Preview"),
		DefaultValue(true)
		]
		public bool ShowPrintableArea {
			get { return allowZoom; }
			set {
				using (new LayoutSection(this, HistorySavedActionsEnum.ShowPrintableArea)) {
					allowZoom = value;
					// Printer settings are needed only when the printable area is shown inside the
					// printing layout. The PrintingLayout setter makes the same check, so the
					// settings are fetched whichever of the two flags is turned on last.
					if (allowZoom && PrintingLayout) {
						GetPrinterSettings(false);
					}
				}
				OnPropertyChanged("ShowPrintableArea");
			}
		}
		#endregion
		#region property ShowPageOutline
		/// <summary>
		/// Indicates whether to show the original page outline (as a dashed line) when
		/// PrintingLayout is true and the printer paper does not match the original page size.
		/// </summary>
		[
		C1Description("FenleVelPane.ShowPageOutline", "Indicates whether to show the original page outline (as a dashed line) when PrintingLayout is true and the printer paper does not match the original page size."),
		C1Category("Preview"),
		DefaultValue(true)
		]
		public bool ShowPageOutline {
			get { return allowScroll; }
			set {
				allowScroll = value;
				Invalidate();
				OnPropertyChanged("ShowPageOutline");
			}
		}
		#endregion
		#region property PrintingLayout
		/// <summary>
		/// Indicates whether to show the physical printing layout (printer page size
		/// and the location of the document pages' on the paper).
		/// </summary>
		[
		C1Description("FenleVelPane.PrintingLayout", "Indicates whether to show the physical printing layout (printer page size and the location of the document pages' on the paper)."),
		C1Category("Preview"),
		DefaultValue(false)
		]
		public bool PrintingLayout {
			get { return isSmoothScroll; }
			set {
				using (new LayoutSection(this, HistorySavedActionsEnum.PrintingLayout)) {
					isSmoothScroll = value;
				}
				// This check sits outside the LayoutSection, so the printer settings are fetched
				// after the layout for the new mode has been rebuilt.
				if (isSmoothScroll && ShowPrintableArea) {
					GetPrinterSettings(false);
				}
				OnPropertyChanged("PrintingLayout");
			}
		}
		#endregion
		#region property ShowPrintProgressDialog
		/// <summary>
		/// Indicates whether to show a cancellable print progress dialog while printing a document.
		/// </summary>
		[
		C1Description("FenleVelPane.ShowPrintProgressDialog", "Indicates whether to show a cancellable print progress dialog while printing a document."),
		C1Category("Preview"),
		DefaultValue(false)
		]
		public bool ShowPrintProgressDialog {
			get { return hasHighlight; }
			set {
				hasHighlight = value;
				OnPropertyChanged("ShowPrintProgressDialog");
			}
		}
		#endregion
		#region property PrintOptions
		/// <summary>
		/// The print options.
		/// </summary>
		[
		C1Description("FenleVelPane.PrintOptions", "The print options."),
		C1Category("Preview"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public C1PrintOptions PrintOptions {
			get { return printOptions; }
		}
		#endregion
		#region property PrinterSettings
		/// <summary>
		/// Printer used when printing with PrintDocument.Print.
		/// </summary>
		[
		Browsable(false),
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public PrinterSettings PrinterSettings {
			get { return printerSettings; }
			set {
				SetPrinterSettings(value);
				OnPropertyChanged("PrinterSettings");
			}
		}
		#endregion
		#region property PageSettings
		/// <summary>
		/// The PageSettings object associated with the current document or preview.
		/// </summary>
		[
		Browsable(false),
		DefaultValue(null),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public PageSettings PageSettings {
			get {
				PageSettings ps = inputHandler.PageSettings;
				// When a printer is set, the page settings from the input handler have their paper
				// size adjusted to that printer before they are returned. The getter therefore can
				// change the object it returns.
				if (ps != null && PrinterSettings != null) {
					PrintingUtil.AdjustPaperSize(ps, PrinterSettings);
				}
				return ps;
			}
			set {
				using (new LayoutSection(this, HistorySavedActionsEnum.DocumentChangePageSettings)) {
					inputHandler.PageSettings = value;
					// The page settings are kept on the same printer name as PrinterSettings. This
					// dereferences the new PageSettings, so it requires a non-null value whenever
					// PrinterSettings is set.
					if (PrinterSettings != null && (inputHandler.PageSettings.PrinterSettings.PrinterName != PrinterSettings.PrinterName)) {
						inputHandler.PageSettings.PrinterSettings.PrinterName = PrinterSettings.PrinterName;
					}
				}
				OnPropertyChanged("PageSettings");
			}
		}
		#endregion
		#region property Reflowable
		/// <summary>
		/// Indicates whether the document being previewed is reflowable, that is, doesn't have physical pages.
		/// </summary>
		[
		Browsable(false)
		]
		public bool Reflowable {
			get { return inputHandler.Reflowable; }
		}
		#endregion
		#region property PagesFillColor
		/// <summary>
		/// The color used to fill the document pages in the preview before drawing the content.
		/// </summary>
		[
		C1Description("FenleVelPane.PagesFillColor", "The color used to fill the document pages in the preview before drawing the content."),
		C1Category("Preview"),
		]
		public Color PagesFillColor {
			get { return backColor; }
			set {
				backColor = value;
				Invalidate();
				OnPropertyChanged("PagesFillColor");
			}
		}
		protected internal bool ShouldSerializePagesFillColor() {
			return backColor != DefaultBackColor;
		}
		/// <summary>Resets PagesFillColor to its default value.</summary>
		public void ResetPagesFillColor() {
			backColor = DefaultBackColor;
		}
		#endregion
		#region property Pages
		/// <summary>
		/// Collection of document pages currently being displayed in the preview.
		/// </summary>
		[Browsable(false)]
		public PreviewPages Pages {
			get { return previewPages; }
		}
		#endregion
		#region property PagesPadding
		/// <summary>
		/// The amount of padding between pages in the preview.
		/// </summary>
		[
		C1Description("FenleVelPane.PagesPadding", "The amount of padding between pages in the preview."),
		C1Category("Preview"),
		]
		public Size PagesPadding {
			get { return pageSizeValue; }
			set {
				using (new LayoutSection(this, HistorySavedActionsEnum.None)) {
					pageSizeValue = value;
				}
				OnPropertyChanged("PagesPadding");
			}
		}
		protected internal bool ShouldSerializePagesPadding() {
			return pageSizeValue != DefaultPageSize;
		}
		/// <summary>Resets PagesPadding to its default value.</summary>
		public void ResetPagesPadding() {
			pageSizeValue = DefaultPageSize;
		}
		#endregion
		#region property PagesPaddingSmall
		/// <summary>
		/// The amount of padding between pages in the preview used when margins are hidden.
		/// </summary>
		[
		C1Description("FenleVelPane.PagesPaddingSmall", "The amount of padding between pages in the preview used when margins are hidden."),
		C1Category("Preview"),
		]
		public Size PagesPaddingSmall {
			get { return pageGapValue; }
			set {
				using (new LayoutSection(this, HistorySavedActionsEnum.None)) {
					pageGapValue = value;
				}
				OnPropertyChanged("PagesPaddingSmall");
			}
		}
		protected internal bool ShouldSerializePagesPaddingSmall() {
			return pageGapValue != DefaultPageGap;
		}
		/// <summary>Resets PagesPaddingSmall to its default value.</summary>
		public void ResetPagesPaddingSmall() {
			pageGapValue = DefaultPageGap;
		}
		#endregion
		#region property SidesPadding
		/// <summary>
		/// The amount of padding between pages and the preview window edges.
		/// </summary>
		[
		C1Description("FenleVelPane.SidesPadding", "The amount of padding between pages and the preview window edges."),
		C1Category("Preview"),
		]
		public Size SidesPadding {
			get { return sidesPaddingValue; }
			set {
				using (new LayoutSection(this, HistorySavedActionsEnum.None)) {
					sidesPaddingValue = value;
				}
				OnPropertyChanged("SidesPadding");
			}
		}
		protected internal bool ShouldSerializeSidesPadding() {
			return sidesPaddingValue != DefaultSidesPaddingSize;
		}
		/// <summary>Resets SidesPadding to its default value.</summary>
		public void ResetSidesPadding() {
			sidesPaddingValue = DefaultSidesPaddingSize;
		}
		#endregion
		#region property PagesPaddingCurr
		/// <summary>
		/// Current vertical and horizontal padding depending on whether margins are hidden.
		/// </summary>
		[
		Browsable(false)
		]
		public Size PagesPaddingCurr {
			get {
				// Hidden vertical margins narrow the horizontal gap, and hidden horizontal margins
				// narrow the vertical gap. Each axis switches to the small padding on its own.
				int padX = VerticalMarginsHidden ? PagesPaddingSmall.Width : PagesPadding.Width;
				int padY = HorizontalMarginsHidden ? PagesPaddingSmall.Height : PagesPadding.Height;
				return new Size(padX, padY);
			}
		}
		#endregion
		#region property PreviewRectangle
		/// <summary>
		/// The rectangle where document pages can be displayed. Doesn't include scrollbars and/or
		/// page rulers.
		/// </summary>
		[
		Browsable(false)
		]
		public Rectangle PreviewRectangle {
			get {
				// The preview area is the control's size minus the rulers on the top and left and
				// minus the scrollbars on the right and bottom. On a small control the width or
				// height can be zero or negative.
				return new Rectangle(rulerSize.Width, rulerSize.Height, Width - rulerSize.Width - verticalScrollBar.Width,
					Height - rulerSize.Height - horizontalScrollBar.Height);
			}
		}
		#endregion
		#region property VertPageRulerRectangle
		/// <summary>
		/// Area of a vertical page ruler containing mark for a physical page.
		/// </summary>
		[
		Browsable(false)
		]
		public Rectangle VertPageRulerRectangle {
			get {
				if ((ShowRulers & ShowRulersFlags.Vertical) == 0) {
					return Rectangle.Empty;
				}
				PageCell info = GetVisibleCell(StartPageIdx);
				if (info == null) {
					return Rectangle.Empty;
				}
				else {
					return new Rectangle(
						4,
						(int)Math.Round(rulerSize.Height + (pendingScrollPosition.Y + pageOffset.Y + info.ClipRectangle.Y) * ZoomFactor),
						rulerSize.Width - 8,
						(int)Math.Round(info.ClipRectangle.Height * ZoomFactor));
				}
			}
		}
		#endregion
		#region property HorzPageRulerRectangle
		/// <summary>
		/// Area of a horizontal page ruler containing mark for a physical page.
		/// </summary>
		[
		Browsable(false)
		]
		public Rectangle HorzPageRulerRectangle {
			get {
				if ((ShowRulers & ShowRulersFlags.Horizontal) == 0) {
					return Rectangle.Empty;
				}
				PageCell info = GetVisibleCell(StartPageIdx);
				if (info == null) {
					return Rectangle.Empty;
				}
				else {
					return new Rectangle(
						(int)Math.Round(rulerSize.Width + (pendingScrollPosition.X + pageOffset.X + info.ClipRectangle.X) * ZoomFactor),
						4,
						(int)Math.Round(info.ClipRectangle.Width * ZoomFactor),
						rulerSize.Height - 8);
				}
			}
		}
		#endregion
		#region property VertRulerArea
		/// <summary>
		/// Vertical ruler area excluding left bottom corner of size RulerWidth*RulerWidth.
		/// </summary>
		[
		Browsable(false)
		]
		public Rectangle VertRulerArea {
			get {
				if ((ShowRulers & ShowRulersFlags.Vertical) == 0) {
					return Rectangle.Empty;
				}
				// An inset of 4 pixels on each side (the width minus 8) leaves a margin inside the
				// ruler strip. The height follows the preview area, so the scrollbar corner is
				// excluded.
				return new Rectangle(4, rulerSize.Height, rulerSize.Width - 8,
					PreviewRectangle.Height);
			}
		}
		#endregion
		#region property HorzRulerArea
		/// <summary>
		/// Horizontal ruler area excluding right top corner of size RulerWidth*RulerWidth.
		/// </summary>
		[
		Browsable(false)
		]
		public Rectangle HorzRulerArea {
			get {
				if ((ShowRulers & ShowRulersFlags.Horizontal) == 0) {
					return Rectangle.Empty;
				}
				return new Rectangle(rulerSize.Width, 4, PreviewRectangle.Width,
					rulerSize.Height - 8);
			}
		}
		#endregion
		#region property PagesFitPaper
		/// <summary>
		/// Indicates whether pages raster in the current preview has the same dimensions
		/// as the printer used for the preview.
		/// </summary>
		[
		Browsable(false)
		]
		public bool PagesFitPaper {
			get { return isPrinting; }
		}
		#endregion
		#region property ToolTip
		/// <summary>
		/// ToolTip used to display tooltips in the preview. Change this to customize the
		/// way preview tooltips look (e.g. change colors etc.).
		/// </summary>
		[
		C1Description("FenleVelPane.ToolTip", "ToolTip used to display tooltips in the preview. Change this to customize the way preview tooltips look (e.g. change colors etc.)."),
		C1Category("Preview"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public PreviewToolTip ToolTip {
			get { return toolTip; }
		}
		#endregion
		#region property ShowToolTips
		/// <summary>
		/// Indicates whether to show tooltips.
		/// </summary>
		[
		C1Description("FenleVelPane.ShowToolTips", "Indicates whether to show tooltips."),
		C1Category("Preview"),
		DefaultValue(true)
		]
		public bool ShowToolTips {
			get { return toolTip.ToolTipActive; }
			set {
				toolTip.ToolTipActive = value;
				OnPropertyChanged("ShowToolTips");
			}
		}
		#endregion
		#region property HandleKeyboard
		/// <summary>
		/// Indicates whether the FenleVelPane should handle the common preview keys.
		/// </summary>
		[
		C1Description("FenleVelPane.HandleKeyboard", "Indicates whether the FenleVelPane should handle the common preview keys."),
		C1Category("Preview"),
		DefaultValue(true)
		]
		public bool HandleKeyboard {
			get { return isAutoScrollEnabled; }
			set {
				if (isAutoScrollEnabled != value) {
					isAutoScrollEnabled = value;
					OnPropertyChanged("HandleKeyboard");
				}
			}
		}
		#endregion
		#region properties ZoomSteps
		/// <summary>
		/// The array of preset zoom factors.
		/// </summary>
		[
		C1Description("FenleVelPane.ZoomSteps", "The array of preset zoom factors."),
		C1Category("Preview")
		]
		public float[] ZoomSteps {
			get { return zoomLevels; }
			set {
				zoomLevels = value;
				OnPropertyChanged("ZoomSteps");
			}
		}
		protected internal bool ShouldSerializeZoomSteps() {
			if (zoomLevels.Length != DefaultZoomSteps.Length) {
				return true;
			}
			for (int i = 0; i < zoomLevels.Length; i++) {
				if (zoomLevels[i] != DefaultZoomSteps[i]) {
					return true;
				}
			}
			return false;
		}
		/// <summary>Resets ZoomSteps to its default value.</summary>
		public void ResetZoomSteps() {
			zoomLevels = (float[])DefaultZoomSteps.Clone();
		}
		#endregion
		#region property StatusText
		/// <summary>
		/// The string that is interpreted by attached controls
		/// as the current status string.
		/// </summary>
		[
		C1Description("FenleVelPane.StatusText", "The string that is interpreted by attached controls as the current status string."),
		C1Category("Preview"),
		DefaultValue("")
		]
		public string StatusText {
			get { return exportFile; }
			set {
				exportFile = value;
				OnPropertyChanged("StatusText");
			}
		}
		#endregion
		#region property PreviewCursors
		/// <summary>
		/// The set of cursors used in the preview.
		/// </summary>
		[
		C1Description("FenleVelPane.PreviewCursors", "The set of cursors used in the preview."),
		C1Category("Preview"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public FenleVelCursors PreviewCursors {
			get { return cursors; }
		}
		#endregion
		#region property ExportOptions
		/// <summary>
		/// Options controlling the behavior of export modules.
		/// </summary>
		[
		C1Description("FenleVelPane.ExportOptions", "Options controlling the behavior of export modules."),
		C1Category("Preview"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ExportOptions ExportOptions {
			get { return exportOptions; }
		}
		protected bool ShouldSerializeExportOptions() {
			return exportOptions.ShouldSerialize();
		}
		#endregion
		#region property PrintPreviewControl
		/// <summary>
		/// The print preview control containing the current preview pane, or null.
		/// </summary>
		[
		C1Description("FenleVelPane.PrintPreviewControl", "The print preview control containing the current preview pane, or null."),
		C1Category("Preview"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public C1PrintPreviewControl PrintPreviewControl {
			get { return Util.GetParentPreviewControl(this); }
		}
		#endregion
		#region property HasSelection
		/// <summary>
		/// Indicates whether anything is selected in the current preview pane.
		/// </summary>
		[
		C1Description("FenleVelPane.HasSelection", "Indicates whether anything is selected in the current preview pane."),
		C1Category("Preview"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasSelection {
			get { return !pageController.IsSelectionEmpty; }
		}
		#endregion
		#region CompatibilityOptions
		/// <summary>
		/// The CompatibilityOptions object which determines compatibility with
		/// previous versions of FenleVelPane.
		/// </summary>
		[
		Browsable(true),
		C1Description("FenleVelPane.CompatibilityOptions", "The CompatibilityOptions object which determines compatibility with previous versions of FenleVelPane."),
		C1Category("Preview"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public CompatibilityOptions CompatibilityOptions {
			get { return compatibilityOptions; }
		}
		protected bool ShouldSerializeCompatibilityOptions() {
			return compatibilityOptions.ShouldSerialize();
		}
		protected void ResetCompatibilityOptions() {
			compatibilityOptions.Reset();
		}
		#endregion

		private MarginDragInfo HitTestVerticalMargin(int position) {
			// Margins can be dragged only when all of these hold: the margins are shown, at least
			// one row is visible, the zoom is at least 0.05, the matching ruler is visible, the
			// pages fit the paper and the document is reflowable. At very small zoom, the margin
			// lines would be too close together to pick apart.
			if (HorizontalMarginsHidden || firstVisibleRow == -1 || ZoomFactor < 0.05 || (ShowRulers & ShowRulersFlags.Horizontal) == 0 || !PagesFitPaper || !Reflowable) {
				return null;
			}
			PageCell pp = GetVisibleCell(StartPageIdx);
			if (pp != null) {
				int y = Point.Round(CellToScreenPoint(pp, new PointF(0, pp.Margins.Top))).Y;
				// The hit tolerance is under 6 screen pixels on either side of the margin line.
				// The top margin is tested first, so when both lines fall within reach, the top
				// one wins.
				if (Math.Abs(y - position) < 6) {
					return new MarginDragInfo(pp, MarginIndexEnum.Top, VertPageRulerRectangle, ZoomFactor, RegionInfo.CurrentRegion.IsMetric);
				}
				y = Point.Round(CellToScreenPoint(pp, new PointF(0, pp.ClipRectangle.Height - pp.Margins.Bottom))).Y;
				if (Math.Abs(y - position) < 6) {
					return new MarginDragInfo(pp, MarginIndexEnum.Bottom, VertPageRulerRectangle, ZoomFactor, RegionInfo.CurrentRegion.IsMetric);
				}
			}
			return null;
		}

		private MarginDragInfo HitTestHorizontalMargin(int scrollX) {
			// This mirrors HitTestVerticalMargin: the left and right margins need the vertical
			// ruler and unhidden vertical margins.
			if (VerticalMarginsHidden || firstVisibleRow == -1 || ZoomFactor < 0.05 || (ShowRulers & ShowRulersFlags.Vertical) == 0 || !PagesFitPaper || !Reflowable) {
				return null;
			}
			PageCell pp = GetVisibleCell(StartPageIdx);
			if (pp != null) {
				int x = Point.Round(CellToScreenPoint(pp, new PointF(pp.Margins.Left, 0))).X;
				if (Math.Abs(x - scrollX) < 6) {
					return new MarginDragInfo(pp, MarginIndexEnum.Left, HorzPageRulerRectangle, ZoomFactor, RegionInfo.CurrentRegion.IsMetric);
				}
				x = Point.Round(CellToScreenPoint(pp, new PointF(pp.ClipRectangle.Width - pp.Margins.Right, 0))).X;
				if (Math.Abs(x - scrollX) < 6) {
					return new MarginDragInfo(pp, MarginIndexEnum.Right, HorzPageRulerRectangle, ZoomFactor, RegionInfo.CurrentRegion.IsMetric);
				}
			}
			return null;
		}

		private void CenterVerticallyOnPage() {
			// In continuous mode, pages stack and there is no single page to center on.
			if (Continuous) {
				return;
			}
			int pad;
			int size;
			GetPagesExtent(out pad, out size);
			if (size > 0) {
				// The free space is measured in document units by dividing the pixel height by the
				// zoom. Only a positive gap is used, and half of it becomes the top offset. For
				// example, with height 800 px, zoom 2 and a page extent of 300, the gap is 400-300
				// = 100, so the offset is 50.
				double dy = PreviewRectangle.Height / ZoomFactor - size;
				if (dy > 0) {
					ApplyScrollPosition(0, dy / 2, false);
				}
			}
		}

		private void UpdateScrollBars(bool bPreserveScrollPos) {
			Rectangle r = PreviewRectangle;
			// The scrollbars are not configured while the preview area has no size, such as before
			// the first layout or when the control is minimized.
			if (r.Width <= 0 || r.Height <= 0) {
				return;
			}

			int smallChange;
			// When scrolling is not limited to a page, the vertical range covers the whole
			// document. Otherwise it covers only the current page row plus the side padding above
			// and below.
			if (Continuous || !RestrictScrollToPage) {
				int contentHeight = (int)Math.Round(pageSize.Height * ZoomFactor);
				ConfigureScrollBar(verticalScrollBar, r.Height, contentHeight, DefaultRulerPixels);
			}
			else {
				int pagePad;
				int pageHeight;
				GetPagesExtent(out pagePad, out pageHeight);
				pageHeight += SidesPadding.Height * 2;
				pageHeight = (int)Math.Round(pageHeight * ZoomFactor);
				ConfigureScrollBar(verticalScrollBar, r.Height, pageHeight, DefaultRulerPixels);
			}
			smallChange = (int)Math.Round(pageSize.Width * ZoomFactor);
			ConfigureScrollBar(horizontalScrollBar, r.Width, smallChange, 4);

			if (bPreserveScrollPos) {
				// After rescaling, the scroll position is read back from the bar values, which are
				// in pixels, and converted to document units. The sign is negated because the
				// scroll position counts down from 0.
				ApplyScrollPosition(-horizontalScrollBar.Value / ZoomFactor, -verticalScrollBar.Value / ZoomFactor, true);
			}
		}

		private static void ConfigureScrollBar(ScrollBar sb, int smallChange, int newMaximum, int _smallChange) {
			sb.Minimum = 0;
			// The bar is enabled only when the content is larger than the visible part. Otherwise
			// it is reset to 0 and disabled, so the content cannot be moved.
			if (newMaximum - smallChange > 0) {
				if (sb.Maximum != newMaximum) {
					// When the maximum changes, the value is rescaled in proportion to it, so the
					// thumb keeps its relative position. For example, a value of 50 with a maximum
					// of 200 becomes 100 when the maximum grows to 400.
					int newValue = sb.Maximum > 0 ? (int)Math.Round((double)sb.Value * newMaximum / sb.Maximum) : 0;
					sb.Maximum = newMaximum;
					sb.Value = newValue;
				}
				// The second parameter is the visible length and is used as LargeChange, so a
				// page-step scroll moves by one screenful.
				sb.LargeChange = smallChange;
				sb.SmallChange = _smallChange;
				sb.Enabled = true;
			}
			else {
				sb.Maximum = 0;
				sb.Value = 0;
				sb.Enabled = false;
			}
		}

		private void LayoutScrollBars() {
			horizontalScrollBar.Location = new Point(rulerSize.Width, Height - SystemInformation.HorizontalScrollBarHeight);
			horizontalScrollBar.Width = Width - SystemInformation.VerticalScrollBarWidth - rulerSize.Width;

			verticalScrollBar.Location = new Point(Width - SystemInformation.VerticalScrollBarWidth, rulerSize.Height);
			verticalScrollBar.Height = Height - SystemInformation.HorizontalScrollBarHeight - rulerSize.Height;
		}

		private void OnHorizontalScroll(object sender, ScrollEventArgs e) {
			// While the thumb is dragged, history stays locked, so a whole drag becomes one Scroll
			// entry, recorded when a non-track event arrives.
			if (e.Type == ScrollEventType.ThumbTrack && !IsHistoryLocked) {
				LockHistory();
			}
			ScrollBy((e.NewValue - e.OldValue) / ZoomFactor, 0);
			if (e.Type != ScrollEventType.ThumbTrack && IsHistoryLocked) {
				UnlockHistory(HistorySavedActionsEnum.Scroll, Strings.History.Scroll);
			}
			// The event's value is replaced with the position actually applied, because
			// ApplyScrollPosition may clamp the request.
			e.NewValue = (int)Math.Round(-pendingScrollPosition.X * ZoomFactor);
		}

		private void OnVerticalScroll(object sender, ScrollEventArgs e) {
			bool unlimitedScroll = Continuous || !RestrictScrollToPage;
			switch (e.Type) {
				case ScrollEventType.First:
					// int.MaxValue and its negative are passed as out-of-range extremes, and
					// SetScrollPosition is relied on to clamp them to the start and the end of the
					// content.
					SetScrollPosition(int.MaxValue, int.MaxValue);
					break;
				case ScrollEventType.Last:
					SetScrollPosition(-int.MaxValue - 1, -int.MaxValue - 1);
					break;
				case ScrollEventType.LargeDecrement:
					ScrollByAmount(0, -verticalScrollBar.LargeChange / ZoomFactor, unlimitedScroll);
					break;
				case ScrollEventType.LargeIncrement:
					ScrollByAmount(0, verticalScrollBar.LargeChange / ZoomFactor, unlimitedScroll);
					break;
				case ScrollEventType.SmallDecrement:
					ScrollByAmount(0, -verticalScrollBar.SmallChange / ZoomFactor, unlimitedScroll);
					break;
				case ScrollEventType.SmallIncrement:
					ScrollByAmount(0, verticalScrollBar.SmallChange / ZoomFactor, unlimitedScroll);
					break;
				case ScrollEventType.ThumbPosition:
					// When scrolling is limited to a page in non-continuous mode, dragging only
					// shows a page tooltip. On release, the view jumps to the page that was shown
					// in that tooltip.
					if (Continuous || RestrictScrollToPage) {
						ScrollByAmount(0, (e.NewValue - e.OldValue) / ZoomFactor, unlimitedScroll);
					}
					else {
						HideScrollPageTip(e);
					}
					break;
				case ScrollEventType.ThumbTrack:
					if (!IsHistoryLocked) {
						LockHistory();
					}
					if (Continuous || RestrictScrollToPage) {
						ScrollByAmount(0, (e.NewValue - e.OldValue) / ZoomFactor, unlimitedScroll);
					}
					else {
						ShowScrollPageTip(e);
					}
					break;
				case ScrollEventType.EndScroll:
					break;
			}
			if (e.Type != ScrollEventType.ThumbTrack && IsHistoryLocked) {
				UnlockHistory(HistorySavedActionsEnum.Scroll, Strings.History.Scroll);
			}
			// In page-limited mode, the bar's value is left alone, because the view jumps between
			// pages instead of following the thumb.
			if (unlimitedScroll) {
				e.NewValue = (int)Math.Round(-pendingScrollPosition.Y * ZoomFactor);
			}
		}

		private void ShowScrollPageTip(ScrollEventArgs e) {
			if (Continuous || e.ScrollOrientation != ScrollOrientation.VerticalScroll || pageCells.GetLength(0) == 0) {
				return;
			}
			double newValue;
			int rowNo;
			int colNo;
			// The tooltip width is measured once, using the widest label (the page count shown in
			// both places), so the tooltip does not shift as the page numbers change. A value of 0
			// means it has not been measured yet.
			if (toolTipIndex == 0) {
				string text = string.Format(Strings.PreviewPane.ScrollPageOfPagesFmt, Pages.Count, Pages.Count);
				toolTipIndex = toolTip.MeasurePopupSize(text).Width;
			}
			newValue = e.OldValue;
			// When dragging down, the bottom of the thumb (value plus LargeChange) picks the row,
			// and when dragging up, the top does. The row is the value's share of Maximum times
			// the row count, clamped into range.
			if (e.NewValue > e.OldValue) {
				newValue = e.NewValue + verticalScrollBar.LargeChange;
			}
			else if (e.NewValue < e.OldValue) {
				newValue = e.NewValue;
			}
			rowNo = (int)Math.Round(pageCells.GetLength(0) * newValue / verticalScrollBar.Maximum);
			rowNo = Math.Max(0, Math.Min(pageCells.GetLength(0) - 1, rowNo));
			// search for the first page found in ths row
			for (colNo = 0; colNo < pageCells.GetLength(1); colNo++) {
				if (pageCells[rowNo, colNo] != null) {
					break;
				}
			}
			// Rows can have empty cells. If the whole row is empty, colNo reaches the column count
			// and no tip is shown, and scrollY keeps the page from the previous drag.
			if (rowNo >= 0 && colNo < pageCells.GetLength(1)) {
				scrollY = pageCells[rowNo, colNo].PageIdx;
				string tipText = string.Format(Strings.PreviewPane.ScrollPageOfPagesFmt, scrollY + 1, Pages.Count);
				toolTip.Show(tipText, this, Width - toolTipIndex - SystemInformation.VerticalScrollBarWidth, Height / 2);
			}
			Invalidate();
		}


		private void HideScrollPageTip(ScrollEventArgs e) {
			toolTip.Hide(this);
			// scrollY holds the page chosen during the last drag, so releasing the thumb jumps to
			// that page.
			PageCell pageParams = GetCell(scrollY);
			if (pageParams != null) {
				ScrollToPage(pageParams);
			}
		}

		private void ScrollToPage(PageCell pageParams) {
			// update StartPageIndex
			ApplyStartPage(pageParams.PageIdx);
			// Only the vertical position changes. The top of the page is placed the same way as in
			// the StartPageIdx setter.
			ApplyScrollPosition(
				pendingScrollPosition.X,
				-pageParams.ClipRectangle.Y - pageOffset.Y + Math.Min(SidesPadding.Height, PagesPaddingCurr.Height), true);
		}

		private void ScrollByAmount(double dx, double dy, bool flipSheetMode) {
			if (Continuous) {
				ScrollBy(dx, dy);
				return;
			}
			// In page mode, when there is no more room to scroll within the page, the view moves a
			// whole screen of rows instead. Moving back lands at the bottom of the previous page,
			// not its top.
			if (!ScrollBy(dx, dy) && flipSheetMode && dy != 0) {
				if (ScrollByPages(Math.Sign(dy) * Rows) && dy < 0) {
					// scrolling to the bottom of the previous page
					int pageHeight, paddingY;
					GetPagesExtent(out paddingY, out pageHeight);
					ApplyScrollPosition(0, -pageHeight, false);
				}
			}
		}

		private bool ScrollByPages(int pages) {
			int startRowIdx, startColIdx;
			if (!FindCellPosition(StartPageIdx, out startRowIdx, out startColIdx)) {
				return false;
			}
			int newRowIdx = startRowIdx + pages;
			// The target row is clamped to the grid. Reaching the first or last row counts as a
			// failed move, so the caller does not jump.
			newRowIdx = Math.Max(0, Math.Min(newRowIdx, pageCells.GetLength(0) - 1));
			if (newRowIdx == startRowIdx) {
				return false;
			}
			// search for the first page found in ths row
			PageCell pageParams = null;
			for (startColIdx = 0; startColIdx < pageCells.GetLength(1); startColIdx++) {
				if (pageCells[newRowIdx, startColIdx] != null) {
					pageParams = pageCells[newRowIdx, startColIdx];
					break;
				}
			}
			if (pageParams == null) {
				return false;
			}
			ScrollToPage(pageParams);
			return true;
		}

		private bool ScrollBy(double dx, double dy) {
			// A zero move counts as success without scrolling or repainting.
			if (dx == 0 && dy == 0) {
				return true;
			}
			if (!CanScroll(dx != 0, dy != 0)) {
				return false;
			}
			bool ok = ApplyScrollPosition(-dx, -dy, false);
			Invalidate();
			// Update forces an immediate repaint so that the content follows the scrollbar while
			// the thumb is dragged.
			Update();
			return ok;
		}
	}
}
