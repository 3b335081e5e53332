/*
 * Builds and lays out the element tree of a ribbon. A header dock holds the application menu or
 * backstage button, a title row (window buttons, form icon, top toolbar, header QAT, tab strip)
 * and a tab bar (scrollable tabs, config toolbar, app menu area); below it sit separate normal and
 * simplified content panels, a bottom panel for the bottom QAT and bottom toolbar, and a hidden
 * overflow gallery. The QAT moves between the header and the bottom panel, and when it is too
 * wide, Layout moves its trailing items into a popup, recording this in qatOverflowed and
 * relayoutPending so Layout runs once more. Collapsing the tabs and switching view mode show or
 * hide the content panels and shrink the ribbon height by the hidden panel's height. Nested panel
 * types draw the header image, size the active tab page, and give the bottom panel its border.
 */
#nullable disable
using C1.Framework;
using C1.Util.Win;
using C1.Win.Accessibility;
using C1.Win.Drawing;
using C1.Win.Ribbon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Its own children are stacked in the order added: headerDock, normalContentPanel,
/// simplifiedContentPanel, bottomPanel and overflowPanel.
/// </summary>
internal class RibbonHost : ColumnPanel
{
	private C1Ribbon ribbon;

	/// <summary>
	/// The same object as ribbon, held under this type so DPI conversions can cast it to
	/// ISupportDpi.
	/// </summary>
	private IRibbonControl ribbonControl;

	private DockPanel headerDock;

	private RibbonImagePanel headerImagePanel;

	private AppMenuButton appMenuButton;

	private AppButtonDropDown backstageButton;

	private DockPanel titleDock;

	private DockPanel topQatDock;

	private TabStripElement tabStrip;

	private DockPanel tabBarDock;

	private TabAreaScrollPanel tabScrollPanel;

	/// <summary>
	/// Child 0 is never scanned as a container; children from index 1 on are cast to
	/// RibbonTabContainer, each holding the tabs of one contextual group, while the regular tabs
	/// are read from its TabStripPanel.
	/// </summary>
	private RibbonHostAdapter hostAdapter;

	private ConfigToolbarElement configToolBar;

	private RowPanel topToolBarRow;

	private TopToolbar topToolBar;

	private BottomToolbarElement bottomToolBar;

	private WindowButtonsElement2 titleBar;

	private WindowButtonsElement toolBarHost;

	private ColumnPanel normalContentPanel;

	private ColumnPanel simplifiedContentPanel;

	private ColumnPanel normalTabPages;

	private ColumnPanel simplifiedTabPages;

	private RibbonTabPanel tabPanel;

	private RibbonBottomPanel bottomPanel;

	private GalleryBase overflowPanel;

	private DockPanel bottomQatDock;

	private XRibbonQat qat;

	private RowPanel qatButtonsRow;

	private RowPanel qatRow;

	private RowPanel qatLeadingSpacer;

	private RowPanel qatTrailingSpacer;

	/// <summary>
	/// Sits in exactly one place at a time: qatButtonsRow in the header, bottomQatDock, or the
	/// popup's RightPane while the QAT is overflowed; each switching method clears the old
	/// container before adding it elsewhere.
	/// </summary>
	private DropDownMenuBase qatButtons;

	private MoreControlsItem qatPopup;

	private RowPanel formIconArea;

	private ImageElement formIcon;

	private RowPanel appMenuArea;

	private RowPanel simplifiedAppMenuArea;

	private XStyleSet styleSet;

	private FormWindowState windowState;

	private FormBorderStyle borderStyle;

	/// <summary>
	/// True while trailing QAT items sit in qatPopup's pane; set only by MoveQatItemsToPopup and
	/// cleared only by RestoreQatFromPopup.
	/// </summary>
	private bool qatOverflowed;

	/// <summary>
	/// Set when items move to the popup so the next Layout that reports a change lays out again
	/// from the top instead of once more through the base.
	/// </summary>
	private bool relayoutPending;

	private bool appMenuSimplified;

	/// <summary>
	/// True while both content panels are hidden by ToggleTabCollapse; tabs stay in the strip but
	/// none is checked.
	/// </summary>
	private bool tabsCollapsed;

	private bool qatVisible = true;

	private bool autoLayout = true;

	/// <summary>
	/// Order matters: elements are docked before AlignToolBar reads their parent, and tabPanel is
	/// built after QAT placement but before UpdateMinimizeVisibility, which sets its visibility.
	/// </summary>
	internal RibbonHost(C1Ribbon ribbon)
	{
		this.ribbon = ribbon;
		this.ribbonControl = ribbon;
		this.headerDock = new DockPanel();
		this.tabStrip = new TabStripElement(ribbon);
		this.headerImagePanel = new RibbonImagePanel(this.tabStrip);
		// The app menu button starts inside headerImagePanel; SwitchAppMenuArea later moves it to
		// appMenuArea or simplifiedAppMenuArea.
		this.appMenuButton = (AppMenuButton)ribbon.ApplicationMenu.XRibbonElement;
		((ArrayList)this.headerImagePanel.Children).Add(this.appMenuButton);
		this.headerDock.AddChild(this.headerImagePanel, DockStyle.Left);
		this.titleDock = new DockPanel();
		this.titleBar = new WindowButtonsElement2(ribbon);
		this.titleDock.AddChild(this.titleBar, DockStyle.Right);
		this.formIconArea = new RowPanel();
		this.titleDock.AddChild(this.formIconArea, DockStyle.Left);
		// Stays hidden until UpdateFormIconVisibility finds an image.
		this.formIconArea.Visible = false;
		this.formIcon = new ImageElement();
		((ArrayList)this.formIconArea.Children).Add(this.formIcon);
		this.simplifiedAppMenuArea = new RowPanel();
		this.titleDock.AddChild(this.simplifiedAppMenuArea, DockStyle.Left);
		this.simplifiedAppMenuArea.Visible = false;
		this.topToolBarRow = new RowPanel();
		this.titleDock.AddChild(this.topToolBarRow, DockStyle.Right);
		this.topToolBar = (TopToolbar)ribbon.TopToolBar.XRibbonElement;
		((ArrayList)this.topToolBarRow.Children).Add(this.topToolBar);
		this.topQatDock = new DockPanel();
		this.titleDock.AddChild(this.topQatDock, DockStyle.Left);
		this.titleDock.AddChild(this.tabStrip, DockStyle.Fill);
		this.headerDock.AddChild(this.titleDock, DockStyle.Top);
		this.tabBarDock = new DockPanel();
		this.toolBarHost = new WindowButtonsElement(ribbon);
		this.tabBarDock.AddChild(this.toolBarHost, DockStyle.Right);
		this.configToolBar = (ConfigToolbarElement)ribbon.ConfigToolBar.XRibbonElement;
		this.tabBarDock.AddChild(this.configToolBar, DockStyle.Right);
		this.appMenuArea = new RowPanel();
		this.tabBarDock.AddChild(this.appMenuArea, DockStyle.Left);
		this.appMenuArea.Visible = false;
		this.hostAdapter = ribbon.HostAdapter;
		this.tabScrollPanel = new TabAreaScrollPanel(this.hostAdapter, ribbon);
		this.tabBarDock.AddChild(this.tabScrollPanel, DockStyle.Fill);
		this.headerDock.AddChild(this.tabBarDock, DockStyle.Fill);
		((ArrayList)this.Children).Add(this.headerDock);
		this.normalContentPanel = new RibbonContentPanel(this);
		this.normalTabPages = new RibbonTabPagesPanel(this.OwnerRibbon);
		((ArrayList)this.normalContentPanel.Children).Add(this.normalTabPages);
		((ArrayList)this.Children).Add(this.normalContentPanel);
		this.simplifiedContentPanel = new RibbonContentPanel(this);
		this.simplifiedTabPages = new RibbonTabPagesPanel(this.OwnerRibbon);
		((ArrayList)this.simplifiedContentPanel.Children).Add(this.simplifiedTabPages);
		this.simplifiedContentPanel.Visible = false;
		((ArrayList)this.Children).Add(this.simplifiedContentPanel);
		this.bottomPanel = new RibbonBottomPanel(this.ribbon);
		this.bottomQatDock = new DockPanel();
		this.bottomPanel.AddChild(this.bottomQatDock, DockStyle.Left);
		this.bottomToolBar = (BottomToolbarElement)ribbon.BottomToolBar.XRibbonElement;
		this.bottomPanel.AddChild(this.bottomToolBar, DockStyle.Right);
		// Must follow the AddChild above, because AlignToolBar only re-docks an element whose
		// parent is already a DockPanel.
		this.AlignToolBar(this.bottomToolBar, ribbon.BottomToolBar.HorizontalAlignment);
		// An empty Fill row takes the space left between the bottom QAT dock and the bottom
		// toolbar.
		this.bottomPanel.AddChild(new RowPanel(), DockStyle.Fill);
		((ArrayList)this.Children).Add(this.bottomPanel);
		this.overflowPanel = new GalleryBase(this.ribbon);
		((ArrayList)this.Children).Add(this.overflowPanel);
		this.overflowPanel.Visible = false;
		this.qat = (XRibbonQat)ribbon.Qat.XRibbonElement;
		this.qatButtonsRow = new RowPanel();
		this.qatRow = new RowPanel();
		((ArrayList)this.qatRow.Children).Add(this.qat);
		this.qatLeadingSpacer = new RowPanel();
		this.qatTrailingSpacer = new RowPanel();
		this.qatButtons = new DropDownMenuBase(this.ribbon);
		this.qatPopup = new MoreControlsItem(this.ribbon);
		// With the QAT in the header, the bottom panel is shown only when the bottom toolbar has
		// content; with the QAT at the bottom, the header QAT dock is hidden and the bottom dock
		// is filled.
		if (!this.qat.ContentElement)
		{
			this.bottomPanel.Visible = this.bottomToolBar.ContentElement;
			this.AddQatToHeader();
		}
		else
		{
			this.topQatDock.Visible = false;
			this.AddBottomQatDock();
		}
		this.tabPanel = new RibbonTabPanel(this);
		C1BackstageView backstageView;
		backstageView = ribbon.BackstageView;
		if (backstageView != null)
		{
			this.ShowBackstage(backstageView);
		}
		this.UpdateMinimizeVisibility();
	}

	/// <summary>
	/// Items are returned from the popup to the QAT before the popup is disposed, then qatButtons,
	/// qatPopup and overflowPanel are disposed.
	/// </summary>
	internal void ReleaseChildren()
	{
		this.RestoreQatFromPopup();
		this.qatButtons.Dispose();
		this.qatPopup.Dispose();
		this.overflowPanel.Dispose();
	}

	/// <summary>
	/// Returns null until the constructor has built tabPanel, since the QAT placement steps run
	/// before it exists.
	/// </summary>
	internal RibbonTabPanel.TabArrowButton2 FooterState
	{
		get
		{
			RibbonTabPanel tabPanel;
			tabPanel = this.tabPanel;
			if (tabPanel == null)
			{
				return null;
			}
			return tabPanel.ArrowButton;
		}
	}

	internal C1Ribbon OwnerRibbon
	{
		get
		{
			return this.ribbon;
		}
	}

	internal bool IsRibbonBusy
	{
		get
		{
			return this.ribbon.HostManagesLayout;
		}
	}

	internal bool IsDesignMode
	{
		get
		{
			return ((IRibbonControl)this.ribbon).DesignMode;
		}
	}

	/// <summary>
	/// Built on first use. When the ribbon flags a pending refresh, styleSet.m_a() runs and the
	/// flag is cleared, so the call happens once per pending refresh rather than on every read.
	/// </summary>
	internal XStyleSet StyleSet
	{
		get
		{
			if (this.styleSet == null)
			{
				this.styleSet = new XStyleSet(this.ribbon);
			}
			if (this.ribbon.StyleRefreshPending)
			{
				this.styleSet.m_a();
				this.ribbon.StyleRefreshPending = false;
			}
			return this.styleSet;
		}
	}

	internal int FooterWidth
	{
		get
		{
			return this.tabPanel.Width;
		}
	}

	internal XRibbonDropDownBase AppMenuDropDown
	{
		get
		{
			return this.appMenuButton;
		}
	}

	internal AppButtonDropDown BackstageView
	{
		get
		{
			return this.backstageButton;
		}
	}

	internal bool IsBackstageOpen
	{
		get
		{
			return this.backstageButton != null && this.backstageButton.IsDroppedDown;
		}
	}

	internal void ShowBackstage(C1BackstageView backstageView)
	{
		if (backstageView != null)
		{
			this.backstageButton = backstageView.p_a;
			((ArrayList)this.headerImagePanel.Children).Add(this.backstageButton);
			this.appMenuButton.Visible = false;
		}
	}

	internal void HideBackstage()
	{
		if (this.backstageButton != null)
		{
			((ArrayList)this.headerImagePanel.Children).Remove(this.backstageButton);
			this.backstageButton = null;
			this.appMenuButton.Visible = true;
		}
	}

	internal GalleryBase OverflowPanel
	{
		get
		{
			return this.overflowPanel;
		}
	}

	internal XRibbonQat QatElement
	{
		get
		{
			return this.qat;
		}
	}

	internal RowPanel QatRow
	{
		get
		{
			return this.qatRow;
		}
	}

	internal bool IsQatVisible
	{
		get
		{
			return this.qatVisible;
		}
		set
		{
			// Items are restored from the popup first, so a hidden QAT never keeps items in the
			// popup; ApplyQatPlacement then adds or removes the QAT at its current location.
			if (this.qatVisible != value)
			{
				this.RestoreQatFromPopup();
				this.qatVisible = value;
				this.ApplyQatPlacement(true, false);
			}
		}
	}

	internal bool IsHeaderEnabled
	{
		get
		{
			// Reads only the header dock, though the setter changes the header and bottom QAT
			// docks together.
			return this.topQatDock.Enabled;
		}
		set
		{
			this.topQatDock.Enabled = value;
			this.bottomQatDock.Enabled = value;
		}
	}

	internal bool IsQatOverflowed
	{
		get
		{
			return this.qatOverflowed;
		}
	}

	internal DropDownMenuBase QatButtons
	{
		get
		{
			return this.qatButtons;
		}
	}

	internal bool IsQatButtonsVisible
	{
		get
		{
			return this.qatButtons.Visible;
		}
		set
		{
			// UpdateState runs only on a real change, so repeated assignments of the same value
			// cost nothing.
			if (this.qatButtons.Visible != value)
			{
				this.qatButtons.Visible = value;
				this.ribbon.UpdateState(false, true);
			}
		}
	}

	internal MoreControlsItem QatPopupElement
	{
		get
		{
			return this.qatPopup;
		}
	}

	internal bool IsQatInline
	{
		get
		{
			// True when the QAT is visible and docked in the header rather than the bottom panel.
			return this.IsQatVisible && !this.qat.ContentElement;
		}
	}

	internal RowPanel QatLeadingSpacer
	{
		get
		{
			return this.qatLeadingSpacer;
		}
	}

	internal void RefreshTabScroll()
	{
		this.tabScrollPanel.MarkScrollPending();
	}

	internal RowPanel QatTrailingSpacer
	{
		get
		{
			return this.qatTrailingSpacer;
		}
	}

	internal TabStripElement TabStrip
	{
		get
		{
			return this.tabStrip;
		}
	}

	internal WindowButtonsElement2 TitleBar
	{
		get
		{
			return this.titleBar;
		}
	}

	internal WindowButtonsElement ToolBarHost
	{
		get
		{
			return this.toolBarHost;
		}
	}

	internal ConfigToolbarElement ConfigToolBar
	{
		get
		{
			return this.configToolBar;
		}
	}

	internal TopToolbar TopToolBar
	{
		get
		{
			return this.topToolBar;
		}
	}

	internal BottomToolbarElement BottomToolBar
	{
		get
		{
			return this.bottomToolBar;
		}
	}

	internal RibbonHostAdapter TabCollection
	{
		get
		{
			return this.hostAdapter;
		}
	}

	internal DockPanel TabBarDock
	{
		get
		{
			return this.tabBarDock;
		}
	}

	internal ElementList TabHeaderItems
	{
		get
		{
			return this.hostAdapter.TabStripPanel.Children;
		}
	}

	internal ColumnPanel NormalTabPages
	{
		get
		{
			return this.normalTabPages;
		}
	}

	internal ColumnPanel SimplifiedTabPages
	{
		get
		{
			return this.simplifiedTabPages;
		}
	}

	internal bool IsAutoLayout
	{
		get
		{
			return this.autoLayout;
		}
		set
		{
			this.autoLayout = value;
		}
	}

	internal DockPanel MainDock
	{
		get
		{
			return this.titleDock;
		}
	}

	internal RowPanel FormIconArea
	{
		get
		{
			return this.formIconArea;
		}
	}

	internal Image FormIconImage
	{
		get
		{
			return this.formIcon.Image;
		}
		set
		{
			// Compared by reference; a new Image object with the same pixels still refreshes
			// visibility and ribbon state.
			if (this.FormIconImage != value)
			{
				this.formIcon.Image = value;
				this.UpdateFormIconVisibility(true);
				this.ribbon.UpdateState(true);
			}
		}
	}

	internal FormWindowState WindowState
	{
		get
		{
			return this.windowState;
		}
		set
		{
			this.windowState = value;
		}
	}

	internal bool IsMaximized
	{
		get
		{
			return this.windowState == FormWindowState.Maximized;
		}
	}

	internal FormBorderStyle BorderStyle
	{
		get
		{
			return this.borderStyle;
		}
		set
		{
			this.borderStyle = value;
		}
	}

	internal bool HasFixedBorder
	{
		get
		{
			// True only for Sizable or SizableToolWindow; every other border style gives false.
			return this.borderStyle == FormBorderStyle.Sizable || this.borderStyle == FormBorderStyle.SizableToolWindow;
		}
	}

	/// <summary>
	/// Starts from the ribbon width, or while that is 0, the parent's width minus its left and
	/// right padding, then subtracts each visible element sharing the tab bar. Example: ribbon
	/// width 0, parent 800 with padding 10 and 10 gives 780; a visible header image panel of 50 and
	/// config toolbar of 30 leave 700. A width still at or below zero is returned unchanged.
	/// </summary>
	internal int AvailableTabWidth
	{
		get
		{
			int width = this.ribbon.Width;
			if (width == 0)
			{
				Control parent;
				parent = this.ribbon.Parent;
				if (parent != null)
				{
					width = parent.Width - parent.Padding.Left - parent.Padding.Right;
				}
			}
			if (width > 0)
			{
				if (this.headerImagePanel.Visible)
				{
					width -= this.headerImagePanel.Width;
				}
				if (this.appMenuArea.Visible)
				{
					width -= this.appMenuArea.Width;
				}
				if (this.toolBarHost.Visible)
				{
					width -= this.toolBarHost.Width;
				}
				if (this.configToolBar.Visible)
				{
					width -= this.configToolBar.Width;
				}
			}
			return width;
		}
	}

	internal DockPanel RootDock
	{
		get
		{
			return this.headerDock;
		}
	}

	/// <summary>
	/// Returns the first checked tab, scanning the regular tabs before the contextual containers in
	/// order; null when no tab is checked, as while the tabs are collapsed.
	/// </summary>
	internal XRibbonTab ActiveTab
	{
		get
		{
			ElementList children;
			children = this.hostAdapter.TabStripPanel.Children;
			for (int i = 0; i < children.Count; i++)
			{
				XRibbonTab ribbonTab;
				ribbonTab = (XRibbonTab)children[i];
				if (ribbonTab.Checked)
				{
					return ribbonTab;
				}
			}
			for (int j = 1; j < this.hostAdapter.Children.Count; j++)
			{
				children = ((RibbonTabContainer)this.hostAdapter.Children[j]).Children;
				for (int k = 0; k < children.Count; k++)
				{
					XRibbonTab ribbonTab2;
					ribbonTab2 = (XRibbonTab)children[k];
					if (ribbonTab2.Checked)
					{
						return ribbonTab2;
					}
				}
			}
			return null;
		}
		set
		{
			// Goes through SwitchTab, so a non-null tab is selected by a simulated click and null
			// unchecks the current tab.
			this.SwitchTab(value, this.ActiveTab);
		}
	}

	/// <summary>
	/// Counts regular tabs first, then each contextual container's tabs in order. Example: 4
	/// regular tabs and a first container of 2 whose second tab is checked gives 4 + 1 = 5; -1 when
	/// nothing is checked.
	/// </summary>
	internal int ActiveTabIndex
	{
		get
		{
			ElementList children;
			children = this.hostAdapter.TabStripPanel.Children;
			for (int i = 0; i < children.Count; i++)
			{
				if (((XRibbonTab)children[i]).Checked)
				{
					return i;
				}
			}
			int tabsBefore;
			tabsBefore = children.Count;
			for (int j = 1; j < this.hostAdapter.Children.Count; j++)
			{
				children = ((RibbonTabContainer)this.hostAdapter.Children[j]).Children;
				for (int k = 0; k < children.Count; k++)
				{
					if (((XRibbonTab)children[k]).Checked)
					{
						return k + tabsBefore;
					}
				}
				tabsBefore += children.Count;
			}
			return -1;
		}
		// Reverses the getter's flat numbering: 5 with 4 regular tabs subtracts 4 and picks index
		// 1 of the first container. A negative or too-large value leaves ribbonTab null, which
		// unchecks the active tab.
		set
		{
			XRibbonTab ribbonTab;
			ribbonTab = null;
			if (value >= 0)
			{
				ElementList children;
				children = this.hostAdapter.TabStripPanel.Children;
				if (value < children.Count)
				{
					ribbonTab = (XRibbonTab)children[value];
				}
				else
				{
					value -= children.Count;
					for (int i = 1; i < this.hostAdapter.Children.Count; i++)
					{
						children = ((RibbonTabContainer)this.hostAdapter.Children[i]).Children;
						if (value < children.Count)
						{
							ribbonTab = (XRibbonTab)children[value];
							break;
						}
						value -= children.Count;
					}
				}
			}
			this.SwitchTab(ribbonTab, this.ActiveTab);
		}
	}

	internal bool IsHidden
	{
		get
		{
			return this.tabsCollapsed;
		}
	}

	internal bool IsSimplifiedView
	{
		get
		{
			return this.ribbon.ViewMode == ViewMode.Simplified;
		}
	}

	internal bool IsTabsReversed
	{
		get
		{
			return this.ribbon.IsRightToLeft;
		}
	}

	/// <summary>
	/// Runs the base layout, then corrects widths that depend on measured bounds: QAT overflow and
	/// the widths of contextual group headers and their tabs. Any change triggers another layout
	/// pass.
	/// </summary>
	public override void Layout(Graphics graphics)
	{
		// While the ribbon is measuring tabs, only the base layout runs, so no QAT items move and
		// no widths are adjusted during measurement.
		if (this.ribbon.MeasuringTabs)
		{
			base.Layout(graphics);
			return;
		}
		// Contextual group widths are updated before the base layout, and the tab scroll position
		// is applied after it so it uses the new bounds.
		this.ribbon.UpdateContextualGroupWidths();
		base.Layout(graphics);
		this.tabScrollPanel.ScrollIfPending(this.ActiveTab);
		int offset;
		offset = 0;
		bool hasContextual;
		hasContextual = false;
		Rectangle bounds;
		bounds = this.ribbon.GetBounds(this.TabStrip.p_b);
		bool reversed;
		reversed = this.IsTabsReversed;
		// When the tab header row is shown, offset becomes the distance between the first visible
		// contextual container and the element bounded by TabStrip.p_b. Right edges are compared
		// in right-to-left layout. hasContextual records that such a container exists.
		if (!this.ribbon.HideTabHeaderRow)
		{
			for (int i = 1; i < this.hostAdapter.Children.Count; i++)
			{
				RibbonTabContainer container;
				container = (RibbonTabContainer)this.hostAdapter.Children[i];
				if (container.Visible)
				{
					Rectangle containerBounds;
					containerBounds = this.ribbon.GetBounds(container);
					if (!reversed)
					{
						offset = bounds.X - containerBounds.X;
					}
					else
					{
						offset = containerBounds.Right - bounds.Right;
					}
					hasContextual = true;
					break;
				}
			}
		}
		bool changed;
		changed = false;
		int stripWidth;
		stripWidth = this.tabStrip.Width;
		// With no visible contextual container, offset becomes a fixed reserve minus the tab strip
		// width. The reserve is 60 logical units when hosted in a form and 2 otherwise. A negative
		// result means the header has room to spare. For example, a 300 px strip at 100% gives 60
		// - 300 = -240.
		if (!hasContextual)
		{
			offset = 2;
			if (this.ribbon.HostForm != null)
			{
				offset = ((ISupportDpi)this.ribbonControl).LogicalToDeviceUnits(60);
			}
			offset -= stripWidth;
		}
		// overflow is how far the QAT is wider than its row. It is positive only when the QAT
		// overflows. Once items sit in the popup, this step is skipped until they are restored.
		if (this.qatVisible && !this.qatOverflowed)
		{
			int overflow;
			overflow = this.qat.Width - this.qatRow.Width;
			if (this.qat.ContentElement)
			{
				changed = this.MoveOverflowingQatItems(overflow) > 0;
			}
			else
			{
				// Spare header room is dropped when the QAT overflows, so exactly the overflow
				// must be freed. If the QAT fits, offset stays at or below zero and nothing moves.
				// Example: spare -240 with overflow 50 gives a required width of 50.
				if (overflow > 0 && offset < 0)
				{
					offset = 0;
				}
				offset += overflow;
				int freed;
				freed = this.MoveOverflowingQatItems(offset);
				// The strip counts as wider by the width freed beyond the overflow. Example:
				// overflow 50 and freed 78 add 28 to stripWidth.
				if (freed > 0)
				{
					offset -= freed;
					stripWidth += freed - overflow;
					changed = true;
				}
			}
		}
		if (hasContextual)
		{
			// A negative offset is given to tabStrip.p_a as its width and then cleared, so the
			// first contextual header is not shifted by it.
			if (offset < 0)
			{
				this.tabStrip.p_a.Width = -offset;
				changed = true;
				offset = 0;
			}
			int usedWidth;
			usedWidth = this.tabStrip.p_a.Width;
			int room;
			// room is the space left in the scrollable tab area after the regular tabs. Contextual
			// containers are only widened while they fit in it.
			room = this.tabScrollPanel.ScrollablePanel.Width - this.hostAdapter.TabStripPanel.Width;
			bool isFirst;
			isFirst = true;
			// Each visible container is matched to its group header: the wider of the two is
			// widened to the other, within the room left in the scroll area.
			for (int j = 1; j < this.hostAdapter.Children.Count; j++)
			{
				RibbonTabContainer container;
				container = (RibbonTabContainer)this.hostAdapter.Children[j];
				if (container.Visible)
				{
					XRibbonContextualTabGroup tabGroup;
					tabGroup = container.TabGroup;
					int width;
					width = container.Width;
					int headerWidth;
					headerWidth = tabGroup.Width;
					if (isFirst)
					{
						// Only the first visible container's header absorbs the leftover offset
						// from the steps above.
						headerWidth += offset;
						isFirst = false;
					}
					// Positive when the tabs are wider than the header. Example: container 180 and
					// header 150 give 30, so the header grows to 180 and offset resets to 0.
					offset = width - headerWidth;
					if (offset > 0)
					{
						tabGroup.Width += offset;
						offset = 0;
						changed = true;
					}
					// After the sign flip, a positive offset is how much wider the header is than its
					// tabs. That width must be added to the tabs.
					offset = -offset;
					// A container that would no longer fit in the remaining room keeps its width,
					// and its tabs get no extra padding.
					if (width + offset > room)
					{
						offset = 0;
					}
					if (offset != 0)
					{
						width += offset;
						container.Width = width;
						changed = true;
						int visibleTabs;
						visibleTabs = 0;
						ElementList children;
						children = container.Children;
						int k;
						for (k = 0; k < children.Count; k++)
						{
							if (children[k].Visible)
							{
								visibleTabs++;
							}
						}
						int tabIndex;
						tabIndex = 0;
						// The extra width is split over the visible tabs, each share being what is
						// left divided by the tabs still to pad. Example: 40 over 3 tabs gives 13,
						// then 27 / 2 = 13, then 14, adding up to 40, each added to a 20-unit
						// DPI-scaled base padding.
						while (visibleTabs > 0)
						{
							XRibbonTab ribbonTab;
							ribbonTab = (XRibbonTab)children[tabIndex];
							if (ribbonTab.Visible)
							{
								int padding;
								padding = offset / visibleTabs;
								offset -= padding;
								visibleTabs--;
								ribbonTab.SetPadding(((ISupportDpi)this.ribbonControl).LogicalToDeviceUnits(20) + padding);
							}
							tabIndex++;
						}
					}
					// The container's final width is taken from the room, so later containers see
					// only what remains.
					room -= width;
					int newHeaderWidth;
					newHeaderWidth = tabGroup.Width;
					usedWidth += newHeaderWidth;
					// usedWidth sums the headers laid out so far. Any part past the strip width (stripWidth) is
					// cut from this header, never below zero. Example: strip 500, 400 used, header
					// 150 gives a header of 100.
					offset = usedWidth - stripWidth;
					if (offset > 0)
					{
						if (offset < newHeaderWidth)
						{
							tabGroup.Width = newHeaderWidth - offset;
						}
						else
						{
							tabGroup.Width = 0;
						}
						usedWidth = stripWidth;
						changed = true;
					}
				}
			}
		}
		if (changed)
		{
			// After QAT items move to the popup, the whole Layout runs once more. The flag is
			// cleared first, and qatOverflowed now skips the QAT step, so this recursion happens
			// only once.
			if (this.relayoutPending)
			{
				this.relayoutPending = false;
				this.Layout(graphics);
				return;
			}
			base.Layout(graphics);
		}
	}

	/// <summary>
	/// Walks the QAT's children from the end, summing widths of the visible ones until the total
	/// reaches requiredWidth, then moves every child passed over, hidden ones included, into the
	/// popup. Returns the width freed, which is zero or less when requiredWidth is not positive.
	/// </summary>
	private int MoveOverflowingQatItems(int requiredWidth)
	{
		int freed;
		// When qatButtons is hidden, the popup button still needs room, so the total starts below
		// zero by a DPI-scaled constant width and the visible items must cover that too.
		freed = ((this.qatButtons.Visible) ? 0 : (-((ISupportDpi)this.ribbonControl).LogicalToDeviceUnits(RibbonConst.cd.Width)));
		if (requiredWidth > 0)
		{
			int count;
			count = 0;
			ElementList children;
			children = this.qat.Children;
			// Example with qatButtons visible and requiredWidth 50: trailing items of width 30 and
			// 28 give 30, then 58, so 2 items move and 58 is returned. If the items run out first,
			// all are counted.
			for (int i = children.Count - 1; i >= 0; i--)
			{
				count++;
				Element element;
				element = children[i];
				if (element.Visible)
				{
					freed += element.Width;
					if (freed >= requiredWidth)
					{
						break;
					}
				}
			}
			// Nothing moves unless the items counted outweigh the initial deduction.
			if (freed > 0)
			{
				this.MoveQatItemsToPopup(count);
				UiaItem uiaItem;
				// The cached UI Automation item for the QAT, if any, is told its children changed.
				uiaItem = UiaItem.FindUiaItemInCache(this.OwnerRibbon.Qat);
				uiaItem?.RefreshInnerItems();
			}
		}
		return freed;
	}

	/// <summary>
	/// Docks the toolbar to the left for Left alignment and to the right for any other value. It
	/// does nothing while the toolbar has no DockPanel parent.
	/// </summary>
	internal void AlignToolBar(Element toolBar, ToolBarHorizontalAlignment alignment)
	{
		DockPanel dockPanel;
		dockPanel = toolBar.Parent as DockPanel;
		if (dockPanel != null)
		{
			dockPanel.SetDock(toolBar, (alignment == ToolBarHorizontalAlignment.Left) ? DockStyle.Left : DockStyle.Right);
		}
	}

	/// <summary>
	/// Lists the visible elements in a fixed order: header QAT, tab strip, top toolbar, window
	/// buttons, backstage and app menu buttons, tabs, config toolbar, toolbar host children, the
	/// content panel for the current view, bottom QAT, bottom toolbar. The QAT is listed at only
	/// one of its two positions, and after it come the popup when overflowed, or else qatButtons
	/// when visible.
	/// </summary>
	internal ArrayList CollectVisibleElements()
	{
		ArrayList arrayList;
		arrayList = new ArrayList();
		if (!this.qat.ContentElement && this.IsQatVisible)
		{
			arrayList.Add(this.qat);
			if (this.IsQatOverflowed)
			{
				arrayList.Add(this.qatPopup);
			}
			else if (this.IsQatButtonsVisible)
			{
				arrayList.Add(this.qatButtons);
			}
		}
		arrayList.Add(this.tabStrip);
		if (this.topToolBar.IsVisible)
		{
			arrayList.Add(this.topToolBar);
		}
		if (this.titleBar.Visible)
		{
			Element element;
			element = this.titleBar.ContentElement;
			if (element.Visible)
			{
				arrayList.Add(element);
			}
			element = this.titleBar.TextImageRelation2;
			if (element.Visible)
			{
				arrayList.Add(element);
			}
			element = this.titleBar.ItemKey;
			if (element.Visible)
			{
				arrayList.Add(element);
			}
			element = this.titleBar.CloseButton;
			if (element.Visible)
			{
				arrayList.Add(element);
			}
		}
		if (this.backstageButton != null && this.backstageButton.IsVisible)
		{
			arrayList.Add(this.backstageButton);
		}
		if (this.appMenuButton.IsVisible)
		{
			arrayList.Add(this.appMenuButton);
		}
		if (this.hostAdapter.IsVisible)
		{
			arrayList.Add(this.hostAdapter);
		}
		if (this.configToolBar.IsVisible)
		{
			arrayList.Add(this.configToolBar);
		}
		if (this.toolBarHost.IsVisible)
		{
			foreach (Element item in (IEnumerable)((ArrayList)this.toolBarHost.Children))
			{
				arrayList.Add(item);
			}
		}
		// No content panel is listed while the tabs are collapsed.
		if (!this.tabsCollapsed)
		{
			if (this.IsSimplifiedView)
			{
				arrayList.Add(this.simplifiedContentPanel);
			}
			else
			{
				arrayList.Add(this.normalContentPanel);
			}
		}
		if (this.qat.ContentElement && this.IsQatVisible)
		{
			arrayList.Add(this.qat);
			if (this.IsQatOverflowed)
			{
				arrayList.Add(this.qatPopup);
			}
			else if (this.IsQatButtonsVisible)
			{
				arrayList.Add(this.qatButtons);
			}
		}
		if (this.bottomToolBar.IsVisible)
		{
			arrayList.Add(this.bottomToolBar);
		}
		return arrayList;
	}

	/// <summary>
	/// Uses the same flat numbering as ActiveTabIndex; an index past the last tab of the last
	/// container returns null.
	/// </summary>
	internal XRibbonTab GetTabAt(int index)
	{
		ElementList children;
		children = this.hostAdapter.TabStripPanel.Children;
		if (((ArrayList)children).Count > index)
		{
			return (XRibbonTab)children[index];
		}
		int tabsBefore;
		tabsBefore = ((ArrayList)children).Count;
		for (int i = 1; i < this.hostAdapter.Children.Count; i++)
		{
			children = ((RibbonTabContainer)this.hostAdapter.Children[i]).Children;
			if (tabsBefore + ((ArrayList)children).Count > index)
			{
				return (XRibbonTab)children[index - tabsBefore];
			}
			tabsBefore += ((ArrayList)children).Count;
		}
		return null;
	}

	/// <summary>
	/// Selecting a tab is done by its click handling, not by setting Checked here. Passing null
	/// unchecks oldTab, closes its drop-down and shrinks the ribbon by the content height.
	/// </summary>
	internal void SwitchTab(XRibbonTab newTab, XRibbonTab oldTab)
	{
		if (newTab != oldTab)
		{
			if (newTab != null)
			{
				// While collapsed with IsQuickAccessVisible set, selecting a tab is ignored.
				if (this.IsHidden && ((IRibbonHost)this.ribbon).IsQuickAccessVisible)
				{
					return;
				}
				newTab.PerformClick();
				return;
			}
			if (oldTab != null)
			{
				int contentHeight;
				// Measured before unchecking; 0 while collapsed or initializing, where the content
				// area is not counted in the height.
				contentHeight = ((this.tabsCollapsed || this.ribbon.Initializing) ? 0 : this.GetContentAreaHeight());
				oldTab.Checked = false;
				if (oldTab.DropDown != null)
				{
					oldTab.DropDown.IsDroppedDown = false;
				}
				if (contentHeight != 0)
				{
					this.ribbon.Height -= contentHeight;
				}
			}
		}
	}

	/// <summary>
	/// When collapsed, any checked tab is unchecked; otherwise, if no tab is checked, the ribbon
	/// restores its selected tab.
	/// </summary>
	internal void RefreshActiveTab()
	{
		if (this.tabsCollapsed)
		{
			this.UncheckTab(this.ActiveTab);
			return;
		}
		if (this.ActiveTabIndex < 0)
		{
			this.ribbon.RestoreSelectedTab();
		}
	}

	/// <summary>
	/// Repaints only when the tab was checked, so redundant calls do not invalidate.
	/// </summary>
	internal void UncheckTab(XRibbonTab tab)
	{
		if (tab != null && tab.Checked)
		{
			tab.Checked = false;
			this.ribbon.Invalidate();
		}
	}

	internal void UpdateMinimizeVisibility()
	{
		// The tab panel is shown if either minimizing or the simplified view is allowed.
		this.tabPanel.Visible = this.OwnerRibbon.AllowMinimize || this.OwnerRibbon.AllowSimplifiedView;
	}

	/// <summary>
	/// Flips between collapsed and expanded; nothing happens while the ribbon is hidden. Collapsing
	/// hides both content panels and shrinks the ribbon by the current mode's content height;
	/// expanding shows the panel for the current view mode.
	/// </summary>
	internal void ToggleTabCollapse()
	{
		if (!this.ribbon.Visible)
		{
			return;
		}
		if (this.tabsCollapsed)
		{
			this.tabsCollapsed = false;
			this.UpdateContentAreaVisibility();
		}
		else
		{
			// Focus is moved out of a text box whose Tag is an Element before its panel is hidden:
			// to the ribbon if it can be selected, otherwise to the next control of the form or,
			// with no form, of the parent.
			IntPtr focus;
			focus = Win32.GetFocus();
			if (focus != IntPtr.Zero)
			{
				TextBox textBox;
				textBox = Control.FromHandle(focus) as TextBox;
				if (textBox != null && textBox.Tag is Element && !RibbonTextHelper.m_y(this.ribbon))
				{
					if (this.ribbon.Selectable)
					{
						this.ribbon.Focus();
					}
					else
					{
						Control control;
						control = this.ribbon.FindForm();
						if (control == null)
						{
							control = this.ribbon.Parent;
						}
						if (control != null)
						{
							control.SelectNextControl(null, true, true, true, true);
						}
					}
				}
			}
			this.tabsCollapsed = true;
			this.normalContentPanel.Visible = false;
			this.simplifiedContentPanel.Visible = false;
			C1Ribbon ownerRibbon;
			ownerRibbon = this.ribbon;
			// GetContentAreaHeight reads Height, which is kept while the panel is hidden, so the
			// subtraction works after the Visible changes.
			ownerRibbon.Height -= this.GetContentAreaHeight();
		}
		// Outside design mode the checked state is brought in line with the new collapse state; in
		// the designer the active tab only refreshes its ribbon state.
		if (!this.IsDesignMode)
		{
			this.RefreshActiveTab();
		}
		else
		{
			this.ActiveTab?.UpdateRibbonState();
		}
		// A layout-wide update is requested when the bottom panel has QAT or toolbar content, then
		// MinimizedChanged is raised and UI Automation children are refreshed.
		this.ribbon.UpdateState(this.qat.ContentElement || this.bottomToolBar.ContentElement, true);
		this.ribbon.RaiseMinimizedChanged();
		this.ribbon.UiaProvider?.RefreshInnerItems();
	}

	/// <summary>
	/// A collapsed ribbon is expanded first, so the new mode starts with a visible content panel.
	/// In simplified mode the ribbon height is then reduced by the simplified panel's height; in
	/// both modes the pages are rebuilt for the mode and the QAT refreshes its children.
	/// </summary>
	internal void ApplyViewMode()
	{
		if (this.tabsCollapsed)
		{
			this.ToggleTabCollapse();
		}
		if (this.IsSimplifiedView)
		{
			this.UpdateContentAreaVisibility();
			C1Ribbon ownerRibbon;
			ownerRibbon = this.ribbon;
			ownerRibbon.Height -= this.GetContentAreaHeight();
		}
		else
		{
			this.UpdateContentAreaVisibility();
		}
		this.ArrangeTabPages();
		this.qat?.RefreshChildren();
	}

	/// <summary>
	/// Empties the other mode's page panel, fills the current one, then appends tabPanel last;
	/// RibbonTabPagesPanel.Layout depends on tabPanel being the last child.
	/// </summary>
	internal void ArrangeTabPages()
	{
		if (this.IsSimplifiedView)
		{
			((ArrayList)this.normalTabPages.Children).Clear();
			this.ArrangeSimplifiedTabItems();
			((ArrayList)this.simplifiedTabPages.Children).Add(this.tabPanel);
		}
		else
		{
			((ArrayList)this.simplifiedTabPages.Children).Clear();
			this.ArrangeNormalTabPages();
			((ArrayList)this.normalTabPages.Children).Add(this.tabPanel);
		}
	}

	/// <summary>
	/// Adds each tab's ContentHost, with content enabled, once to normalTabPages: regular tabs
	/// first, then each contextual container's tabs.
	/// </summary>
	private void ArrangeNormalTabPages()
	{
		ElementList children;
		children = this.normalTabPages.Children;
		ElementList elementList;
		elementList = this.hostAdapter.TabStripPanel.Children;
		foreach (XRibbonTab tab in (IEnumerable)((ArrayList)elementList))
		{
			tab.ContentHost.ContentEnabled = true;
			if (!((ArrayList)children).Contains(tab.ContentHost))
			{
				((ArrayList)this.normalTabPages.Children).Add(tab.ContentHost);
			}
		}
		for (int i = 1; i < this.hostAdapter.Children.Count; i++)
		{
			elementList = ((RibbonTabContainer)this.hostAdapter.Children[i]).Children;
			foreach (XRibbonTab tab in (IEnumerable)((ArrayList)elementList))
			{
				tab.ContentHost.ContentEnabled = true;
				if (!((ArrayList)children).Contains(tab.ContentHost))
				{
					((ArrayList)this.normalTabPages.Children).Add(tab.ContentHost);
				}
			}
		}
		// When the panel holds more entries than the last tab list scanned, each entry is checked
		// from the end backwards and removed unless it is a ContentHost of some current tab. Going
		// backwards keeps the remaining indexes valid during RemoveAt.
		if (((ArrayList)children).Count > ((ArrayList)elementList).Count)
		{
			for (int j = ((ArrayList)children).Count - 1; j >= 0; j--)
			{
				Element element;
				element = children[j];
				bool found;
				found = false;
				elementList = this.hostAdapter.TabStripPanel.Children;
				foreach (XRibbonTab tab in (IEnumerable)((ArrayList)elementList))
				{
					if (tab.ContentHost == element)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					for (int k = 1; k < this.hostAdapter.Children.Count; k++)
					{
						elementList = ((RibbonTabContainer)this.hostAdapter.Children[k]).Children;
						foreach (XRibbonTab tab in (IEnumerable)((ArrayList)elementList))
						{
							if (tab.ContentHost == element)
							{
								found = true;
								break;
							}
						}
						if (found)
						{
							break;
						}
					}
				}
				if (!found)
				{
					((ArrayList)children).RemoveAt(j);
				}
			}
		}
		// With an active tab, only its page is shown through SetVisible, and entries that are not
		// TabContentHost are left as they are; with none, every entry is hidden.
		XRibbonTab activeTab;
		activeTab = this.ActiveTab;
		if (activeTab != null)
		{
			foreach (Element page in (IEnumerable)((ArrayList)children))
			{
				TabContentHost tabPage;
				tabPage = page as TabContentHost;
				if (tabPage != null)
				{
					tabPage.SetVisible(page == activeTab.ContentHost);
				}
			}
		}
		else
		{
			foreach (Element page in (IEnumerable)((ArrayList)children))
			{
				page.Visible = false;
			}
		}
	}

	/// <summary>
	/// Works like ArrangeNormalTabPages, but stores each tab's ContentRow with its ContentHost
	/// content disabled, and sets Visible directly so only the active tab's row shows.
	/// </summary>
	internal void ArrangeSimplifiedTabItems()
	{
		ElementList children;
		children = this.simplifiedTabPages.Children;
		ElementList elementList;
		elementList = this.hostAdapter.TabStripPanel.Children;
		foreach (XRibbonTab tab in (IEnumerable)((ArrayList)elementList))
		{
			tab.ContentHost.ContentEnabled = false;
			if (!((ArrayList)children).Contains(tab.ContentHost.ContentRow))
			{
				((ArrayList)this.simplifiedTabPages.Children).Add(tab.ContentHost.ContentRow);
			}
		}
		for (int i = 1; i < this.hostAdapter.Children.Count; i++)
		{
			elementList = ((RibbonTabContainer)this.hostAdapter.Children[i]).Children;
			foreach (XRibbonTab tab in (IEnumerable)((ArrayList)elementList))
			{
				tab.ContentHost.ContentEnabled = false;
				if (!((ArrayList)children).Contains(tab.ContentHost.ContentRow))
				{
					((ArrayList)this.simplifiedTabPages.Children).Add(tab.ContentHost.ContentRow);
				}
			}
		}
		if (((ArrayList)children).Count > ((ArrayList)elementList).Count)
		{
			for (int j = ((ArrayList)children).Count - 1; j >= 0; j--)
			{
				Element element;
				element = children[j];
				bool found;
				found = false;
				elementList = this.hostAdapter.TabStripPanel.Children;
				foreach (XRibbonTab tab in (IEnumerable)((ArrayList)elementList))
				{
					if (tab.ContentHost.ContentRow == element)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					for (int k = 1; k < this.hostAdapter.Children.Count; k++)
					{
						elementList = ((RibbonTabContainer)this.hostAdapter.Children[k]).Children;
						foreach (XRibbonTab tab in (IEnumerable)((ArrayList)elementList))
						{
							if (tab.ContentHost.ContentRow == element)
							{
								found = true;
								break;
							}
						}
						if (found)
						{
							break;
						}
					}
				}
				if (!found)
				{
					((ArrayList)children).RemoveAt(j);
				}
			}
		}
		XRibbonTab activeTab;
		activeTab = this.ActiveTab;
		if (activeTab != null)
		{
			foreach (Element row in (IEnumerable)((ArrayList)children))
			{
				row.Visible = row == activeTab.ContentHost.ContentRow;
			}
		}
		else
		{
			foreach (Element row in (IEnumerable)((ArrayList)children))
			{
				row.Visible = false;
			}
		}
	}

	internal void RequestStateUpdate()
	{
		this.ribbon.UpdateState(true, true);
	}

	/// <summary>
	/// Three modes. refreshOnly only refreshes, and not when hidden. Otherwise, with
	/// visibilityChanged false the QAT position changed, so a visible QAT is moved to the place
	/// chosen by qat.ContentElement (true means the bottom panel). With visibilityChanged true it
	/// is added to or removed from its current place.
	/// </summary>
	internal void ApplyQatPlacement(bool visibilityChanged, bool refreshOnly)
	{
		if (refreshOnly)
		{
			if (!this.IsQatVisible)
			{
				return;
			}
		}
		else if (!visibilityChanged)
		{
			if (!this.IsQatVisible)
			{
				return;
			}
			if (this.qat.ContentElement)
			{
				this.RemoveQatFromHeader();
				this.AddBottomQatDock();
			}
			else
			{
				this.ClearBottomDock();
				this.AddQatToHeader();
			}
		}
		else if (this.IsQatVisible)
		{
			if (this.qat.ContentElement)
			{
				this.AddBottomQatDock();
			}
			else
			{
				this.AddQatToHeader();
			}
		}
		else if (this.qat.ContentElement)
		{
			this.ClearBottomDock();
		}
		else
		{
			this.RemoveQatFromHeader();
		}
		// Every path that goes on clears the header image and asks the ribbon to update state and
		// host layout.
		this.headerImagePanel.IconImage = null;
		this.ribbon.UpdateState(true, true);
		this.ribbon.RefreshHostLayout();
	}

	/// <summary>
	/// Moves the last count QAT children into the popup pane, keeping their order, and swaps
	/// qatButtons into the pane's RightPane. count must not exceed the child count.
	/// </summary>
	internal void MoveQatItemsToPopup(int count)
	{
		this.qatOverflowed = true;
		if (this.qat.ContentElement)
		{
			this.ShowQatInBottomPopup();
		}
		else
		{
			this.ShowQatInPopup();
		}
		QatShevronPane pane;
		pane = (QatShevronPane)this.qatPopup.ImageCell;
		ElementList children;
		children = this.qat.Children;
		int total;
		total = ((ArrayList)children).Count;
		ArrayList movedItems;
		movedItems = new ArrayList(count);
		int first;
		first = total - count;
		for (int i = first; i < total; i++)
		{
			movedItems.Add(children[i]);
		}
		// Removing from the end keeps the lower indexes valid while the items are taken out.
		for (int j = total - 1; j >= first; j--)
		{
			((ArrayList)children).RemoveAt(j);
		}
		((ArrayList)pane.Items).AddRange((ICollection)movedItems);
		this.qatPopup.ApplyStyle2(this.StyleSet);
		// Layout checks this flag after the move to lay out again from the top.
		this.relayoutPending = true;
	}

	/// <summary>
	/// Does nothing unless the QAT is overflowed. The popup is closed, then the header or bottom
	/// layout is restored to match where the QAT currently sits.
	/// </summary>
	internal void RestoreQatFromPopup()
	{
		if (this.qatOverflowed)
		{
			this.qatOverflowed = false;
			this.qatPopup.IsDroppedDown = false;
			if (this.qat.ContentElement)
			{
				this.RestoreQatFromBottomPopup();
			}
			else
			{
				this.RestoreQatItems();
			}
		}
	}

	/// <summary>
	/// qatButtons goes into qatButtonsRow on the right, with spacers on both sides, and qatRow is
	/// added last to fill what remains.
	/// </summary>
	internal void AddQatToHeader()
	{
		((ArrayList)this.qatButtonsRow.Children).Add(this.qatButtons);
		this.topQatDock.AddChild(this.qatButtonsRow, DockStyle.Right);
		this.topQatDock.AddChild(this.qatLeadingSpacer, DockStyle.Left);
		this.topQatDock.AddChild(this.qatTrailingSpacer, DockStyle.Right);
		this.topQatDock.AddChild(this.qatRow, DockStyle.Fill);
		this.topQatDock.Visible = true;
	}

	/// <summary>
	/// Also empties qatButtonsRow, so qatButtons is free to be docked in the bottom panel.
	/// </summary>
	internal void RemoveQatFromHeader()
	{
		((ArrayList)this.topQatDock.Children).Clear();
		((ArrayList)this.qatButtonsRow.Children).Clear();
		this.topQatDock.Visible = false;
	}

	/// <summary>
	/// In the header, the popup button takes qatButtons' place, and qatButtons moves inside the
	/// popup's RightPane.
	/// </summary>
	internal void ShowQatInPopup()
	{
		((ArrayList)this.qatButtonsRow.Children).Clear();
		((ArrayList)this.qatButtonsRow.Children).Add(this.qatPopup);
		QatShevronPane pane;
		pane = (QatShevronPane)this.qatPopup.ImageCell;
		((ArrayList)pane.RightPane.Children).Clear();
		((ArrayList)pane.RightPane.Children).Add(this.qatButtons);
	}

	/// <summary>
	/// Reverses ShowQatInPopup and appends the popup items back to the end of the QAT. They were
	/// taken from the end, so the order comes back as before. The items are copied first because
	/// the pane list is cleared before they are added back.
	/// </summary>
	internal void RestoreQatItems()
	{
		((ArrayList)this.qatButtonsRow.Children).Clear();
		QatShevronPane pane;
		pane = (QatShevronPane)this.qatPopup.ImageCell;
		((ArrayList)pane.RightPane.Children).Clear();
		((ArrayList)this.qatButtonsRow.Children).Add(this.qatButtons);
		ElementList children;
		children = pane.Items;
		ArrayList arrayList;
		arrayList = new ArrayList(((ArrayList)children).Count);
		for (int i = 0; i < ((ArrayList)children).Count; i++)
		{
			arrayList.Add(children[i]);
		}
		((ArrayList)children).Clear();
		((ArrayList)this.qat.Children).AddRange((ICollection)arrayList);
	}

	/// <summary>
	/// Only applies while the QAT is in the header, since a bottom QAT keeps the panel visible;
	/// state is updated only if visibility actually changed.
	/// </summary>
	internal void UpdateBottomToolBarVisibility()
	{
		if (!this.qat.ContentElement)
		{
			bool visible;
			visible = this.bottomPanel.Visible;
			this.bottomPanel.Visible = this.bottomToolBar.ContentElement;
			if (visible != this.bottomPanel.Visible)
			{
				this.ribbon.UpdateState(true, true);
			}
		}
	}

	internal void AddBottomQatDock()
	{
		// qatButtons must not still sit in qatButtonsRow or the popup pane; the callers empty
		// those first.
		this.bottomQatDock.AddChild(this.qatButtons, DockStyle.Right);
		this.bottomQatDock.AddChild(this.qatRow, DockStyle.Fill);
		this.bottomPanel.Visible = true;
	}

	internal void ClearBottomDock()
	{
		((ArrayList)this.bottomQatDock.Children).Clear();
		// The panel stays visible if the bottom toolbar still has content.
		this.bottomPanel.Visible = this.bottomToolBar.ContentElement;
	}

	/// <summary>
	/// Bottom counterpart of ShowQatInPopup: the dock is rebuilt with the popup button on the
	/// right, and qatButtons moves into the popup pane.
	/// </summary>
	internal void ShowQatInBottomPopup()
	{
		((ArrayList)this.bottomQatDock.Children).Clear();
		this.bottomQatDock.AddChild(this.qatPopup, DockStyle.Right);
		this.bottomQatDock.AddChild(this.qatRow, DockStyle.Fill);
		QatShevronPane pane;
		pane = (QatShevronPane)this.qatPopup.ImageCell;
		((ArrayList)pane.RightPane.Children).Clear();
		((ArrayList)pane.RightPane.Children).Add(this.qatButtons);
	}

	/// <summary>
	/// Bottom counterpart of RestoreQatItems, putting qatButtons back in the dock and returning the
	/// pane items to the end of the QAT.
	/// </summary>
	internal void RestoreQatFromBottomPopup()
	{
		((ArrayList)this.bottomQatDock.Children).Clear();
		QatShevronPane pane;
		pane = (QatShevronPane)this.qatPopup.ImageCell;
		((ArrayList)pane.RightPane.Children).Clear();
		this.bottomQatDock.AddChild(this.qatButtons, DockStyle.Right);
		this.bottomQatDock.AddChild(this.qatRow, DockStyle.Fill);
		ElementList children;
		children = pane.Items;
		ArrayList arrayList;
		arrayList = new ArrayList(((ArrayList)children).Count);
		for (int i = 0; i < ((ArrayList)children).Count; i++)
		{
			arrayList.Add(children[i]);
		}
		((ArrayList)children).Clear();
		((ArrayList)this.qat.Children).AddRange((ICollection)arrayList);
	}

	internal bool IsAppMenuSimplified
	{
		get
		{
			return this.appMenuSimplified;
		}
	}

	/// <summary>
	/// Takes the app menu and backstage buttons out of headerImagePanel, which stays hidden
	/// afterwards. They go to the title-row area when simplified, or to the tab-bar area otherwise;
	/// appMenuSimplified ends true only in the first case, and the form icon is hidden in that
	/// case.
	/// </summary>
	internal void SwitchAppMenuArea(bool simplified)
	{
		((ArrayList)this.headerImagePanel.Children).Clear();
		this.headerImagePanel.Visible = false;
		this.appMenuSimplified = false;
		if (simplified)
		{
			((ArrayList)this.appMenuArea.Children).Clear();
			this.appMenuArea.Visible = false;
			((ArrayList)this.simplifiedAppMenuArea.Children).Clear();
			((ArrayList)this.simplifiedAppMenuArea.Children).Add(this.appMenuButton);
			if (this.backstageButton != null)
			{
				((ArrayList)this.simplifiedAppMenuArea.Children).Add(this.backstageButton);
			}
			this.simplifiedAppMenuArea.Visible = true;
			this.appMenuSimplified = true;
		}
		else
		{
			((ArrayList)this.simplifiedAppMenuArea.Children).Clear();
			this.simplifiedAppMenuArea.Visible = false;
			((ArrayList)this.appMenuArea.Children).Clear();
			((ArrayList)this.appMenuArea.Children).Add(this.appMenuButton);
			if (this.backstageButton != null)
			{
				((ArrayList)this.appMenuArea.Children).Add(this.backstageButton);
			}
			this.appMenuArea.Visible = true;
		}
		this.appMenuButton.UpdateElementVisibility();
		this.backstageButton?.UpdateContentVisibility();
		this.UpdateFormIconVisibility(true);
	}

	internal void UpdateFormIconVisibility(bool show = true)
	{
		// Shown only when the app menu is not simplified, an icon image is set and show is true.
		this.formIconArea.Visible = !this.appMenuSimplified && this.formIcon.Image != null && show;
	}

	internal void ApplyCurrentStyle()
	{
		this.ApplyStyleSet(this.StyleSet);
	}

	/// <summary>
	/// Only for a visible header QAT. The trailing spacer always gets the full indent; the leading
	/// spacer gets half of it beside a simplified app menu, the full indent beside a visible form
	/// icon, and otherwise keeps its width. Example: an indent of 8 device units gives a leading
	/// spacer of 4 when simplified.
	/// </summary>
	internal void UpdateQatSpacing()
	{
		if (this.qat.Visible && !this.qat.ContentElement)
		{
			int indent;
			indent = ((ISupportDpi)this.ribbonControl).LogicalToDeviceUnits(this.StyleSet.p_b.ConstSet[StyleConst.QatIndent]);
			if (this.IsAppMenuSimplified)
			{
				this.qatLeadingSpacer.Width = indent / 2;
			}
			else if (this.FormIconArea.Visible)
			{
				this.qatLeadingSpacer.Width = indent;
			}
			this.qatTrailingSpacer.Width = indent;
		}
	}

	/// <summary>
	/// Handles only the style named RibbonHeaderArea and returns true for it. That style gets
	/// FormBackground2 when the host is a C1RibbonForm with p_ad set, otherwise
	/// FormInactiveBackground2, plus a one-unit bottom border and, if a watermark is set, a dimmed
	/// image. Every other style returns false.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element element)
	{
		RibbonStyle ribbonStyle;
		ribbonStyle = ((XStyleSet)style.Owner).p_b;
		if (style.Name == "RibbonHeaderArea")
		{
			C1RibbonForm form;
			form = this.ribbon.HostForm as C1RibbonForm;
			if (form != null && form.p_ad)
			{
				style.BackBrushProvider = ribbonStyle.BrushSet.CreateProvider(StyleBrush.FormBackground2);
			}
			else
			{
				style.BackBrushProvider = ribbonStyle.BrushSet.CreateProvider(StyleBrush.FormInactiveBackground2);
			}
			style.Border = ((ISupportDpi)this.ribbonControl).LogicalToDeviceUnits(0, 0, 0, 1);
			style.BorderBrush = ribbonStyle.ColorSet.GetBrush(StyleColor.TabBorder);
			if (this.ribbon.HeaderWatermark != null)
			{
				style.BackImage = this.ribbon.GetDimmedImage(ribbonStyle.ConstSet[StyleConst.WatermarkOpacity]);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Assigns styles to the host's parts, sizes the title row, pages and form icon from the style
	/// constants, and passes the set on to the child elements that are visible.
	/// </summary>
	internal void ApplyStyleSet(XStyleSet styles)
	{
		RibbonStyle ribbonStyle;
		ribbonStyle = this.ribbon.RibbonStyle;
		base.Style = styles[XRibbonStyles.Ribbon];
		int marginX;
		marginX = base.ScaleToDeviceDPI(ribbonStyle.ConstSet[StyleConst.ContentAreaMarginsLeftRight]);
		int marginY;
		marginY = base.ScaleToDeviceDPI(ribbonStyle.ConstSet[StyleConst.ContentAreaMarginsTopBottom]);
		int corners;
		corners = ribbonStyle.ConstSet[StyleConst.ContentAreaCorners];
		bool hasBorder;
		hasBorder = ribbonStyle.FlagSet[StyleFlag.ContentAreaBorder];
		this.topQatDock.Height = ((Control)this.ribbon).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.FormTitleHeight]);
		this.topQatDock.Style = styles[XQatStyles.TopQatArea];
		this.qatRow.Style = styles[XQatStyles.QatRowPanel];
		this.qatButtonsRow.Style = styles[XQatStyles.QatDropDownRowPanel];
		this.headerDock.Style = styles[XRibbonStyles.RibbonHeaderArea];
		this.tabScrollPanel.Style = styles[XRibbonStyles.TabScrollableArea];
		// Cloned so the padding set next does not change the shared TabScrollableArea style that
		// tabScrollPanel uses.
		this.tabBarDock.Style = styles[XRibbonStyles.TabScrollableArea].Clone();
		this.tabBarDock.Style.Padding = new Thickness(marginX, 0);
		// The window buttons are shown only while the ribbon's host manages layout.
		this.titleBar.Visible = this.IsRibbonBusy;
		this.topToolBarRow.Style = styles[XQatStyles.TopQatArea];
		this.normalContentPanel.Style = styles[XRibbonStyles.TabContentBackgroundArea];
		this.simplifiedContentPanel.Style = styles[XRibbonStyles.TabContentBackgroundArea];
		this.normalTabPages.Style = styles[XRibbonStyles.TabPagesArea];
		this.simplifiedTabPages.Style = styles[XRibbonStyles.TabPagesArea];
		this.bottomPanel.Style = styles[XRibbonStyles.RibbonBottomArea].Clone();
		// The bottom panel is shown when it holds a visible bottom QAT or bottom toolbar content.
		if ((this.qat.Visible && this.qat.ContentElement) || this.bottomToolBar.ContentElement)
		{
			this.bottomPanel.Visible = true;
			// With both content panels hidden, pages and bottom panel each get all corners rounded
			// and full margins. Otherwise the pages round only their top corners and the bottom
			// panel only its bottom ones, with no margin between, so the two join into one box.
			if (!this.normalContentPanel.Visible && !this.simplifiedContentPanel.Visible)
			{
				this.normalTabPages.Style.Corners = (Corners)corners;
				this.normalTabPages.Style.Margins = new Thickness(marginX, marginY);
				this.bottomPanel.Style.Corners = (Corners)corners;
				this.bottomPanel.Style.Margins = new Thickness(marginX, marginY);
				this.bottomPanel.BorderThickness = (Thickness)(hasBorder ? base.ScaleToDeviceDPI(1) : 0);
			}
			else
			{
				this.normalTabPages.Style.Corners = new Corners(corners, corners, 0, 0);
				this.normalTabPages.Style.Margins = new Thickness(marginX, marginY, marginX, 0);
				this.bottomPanel.Style.Corners = new Corners(0, 0, corners, corners);
				this.bottomPanel.Style.Margins = new Thickness(marginX, 0, marginX, marginY);
				this.bottomPanel.BorderThickness = (hasBorder ? base.ScaleToDeviceDPI(new Thickness(1, 0, 1, 1)) : (Thickness)0);
			}
			this.bottomPanel.Style.Padding = new Thickness(marginY);
		}
		else
		{
			this.bottomPanel.Visible = false;
			this.normalTabPages.Style.Corners = (Corners)corners;
			this.normalTabPages.Style.Margins = new Thickness(marginX, marginY);
		}
		int height;
		height = styles[XRibbonStyles.TabPagesArea].Margins.Height;
		// Page heights are the DPI-scaled content height plus the TabPagesArea vertical margins,
		// or 0 when the ribbon has no visible tabs.
		this.normalTabPages.Height = (this.ribbon.HasVisibleTabs ? (((Control)this.ribbon).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.ContentAreaHeight]) + height) : 0);
		this.simplifiedTabPages.Height = (this.ribbon.HasVisibleTabs ? (((Control)this.ribbon).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.SimplifiedContentAreaHeight]) + height) : 0);
		this.headerImagePanel.IconImage = null;
		this.appMenuArea.Style = styles[XAppMenuStyles.AppMenuArea];
		this.simplifiedAppMenuArea.Style = this.appMenuArea.Style;
		this.formIcon.Style = styles[XFormAreaStyles.FormIcon];
		int iconSize;
		// The icon fills the title height less the offset above and below. Example: title 30 and
		// offset 4 give 22 logical units, 33 px at 150%.
		iconSize = ((Control)this.ribbon).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.FormTitleHeight] - ribbonStyle.ConstSet[StyleConst.FormIconOffsetY] * 2);
		this.formIcon.Size = new Size(iconSize, iconSize);
		this.formIconArea.Style = styles[XFormAreaStyles.FormIconArea];
		this.tabPanel.ApplyStyle(styles);
		if (this.configToolBar.Visible)
		{
			this.configToolBar.ApplyStyle2(styles);
		}
		if (this.topToolBar.Visible)
		{
			this.topToolBar.ApplyStyle2(styles);
		}
		if (this.bottomToolBar.Visible)
		{
			this.bottomToolBar.ApplyStyle2(styles);
		}
		if (this.backstageButton != null && this.backstageButton.Visible)
		{
			this.backstageButton.ApplyRibbonStyle(styles);
		}
		if (this.appMenuButton.Visible)
		{
			this.appMenuButton.ApplyStyle2(styles);
		}
		if (this.tabStrip.Visible)
		{
			this.tabStrip.ApplyStyle2(styles);
		}
		if (this.titleBar.Visible)
		{
			this.titleBar.ApplyStyle2(styles);
		}
		if (this.toolBarHost.Visible)
		{
			this.toolBarHost.ApplyStyle2(styles);
		}
		this.hostAdapter.ApplyStyle(styles);
		this.tabScrollPanel.ApplyStyle(styles);
		if (this.qat.Visible)
		{
			this.qat.ApplyStyle2(styles);
		}
		// The QAT's extra element is styled according to overflow, so only the element currently
		// in place is styled.
		if (this.IsQatVisible)
		{
			if (this.IsQatOverflowed)
			{
				this.qatPopup.ApplyStyle2(styles);
			}
			else
			{
				this.qatButtons.ApplyStyle2(styles);
			}
		}
	}

	/// <summary>
	/// Reads the panel of the current view mode, whether or not it is visible.
	/// </summary>
	private int GetContentAreaHeight()
	{
		if (!this.IsSimplifiedView)
		{
			return this.normalContentPanel.Height;
		}
		return this.simplifiedContentPanel.Height;
	}

	private void UpdateContentAreaVisibility()
	{
		this.normalContentPanel.Visible = !this.IsSimplifiedView;
		this.simplifiedContentPanel.Visible = this.IsSimplifiedView;
	}

	/// <summary>
	/// Flips the view mode when the simplified view is allowed; otherwise it collapses or expands
	/// the tabs instead.
	/// </summary>
	internal void ToggleViewMode()
	{
		if (this.ribbon.AllowSimplifiedView)
		{
			if (this.IsSimplifiedView)
			{
				this.ribbon.ViewMode = ViewMode.Full;
			}
			else
			{
				this.ribbon.ViewMode = ViewMode.Simplified;
			}
		}
		else
		{
			this.ToggleTabCollapse();
		}
	}

	/// <summary>
	/// A header row that can draw iconImage behind its children, using the height of the element
	/// given to the constructor.
	/// </summary>
	internal class RibbonImagePanel : RowPanel
	{
		private Element anchorElement;

		private Image iconImage;

		internal RibbonImagePanel(Element anchorElement)
		{
			this.anchorElement = anchorElement;
		}

		internal Image IconImage
		{
			get
			{
				return this.iconImage;
			}
			set
			{
				this.iconImage = value;
			}
		}

		/// <summary>
		/// In right-to-left layout a mirrored copy is drawn and then disposed, so the caller's
		/// image is never flipped. The image goes to RibbonTextHelper.m_l with the panel's left,
		/// top and width and the anchor's height, before the children are rendered.
		/// </summary>
		public override void Render(Graphics graphics, Rectangle bounds)
		{
			Image image;
			image = this.iconImage;
			if (image != null)
			{
				if (this.RightToLeft)
				{
					image = new Bitmap(image);
					image.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
				RibbonTextHelper.m_l(graphics, image, bounds.Left, bounds.Top, bounds.Width, this.anchorElement.Height);
				if (this.RightToLeft)
				{
					image.Dispose();
				}
			}
			base.Render(graphics, bounds);
		}
	}

	internal class RibbonTabPagesPanel : ColumnPanel
	{
		private readonly C1Ribbon ribbon;

		public RibbonTabPagesPanel(C1Ribbon ribbon)
		{
			this.ribbon = ribbon;
		}

		/// <summary>
		/// Does nothing unless dirty. Children are laid out, the last child is pinned to a corner
		/// as the tab panel, and the first visible tab page is then resized from its groups' cached
		/// sizes.
		/// </summary>
		public override void Layout(Graphics graphics)
		{
			if (!this.IsDirty)
			{
				return;
			}
			this.LayoutChildren(graphics);
			Thickness margins;
			margins = this.ribbon.RibbonRoot.StyleSet[XRibbonStyles.TabPagesArea].Margins;
			int tabPanelWidth;
			tabPanelWidth = 0;
			RibbonTabPanel tabPanel;
			tabPanel = this.Children.Last as RibbonTabPanel;
			if (tabPanel != null)
			{
				tabPanelWidth = tabPanel.Width;
				Rectangle bounds;
				bounds = tabPanel.Bounds;
				// The tab panel sits at the bottom right inside the margins, or at x 0 in
				// right-to-left layout.
				bounds.Location = new Point((!this.RightToLeft) ? (base.Width - tabPanel.Width - margins.Right) : 0, base.Height - tabPanel.Height - margins.Bottom);
				tabPanel.SetBounds(graphics, bounds);
			}
			int minWidth;
			minWidth = 0;
			int maxWidth;
			maxWidth = 0;
			int pageIndex;
			pageIndex = -1;
			// The loop stops before the last child, which is the tab panel. Only the first visible
			// TabContentHost is measured: minWidth sums each group's smallest cached size and
			// maxWidth its largest, skipping groups with an empty cache.
			for (int i = 0; i < this.Children.Count - 1; i++)
			{
				if (!this.Children[i].Visible)
				{
					continue;
				}
				TabContentHost tabPage;
				tabPage = this.Children[i] as TabContentHost;
				if (tabPage != null)
				{
					IEnumerable<XRibbonGroup> enumerable;
					enumerable = from g in tabPage.OwnerTab.Groups
						where g.SizeCache.Count > 0
						select g;
					minWidth = enumerable.Sum((XRibbonGroup group) => group.SizeCache.Min((KeyValuePair<GroupSizing, int> info) => info.Value));
					maxWidth = enumerable.Sum((XRibbonGroup group) => group.SizeCache.Max((KeyValuePair<GroupSizing, int> info) => info.Value));
					pageIndex = i;
					break;
				}
			}
			// With no visible page, or while measuring tabs outside overflow layout, the panel is
			// only marked clean.
			if (pageIndex == -1 || (this.ribbon.MeasuringTabs && !this.ribbon.OverflowLayout))
			{
				base.SetDirty(flag: false);
				return;
			}
			Element element;
			element = this.Children[pageIndex];
			Rectangle pageBounds;
			pageBounds = element.Bounds;
			// The page shrinks to the width left beside the tab panel when that is below minWidth,
			// and otherwise takes maxWidth. Example: width 900 and tab panel 40 leave 860, which
			// meets a min of 600, so a max of 1000 is used; at width 600 the 560 left is used.
			if (base.Width - tabPanelWidth < minWidth)
			{
				pageBounds.Width = base.Width - tabPanelWidth;
			}
			else if (pageBounds.Width != maxWidth)
			{
				pageBounds.Width = maxWidth;
			}
			// In right-to-left layout the page is aligned to the right edge.
			if (this.RightToLeft)
			{
				pageBounds.X = base.Width - pageBounds.Width;
			}
			element.SetBounds(graphics, pageBounds);
			base.SetDirty(flag: false);
		}

		/// <summary>
		/// After the normal content, when the style has ContentAreaShadow set, RibbonUtil.m_z gets
		/// the style, the bounds inside the right-to-left-aware margins and the TabBorder color.
		/// </summary>
		public override void RenderContent(Graphics graphics, Rectangle bounds)
		{
			base.RenderContent(graphics, bounds);
			if (!this.ribbon.RibbonStyle.FlagSet[StyleFlag.ContentAreaShadow])
			{
				return;
			}
			bounds = base.Style.MarginsRtl.Deflate(bounds);
			RibbonUtil.m_z(base.Style, graphics, bounds, this.ribbon.RibbonStyle.ColorSet[StyleColor.TabBorder]);
		}
	}

	internal class RibbonBottomPanel : DockPanel
	{
		private C1Ribbon ribbon;

		/// <summary>
		/// Set by ApplyStyleSet and read by UpdateStyle, so it must be assigned before the
		/// RibbonBottomArea style is updated to take effect.
		/// </summary>
		private Thickness borderThickness;

		internal RibbonBottomPanel(C1Ribbon ribbon)
		{
			this.ribbon = ribbon;
		}

		internal Thickness BorderThickness
		{
			get
			{
				return this.borderThickness;
			}
			set
			{
				this.borderThickness = value;
			}
		}

		public override void RenderContent(Graphics graphics, Rectangle bounds)
		{
			base.RenderContent(graphics, bounds);
			if (!this.ribbon.RibbonStyle.FlagSet[StyleFlag.ContentAreaShadow])
			{
				return;
			}
			bounds = base.Style.MarginsRtl.Deflate(bounds);
			RibbonUtil.m_z(base.Style, graphics, bounds, this.ribbon.RibbonStyle.ColorSet[StyleColor.TabBorder]);
		}

		/// <summary>
		/// For RibbonBottomArea the border comes from BorderThickness with the TabBorder color and
		/// the bottom toolbar background; every other style goes to the base class.
		/// </summary>
		protected override bool UpdateStyle(DynamicStyle style, Element element)
		{
			RibbonStyle ribbonStyle;
			ribbonStyle = ((XStyleSet)style.Owner).p_b;
			StyleBrushSet brushSet;
			brushSet = ribbonStyle.BrushSet;
			StyleColorSet colorSet;
			colorSet = ribbonStyle.ColorSet;
			if (style.Name == "RibbonBottomArea")
			{
				style.Border = this.BorderThickness;
				style.BorderBrush = colorSet.GetBrush(StyleColor.TabBorder);
				style.BackBrushProvider = brushSet.CreateProvider(StyleBrush.BottomToolBarBackground);
				return true;
			}
			return base.UpdateStyle(style, element);
		}
	}

	/// <summary>
	/// A plain column panel that keeps a reference to the RibbonHost that created it.
	/// </summary>
	internal class RibbonContentPanel : ColumnPanel
	{
		private RibbonHost owner;

		internal RibbonContentPanel(RibbonHost owner)
		{
			this.owner = owner;
		}
	}
}
