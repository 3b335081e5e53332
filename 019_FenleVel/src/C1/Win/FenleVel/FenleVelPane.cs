/*
 * Implements the core of a document preview panel: it holds the view, zoom, scroll, mouse, print
 * and history state in fields and wires up its child scroll bars, rulers, timers, tooltip and
 * context menu when constructed. The constructor checks the license and then calls
 * InitializeControl, which runs CreateComponents, InitializeHistory and UpdateLayoutDefault with
 * the layout-suspend counter raised; BeginInit/EndInit raise and lower the same counter and, at
 * the end, record the document open and attach the tools integrator. The context menu items are
 * built once, and the strip is refilled from them each time it opens, according to mouse mode,
 * selection, zoom limits and the actions the integrator allows. Static helpers create an empty
 * print document or instantiate a document subclass named by an XML stream's root element, falling
 * back to an empty document on any failure. Layout helpers compute the centering offset of the
 * pages and find which rows of the page cell grid are shown.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

using C1.FenleVel;
using C1.Win.FenleVel.Localization;

using pt = C1.Win.FenleVel.Localization.Strings.PreviewPane;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// Defines the core component (<b>Barebones</b>) for building applications with a document preview user-interface.
	///
	/// <para>Instead of containing its own set of controls and panels for the user-interface it only provides a core functionality. 
	/// Other preview components can be connected to the <b>FenleVelPane</b> as an associated control.</para>
	/// <para>Like for example the application's menus can access the <see cref="ToolsIntegrator"/> object of the <b>FenleVelPane</b> and assign the actions to the menu items. 
	/// The "Standard reference implementation" building the user-interface contails its own panels and controls in code.</para>
	/// </summary>
	/// 
	/// <example>
	/// Demonstrates how to create <strong>FenleVelPane</strong> object programmatically and load it with the specified C1PrintDocument object.
	/// <code lang="VB">
	/// Private sub CreatePreviewPane()
	/// 	Dim previewPane1 As new C1.Win.FenleVel.FenleVelPane
	/// 	Dim document1 As new C1.FenleVel.C1PrintDocument
	/// 	document1.Body.Sections(0).Blocks.Add(New C1.FenleVel.RenderText("Hello world!"))
	/// 	previewPane1.Document = document1
	/// End Sub
	/// </code>
	/// <code source="..\Resources\CS\FenleVelPaneCreation.cs" lang="CS">
	/// private void CreatePreviewPane()
	/// {
	/// 	C1.Win.FenleVel.FenleVelPane previewPane1 = new C1.Win.FenleVel.FenleVelPane();
	/// 	C1.FenleVel.C1PrintDocument document1 = new C1.FenleVel.C1PrintDocument();
	/// 	document1.Body.Sections[0].Blocks.Add(new C1.FenleVel.RenderText("Hello world!"));
	/// 	previewPane1.Document = document1;
	/// }
	/// </code>
	/// </example>
	[LicenseProvider(typeof(PreviewLicenseProvider))]
	[C1Description("FenleVelPane", "Represents the barebones control showing the preview of the associated document. To add functionality, other FenleVel components can be connected to this control.")]
	[ToolboxBitmap(typeof(FenleVelPane), "FenleVelPane.png")]
	[System.ComponentModel.Designer("C1.Win.Design.C1ParentControlDesigner")]
	public partial class FenleVelPane : Panel, INotifyPropertyChanged, ISupportInitialize, ICollectionOwner, Themes.Shared.IC1ThemeControl
	{
		#region ** Fields
		/// <summary>
		/// Container for child components; Dispose releases it and then sets it to null.
		/// </summary>
		private IContainer components;
		private bool suppressRefresh;
		private bool isPainting;
		private System.Windows.Forms.Timer refreshTimer;
		private object syncRoot;
		private bool isDirty;
		/// <summary>
		/// Nesting depth of BeginInit/EndInit pairs: each BeginInit adds one and each EndInit
		/// subtracts one.
		/// </summary>
		private int initDepth;
		private VisitedDocument currentDocument;
		private HistoryOptions historyOptions;
		private ViewHistoryItemCollection viewHistory;
		private VisitedDocumentCollection visitedDocuments;
		private ViewHistoryItem currentHistoryEntry;
		private VisitedDocumentAddingEventHandler visitedDocumentAdding;
		private SaveVisitedDocumentEventHandler saveVisitedDocumentHandler;
		private LoadVisitedDocumentEventHandler loadVisitedDocument;
		private HistoryItemAddingEventHandler historyItemAdding;
		private HistorySavedActionsEnum historySavedActions;
		private HistorySavedActionsEnum noDocumentAction;
		private string exportFileName;
		private const int DefaultStep = 1;
		private C1HyperlinkInfo hoveredHyperlink;
		private C1HyperlinkInfo pressedHyperlink;
		private Point mouseDownLocation;
		private HyperlinkEventHandler hyperlinkClick;
		private HyperlinkEventHandler hyperlinkActivated;
		private HyperlinkJumpEventHandler hyperlinkJump;
		private HyperlinkMouseEventHandler hyperlinkMouseDown;
		private HyperlinkMouseEventHandler hyperlinkMouseUp;
		private HyperlinkMouseEventHandler hyperlinkMouseMove;
		private HyperlinkEventHandler hyperlinkEnter;
		private bool isHyperlinkActive;
		private KeyMapStack keyMapStack;
		private PreviewPages previewPages;
		private FormsUserActionEventHandler formsUserAction;
		private DocumentActionEventHandler documentAction;
		private bool isSelecting;
		internal bool isScrolling;
		private int firstVisibleRow;
		private int scrollX;
		private int scrollY;
		private MouseOpEnum mouseOperation;
		private CursorOpEnum cursorOp;
		private bool isDragging;
		private PreviewToolTip toolTip;
		private int toolTipIndex;
		private bool autoScrollPending;
		private bool isRulerVisible;
		private WorldDirectionFlags worldDirection;
		private HideMarginsFlags hideMargins;
		/// <summary>
		/// Created in InitializeHistory with this pane as its owner.
		/// </summary>
		private PreviewSelection pageController;
		/// <summary>
		/// A 7-point regular font in the system menu font's family, created in InitializeHistory
		/// and disposed in Dispose.
		/// </summary>
		private Font baseFont;
		private MarginDragInfo selectionState;
		private System.Drawing.Printing.PrinterSettings printerSettings;
		private bool isPrinting;
		private const int DefaultMinPageGap = 4;
		private const int DefaultRulerPixels = 10;
		private const double ZoomStepFactor = 0.05;
		private const int DefaultScrollStep = 6;
		private const int DefaultPageMargin = 12;
		private int[] pageWidths;
		private bool isLayoutValid;
		private FenleVelFileActions fileActions;
		private ContextMenuStyle contextMenuStyle;
		private FenleVelTextSearchPanel textSearchPanel;
		private bool isSearching;
		private PageLayoutEnum pageLayout;
		private bool isMouseCaptured;
		private RulerUnits rulerUnits;
		private int currentPageIndex;
		private bool isSmoothScroll;
		private bool hasHighlight;
		private float[] zoomLevels;
		/// <summary>
		/// Non-null exactly while IntegrateExternalTools is true; the ToolsIntegrator property
		/// returns it as is.
		/// </summary>
		private FenleVelToolsIntegrator integratedTools;
		/// <summary>
		/// True when the OS major version is below 6; set once in InitializeHistory.
		/// </summary>
		private bool isLegacyOs;
		private Util.RubberPainter rubberPainter;
		/// <summary>
		/// Created once in InitializeContextMenu; its Items are cleared and rebuilt from
		/// contextMenuItems on every Opening.
		/// </summary>
		private ContextMenuStrip contextMenu;
		internal const bool DefaultAutoScroll = true;
		internal const bool DefaultContinuous = false;
		internal const PageLayoutEnum DefaultPageLayout = PageLayoutEnum.Normal;
		internal const ZoomModeEnum DefaultZoomMode = ZoomModeEnum.WholePage;
		private const double DefaultZoomFactor = 1d;
		internal const double DefaultZoomStep = 0.05;
		internal const double DefaultMaxZoomFactor = 10d;
		internal const bool DefaultAllowDrag = false;
		internal const int DefaultRows = 1;
		internal const int DefaultStartPage = 1;
		private const int DefaultSidesPadding = 0;
		internal const MouseModeEnum DefaultMouseMode = MouseModeEnum.Hand;
		internal const HideMarginsFlags DefaultHideMargins = HideMarginsFlags.All;
		internal const HideMarginsFlags NoHideMargins = HideMarginsFlags.None;
		internal const ShowRulersFlags DefaultShowRulers = ShowRulersFlags.All;
		internal const bool DefaultEnableFind = true;
		internal const bool DefaultEnableSelect = true;
		internal const bool DefaultShowToolTips = false;
		internal const bool DefaultEnableHyperlinks = false;
		internal const bool DefaultEnableZoom = true;
		private PropertyChangedEventHandler _propertyChanged;
		private LongOperationEventHandler _longOperation;
		private System.IO.ErrorEventHandler _error;
		private PreviewPrintEventHandler _previewPrintEvent;
		private UserActionEventHandler _userActionEvent;
		private AdjustPrintPageEventHandler _adjustPrintPage;
		private PrintQueryPageSettingsEventHandler _queryPageSettings;

		private int Resources = 1;
		/// <summary>
		/// The scroll bars and rulers are parented to this pane in InitializeHistory; the rulers
		/// dock to the top and the left.
		/// </summary>
		private HScrollBar horizontalScrollBar = new HScrollBar();
		private VScrollBar verticalScrollBar = new VScrollBar();
		private HorizontalRuler horizontalRuler = new HorizontalRuler();
		private LeftRuler leftRulerPanel = new LeftRuler();
		/// <summary>
		/// Grid of page cells indexed [row, column]; entries may be null. It starts as 0x0, so
		/// FindStartPageRange finds no start row and reports a count of 0.
		/// </summary>
		private PageCell[,] pageCells = new PageCell[0, 0];
		/// <summary>
		/// Offset in unzoomed page units, because UpdatePagePosition divides the view size by
		/// ZoomFactor before it centers.
		/// </summary>
		private Point pageOffset = Point.Empty;
		private PointF pendingScrollPosition = PointF.Empty;
		private Size pageSize = Size.Empty;
		private Cursor currentCursor = Cursors.Default;
		private Point lastMousePoint = Point.Empty;
		private Point mouseDownPoint = Point.Empty;
		/// <summary>
		/// Fires OnDragTick every 100 ms once enabled; InitializeHistory sets it up disabled.
		/// </summary>
		private System.Windows.Forms.Timer scrollTimer = new System.Windows.Forms.Timer();
		private Point selectionStartPoint = Point.Empty;
		private Rectangle panMarkerBounds = Rectangle.Empty;
		private C1PrintOptions printOptions = new C1PrintOptions();
		/// <summary>
		/// Width is the left ruler's thickness and Height is the top ruler's; UpdateRulerSize sets
		/// each one to 0 or 22.
		/// </summary>
		private Size rulerSize = Size.Empty;
		/// <summary>
		/// Translucent black brush (alpha 44 of 255).
		/// </summary>
		private Brush printableAreaBrush = new SolidBrush(Color.FromArgb(44, Color.Black));
		private Color shadowColor = SystemColors.ControlDark;
		/// <summary>
		/// InitializeHistory centers this format both horizontally and vertically.
		/// </summary>
		private StringFormat stringFormat = StringFormat.GenericDefault.Clone() as StringFormat;
		private SizeF defaultPageSize = SizeF.Empty;
		private RectangleF defaultPrintableArea = RectangleF.Empty;
		private Hashtable paperAreaCache = new Hashtable();
		private FenleVelCursors cursors = new FenleVelCursors();
		private ExportOptions exportOptions = new ExportOptions();
		private bool isEnabledFlag = true;
		/// <summary>
		/// These initial values match the corresponding Default* constants declared above.
		/// </summary>
		private ZoomModeEnum zoomMode = ZoomModeEnum.WholePage;
		private double zoomFactorValue = 1d;
		private double minZoomValue = 0.05;
		private double maxZoomValue = 10d;
		private int rowCount = 1;
		private int columnCount = 1;
		private MouseModeEnum mouseModeDefault = MouseModeEnum.Hand;
		private HideMarginsFlags hideMarginsFlags = HideMarginsFlags.All;
		private ShowRulersFlags showRulersFlags = ShowRulersFlags.All;
		private bool allowZoom = true;
		private bool allowScroll = true;
		private Color backColor = DefaultBackColor;
		private Size pageSizeValue = DefaultPageSize;
		private Size pageGapValue = DefaultPageGap;
		private Size sidesPaddingValue = DefaultSidesPaddingSize;
		private bool isAutoScrollEnabled = true;
		private string exportFile = string.Empty;
		private CompatibilityOptions compatibilityOptions = new CompatibilityOptions();
		private bool isFirstLoad = true;
		#endregion

		#region custom contextmenu
		/// <summary>
		/// Holds every menu item built by InitializeContextMenu. OnContextMenuOpening and
		/// ApplyImageSet index it by fixed keys, so each of those keys must be present.
		/// </summary>
		private Dictionary<ContextMenuItem, ToolStripItem> contextMenuItems; // <Tag, MenuItem>

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Forms.ContextMenuStrip"/> associated with this control.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			// At design time, returns null when the assigned strip is the pane's own built-in
			// menu, so only a strip assigned from outside is reported.
			get
			{
				if (IsDesignMode && base.ContextMenuStrip == contextMenu)
					return null;
				return base.ContextMenuStrip;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}

		/// <summary>
		/// Replaces the images of the five items that carry icons with those of the given image
		/// set. Each new image is also added to images so that Dispose releases it; the earlier
		/// images stay in that list. contextMenuItems must already be filled by
		/// InitializeContextMenu.
		/// </summary>
		internal void ApplyImageSet(ImageSetEnum imageSet)
		{
			ToolStripItem item = contextMenuItems[ContextMenuItem.SelectTool];
			images.Add(item.Image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.SelectTextTool));
			item = contextMenuItems[ContextMenuItem.HandTool];
			images.Add(item.Image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.HandTool));
			item = contextMenuItems[ContextMenuItem.ZoomTool];
			images.Add(item.Image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.ZoomInTool));
			item = contextMenuItems[ContextMenuItem.Print];
			images.Add(item.Image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.Print));
			item = contextMenuItems[ContextMenuItem.Find];
			images.Add(item.Image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.Find));
		}


		/// <summary>
		/// Builds the full set of menu items once, using the Flat image set. Copy, SelectAll,
		/// DeselectAll, ZoomIn and ZoomOut get no image. Each click handler is a lambda that calls
		/// back into this pane. The strip itself starts empty and is filled only when it opens.
		/// </summary>
		private void InitializeContextMenu()
		{
			contextMenuItems = new Dictionary<ContextMenuItem, ToolStripItem>();
			ToolStripItem @item;

			ImageSetEnum imageSet = ImageSetEnum.Flat;
			Image image;

			// SelectTool
			image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.SelectTextTool);
			// Kept in images so the bitmap is disposed together with the pane.
			images.Add(image);
			@item = new ToolStripMenuItem(pt.ContextMenu.SelectTool, image, (object o, EventArgs ea) => { MouseMode = MouseModeEnum.Select; });
			@item.Tag = ContextMenuTags.SelectTool;
			contextMenuItems.Add(ContextMenuItem.SelectTool, @item);

			// HandTool
			images.Add(image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.HandTool));
			@item = new ToolStripMenuItem(pt.ContextMenu.HandTool, image, (object o, EventArgs ea) => { MouseMode = MouseModeEnum.Hand; });
			@item.Tag = ContextMenuTags.HandTool;
			contextMenuItems.Add(ContextMenuItem.HandTool, @item);

			// ZoomTool
			images.Add(image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.ZoomInTool));
			@item = new ToolStripMenuItem(pt.ContextMenu.ZoomTool, image, (object o, EventArgs ea) => { MouseMode = MouseModeEnum.Zoom; });
			@item.Tag = ContextMenuTags.ZoomTool;
			contextMenuItems.Add(ContextMenuItem.ZoomTool, @item);

			// Copy
			@item = new ToolStripMenuItem(pt.ContextMenu.Copy, null, (object o, EventArgs ea) => { CopySelectionToClipboard(); });
			@item.Tag = ContextMenuTags.Copy;
			contextMenuItems.Add(ContextMenuItem.Copy, @item);

			// SelectAll
			@item = new ToolStripMenuItem(pt.ContextMenu.SelectAll, null, (object o, EventArgs ea) => { SelectAll(); });
			@item.Tag = ContextMenuTags.SelectAll;
			contextMenuItems.Add(ContextMenuItem.SelectAll, @item);

			// DeselectAll
			@item = new ToolStripMenuItem(pt.ContextMenu.DeselectAll, null, (object o, EventArgs ea) => { SelectionClear(); });
			@item.Tag = ContextMenuTags.DeselectAll;
			contextMenuItems.Add(ContextMenuItem.DeselectAll, @item);

			// Print
			images.Add(image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.Print));
			@item = new ToolStripMenuItem(pt.ContextMenu.Print, image, (object o, EventArgs ea) => { Print(); });
			@item.Tag = ContextMenuTags.Print;
			contextMenuItems.Add(ContextMenuItem.Print, @item);

			// Find
			images.Add(image = FenleVelAction.GetImage(imageSet, FenleVelActionEnum.Find));
			@item = new ToolStripMenuItem(pt.ContextMenu.Find, image, (object o, EventArgs ea) => { ShowTextSearch(); });
			@item.Tag = ContextMenuTags.Find;
			contextMenuItems.Add(ContextMenuItem.Find, @item);

			// ZoomIn
			@item = new ToolStripMenuItem(pt.ContextMenu.ZoomIn, null, (object o, EventArgs ea) => { ZoomByStep(true); });
			@item.Tag = ContextMenuTags.ZoomIn;
			contextMenuItems.Add(ContextMenuItem.ZoomIn, @item);

			// ZoomOut
			@item = new ToolStripMenuItem(pt.ContextMenu.ZoomOut, null, (object o, EventArgs ea) => { ZoomByStep(false); });
			@item.Tag = ContextMenuTags.ZoomOut;
			contextMenuItems.Add(ContextMenuItem.ZoomOut, @item);

			contextMenu = new ContextMenuStrip();
			// Goes through the overridden ContextMenuStrip property; its getter hides this
			// built-in strip only in design mode.
			ContextMenuStrip = contextMenu;			
			// OnContextMenuOpening fills the strip right before it is shown, so the items always
			// reflect the current state.
			contextMenu.Opening += new CancelEventHandler(OnContextMenuOpening);
		}

		// find
		private void ShowTextSearch()
		{
			// Does nothing without an integrator. With the toolbar style it shows the search
			// toolbar; otherwise it shows the search panel, if there is one, and focuses its text
			// box.
			var integrator = ToolsIntegrator;
			if (integrator == null) return;

			if (integrator.TextSearchUIStyle == TextSearchUIStyle.ToolBar)
				integrator.ShowSearchToolBar();
			else
			{
				var searchPanel = integrator.PreviewTextSearchPanel;
				if (searchPanel != null)
				{
					searchPanel.DesiredVisible = true;
					searchPanel.SearchTextBox.Focus();
				}
			}
		}

		// ZoomIn/ZoomOut
		private void ZoomByStep(bool zoomIn)
		{
			// Takes the strip's screen position, converts it to client coordinates and passes it
			// to ZoomToRectangle as a zero-size rectangle. For example, a menu at screen (500,300)
			// over a pane whose client origin is at screen (200,100) gives a rectangle at
			// (300,200).
			Point location = new Point(contextMenu.Left, contextMenu.Top);
			Rectangle rect = new Rectangle(PointToClient(location), System.Drawing.Size.Empty);

			ZoomToRectangle(rect, zoomIn);
		}
		
		/// <summary>
		/// Rebuilds the strip's contents each time it opens and cancels the opening when no item
		/// was added.
		/// </summary>
		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			// fill context menu items

			contextMenu.Items.Clear();

			// While a mouse operation is in progress, returns here with the strip left empty.
			if (mouseOperation != MouseOpEnum.None)
				return;

			// Clears the Enabled and Checked state of every item first, so nothing carries over
			// from the previous opening.
			foreach (ToolStripItem item in contextMenuItems.Values)
			{
				item.Enabled = true;
				if (item is ToolStripMenuItem)
					((ToolStripMenuItem)item).Checked = false;
			}

			// Checks only the item for the current mouse mode; with None, all three tool items
			// stay unchecked.
			switch (MouseMode)
			{
				case MouseModeEnum.Hand:
					((ToolStripMenuItem)contextMenuItems[ContextMenuItem.HandTool]).Checked = true;
					break;
				case MouseModeEnum.Select:
					((ToolStripMenuItem)contextMenuItems[ContextMenuItem.SelectTool]).Checked = true;
					break;
				case MouseModeEnum.Zoom:
					((ToolStripMenuItem)contextMenuItems[ContextMenuItem.ZoomTool]).Checked = true;
					break;
				case MouseModeEnum.None:
				default:
					break;
			}

			// Copy and DeselectAll need a selection, SelectAll and Print need a document, and Find
			// needs an integrator that has a search panel.
			contextMenuItems[ContextMenuItem.Copy].Enabled = HasSelection;
			contextMenuItems[ContextMenuItem.SelectAll].Enabled = (Document != null);
			contextMenuItems[ContextMenuItem.DeselectAll].Enabled = HasSelection;
			contextMenuItems[ContextMenuItem.Find].Enabled = ToolsIntegrator != null && ToolsIntegrator.PreviewTextSearchPanel != null;
			contextMenuItems[ContextMenuItem.Print].Enabled = (Document != null);
			// Zoom in stays enabled only below MaxZoomFactor and zoom out only above
			// MinZoomFactor, so at either limit one of them is disabled.
			contextMenuItems[ContextMenuItem.ZoomIn].Enabled = ZoomFactor < MaxZoomFactor;
			contextMenuItems[ContextMenuItem.ZoomOut].Enabled = ZoomFactor > MinZoomFactor;

			FenleVelActionFlags visibleActions;
			// Without an integrator, every action may appear.
			if (ToolsIntegrator != null)
				visibleActions = ToolsIntegrator.AvailablePreviewActions;
			else
				visibleActions = FenleVelActionFlags.All;

			// Only the Initial style adds items; all other styles leave the strip empty, so the
			// opening is cancelled.
			switch (contextMenuStyle)
			{
				case ContextMenuStyle.Initial:
					#region Restructure context menu
					if ((visibleActions & FenleVelActionFlags.HandTool) != 0)
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.HandTool]);
					if ((visibleActions & FenleVelActionFlags.SelectTextTool) != 0)
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.SelectTool]);
					if ((visibleActions & FenleVelActionFlags.ZoomInTool) != 0)
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.ZoomTool]);

					// Adds a separator after the tool group only if at least one tool item was
					// added.
					if (contextMenu.Items.Count > 0)
						contextMenu.Items.Add(new ToolStripSeparator());

					// Copy, SelectAll and DeselectAll appear together only when the select-text
					// tool is available, and they are followed by their own separator.
					if ((visibleActions & FenleVelActionFlags.SelectTextTool) != 0)
					{
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.Copy]);
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.SelectAll]);
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.DeselectAll]);
						contextMenu.Items.Add(new ToolStripSeparator());
					}

					// Item count before the zoom items, used to add a trailing separator only when
					// a zoom item was added. For example, with HandTool, ZoomIn and Print
					// available, the menu becomes Hand, separator, ZoomIn, separator, Print.
					int cMenuItemsAfter1stSeparator = contextMenu.Items.Count;
					if ((visibleActions & FenleVelActionFlags.ZoomIn) != 0)
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.ZoomIn]);
					if ((visibleActions & FenleVelActionFlags.ZoomOut) != 0)
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.ZoomOut]);

					if (contextMenu.Items.Count > cMenuItemsAfter1stSeparator)
						contextMenu.Items.Add(new ToolStripSeparator());

					if ((visibleActions & FenleVelActionFlags.Find) != 0)
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.Find]);

					if ((visibleActions & FenleVelActionFlags.Print) != 0)
						contextMenu.Items.Add(contextMenuItems[ContextMenuItem.Print]);
					#endregion
					break;

				case ContextMenuStyle.Closing:
				case ContextMenuStyle.Printing:
				case ContextMenuStyle.Hiding:
				case ContextMenuStyle.Exporting:
				case ContextMenuStyle.Clearing:
				default:
					break;
			}

			// Cancelling when the strip is empty keeps an empty menu from being shown.
			e.Cancel = contextMenu.Items.Count == 0;
		}



		#endregion

		/// <summary>
		/// Starts as the shared null handler, so calls on it such as the one in Dispose need no
		/// null check.
		/// </summary>
		private PreviewHandlerBase inputHandler = NullPreviewHandler.Instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="FenleVelPane"/> class.
		/// </summary>
		public FenleVelPane()
		{
			// Verifies the license before any initialization runs.
			PreviewLicenseProvider.VerifyLicense(typeof(FenleVelPane));
			InitializeControl();
		}

		/// <summary>
		/// Compares two byte arrays for equal length and equal contents. It checks eight bytes per
		/// iteration, then the remaining tail one byte at a time. For example, with length 19 the
		/// first loop covers indexes 0 to 15 and the second covers 16 to 18.
		/// </summary>
		private static bool ArrayEquals8(byte[] first, byte[] second)
		{
			if (first.Length != second.Length)
				return false;
			int i = 0;
			for (; i + 8 <= first.Length; i += 8)
			{
				if (first[i] != second[i] || first[i + 1] != second[i + 1] ||
					first[i + 2] != second[i + 2] || first[i + 3] != second[i + 3] ||
					first[i + 4] != second[i + 4] || first[i + 5] != second[i + 5] ||
					first[i + 6] != second[i + 6] || first[i + 7] != second[i + 7])
					return false;
			}
			for (; i < first.Length; i++)
			{
				if (first[i] != second[i])
					return false;
			}
			return true;
		}

		private void InitializeControl()
		{
			// Raises the same layout-suspend counter that BeginInit uses for the whole setup;
			// UpdateLayoutDefault runs while it is still raised.
			layoutSuspendCount++;
			CreateComponents();
			InitializeHistory();
			UpdateLayoutDefault();
			layoutSuspendCount--;
		}


		// hold bitmap instances and dispose them when Preview is dispose
		private List<Image> images = new List<Image>();


		/// <summary>
		/// Releases owned resources only when disposing is true. Fields that are set to null after
		/// disposal are skipped when Dispose is called again.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				inputHandler.Dispose();

				if (components != null)
				{
					components.Dispose();
					components = null;
				}

				baseFont.Dispose();
				if (pageBorderPen != null)
				{
					pageBorderPen.Dispose();
					pageBorderPen = null;
				}
				if (pageShadowPen != null)
				{
					pageShadowPen.Dispose();
					pageShadowPen = null;
				}
				if (printableAreaPen != null)
				{
					printableAreaPen.Dispose();
					printableAreaPen = null;
				}

				if (refreshTimer != null)
				{
					refreshTimer.Dispose();
					refreshTimer = null;
				}

				// Disposes every image collected for the context menu, including those added later
				// by ApplyImageSet.
				foreach (var item in images)
					item.Dispose();
				images.Clear();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Creates wholly new <see cref="C1.FenleVel.C1MultiDocument"/> instance.
		/// </summary>
		/// <returns>The instance of <see cref="C1.FenleVel.C1MultiDocument"/> object.</returns>
		internal static C1.FenleVel.C1MultiDocument CreateMultiDocument()
		{
			return new C1.FenleVel.C1MultiDocument();
		}

		/// <summary>
		/// Creates wholly new <see cref="C1.FenleVel.C1PrintDocument"/> instance.
		/// </summary>
		/// <returns>The instance of <see cref="C1.FenleVel.C1PrintDocument"/> object.</returns>
		internal static C1.FenleVel.C1PrintDocument CreatePrintDocument()
		{
			return new C1.FenleVel.C1PrintDocument(false, false);
		}

		/// <summary>
		/// Creates wholly new <see cref="C1.FenleVel.C1PrintDocument"/> instance.
		/// </summary>
		/// <param name="fileName">Fully qualified name of the file with document.</param>
		/// <returns>The instance of <see cref="C1.FenleVel.C1PrintDocument"/> object.</returns>
		internal static C1.FenleVel.C1PrintDocument LoadPrintDocument(string fileName)
		{
			try
			{
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					return ReadPrintDocument(fs);
				}
			}
			catch
			{
			}
			return CreatePrintDocument();
		}

		/// <summary>
		/// Creates wholly new <see cref="C1.FenleVel.C1PrintDocument"/> instance.
		/// </summary>
		/// <param name="stream">A stream with document in C1PP format.</param>
		/// <returns>The instance of <see cref="C1.FenleVel.C1PrintDocument"/> object.</returns>
		internal static C1.FenleVel.C1PrintDocument ReadPrintDocument(Stream stream)
		{
			// Reads only the root element name to choose a document type, then returns a new
			// instance of that type made with its parameterless constructor; this method does not
			// load the stream's content into it. Any failure returns an empty document.
			try
			{
				// preserve stream position:
				long position = stream.Position;

				// No XML resolver is set and entity expansion is capped at 1024 characters.
				// Whitespace, comments and processing instructions are skipped, and character
				// checking is turned off.
				var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, MaxCharactersFromEntities = 1024, XmlResolver = null, IgnoreWhitespace = true, IgnoreComments = true, IgnoreProcessingInstructions = true, CheckCharacters = false };

				try
				{
					// read document type:
					var reader = XmlReader.Create(stream, settings);
					string typeName = null;

					try
					{
						reader.MoveToContent();
						if (reader.NodeType != XmlNodeType.Element)
							return CreatePrintDocument();
						typeName = Utils.DecodeTypeName(reader.Name);
					}
					catch
					{
						return CreatePrintDocument();
					}
					finally
					{
						reader = null;
						// Runs on every path, including the early returns, and rewinds the stream.
						// If the stream cannot seek, the exception reaches the outer catch and an
						// empty document is returned.
						stream.Seek(position, SeekOrigin.Begin);
					}

					// create code behind object:
					Type type = Utils.FindType(typeName);
					// Falls back to the base document when the name resolves to no type, to the
					// base type itself, to the design-time sample type, or to a type not derived
					// from C1PrintDocument.
					if (type == null ||
						type == typeof(C1.FenleVel.C1PrintDocument) ||
						type == typeof(C1.Win.FenleVel.Design.SampleC1PrintDocument) ||
						!typeof(C1.FenleVel.C1PrintDocument).IsAssignableFrom(type))
						return CreatePrintDocument();

					// An empty type array matches only a public parameterless constructor. If the
					// constructor throws, the catch blocks turn that into the fallback document.
					ConstructorInfo ctor = type.GetConstructor(new Type[0]);
					if (ctor == null)
						return CreatePrintDocument();

					return (C1.FenleVel.C1PrintDocument)ctor.Invoke(null);
				}
				catch
				{
				}
			}
			catch
			{
			}
			return CreatePrintDocument();
		}

		#region ** Initialization
		/// <summary>
		/// Counts nested layout suspensions from InitializeControl and from BeginInit/EndInit.
		/// </summary>
		private int layoutSuspendCount;
		private bool isInitializing;

		internal bool IsInitializing { get { return isInitializing; } }

		/// <summary>
		/// Begins the initialization of a <see cref="FenleVelPane"/>. This method is called at run time.
		/// </summary>
		public void BeginInit()
		{
			// Sets the initializing flag and raises both counters; EndInit undoes each of these.
			isInitializing = true;
			layoutSuspendCount++;
			initDepth++;
		}

		/// <summary>
		/// Ends the initialization of a <see cref="FenleVelPane"/>.  This method is called at run time.
		/// </summary>
		public void EndInit()
		{
			// Clears the flag and runs UpdateLayoutDefault before lowering the counters. It then
			// records a DocumentOpen entry if a document is already set, and finally attaches the
			// integrator's tools and refreshes its state.
			isInitializing = false;
			toolTip.RebuildToolTipCache();
			UpdateLayoutDefault();
			layoutSuspendCount--;
			initDepth--;
			if (this.Document != null)
				RecordDocumentOpen(HistorySavedActionsEnum.DocumentOpen);
			FenleVelToolsIntegrator integrator = this.ToolsIntegrator;
			if (integrator != null)
			{
				integrator.AttachTools(this);
				integrator.StateUpdate();
				if (integrator.PreviewProgressBar != null)
					integrator.PreviewProgressBar.Visible = DesignMode;
			}
		}

		/// <summary>
		/// Initializes the object.
		/// </summary>
		private void InitializeHistory()
		{
			// Creates the history, page, selection, tooltip, scroll bar, ruler, font, timer,
			// printing, file action, cursor, key map and context menu state. The order matters:
			// ResetZoomSteps must run before view setup, and the context menu comes last.
			this.historyOptions = new HistoryOptions(this);

			#region V
			historyOptions.PropertyChanged += OnHistoryOptionsChanged;
			InitializePages();
			#endregion

			viewHistory = new ViewHistoryItemCollection(this);
			visitedDocuments = new VisitedDocumentCollection(this);
			pageController = new PreviewSelection(this);

			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			// Scrolling is done with the pane's own scroll bars rather than the panel's built-in
			// auto-scroll.
			AutoScroll = false;

			toolTip = new PreviewToolTip(this);
			toolTip.ToolTipRequestListeners += SetToolTips;

			// User controls
			horizontalScrollBar.Parent = this;
			verticalScrollBar.Parent = this;
			horizontalScrollBar.TabStop = false;
			verticalScrollBar.TabStop = false;

			// Make cursors to be default arrow
			// EXTREMLY important if scroll bars are located within PreviewControl,
			// they will use it to redrow their parts
			horizontalScrollBar.Cursor = Cursors.Default;
			verticalScrollBar.Cursor = Cursors.Default;
						
			this.horizontalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnHorizontalScroll);
			this.verticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnVerticalScroll);

			// Rulers
			horizontalRuler.Size = rulerSize; // must be defined
			// rulerSize is still empty here; UpdateRulerSize below gives the rulers their real
			// thickness.
			horizontalRuler.Dock = DockStyle.Top;
			base.Controls.Add(horizontalRuler);
			leftRulerPanel.Size = rulerSize;
			leftRulerPanel.Dock = DockStyle.Left;
			base.Controls.Add(leftRulerPanel);

			// Misc - Survey constants
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			// SystemFonts.MenuFont returns a new Font, so it is disposed after its family name has
			// been copied.
			using (Font DefaultFont = SystemFonts.MenuFont)
				baseFont = new Font(DefaultFont.FontFamily.Name, 7f, FontStyle.Regular);
			UpdateDrawingPens();

			UpdateRulerSize();


			isLegacyOs = Environment.OSVersion.Version.Major < 6;

			// Misc - timer
			this.scrollTimer.Interval = 100;
			this.scrollTimer.Enabled = false;
			this.scrollTimer.Tick += OnDragTick;

			// Misc - Preview state
			// Must be done before view initialization
			ResetZoomSteps();

			// Misc - printing
			printOptions.PropertyChanged += OnLayoutPropertyChanged;
			// Passing null starts printing from the default printer settings held by
			// SetPrinterSettings.
			SetPrinterSettings(null);

			// Misc - FILE actions
			fileActions = new FenleVelFileActions(Document, ExportOptions);
			// Long operations reported by the file actions are passed on through
			// HandleLongOperation.
			fileActions.LongOperation += HandleLongOperation;

			UpdateCursor();

			UpdateKeyMapStack();

			InitializeContextMenu();
		}
		#endregion
		#region External controls

		/// <summary>
		/// Gets the <see cref="FenleVelToolsIntegrator"/> object.
		/// </summary>
		/// <remarks>
		/// <para>
		/// <see cref="FenleVelToolsIntegrator"/> object can be used to
		/// get access to the tools within the preview pane.
		/// </para>
		/// <para>
		/// The object exists only if <see cref="IntegrateExternalTools"/> is set to true.
		/// </para>
		/// </remarks>
		/// <seealso cref="IntegrateExternalTools"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public FenleVelToolsIntegrator ToolsIntegrator { get { return integratedTools; } }

		/// <summary>
		/// Gets or sets a value indicating whether external tools should be integrated with the preview pane.
		/// </summary>
		/// <remarks>
		/// <para>
		/// If this property is set to true then external tools
		/// are integrated within the preview pane itself.
		/// External tools are SearchParamsPanel, StatusPanel and PreviewProgressBar.
		/// All user interface input for the integrated tools
		/// should be disabled to provide proper maintenance of
		/// the tools by the preview pane.
		/// </para>
		/// <para>To get an access to the integrated tools use <see cref="ToolsIntegrator"/> property.</para>
		/// </remarks>
		/// 
		/// <seealso cref="ToolsIntegrator"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[DefaultValue(false)]
		public bool IntegrateExternalTools
		{
			get
			{
				return integratedTools != null;
			}
			set
			{
				// Acts only when the requested state differs from the current one, so setting the
				// same value again does nothing. Enabling creates and attaches a new integrator;
				// disabling detaches it, clears its PreviewPane and drops the reference.
				if (value != (integratedTools != null))
				{
					if (value)
					{
						integratedTools = new FenleVelToolsIntegrator();
						integratedTools.AttachTools(this);
					}
					else
					{
						integratedTools.DetachTools();
						integratedTools.PreviewPane = null;
						integratedTools = null;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Exposes the protected DesignMode flag to the rest of the assembly.
		/// </summary>
		internal bool IsDesignMode { get { return DesignMode; } }


		#region Rulers
		/// <summary>
		/// Each ruler is 22 pixels thick when its ShowRulers flag is set and 0 otherwise. Both
		/// rulers get the same Size, but the top-docked one uses the height and the left-docked one
		/// uses the width. For example, showing only the horizontal ruler gives Size(0,22).
		/// </summary>
		private void UpdateRulerSize()
		{
			// calculate whether rulers are visible and size
			int hRulerWidth = 0;
			int vRulerWidth = 0;

			if ((ShowRulers & ShowRulersFlags.Horizontal) != 0)
				hRulerWidth = 22;

			if ((ShowRulers & ShowRulersFlags.Vertical) != 0)
				vRulerWidth = 22;

			// set ruler sizes
			rulerSize = new Size(vRulerWidth, hRulerWidth);

			horizontalRuler.Size = rulerSize;
			leftRulerPanel.Size = rulerSize;
		}

		#endregion


		#region ** Rendering
		/// <summary>
		/// Created by UpdateDrawingPens and disposed, then set to null, in Dispose.
		/// </summary>
		private Pen pageBorderPen, pageShadowPen, printableAreaPen;
		#endregion

		#region ** Object Model

		/// <summary>
		/// Resets the offset and then centers the pages in unzoomed units. Horizontally, it centers
		/// when the zoomed page is narrower than the view. For example, with a view 800 wide, zoom
		/// 0.5 and a page 1000 wide: 500 &lt; 800, so X = (1600-1000)/2 = 300.
		/// </summary>
		private void UpdatePagePosition()
		{
			// center horizontally
			pageOffset = Point.Empty;
			Rectangle rcView = PreviewRectangle;
			if (pageSize.Width * ZoomFactor < rcView.Width)
				pageOffset.X = (int)Math.Round(((double)rcView.Width / ZoomFactor - pageSize.Width) / 2);

			// center vertically if all pages fit in the view
			if (!Continuous)
			{
				int W, H;
				GetPagesExtent(out W, out H);
				double dy = (double)rcView.Height / ZoomFactor - H - SidesPadding.Height * 2;
				if (dy > 0)
					pageOffset.Y = (int)Math.Round(dy / 2);
			}
		}

		/// <summary>
		/// In continuous mode every valid page index counts as visible. Otherwise only pages whose
		/// cells lie in the shown row range count; null cells are skipped. When no start row is
		/// found the count is 0, so the answer is false.
		/// </summary>
		private bool IsPageVisible2(int pageIndex)
		{
			if (Continuous)
			{
				return pageIndex >= 0 && pageIndex < Pages.Count;
			}
			else
			{
				int startRow, count;
				FindStartPageRange(out startRow, out count);
				for (int i = startRow; i < startRow + count; i++)
				{
					for (int j = 0; j < pageCells.GetLength(1); j++)
					{
						PageCell cell = pageCells[i, j];
						if (cell != null && cell.PageIndex == pageIndex)
							return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// In continuous mode every grid row is in range; otherwise the range starts at the row
		/// that holds the start page.
		/// </summary>
		void GetVisiblePageRange(out int startRow, out int count)
		{
			if (Continuous)
			{
				startRow = 0;
				count = pageCells.GetLength(0);
			}
			else
			{
				FindStartPageRange(out startRow, out count);
			}
		}

		/// <summary>
		/// Scans the grid row by row for the first cell whose PageIndex equals StartPageIdx. The
		/// count is capped at Rows and at the rows left in the grid. For example, with 5 grid rows,
		/// the start page in row 3 and Rows = 4, count = min(4, 2) = 2. If no cell matches, the
		/// result is -1 and 0.
		/// </summary>
		void FindStartPageRange(out int startRow, out int count)
		{
			startRow = -1;
			count = pageCells.GetLength(0);
			int columns = pageCells.GetLength(1);
			for (int i = 0; i < count && startRow == -1; i++)
			{
				for (int j = 0; j < columns && startRow == -1; j++)
				{
					PageCell cell = pageCells[i, j];
					if (cell != null && cell.PageIndex == StartPageIdx)
						startRow = i;
				}
			}
			if (startRow != -1)
				count = Math.Min(Rows, pageCells.GetLength(0) - startRow);
			else
				count = 0;
		}

		#endregion

	}
}
