// The fields of C1DockingTab, which none of its partial files declares, written from the code of
// those files that reads and sets them (types and first values as that code implies).
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.Command.Docking.Style;
using C1.Win.SuperTooltip;

namespace C1.Win.Command
{
    public partial class C1DockingTab
    {
        // pages and their layout
        private C1DockingTabPages _pages;
        private System.Collections.ArrayList _closedPages;
        private readonly List<RowRange> _rows = new List<RowRange>();
        private int _rowCount = 1;
        private int _maxRowCount;
        private int _firstVisible;
        private int _lastVisible;
        private int _visiblePageCount;
        private int _selectedIndex = -1;
        private C1DockingTabPage _lastSelectedTab;
        private bool _suspendSelectedIndexChanged;
        private int _initActive = -1;
        private Rectangle _tabsArea;
        private Rectangle _frameRect;
        private Rectangle _deadSpace;
        private Rectangle _oldBounds;
        private int _tabHeight;
        private Size _itemSize;
        private Point _padding = new Point(6, 3);
        private int _indent;
        private int _scrollW = 16;
        private bool _scrollActive;
        private bool _lastNotFit;
        private bool _isScrollLeft;
        private AdaptiveTimer _scrollTimer;
        private int _tabsSpacing = c_emptyTabSpacing;
        private int _tabAreaSpacing;
        private bool _tabAreaBorder;
        private TabSizeModeEnum _sizeMode;
        private TabTextDirectionEnum _textDirection;
        private TabShape _tabShape = TabShape.Rectangle;
        private ButtonLookFlags _tabLook = ButtonLookFlags.Text;
        private TabAlignment _alignment = TabAlignment.Top;
        private bool _vert;
        private bool _rightToLeftLayout;

        // buttons in the tab area and the tracking of the mouse
        private Rectangle _closeRect;
        private Rectangle _listRect;
        private Rectangle _leftArrowRect;
        private Rectangle _rightArrowRect;
        private bool _hotClose;
        private bool _hotList;
        private bool _hotLeftArrow;
        private bool _hotRightArrow;
        private C1DockingTabPage _hotPage;
        private int _hotPageIdx = -1;
        private bool _hotTrack;
        private bool _elementPressed;
        private bool _mouseIsDown;
        private bool _mouseWasDown;
        private bool _dragPage;
        private bool _dragAll;
        private Point _lastMousePosition;
        private ContextMenuHolder _tabPageList;

        // options
        private bool _showTabs = true;
        private bool _showCaption;
        private bool _showSingleTab = true;
        private bool _showTabList;
        private bool _showToolTips;
        private bool _canCloseTabs;
        private bool _canAutoHide;
        private bool _tabsCanFocus = true;
        private bool _acceptsCtrlTab = true;
        private bool _selectedTabBold;
        private bool _invisibleOnTabPageClose;
        private bool _invisibleOnTabPageCloseUpdating;
        private BorderStyle _borderStyle = BorderStyle.None;
        private Color _backColor = Color.Empty;
        private Color _tabAreaBackColor = Color.Empty;
        private Font _boldfont;
        private ImageList _imageList;
        private UIStrings _uistrings;
        private C1SuperTooltipBase _superTooltip;

        // docking, auto-hide and floating
        private bool _docking;
        private bool _locked = true;
        private bool _dockVert;
        private bool _floating;
        private bool _isAutoHidden;
        private bool _initAutoHiding;
        private C1CommandDock _masterDock;
        private AnchorStyles _direction;
        private int _splitterWidth = 4;
        private AutoHidePanel _slide;
        private int _slideSize;
        private bool _sliding;
        private bool _slideParenting;
        private Rectangle _activeSlideButton;
        private int _activeSlideButtonIdx = -1;
        private C1DockingTab _creator;
        private bool _dummy;
        private float _scaleRatio = 1f;
        private bool _restoredXml;
        private bool lu;
        private C1CommandDock ownerDock;

        // renaming a tab
        private C1DockingTabPage _renamingTab;
        private ContextMenuStrip _tabEditCtxMenu;
        private ToolStripTextBox _tabEditTextBox;

        // state of the control
        private bool _initializing;
        private bool _disposing;
        private int _updatingLayout;
        private bool _savedShowFocusCues;
        private MethodInfo _shouldSerializeFont;

        // theming and painting
        private bool _useThemes;
        private MappedSettings _themeProxy;
        private DockingTabStyle _style;
        private TabPageRenderer _themeRenderer;
        private VisualStyleDescriptor _styleDescriptor;
        private Font _themedFont;
        private string _fontPath = "C1Command\\C1DockingTab\\Font";

        private const int c_emptyTabSpacing = int.MinValue;
        private int _maxImage;
        private const int s_maxImage = 16;

        // shared by all docking tabs: the hover timer that selects a tab the mouse rests on while
        // dragging, the splitter that resizes docked and auto-hidden tabs, and the controls
        // left out of layout
        private static bool suppressTimerFlag;
        private static C1DockingTab s_timerOwner;
        private static int s_timerIndex = -1;
        private static readonly Timer s_timer = CreateHoverTimer();
        private static readonly List<Control> s_layoutExclude = new List<Control>();
        private static DockSplitter s_splitter;

        private static Timer CreateHoverTimer()
        {
            Timer timer = new Timer { Interval = SystemInformation.MouseHoverTime * 2 };
            timer.Tick += OnHoverTimerTick;
            return timer;
        }

        /// <summary>The splitter that drags the edge of a docked or auto-hidden tab (or of its dock).</summary>
        internal static DockSplitter SplitterHelper => s_splitter ?? (s_splitter = new DockSplitter());
    }
}
