namespace C1.Win.Ribbon
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Reflection;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.IO;
	using System.Linq;
	using System.Xml;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Windows.Automation.Provider;
	using C1.Framework;
	using C1.Util.Win;
	using C1.Win.Ribbon.Localization;
	using C1.Win.SuperTooltip;
	using C1.Win.Accessibility;
	using C1.Win.Accessibility.Items;
	using C1.Win.Accessibility.Items.BaseInterfaces;
	using C1.Win.Util;
	using C1.Win.Xml;

	/// <summary>
	/// Organizes related commands into tabs and groups.
	/// </summary>
	[LicenseProviderAttribute(typeof(ControlLicenseProvider))]
	[Designer("C1.Win.Ribbon.Design.C1RibbonDesigner")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(C1Ribbon), "C1Ribbon.png")]
	[C1Description("C1Ribbon", "Organizes related commands into tabs and groups.")]
	[ProvideProperty("ShowInQat", typeof(RibbonItem))]
	[DefaultEvent(nameof(RibbonEvent))]
	[ComVisible(true)]
	public class C1Ribbon : XView, IRibbonHost, IRibbonControl, ISupportDpi, ISupportDeserialization, IRibbonItem, DropDownResult, ISupportInitialize, IExtenderProvider, IRibbonFormHost, ISupportUia, ISupportUiaContainer, C1.Win.Themes.Shared.IC1ThemeControl
	{
		#region Nested Classes

		/// <summary>
		/// Signature of a Win32 window procedure; the static SubclassProc is wrapped in it so that
		/// a native function pointer can be taken and installed on parent windows.
		/// </summary>
		private delegate IntPtr WndProcDelegate(IntPtr hWnd, int uMsg, IntPtr wParam, IntPtr lParam);

		#endregion

		#region Constants

		/// <summary>
		/// Standard Win32 message identifiers, the GetWindowLongPtr index for the window procedure
		/// and hit-test result codes, used by WndProc and the parent-subclassing code.
		/// </summary>
		private const int WM_CLOSE = 0x0010;
		private const int WM_ERASEBKGND = 0x0014;
		private const int WM_GETOBJECT = 0x003D;
		private const int WM_CONTEXTMENU = 0x007B;
		private const int WM_NCHITTEST = 0x0084;
		private const int WM_NCMOUSEMOVE = 0x00A0;
		private const int WM_NCLBUTTONDOWN = 0x00A1;
		private const int WM_NCLBUTTONUP = 0x00A2;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_SETREDRAW = 0x000B;
		private const int GWL_WNDPROC = -4;
		private const int HTTRANSPARENT = -1;
		private const int HTSYSMENU = 3;
		/// <summary>
		/// Object id that UI Automation passes in the lParam of WM_GETOBJECT when it asks for a
		/// window's root provider.
		/// </summary>
		private const int UiaRootObjectId = -25;

		#endregion

		#region Fields

		/// <summary>
		/// Maps each parent window handle that is currently subclassed to the window procedure it
		/// had before. The map is static and shared by every ribbon instance, it is only touched
		/// under RibbonUtil.SyncRoot, and an entry lives only until that window receives its next
		/// WM_NCHITTEST.
		/// </summary>
		private static readonly Dictionary<IntPtr, IntPtr> _subclassedParents = new Dictionary<IntPtr, IntPtr>();
		/// <summary>
		/// A single static delegate instance, so the function pointer handed to native code stays
		/// valid for as long as the type is loaded.
		/// </summary>
		private static readonly WndProcDelegate SubclassProcDelegate = new WndProcDelegate(SubclassProc);

		private bool _restrictedGroupSizing;
		/// <summary>
		/// Dirty flags that UpdateCore reads and clears: tooltip style and RTL refresh, layout,
		/// appearance, and a pending view-mode switch.
		/// </summary>
		private bool _updateStyle;
		private bool _updateLayout;
		private bool _updateAppearance;
		private bool _updateView;
		/// <summary>
		/// Reentrancy guard held while UpdateCore runs, so a paint or update triggered from inside
		/// it does not start a nested update.
		/// </summary>
		private bool _updating;
		/// <summary>
		/// Set at the end of EndInit. OnParentChanged uses it to run a BeginInit/EndInit pair
		/// itself when the control was created in code without ISupportInitialize.
		/// </summary>
		private bool _initCompleted;
		private bool _hideTabHeaderRow;
		private bool _hideAppMenuWithTHR;
		/// <summary>
		/// True only when the ribbon was hidden because the parent became smaller than MinimumWidth
		/// or MinimumHeight, so it is shown again automatically only in that case.
		/// </summary>
		private bool _hiddenBySize;
		private bool _captionInSquareBrackets;
		private bool _allowMinimize;
		/// <summary>
		/// A Minimized value that could not be applied yet; _minimizedChanged marks it as pending
		/// until ApplyPendingMinimized or RaiseMinimizedChanged clears it.
		/// </summary>
		private bool _minimized;
		private bool _minimizedChanged;
		private bool _allowSimplifiedView = true;
		private bool _showContextualGroupsHeaders = true;
		/// <summary>
		/// True while CreateRoot runs, so code reached from it that reads RibbonRoot does not try
		/// to create a second root.
		/// </summary>
		private bool _creatingRoot;
		private bool _showToolTipControl;

		/// <summary>
		/// Root element of the whole visual tree. It is created on demand through RibbonRoot or
		/// EnsureRootCreated and is released and cleared by DestroyRoot.
		/// </summary>
		private RibbonHost _root;
		private RibbonApplicationMenu _appMenu;
		private C1BackstageView _backstageView;
		private RibbonQat _qat;
		private RibbonConfigToolBar _configTB;
		private RibbonTopToolBar _topTB;
		private RibbonBottomToolBar _bottomTB;
		/// <summary>
		/// Last parent seen by OnParentChanged; kept so that its Resize and VisibleChanged handlers
		/// can be removed when the ribbon moves to another parent.
		/// </summary>
		private Control _parent;
		private ViewMode _viewMode;
		private RibbonStyle _style;
		/// <summary>
		/// Backing fields of SmallImageList, MediumImageList and LargeImageList. While one is
		/// assigned, its RecreateHandle and Disposed events are hooked.
		/// </summary>
		private ImageList _il16;
		private ImageList _il32;
		private ImageList _il48;
		/// <summary>
		/// Minimum parent client size, minus padding, below which the ribbon hides itself; zero
		/// disables the check.
		/// </summary>
		private int minimumWidth;
		private int minimumHeight;
		/// <summary>
		/// Maximum width of the tab popup while minimized; -1 means no cap. The value is in logical
		/// units and GetPopupWidth scales it to device units.
		/// </summary>
		private int tabPopupWidth = -1;
		/// <summary>
		/// Flat index over Tabs followed by the tabs of every contextual group, in that order;
		/// RestoreSelectedTab decodes it.
		/// </summary>
		private int _savedTabIndex;
		/// <summary>
		/// Nesting count of BeginUpdate. Any nonzero value suppresses painting, background erasing
		/// and PerformUpdate.
		/// </summary>
		private int _updateSuppressed;
		/// <summary>
		/// Two parallel lists: _shortcutKeys[i] is the key registered for _shortcuts[i].
		/// RegisterShortcut and UnregisterShortcut always change both, so they stay the same
		/// length.
		/// </summary>
		private readonly List<SharedItem> _shortcuts = new List<SharedItem>();
		private readonly List<Keys> _shortcutKeys = new List<Keys>();
		private HorizontalAlignment _captionAlignment = HorizontalAlignment.Center;
		private Image _headerWatermark;
		/// <summary>
		/// Cached copy of the header watermark with reduced alpha and, in RTL, mirrored;
		/// _dimmedWatermarkAlpha records the alpha it was built for.
		/// </summary>
		private Image _dimmedWatermark;
		private int _dimmedWatermarkAlpha;
		/// <summary>
		/// Milliseconds after Alt is pressed before key tips appear; Load and Save use the same
		/// default of 800.
		/// </summary>
		private int altKeyPressDelay = 800;
		private readonly KeyTipBase _keyTips;
		private readonly IRibbonHostForm _ownerForm;
		/// <summary>
		/// Native pointer for the shared subclass delegate. It has the same value in every instance
		/// because the delegate is static.
		/// </summary>
		private readonly IntPtr _subclassProcPointer = Marshal.GetFunctionPointerForDelegate<WndProcDelegate>(SubclassProcDelegate);

		#endregion

		#region Constructor

		[MethodImpl(MethodImplOptions.NoInlining)]
		public C1Ribbon()
		{
			// The license check runs before any state is built, so an unlicensed type fails before
			// subscriptions or collections exist.
			ControlLicenseProvider.EnsureLicensed(GetType());
			// The ribbon does not take focus by default; the Selectable property changes this and
			// also switches HandleElementFocus.
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);

			// Sizes are converted to device pixels at the current DPI; for example, the 12 logical
			// units of TabWidth become 18 pixels at 144 DPI.
			minimumWidth = LogicalToDeviceUnits(0);
			minimumHeight = LogicalToDeviceUnits(0);
			TabWidth = LogicalToDeviceUnits(12);

			// Initializing stays true for the rest of the constructor, so setters that check it
			// skip work that would need the root element.
			Initializing = true;
			CaptureF10Key = true;
			StyleRefreshPending = true;
			SupportsKeyTips = true;
			AllowContextMenu = true;
			this._allowMinimize = true;
			this.WrapElementsFocus = true;
			this.ScrollBars = ScrollBars.None;
			// The public overrides of BorderStyle, AutoSizeElement, AutoSize and Dock ignore
			// assignments, so the fixed values are written to the base members directly.
			base.BorderStyle = System.Windows.Forms.BorderStyle.None;
			base.AutoSizeElement = AutoSizeElement.Both;
			base.AutoSize = true;
			base.Dock = DockStyle.Top;
			base.TabStop = false;
			base.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			ShowToolTips = true;
			// The settings object wraps the built-in tooltip and the control font. The two
			// handlers below are moved to another tooltip by ResubscribeTooltip when the tooltip
			// control is replaced.
			ToolTipSettings = new ToolTipSettings(InnerTooltip, this.Font);
			InnerTooltip.LinkClicked += new C1SuperLabelLinkClickedEventHandler(OnTooltipLinkClicked);
			InnerTooltip.Popup += new PopupEventHandler(OnTooltipPopup);
			// The collections and helper elements are created before any root exists. DestroyRoot
			// later detaches StyleCache and HostAdapter from whatever parent the root gave them,
			// so they can be reused by the next root.
			QatItemsHolder = new RibbonItemCollection(this, ItemListType.Items);
			ContextMenuItems = new RibbonItemCollection(this, ItemListType.ExtraItems);
			StyleCache = new CaptionRowPanel();
			HostAdapter = new RibbonHostAdapter(this);
			Tabs = new RibbonTabCollection(this);
			ContextualTabGroups = new RibbonTabGroupCollection(this);
			// The field is declared as KeyTipBase; the rest of the class casts it to
			// KeyTipController to reach timer, hiding and mnemonic handling.
			_keyTips = new KeyTipController(this);
			Initializing = false;
		}

		#endregion

		#region Protected Methods and Properties

		/// <summary>
		/// Subscribes the specified tooltip control to the Popup and LinkClicked events.
		/// </summary>
		/// <param name="oldTooltip">The old tooltip.</param>
		/// <param name="newTooltip">The new tooltip.</param>
		protected override void ResubscribeTooltip(C1SuperTooltipBase oldTooltip, C1SuperTooltipBase newTooltip)
		{
			// The old tooltip is unsubscribed first so no event is delivered twice. A freshly
			// built delegate can be removed because delegate equality compares target and method.
			oldTooltip.LinkClicked -= new C1SuperLabelLinkClickedEventHandler(OnTooltipLinkClicked);
			oldTooltip.Popup -= new PopupEventHandler(OnTooltipPopup);
			newTooltip.LinkClicked += new C1SuperLabelLinkClickedEventHandler(OnTooltipLinkClicked);
			newTooltip.Popup += new PopupEventHandler(OnTooltipPopup);
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="C1Ribbon"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// A very large count makes UpdatesSuppressed true, so PerformUpdate, OnPaint and
			// WM_ERASEBKGND do nothing during teardown, and an EndUpdate call, which lowers the
			// count by one only when it is above one, cannot bring it back to zero.
			_updateSuppressed = 1000000;
			if (!IsDisposed)
			{
				// Initializing is raised so that setters triggered while child components are
				// disposed skip root work.
				Initializing = true;
				if (disposing)
				{
					// Key tips and the QAT go first, then the item collections and the remaining
					// components, then tabs; the root is released only after its content, and
					// DeleteStyle unhooks StyleChanged before disposing the style.
					_keyTips?.Dispose();
					_qat?.Dispose();
					QatItemsHolder.ClearAndDisposeItemsDirect();
					ContextMenuItems.ClearAndDisposeItemsDirect();
					if (_appMenu != null) _appMenu.Dispose();
					if (_configTB != null) _configTB.Dispose();
					if (_topTB != null) _topTB.Dispose();
					if (_bottomTB != null) _bottomTB.Dispose();
					ContextualTabGroups.ClearAndDisposeTabGroups();
					Tabs.ClearAndDisposeTabs();
					if (_root != null) _root.Release();
					DeleteStyle();
					ClearDimmedWatermark();
					UiaProvider?.Uninitialize();
				}
			}
			// References the shared subclass delegate here so it is reachable up to this point
			// while native windows may still call it.
			GC.KeepAlive(SubclassProcDelegate);
			base.Dispose(disposing);
		}

		#endregion

		#region IExtenderProvider

		bool IExtenderProvider.CanExtend(object extendee)
		{
			RibbonItem item = extendee as RibbonItem;
			// The designer offers the ShowInQat extender only to items that belong to this ribbon
			// and whose element reports that it can be added to the QAT.
			return item != null && item.RibbonControl == this && item.XRibbonElement.CanBeAddedToQat;
		}

		/// <summary>
		/// Gets a value indicating whether the item is shown in the QAT.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>Always false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShowInQat(RibbonItem item)
		{
			return false;
		}

		#endregion

		#region ISupportInitialize implementing

		/// <summary>
		/// Signals the object that initialization has started.
		/// </summary>
		public void BeginInit()
		{
			// BeginUpdate is called first so this pair nests inside any outer BeginUpdate; the
			// EndUpdate at the end of EndInit balances it.
			BeginUpdate();
			Initializing = true;
		}

		/// <summary>
		/// Signals the object that initialization is complete.
		/// </summary>
		public void EndInit()
		{
			// The root must exist before the components are handed to the designer, because
			// CreateRoot is what creates any missing application menu, QAT and toolbars.
			EnsureRootCreated();
			AddComponentsToDesigner();
			_root.CompleteInitialization();
			// Initializing is cleared before IDs are corrected and a tab is selected, because
			// SelectFirstVisibleTab returns immediately while it is still true.
			Initializing = false;
			CorrectIdsInItems();
			// A Reset notification makes the QAT rebuild its links from the final item set.
			_qat.OnQatChanged(new QatItemsChangedEventArgs(QatItemAction.Reset, null));
			SelectFirstVisibleTab(null);
			// EndUpdate flushes layout and appearance requested during initialization and applies
			// any pending Minimized value.
			EndUpdate();
			// Set after EndUpdate, so the next paint or PerformUpdate still refreshes tooltip
			// settings and RTL even though EndUpdate already ran its update.
			_updateStyle = true;

			// The UIA provider exists only once a WM_GETOBJECT request created it or something
			// assigned it.
			if (UiaProvider != null)
			{
				UiaProvider.Initialize();
			}

			_initCompleted = true;
			// A QAT placed below the ribbon is detached and reattached so it takes its place in
			// the finished tree, and is marked dirty so its position is measured again.
			if (_qat.BelowRibbon && _qat.Visible)
			{
				RibbonRoot.DetachQat();
				RibbonRoot.AttachQat();
				((Element)_qat.XRibbonElement).SetDirty();
			}
		}

		#endregion

		#region IRibbonHost implementing

		/// <summary>
		/// Called by the host form to push its whole state at once: owner form, icon, caption,
		/// window state, border style and system button set.
		/// </summary>
		void IRibbonHost.FormUpdateState(IRibbonHostForm formOwner, bool show2tones, FormWindowState windowState, FormBorderStyle borderStyle,
			Image icon, string caption, bool showWindowIcon, bool currentForm, bool minimize, bool maximize, bool close, bool menu, bool drawIconAlways)
		{
			HostForm = formOwner;
			RibbonRoot.FormIcon = icon;
			RibbonRoot.CaptionBar.SetText(caption);
			RibbonRoot.WindowState = windowState;
			RibbonRoot.FormBorderStyle = borderStyle;
			RibbonRoot.SystemButtons.SetWindowState(windowState);
			RibbonRoot.BackstageButton?.DropDownPane?.OnWindowStateChanged(windowState);
			RibbonRoot.SystemButtons.UpdateButtons(showWindowIcon, currentForm, minimize, maximize, close, menu, drawIconAlways);
			// When the form uses the ribbon frame, the form's two-tone choice is applied;
			// otherwise two-tone mode is always on.
			if (HostManagesLayout)
			{
				RibbonRoot.TwoTonesMode = show2tones;
				RibbonRoot.CaptionBar.UpdateLayout();
				return;
			}
			RibbonRoot.TwoTonesMode = true;
			RibbonRoot.CaptionBar.UpdateLayout();
		}

		void IRibbonHost.FormSetNothing()
		{
			HostForm = null;
		}

		bool IRibbonHost.Visible
		{
			get { return Visible; }
		}

		bool IRibbonHost.NonClientMinimized
		{
			get { return Minimized; }
		}

		bool IRibbonHost.Enabled
		{
			get { return base.Enabled; }
		}

		bool IRibbonHost.IsNonClientArea
		{
			get
			{
				// Returns true when the QAT is visible above the ribbon, or when the tab header
				// row is hidden while the application menu is visible; in every other case the top
				// toolbar's ElementFlag decides.
				if (!_qat.Visible || _qat.BelowRibbon)
				{
					if (!HideTabHeaderRow || !_appMenu.Visible)
					{
						return _topTB.ElementFlag;
					}
				}
				return true;
			}
		}

		bool IRibbonHost.SupportsKeyTips
		{
			get { return SupportsKeyTips; }
		}

		int IRibbonHost.SystemButtonRowHeight
		{
			get { return RibbonRoot.SystemButtonRow.Height; }
		}

		Rectangle IRibbonHost.MinRect
		{
			get
			{
				// Screen rectangle of the system minimize button, or Rectangle.Empty when it is
				// hidden or disabled, so the host form's hit testing skips it. MaxRect and
				// CloseRect below follow the same rule.
				ButtonElement item = RibbonRoot.SystemButtons.MinimizeButton;
				if (item.Visible && item.Enabled)
				{
					return RectangleToScreen(GetBounds(item));
				}
				return Rectangle.Empty;
			}
		}

		Rectangle IRibbonHost.MaxRect
		{
			get
			{
				ButtonElement item = RibbonRoot.SystemButtons.MaximizeButton;
				if (item.Visible && item.Enabled)
				{
					return RectangleToScreen(GetBounds(item));
				}
				return Rectangle.Empty;
			}
		}

		Rectangle IRibbonHost.CloseRect
		{
			get
			{
				ButtonElement item = RibbonRoot.SystemButtons.CloseButton;
				if (item.Visible && item.Enabled)
				{
					return RectangleToScreen(GetBounds(item));
				}
				return Rectangle.Empty;
			}
		}

		Rectangle IRibbonHost.SysMenuRect
		{
			get
			{
				// While the backstage view is open its title bar takes the place of the caption
				// bar as the system-menu area.
				if (RibbonRoot.IsBackstageOpen)
				{
					return RectangleToScreen(GetBounds(RibbonRoot.BackstageButton.DropDownPane.TitleBar));
				}
				return RectangleToScreen(GetBounds(RibbonRoot.CaptionBar));
			}
		}

		bool IRibbonHost.ShowToolTipControl
		{
			get { return _showToolTipControl; }
			set { _showToolTipControl = value; }
		}

		void IRibbonHost.UpdateSystemButtons(bool showWindowIcon, bool currentForm, bool minimize, bool maximize, bool close, bool menu, bool drawIconAlways)
		{
			RibbonRoot.SystemButtons.UpdateButtons(showWindowIcon, currentForm, minimize, maximize, close, menu, drawIconAlways);
		}

		void IRibbonHost.SetIcon(Image icon)
		{
			RibbonRoot.FormIcon = icon;
		}

		void IRibbonHost.SetCaption(string caption)
		{
			RibbonRoot.CaptionBar.SetText(caption);
		}

		void IRibbonHost.SetMdiChildCaption(string caption)
		{
			RibbonRoot.CaptionBar.SetChildText(caption);
		}

		void IRibbonHost.SetTwoTonesMode(bool show2tones)
		{
			if (RibbonRoot.TwoTonesMode != show2tones)
			{
				RibbonRoot.TwoTonesMode = show2tones;
				UpdateState(false);
			}
		}

		bool IRibbonHost.HitTestCaption(int x, int y)
		{
			// Returns true when a screen point lies inside the parent of HostAdapter but on none
			// of its visible children, and only when a host form exists and the root layout is not
			// dirty. WndProc uses this to let clicks on empty caption space fall through to the
			// form.
			if (HostAdapter.IsVisible)
			{
				if (RectangleToScreen(HostAdapter.Parent.GetBounds(null, false, false)).Contains(x, y) && HostForm != null && !RibbonRoot.IsDirty)
				{
					ElementList children = HostAdapter.Children;
					for (int i = 0; i < children.Count; i++)
					{
						Element child = children[i];
						// Any visible child under the point wins; for example, a point on a
						// toolbar button inside the adapter returns false so the button still gets
						// the click.
						if (child.Visible && RectangleToScreen(child.GetBounds(null, false, false)).Contains(x, y))
						{
							return false;
						}
					}
					return true;
				}
			}
			return false;
		}

		void IRibbonHost.SetRibbonStyle(RibbonStyle style)
		{
			this.RibbonStyle = style;
		}

		void IRibbonHost.ResetState()
		{
			((KeyTipController)_keyTips).ClearAll();
			UpdateState(true, true);
		}

		void IRibbonHost.FormStateChanged(FormWindowState windowState, FormBorderStyle borderStyle, bool show2tones)
		{
			RibbonRoot.WindowState = windowState;
			RibbonRoot.SystemButtons.SetWindowState(windowState);
			RibbonRoot.BackstageButton?.DropDownPane?.OnWindowStateChanged(windowState);
			RibbonRoot.FormBorderStyle = borderStyle;
			// Reads HostForm, so this callback assumes a host form has already been set by
			// FormUpdateState. The window icon is hidden for fixed dialogs regardless of ShowIcon.
			RibbonRoot.SetIconVisible(HostForm.ShowIcon && borderStyle != FormBorderStyle.FixedDialog);
			// The same two-tone rule as FormUpdateState: the form's value only when it draws the
			// ribbon frame.
			if (HostManagesLayout)
			{
				RibbonRoot.TwoTonesMode = show2tones;
				RibbonRoot.CaptionBar.UpdateLayout();
			}
			else
			{
				RibbonRoot.TwoTonesMode = true;
				RibbonRoot.CaptionBar.UpdateLayout();
			}
			UpdateState(true);
		}

		void IRibbonHost.MdiChildActivated(Form child)
		{
			// The child's title is shown in the caption and its MDI buttons are attached;
			// MdiChildDeactivated undoes both with an empty title.
			RibbonRoot.CaptionBar.SetChildText(child.Text);
			RibbonRoot.MdiButtons.Attach(child);
			UpdateState(true, true);
		}

		void IRibbonHost.MdiChildDeactivated()
		{
			RibbonRoot.CaptionBar.SetChildText(string.Empty);
			RibbonRoot.MdiButtons.Detach();
			UpdateState(true, true);
		}

		void IRibbonHost.CheckMinimumSize(int width, int height)
		{
			CheckMinimumSize(width, height);
		}

		void IRibbonHost.InvalidateHost()
		{
			Invalidate();
		}

		#endregion

		#region IRibbonControl implementing

		bool IRibbonControl.Initializing
		{
			get { return Initializing; }
		}

		bool IRibbonControl.UpdatingSuppressed
		{
			get { return UpdatesSuppressed; }
		}

		bool IRibbonControl.DesignMode
		{
			get { return this.DesignMode; }
		}

		bool IRibbonControl.Rtl
		{
			get { return IsRightToLeft; }
		}

		Font IRibbonControl.Font
		{
			get { return this.Font; }
		}

		RibbonStyle IRibbonControl.RibbonStyle
		{
			get { return this.RibbonStyle; }
		}

		XStyleSet IRibbonControl.XStyleSet
		{
			get { return RibbonRoot.Styles; }
		}

		ImageList IRibbonControl.SmallImageList
		{
			get { return this._il16; }
		}

		ImageList IRibbonControl.MediumImageList
		{
			get { return this._il32; }
		}

		ImageList IRibbonControl.LargeImageList
		{
			get { return this._il48; }
		}

		IRibbonClientDesigner IRibbonControl.ClientDesigner
		{
			get
			{
				// Returns the ribbon designer only at design time and only once that designer
				// reports itself initialized; null otherwise, which Load and ResetGlyphs use to
				// skip designer work.
				ISite site = Site;
				if (site != null && site.DesignMode)
				{
					IDesignerHost host = (IDesignerHost)site.GetService(typeof(IDesignerHost));
					if (host != null)
					{
						IRibbonClientDesigner r = host.GetDesigner(this) as IRibbonClientDesigner;
						if (r != null && r.Initialized)
						{
							return r;
						}
					}
				}
				return null;
			}
		}

		bool IRibbonControl.IsExternalTooltip
		{
			// True when an external SuperTooltip is assigned instead of the built-in one.
			get { return SuperTooltip != null; }
		}

		C1SuperTooltipBase IRibbonControl.EffectiveTooltip
		{
			get { return EffectiveTooltip; }
		}

		ToolTipSettings IRibbonControl.ToolTipSettings
		{
			get { return ToolTipSettings; }
		}

		bool IRibbonControl.PermanentIDs
		{
			get { return PermanentIDs; }
		}

		Control IRibbonControl.PreviousFocus { get; set; }

		void IRibbonControl.AddShortcut(SharedItem item, Keys shortcut)
		{
			RegisterShortcut(item, shortcut);
		}

		void IRibbonControl.RemoveShortcut(SharedItem item)
		{
			UnregisterShortcut(item);
		}

		void IRibbonControl.Update(bool propery)
		{
			UpdateState(propery);
		}

		void IRibbonControl.Update(bool appearance, bool layout)
		{
			UpdateState(appearance, layout);
		}

		void IRibbonControl.UpdateState()
		{
			// A full refresh sets all three update flags, not only appearance.
			RequestFullRefresh();
		}

		void IRibbonControl.RaiseRibbonEvent(IRibbonItem source, RibbonEventType type)
		{
			// The source is cast to Component, so a source that is not a Component makes this
			// throw InvalidCastException.
			OnRibbonEvent(new RibbonEventArgs((Component)source, type));
		}

		void IRibbonControl.RaiseLinkClickedEvent(object sender, C1SuperLabelLinkClickedEventArgs e)
		{
			RaiseToolTipLinkClicked(sender, e);
		}

		void ISupportDeserialization.RaiseControlHostFromXml(ControlHostFromXmlNodeEventArgs e)
		{
			OnControlHostFromXmlNode(e);
		}

		void ISupportDeserialization.RaiseItemDeserialized(ItemDeserializedEventArgs e)
		{
			OnItemDeserialized(e);
		}

		void ISupportDeserialization.RaiseGroupDeserialized(GroupDeserializedEventArgs e)
		{
			OnGroupDeserialized(e);
		}

		void ISupportDeserialization.RaiseTabDeserialized(TabDeserializedEventArgs e)
		{
			OnTabDeserialized(e);
		}

		void ISupportDeserialization.RaiseTabGroupDeserialized(TabGroupDeserializedEventArgs e)
		{
			OnTabGroupDeserialized(e);
		}

		void IRibbonControl.RaiseUpdatingItemStyle(UpdatingItemStyleEventArgs e)
		{
			OnUpdatingItemStyle(e);
		}

		void IRibbonControl.RaiseUpdatingItemFont(UpdatingItemFontEventArgs e)
		{
			// Handlers receive a clone of the font that is disposed when the using block ends, so
			// they must not keep e.Font.
			using (Font temp = e.Font.Clone() as Font)
			{
				e.Font = temp;
				OnUpdatingItemFont(e);
				// FontPadding is always copied back; a NewFont is applied through a cloned style
				// because assigning Style replaces the element's style object as a whole.
				e.Element.Style.FontPadding = e.FontPadding;
				if (e.NewFont != null)
				{
					C1.Framework.Style style = e.Element.Style.Clone();
					style.Font = e.NewFont;
					e.Element.Style = style;
				}
			}
		}

		void IRibbonControl.EnsureMouseEntered()
		{
			OnMouseEnter(EventArgs.Empty);
		}

		void IRibbonControl.EnsureMouseLeaved()
		{
			base.OnMouseLeave(EventArgs.Empty);
		}

		protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew)
		{
			// Style constants are rescaled before the base call and group styles are refreshed
			// after it, so groups pick up the rescaled values.
			this.RibbonStyle.RescaleConstants(deviceDpiOld, deviceDpiNew, this);
			base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);
			UpdateGroupStyles();
		}

		#endregion

		#region IRibbonItem implementing

		bool IRibbonItem.Initializing
		{
			get { return Initializing; }
		}

		string IRibbonItem.Name
		{
			get { return base.Name; }
		}

		IRibbonControl IRibbonItem.RibbonControl
		{
			get { return this; }
			set { }
		}

		bool IRibbonItem.ParentVisible
		{
			get { return true; }
		}

		void IRibbonItem.OnParentVisibleUpdated()
		{
		}

		IRibbonItem IRibbonItem.Owner
		{
			get { return null; }
		}

		void IRibbonItem.SetOwner(IRibbonItem owner, CollectionBase collection)
		{
		}

		RibbonItemTypeCode IRibbonItem.TypeCode
		{
			get { return RibbonItemTypeCode.Ribbon; }
		}

		Element IRibbonItem.ThisElement
		{
			// The ribbon has no element of its own until the root is created, so this can return
			// null.
			get { return _root; }
		}

		string IRibbonItem.TextLabel
		{
			get { return Text; }
		}

		RibbonItemCollectionBase IRibbonItem.GetItems(ItemListType itemList)
		{
			// Items maps to QatItemsHolder and ExtraItems to ContextMenuItems; any other list type
			// has no collection and gets null.
			return itemList == ItemListType.Items ? QatItemsHolder : itemList == ItemListType.ExtraItems ? ContextMenuItems : null;
		}

		ElementList IRibbonItem.GetElements(ItemListType itemList)
		{
			return null;
		}

		Type[] IRibbonItem.GetEditorNewItemTypes(ItemListType itemList)
		{
			// Only the context menu list offers new-item types to the collection editor; every
			// other list returns null.
			if (itemList == ItemListType.ExtraItems)
			{
				return new Type[]{
					typeof(RibbonButton),
					typeof(RibbonColorPicker),
					typeof(RibbonColorPickerItem),
					typeof(RibbonComboBox),
					typeof(RibbonGallery),
					typeof(RibbonLabel),
					typeof(RibbonMenu),
					typeof(RibbonSeparator),
					typeof(RibbonSplitButton),
					typeof(RibbonToggleButton)
				};
			}

			return null;
		}

		bool IRibbonItem.IsValidItem(IRibbonItem item, ItemListType itemList)
		{
			RibbonItemTypeCode t = item.TypeCode;

			// The Items list accepts item types that can live in the QAT. The ExtraItems list
			// accepts context-menu types, which add ControlHost, ColorPickerItem, Label and
			// ToggleGroup. Anything else returns false.
			if (itemList == ItemListType.Items)
			{
				if (t == RibbonItemTypeCode.Button ||
					t == RibbonItemTypeCode.CheckBox ||
					t == RibbonItemTypeCode.ColorPicker ||
					t == RibbonItemTypeCode.ComboBox ||
					t == RibbonItemTypeCode.DatePicker ||
					t == RibbonItemTypeCode.FontComboBox ||
					t == RibbonItemTypeCode.Gallery ||
					t == RibbonItemTypeCode.Menu ||
					t == RibbonItemTypeCode.NumericBox ||
					t == RibbonItemTypeCode.RadioButton ||
					t == RibbonItemTypeCode.Separator ||
					t == RibbonItemTypeCode.SplitButton ||
					t == RibbonItemTypeCode.TimePicker ||
					t == RibbonItemTypeCode.ToggleButton)
				{
					return true;
				}
			}
			else if (itemList == ItemListType.ExtraItems)
			{
				if (t == RibbonItemTypeCode.Button ||
					t == RibbonItemTypeCode.ColorPicker ||
					t == RibbonItemTypeCode.ColorPickerItem ||
					t == RibbonItemTypeCode.ComboBox ||
					t == RibbonItemTypeCode.ControlHost ||
					t == RibbonItemTypeCode.Gallery ||
					t == RibbonItemTypeCode.Label ||
					t == RibbonItemTypeCode.Menu ||
					t == RibbonItemTypeCode.Separator ||
					t == RibbonItemTypeCode.SplitButton ||
					t == RibbonItemTypeCode.ToggleButton ||
					t == RibbonItemTypeCode.ToggleGroup)
				{
					return true;
				}
			}

			return false;
		}

		string IRibbonItem.GetEditorCaption(ItemListType itemList)
		{
			return itemList == ItemListType.ExtraItems ? Strings.MiscStrings.MenuItemsCE : null;
		}

		bool IRibbonItem.SupportTabIndex
		{
			get { return true; }
		}

		IContainer IRibbonItem.Container
		{
			get { return base.Container; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Loads the Ribbon from the specified file.
		/// </summary>
		/// <param name="fileName">The name of the file to load.</param>
		/// <returns></returns>
		public bool Load(string fileName)
		{
			// With XmlResolver set to null the document cannot pull in external entities or DTDs
			// while it is parsed.
			var doc = new XmlDocument() { XmlResolver = null };
			XmlDocumentExt.LoadFile(doc, fileName, null);
			return Load(doc);
		}

		/// <summary>
		/// Loads the Ribbon from the specified stream.
		/// </summary>
		/// <param name="stream">The stream to be loaded.</param>
		/// <returns></returns>
		public bool Load(Stream stream)
		{
			var doc = new XmlDocument() { XmlResolver = null };
			XmlDocumentExt.LoadStream(doc, stream, null);
			return Load(doc);
		}

		/// <summary>
		/// Loads the Ribbon from the specified document.
		/// </summary>
		/// <param name="doc">The XML document to be loaded.</param>
		/// <returns></returns>
		public bool Load(XmlDocument doc)
		{
			// The document element must be "ribbon"; otherwise false is returned before any state
			// is touched.
			XmlNode root = doc.SelectSingleNode("ribbon");
			if (root == null)
			{
				return false;
			}
			// At design time the whole load runs in one designer transaction. It is committed
			// after success and cancelled in the finally block when an exception leaves it open.
			IRibbonClientDesigner designer = ((IRibbonControl)this).ClientDesigner;
			DesignerTransaction transaction = null;
			if (designer != null)
			{
				transaction = designer.DesignerHost.CreateTransaction(DesignStrings.MiscStrings.LoadRibbonTemplate);
			}
			// BeginUpdate defers every layout and paint caused by the many property sets below
			// until the EndUpdate in finally.
			BeginUpdate();
			IsLoadingXml = true;
			try
			{
				// Existing shortcut registrations are dropped because the loaded items register
				// their own as they are read.
				ClearShortcutKeys();
				if (designer != null)
				{
					designer.ClearFloatieOwners();
				}

				// Each attribute is read with the same default that Save omits, so a missing
				// attribute restores the default value.
				AllowContextMenu = XmlUtil.Read(root, "allowContextMenu", true);
				AllowMinimize = XmlUtil.Read(root, "allowMinimize", true);
				AllowSimplifiedView = XmlUtil.Read(root, "allowSimplifiedView", true);
				string st = XmlUtil.Read(root, "captionAlignment", string.Empty);
				if (st.Length > 0)
				{
					// Enum.Parse throws for a name that is not a HorizontalAlignment member;
					// ViewMode is parsed the same way below.
					CaptionAlignment = (HorizontalAlignment)System.Enum.Parse(typeof(HorizontalAlignment), st);
				}
				else
				{
					CaptionAlignment = HorizontalAlignment.Center;
				}
				ChildCaptionInSquareBrackets = XmlUtil.Read(root, "childCaptionInSquareBrackets", false);
				HideTabHeaderRow = XmlUtil.Read(root, "hideTabHeaderRow", false);
				// Because updates are suppressed here, the Minimized setter only records the value
				// as pending; EndUpdate applies it through ApplyPendingMinimized.
				Minimized = XmlUtil.Read(root, "minimized", false);
				RestrictedGroupSizing = XmlUtil.Read(root, "restrictedGroupSizing", false);
				MinimumHeight = XmlUtil.Read(root, "minimumHeight", 0);
				MinimumWidth = XmlUtil.Read(root, "minimumWidth", 0);
				// Values below 100 other than -1 go through the range-error helper in the
				// TabPopupWidth setter.
				TabPopupWidth = XmlUtil.Read(root, "tabPopupWidth", -1);
				SupportsKeyTips = XmlUtil.Read(root, "supportsKeyTips", true);
				AltKeyPressDelay = XmlUtil.Read(root, "altKeyPressDelay", 800);
				CaptureF10Key = XmlUtil.Read(root, "captureF10Key", true);
				ShowContextualGroupsHeaders = XmlUtil.Read(root, "showContextualGroupsHeaders", true);
				st = XmlUtil.Read(root, "viewMode", string.Empty);
				if (st.Length > 0)
				{
					ViewMode = (ViewMode)System.Enum.Parse(typeof(ViewMode), st);
				}
				else
				{
					ViewMode = ViewMode.Full;
				}
				st = XmlUtil.Read(root, "font", string.Empty);
				if (st.Length > 0)
				{
					TypeConverter font = TypeDescriptor.GetConverter(typeof(Font));
					// The font string is converted with the invariant culture, matching how Save
					// writes it.
					this.Font = (Font)font.ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, st);
				}
				else
				{
					ResetFont();
				}
				XmlNode nd = root.SelectSingleNode("moreButton");
				if (nd == null)
				{
					MoreButton.ResetToolTip();
				}
				else
				{
					MoreButton.ReadXml(nd);
				}
				nd = root.SelectSingleNode("toolTipSettings");
				if (nd == null)
				{
					// Without a toolTipSettings node only the toolTipMaxWidth attribute is read,
					// and 0 is used when it is missing.
					this.InnerTooltip.MaximumWidth = XmlUtil.Read(root, "toolTipMaxWidth", 0);
				}
				else
				{
					ToolTipSettings.Load(nd);
				}
				// QAT links are reset and both link collections are put into Loading mode, so
				// links added while tabs load are not handled one at a time; the finally block
				// turns Loading off.
				Qat.ResetLinks();
				Qat.ItemLinks.Loading = true;
				Qat.HotItemLinks.Loading = true;
				nd = root.SelectSingleNode("qat");
				if (nd != null)
				{
					Qat.Load(nd, this);
					if (DesignMode)
					{
						// At design time the component's site is renamed to the saved ID when they
						// differ ignoring case, through MakeValidName so the name stays valid in
						// its container. The blocks for the other components follow the same
						// pattern.
						if (!string.IsNullOrEmpty(_qat.ID) && string.Compare(_qat.Site.Name, _qat.ID, true) != 0)
						{
							_qat.Site.Name = RibbonTextHelper.MakeValidName(_qat.Site.Container, _qat.ID);
						}
						if (designer != null)
						{
							designer.AddQatFloatieOwner(_qat);
						}
					}
					OnItemDeserialized(new ItemDeserializedEventArgs(_qat));
				}
				nd = root.SelectSingleNode("appMenu");
				if (nd != null)
				{
					ApplicationMenu.Load(nd, this);
					if (DesignMode)
					{
						if (!string.IsNullOrEmpty(_appMenu.ID) && string.Compare(_appMenu.Site.Name, _appMenu.ID, true) != 0)
						{
							_appMenu.Site.Name = RibbonTextHelper.MakeValidName(_appMenu.Site.Container, _appMenu.ID);
						}
						if (designer != null)
						{
							designer.AddAppMenuFloatieOwner(_appMenu);
						}
					}
					OnItemDeserialized(new ItemDeserializedEventArgs(_appMenu));
				}
				nd = root.SelectSingleNode("topToolBar");
				if (nd != null)
				{
					TopToolBar.Load(nd, this);
					if (DesignMode)
					{
						if (!string.IsNullOrEmpty(_topTB.ID) && string.Compare(_topTB.Site.Name, _topTB.ID, true) != 0)
						{
							_topTB.Site.Name = RibbonTextHelper.MakeValidName(_topTB.Site.Container, _topTB.ID);
						}
						if (designer != null)
						{
							designer.AddTopToolBarFloatieOwner(_topTB);
						}
					}
					OnItemDeserialized(new ItemDeserializedEventArgs(_topTB));
				}
				nd = root.SelectSingleNode("bottomToolBar");
				if (nd != null)
				{
					BottomToolBar.Load(nd, this);
					if (DesignMode)
					{
						if (!string.IsNullOrEmpty(_bottomTB.ID) && string.Compare(_bottomTB.Site.Name, _bottomTB.ID, true) != 0)
						{
							_bottomTB.Site.Name = RibbonTextHelper.MakeValidName(_bottomTB.Site.Container, _bottomTB.ID);
						}
						if (designer != null)
						{
							designer.AddBottomToolBarFloatieOwner(_bottomTB);
						}
					}
					OnItemDeserialized(new ItemDeserializedEventArgs(_bottomTB));
				}
				nd = root.SelectSingleNode("configToolBar");
				if (nd != null)
				{
					ConfigToolBar.Load(nd, this);
					if (DesignMode)
					{
						if (!string.IsNullOrEmpty(_configTB.ID) && string.Compare(_configTB.Site.Name, _configTB.ID, true) != 0)
						{
							_configTB.Site.Name = RibbonTextHelper.MakeValidName(_configTB.Site.Container, _configTB.ID);
						}
						if (designer != null)
						{
							designer.AddConfigToolBarFloatieOwner(_configTB);
						}
					}
					OnItemDeserialized(new ItemDeserializedEventArgs(_configTB));
				}
				// The QAT holder items are disposed and replaced by the items in the node; with no
				// qatItems node the collection is simply left empty.
				this.QatItemsHolder.ClearAndDisposeItemsDirect();
				nd = root.SelectSingleNode("qatItems");
				if (nd != null)
				{
					foreach (XmlNode n in nd.ChildNodes)
					{
						if (n.NodeType == XmlNodeType.Element)
						{
							// Each item is added to its collection before Load runs, so it already
							// belongs to the collection while it reads its node.
							RibbonItem item = RibbonItem.Create(n, this);
							this.QatItemsHolder.Add(item);
							item.Load(n, this);
							OnItemDeserialized(new ItemDeserializedEventArgs(item));
						}
					}
				}
				this.ContextMenuItems.ClearAndDisposeItemsDirect();
				nd = root.SelectSingleNode("contextMenuItems");
				if (nd != null)
				{
					foreach (XmlNode n in nd.ChildNodes)
					{
						if (n.NodeType == XmlNodeType.Element)
						{
							RibbonItem item = RibbonItem.Create(n, this);
							this.ContextMenuItems.Add(item);
							item.Load(n, this);
							OnItemDeserialized(new ItemDeserializedEventArgs(item));
						}
					}
				}
				// Tabs are disposed and rebuilt; the id attribute becomes the tab Name before the
				// tab is added, so lookups by name work during its Load.
				this.Tabs.ClearAndDisposeTabs();
				foreach (XmlNode n in root.SelectNodes("tabs/tab"))
				{
					RibbonTab tab = new RibbonTab();
					tab.Name = XmlUtil.Read(n, "id", string.Empty);
					this.Tabs.Add(tab);
					tab.Load(n, this);
				}
				this.ContextualTabGroups.ClearAndDisposeTabGroups();
				foreach (XmlNode n in root.SelectNodes("tabGroups/tabGroup"))
				{
					RibbonContextualTabGroup tabGroup = new RibbonContextualTabGroup();
					tabGroup.Name = XmlUtil.Read(n, "id", string.Empty);
					this.ContextualTabGroups.Add(tabGroup);
					tabGroup.Load(n, this);
				}
				HeaderWatermark = XmlUtil.ReadImage(root, "headerImage");
				// QAT buttons are aligned once every source of QAT items is loaded.
				Qat.AlignButtons();
				OnRibbonDeserialized(EventArgs.Empty);
				// Designer change notifications for the five components are sent after
				// RibbonDeserialized has been raised.
				if (designer != null)
				{
					designer.Changed(this.Qat, null);
					designer.Changed(this.ApplicationMenu, null);
					designer.Changed(this.TopToolBar, null);
					designer.Changed(this.ConfigToolBar, null);
					designer.Changed(this.BottomToolBar, null);
				}
				if (transaction != null)
				{
					transaction.Commit();
					transaction = null;
				}
			}
			finally
			{
				if (transaction != null)
				{
					transaction.Cancel();
				}
				Qat.ItemLinks.Loading = false;
				Qat.HotItemLinks.Loading = false;
				IsLoadingXml = false;
				EndUpdate();
			}
			// The first visible tab is selected after EndUpdate so the choice sees the final
			// visibility of the loaded tabs.
			SelectFirstVisibleTab(null);
			return true;
		}

		/// <summary>
		/// Saves the Ribbon to the specified file.
		/// </summary>
		/// <param name="fileName">The name of the file to save.</param>
		public void Save(string fileName)
		{
			// The writer is disposed by the using block, which closes the file even when Save
			// throws.
			using (XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8))
			{
				writer.Formatting = System.Xml.Formatting.Indented;
				Save(writer);
			}
		}

		/// <summary>
		/// Saves the Ribbon to the specified stream.
		/// </summary>
		/// <param name="stream">The stream to save to.</param>
		public void Save(Stream stream)
		{
			using (XmlTextWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8))
			{
				writer.Formatting = System.Xml.Formatting.Indented;
				Save(writer);
			}
		}

		/// <summary>
		/// Saves the Ribbon to the specified XML writer.
		/// </summary>
		/// <param name="writer">The writer to be saved to.</param>
		public void Save(XmlTextWriter writer)
		{
			// Attributes are paired with the same defaults that Load uses; captionAlignment and
			// viewMode are written only when they differ from Center and Full.
			writer.WriteStartElement("ribbon");
			XmlUtil.Write(writer, "allowContextMenu", AllowContextMenu, true);
			XmlUtil.Write(writer, "allowMinimize", AllowMinimize, true);
			XmlUtil.Write(writer, "allowSimplifiedView", AllowSimplifiedView, true);
			if (CaptionAlignment != HorizontalAlignment.Center) writer.WriteAttributeString("captionAlignment", CaptionAlignment.ToString());
			XmlUtil.Write(writer, "childCaptionInSquareBrackets", ChildCaptionInSquareBrackets, false);
			XmlUtil.Write(writer, "hideTabHeaderRow", HideTabHeaderRow, false);
			XmlUtil.Write(writer, "minimized", Minimized, false);
			XmlUtil.Write(writer, "restrictedGroupSizing", RestrictedGroupSizing, false);
			XmlUtil.Write(writer, "minimumHeight", MinimumHeight, 0);
			XmlUtil.Write(writer, "minimumWidth", MinimumWidth, 0);
			XmlUtil.Write(writer, "tabPopupWidth", TabPopupWidth, -1);
			XmlUtil.Write(writer, "supportsKeyTips", SupportsKeyTips, true);
			XmlUtil.Write(writer, "altKeyPressDelay", AltKeyPressDelay, 800);
			XmlUtil.Write(writer, "captureF10Key", CaptureF10Key, true);
			XmlUtil.Write(writer, "showContextualGroupsHeaders", ShowContextualGroupsHeaders, true);
			if (this.ViewMode != ViewMode.Full)
			{
				writer.WriteAttributeString("viewMode", this.ViewMode.ToString());
			}
			if (HeaderWatermark != null)
			{
				XmlUtil.WriteImage(writer, "headerImage", HeaderWatermark);
			}
			// Reflection finds the non-public ShouldSerializeFont, so the font is written only
			// when it is set on the ribbon itself; if the method is not found no font attribute is
			// written.
			MethodInfo mi = this.GetType().GetMethod("ShouldSerializeFont", BindingFlags.NonPublic | BindingFlags.Instance);
			if (mi != null && (bool)mi.Invoke(this, null))
			{
				string st = TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.Font);
				writer.WriteAttributeString("font", st);
			}
			MoreButton.WriteXml(writer);
			ToolTipSettings.Save(writer);
			// Load looks child nodes up by name, so the order of these elements does not affect
			// reading them back.
			ApplicationMenu.Save(writer); // save even if empty
			Qat.Save(writer); // always save
			TopToolBar.Save(writer);
			ConfigToolBar.Save(writer);
			BottomToolBar.Save(writer);
			// An empty collection still produces an empty element.
			writer.WriteStartElement("qatItems");
			foreach (RibbonItem item in QatItemsHolder)
			{
				item.Save(writer);
			}
			writer.WriteEndElement();
			writer.WriteStartElement("contextMenuItems");
			foreach (RibbonItem item in ContextMenuItems)
			{
				item.Save(writer);
			}
			writer.WriteEndElement();
			writer.WriteStartElement("tabs");
			foreach (RibbonTab tab in Tabs)
			{
				tab.Save(writer);
			}
			writer.WriteEndElement();
			writer.WriteStartElement("tabGroups");
			foreach (RibbonContextualTabGroup tabGroup in ContextualTabGroups)
			{
				tabGroup.Save(writer);
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		#endregion Public Methods

		#region Properties

		/// <summary>
		/// Gets the properties of the more button from the simplified view of the ribbon.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.MoreButton", "The properties of the more button from simplified view of ribbon.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MoreButtonSettings MoreButton { get; } = new MoreButtonSettings();

		/// <summary>
		/// Gets or sets focus wrap when moving between elements.
		/// </summary>
		/// <value>
		/// True when the focus wraps when using up/down/left/right arrow keys.
		/// </value>
		[C1Category("Focus")]
		[C1Description("C1Ribbon.WrapElementsFocus", "Gets or sets focus wrap when moving between elements.")]
		[DefaultValue(true)]
		public bool WrapElementsFocus
		{
			get
			{
				// Forwards to the inherited WrapElementFocus; the public name differs only by the
				// plural.
				return this.WrapElementFocus;
			}
			set
			{
				this.WrapElementFocus = value;
			}
		}

		#region Item Collections

		/// <summary>
		/// Gets or sets the backstage view attached to the Ribbon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public C1BackstageView BackstageView
		{
			get { return _backstageView; }
			set
			{
				// The old backstage view is detached from the root and loses its owner before the
				// new one is stored.
				if (_backstageView != null)
				{
					_root?.DetachBackstageView();
					((IRibbonItem)_backstageView).SetOwner(null, null);
				}
				_backstageView = value;

				if (_backstageView != null)
				{
					((IRibbonItem)_backstageView).SetOwner(this, null);
					// The new view is attached only if a root already exists; a later root picks
					// it up when it is created.
					_root?.AttachBackstageView(_backstageView);
					_root?.RefreshAppearance();
				}
				else
				{
					// Clearing the backstage view makes the application menu visible again.
					ApplicationMenu.Visible = true;
				}
				UpdateAppMenuVisibility();
				// The UIA provider is dropped so the next WM_GETOBJECT builds a tree with the
				// current backstage or application menu button.
				UiaProvider = null;
			}
		}

		/// <summary>
		/// Gets the object that represents the Application menu at the top-left corner of the Ribbon.
		/// </summary>
		[C1Category("Items")]
		[C1Description("C1Ribbon.ApplicationMenu", "Gets the object that represents the Application menu at the top-left corner of the Ribbon.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonApplicationMenu ApplicationMenu
		{
			get
			{
				// Created on first access; SetApplicationMenu also makes this ribbon its owner.
				if (_appMenu == null) SetApplicationMenu(new RibbonApplicationMenu());
				return _appMenu;
			}
		}

		/// <summary>
		/// Gets or sets the Application menu for serialization purposes.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public RibbonApplicationMenu ApplicationMenuHolder
		{
			get { return _appMenu; }
			set
			{
				// At run time replacing an existing menu with a different one throws. At design
				// time the root is destroyed first because it holds the old menu's element, and a
				// new root is created on the next RibbonRoot access. The other holder setters
				// below follow the same rules.
				if (_appMenu != value)
				{
					if (_appMenu != null)
					{
						if (!DesignMode)
						{
							throw new ApplicationException(Strings.MiscStrings.ApplicationMenuAlreadyAssigned);
						}
						DestroyRoot();
						_appMenu.Dispose();
						_appMenu = null;
					}
					if (value != null)
					{
						SetApplicationMenu(value);
					}
				}
			}
		}

		/// <summary>
		/// Detaches the component's element from its parent so the released root does not keep it
		/// and the next root can take it. The other Remove...Element methods do the same for their
		/// components.
		/// </summary>
		private void RemoveApplicationMenuElement()
		{
			if (_appMenu != null)
			{
				Element parent = ((Element)_appMenu.XRibbonElement).Parent;
				if (parent != null)
				{
					parent.Children.Remove(_appMenu.XRibbonElement);
				}
			}
		}

		/// <summary>
		/// Gets the object that represents the Quick Access Toolbar (QAT).
		/// </summary>
		[C1Category("Items")]
		[C1Description("C1Ribbon.Qat", "Gets the object that represents the Quick Access Toolbar (QAT).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonQat Qat
		{
			get
			{
				if (_qat == null) SetQat(new RibbonQat());
				return _qat;
			}
		}

		/// <summary>
		/// Gets or sets the QAT for serialization purposes.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public RibbonQat QatHolder
		{
			get { return _qat; }
			set
			{
				if (_qat != value)
				{
					if (_qat != null)
					{
						if (!DesignMode)
						{
							throw new ApplicationException(Strings.MiscStrings.QatAlreadyAssigned);
						}
						DestroyRoot();
						_qat.Dispose();
						_qat = null;
					}
					if (value != null)
					{
						SetQat(value);
					}
				}
			}
		}

		private void RemoveQatElement()
		{
			if (_qat != null)
			{
				Element parent = ((Element)_qat.XRibbonElement).Parent;
				if (parent != null)
				{
					parent.Children.Remove(_qat.XRibbonElement);
				}
			}
		}

		/// <summary>
		/// Gets the object that represents the toolbar in the same line with the tab headers.
		/// </summary>
		[C1Category("Items")]
		[C1Description("C1Ribbon.ConfigToolBar", "Gets the object that represents the toolbar in the same line with the tab headers.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonConfigToolBar ConfigToolBar
		{
			get
			{
				if (_configTB == null) SetConfigToolBar(new RibbonConfigToolBar());
				return _configTB;
			}
		}

		/// <summary>
		/// Gets or sets the config toolbar for serialization purposes.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public RibbonConfigToolBar ConfigToolBarHolder
		{
			get { return _configTB; }
			set
			{
				if (_configTB != value)
				{
					if (_configTB != null)
					{
						if (!DesignMode)
						{
							throw new ApplicationException(Strings.MiscStrings.ConfigToolBarAlreadyAssigned);
						}
						DestroyRoot();
						_configTB.Dispose();
						_configTB = null;
					}
					if (value != null)
					{
						SetConfigToolBar(value);
					}
				}
			}
		}

		private void RemoveConfigToolBarElement()
		{
			if (_configTB != null)
			{
				Element parent = ((Element)_configTB.XRibbonElement).Parent;
				if (parent != null)
				{
					parent.Children.Remove(_configTB.XRibbonElement);
				}
			}
		}

		/// <summary>
		/// Gets the toolbar at the window title bar, beside the system buttons.
		/// </summary>
		[C1Category("Items")]
		[C1Description("C1Ribbon.TopToolBar", "A toolbar at the window title bar, beside the system buttons.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTopToolBar TopToolBar
		{
			get
			{
				if (_topTB == null) SetTopToolBar(new RibbonTopToolBar());
				return _topTB;
			}
		}

		/// <summary>
		/// Gets or sets the top toolbar for serialization purposes.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public RibbonTopToolBar TopToolBarHolder
		{
			get { return _topTB; }
			set
			{
				if (_topTB != value)
				{
					if (_topTB != null)
					{
						if (!DesignMode)
						{
							throw new ApplicationException(Strings.MiscStrings.TopToolBarAlreadyAssigned);
						}
						DestroyRoot();
						_topTB.Dispose();
						_topTB = null;
					}
					if (value != null)
					{
						SetTopToolBar(value);
					}
				}
			}
		}

		private void RemoveTopToolBarElement()
		{
			if (_topTB != null)
			{
				Element parent = ((Element)_topTB.XRibbonElement).Parent;
				if (parent != null)
				{
					parent.Children.Remove(_topTB.XRibbonElement);
				}
			}
		}

		/// <summary>
		/// Gets the toolbar that appears below the Ribbon.
		/// </summary>
		[C1Category("Items")]
		[C1Description("C1Ribbon.BottomToolBar", "A toolbar that appears below the Ribbon.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonBottomToolBar BottomToolBar
		{
			get
			{
				if (_bottomTB == null) SetBottomToolBar(new RibbonBottomToolBar());
				return _bottomTB;
			}
		}

		/// <summary>
		/// Gets or sets the bottom toolbar for serialization purposes.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public RibbonBottomToolBar BottomToolBarHolder
		{
			get { return _bottomTB; }
			set
			{
				if (_bottomTB != value)
				{
					if (_bottomTB != null)
					{
						if (!DesignMode)
						{
							throw new ApplicationException(Strings.MiscStrings.BottomToolBarAlreadyAssigned);
						}
						DestroyRoot();
						_bottomTB.Dispose();
						_bottomTB = null;
					}
					if (value != null)
					{
						SetBottomToolBar(value);
					}
				}
			}
		}

		private void RemoveBottomToolBarElement()
		{
			if (_bottomTB != null)
			{
				Element parent = ((Element)_bottomTB.XRibbonElement).Parent;
				if (parent != null)
				{
					parent.Children.Remove(_bottomTB.XRibbonElement);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the identifiers of items remain not changed when copied.
		/// </summary>
		/// <value>
		/// True when IDs are not changed when copied.
		/// </value>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool PermanentIDs { get; set; }

		/// <summary>
		/// Gets items that are displayed in the Quick Access Toolbar (QAT)
		/// even if they are not a part of a ribbon tab.
		/// </summary>
		/// <value>
		/// The items specified for QAT.
		/// </value>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonItemCollection QatItemsHolder { get; }

		/// <summary>
		/// Gets the collection of menu items displayed with the ShowContextMenu() method.
		/// </summary>
		[C1Category("Items")]
		[C1Description("C1Ribbon.ContextMenuItems", "The collection of menu items displayed with the ShowContextMenu method.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonItemCollection ContextMenuItems { get; }

		/// <summary>
		/// The designer writes ContextMenuItems only when the collection is not empty;
		/// ShouldSerializeTabs and ShouldSerializeContextualTabGroups use the same rule.
		/// </summary>
		protected bool ShouldSerializeContextMenuItems() { return ContextMenuItems.Count > 0; }

		#endregion

		#region Behavior Properties

		/// <summary>
		/// Gets or sets whether to show the Ribbon's special context menu containing an option to minimize the Ribbon
		/// when the user clicks the Ribbon with the right mouse button.
		/// </summary>
		/// <value>
		/// True when the context menu is allowed.
		/// </value>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.AllowContextMenu", "Indicates whether the special context menu should appear when a user clicks the Ribbon with the right mouse button.")]
		[DefaultValue(true)]
		public bool AllowContextMenu { get; set; }

		/// <summary>
		/// Gets or sets whether the Ribbon can be minimized.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.AllowMinimize", "Gets or sets whether the Ribbon can be minimized.")]
		[DefaultValue(true)]
		public bool AllowMinimize
		{
			get { return _allowMinimize; }
			set
			{
				if (_allowMinimize != value)
				{
					_allowMinimize = value;
					// Turning minimizing off while the ribbon is minimized restores it; either
					// change refreshes the toggle buttons once initialization is over.
					if (!value && !Initializing && RibbonRoot.IsHidden) { RibbonRoot.ToggleMinimized(); }
					if (!Initializing) { RibbonRoot.UpdateToggleButtons(); }
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the Ribbon can be simplified.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.AllowSimplifiedView", "Gets or sets whether the Ribbon can be simplified.")]
		[DefaultValue(true)]
		public bool AllowSimplifiedView
		{
			get
			{
				return _allowSimplifiedView;
			}
			set
			{
				if (_allowSimplifiedView != value)
				{
					_allowSimplifiedView = value;
					// Turning simplified view off while it is active schedules a view-mode reapply
					// and a layout; UpdateCore runs them on the next update while the ribbon is
					// visible.
					if (!value && !Initializing && RibbonRoot.IsSimplified)
					{
						_updateView = true;
						UpdateState(false, true);
					}

					if (!Initializing) { RibbonRoot.UpdateToggleButtons(); }
				}
			}
		}

		/// <summary>
		/// Gets or sets whether application menu and/or config toolbar should be
		/// hidden when the tab header row is hidden.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool HideAppMenuWithTHR
		{
			get { return _hideAppMenuWithTHR; }
			set
			{
				if (_hideAppMenuWithTHR != value)
				{
					// The flag only takes effect through the HideTabHeaderRow setter, so while the
					// row is hidden the setter turns it off and on around the change, re-running
					// the menu placement and a full update.
					if (HideTabHeaderRow)
					{
						HideTabHeaderRow = false;
						_hideAppMenuWithTHR = value;
						HideTabHeaderRow = true;
					}
					else
					{
						_hideAppMenuWithTHR = value;
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether the tab header row (including the application menu and config toolbar) is hidden.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.HideTabHeaderRow", "Indicates if the tab header row (including the application menu and config toolbar) is hidden.")]
		[DefaultValue(false)]
		public bool HideTabHeaderRow
		{
			get { return _hideTabHeaderRow; }
			set
			{
				if (_hideTabHeaderRow != value)
				{
					_hideTabHeaderRow = value;
					// Without a root there is nothing to update; CreateRoot calls
					// UpdateAppMenuVisibility itself when the root is built.
					if (_root != null)
					{
						UpdateAppMenuVisibility();
						UpdateState(true, true);
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether the RibbonGroup sizing is limited to the Maximized and Collapsed states.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.RestrictedGroupSizing", "Indicates whether the RibbonGroup sizing is limited to the Maximized and Collapsed states.")]
		[DefaultValue(false)]
		public bool RestrictedGroupSizing
		{
			get { return _restrictedGroupSizing; }
			set
			{
				if (_restrictedGroupSizing != value)
				{
					_restrictedGroupSizing = value;
					UpdateState(false, true);
				}
			}
		}

		/// <summary>
		/// Indicates whether the Ribbon is in minimized state.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.Minimized", "Indicates whether the Ribbon is in minimized state.")]
		[DefaultValue(false)]
		public bool Minimized
		{
			// While a change is pending the requested value is returned, otherwise the root's
			// actual hidden state.
			get { return _minimizedChanged ? _minimized : RibbonRoot.IsHidden; }
			set
			{
				// Ignored entirely when minimizing is not allowed.
				if (!AllowMinimize)
				{
					return;
				}
				// Applied at once only when visible, initialized, not suppressed and different
				// from the current state; every other case, including a value equal to the current
				// state, is only recorded as pending.
				if (Visible && !Initializing && !UpdatesSuppressed && RibbonRoot.IsHidden != value)
				{
					RibbonRoot.ToggleMinimized();
					return;
				}
				_minimized = value;
				_minimizedChanged = true;
			}
		}

		/// <summary>
		/// Gets or sets the view mode of C1Ribbon.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.ViewMode", "The view mode of C1Ribbon.")]
		[DefaultValue(ViewMode.Full)]
		public ViewMode ViewMode
		{
			get { return _viewMode; }
			set
			{
				if (_viewMode != value)
				{
					// Full is always accepted; Simplified is accepted only while
					// AllowSimplifiedView is true, otherwise the assignment is silently ignored.
					if (value == ViewMode.Full)
					{
						_viewMode = ViewMode.Full;
						_updateView = true;
						UpdateState(false, true);
					}
					else if (AllowSimplifiedView)
					{
						_viewMode = ViewMode.Simplified;
						_updateView = true;
						UpdateState(false, true);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum width of Ribbon's parent container.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.MinimumWidth", "Gets or sets the minimum width of Ribbon's parent container.")]
		[DefaultValue(0)]
		[Localizable(true)]
		public int MinimumWidth
		{
			get { return this.minimumWidth; }
			set
			{
				if (this.minimumWidth != value)
				{
					this.minimumWidth = value;
					// The new minimum is checked against the parent's client size at once, which
					// can hide or show the ribbon.
					UpdateMinimumSizeVisibility();
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum height of Ribbon's parent container.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.MinimumHeight", "Gets or sets the minimum height of Ribbon's parent container.")]
		[DefaultValue(0)]
		[Localizable(true)]
		public int MinimumHeight
		{
			get { return this.minimumHeight; }
			set
			{
				if (this.minimumHeight != value)
				{
					this.minimumHeight = value;
					UpdateMinimumSizeVisibility();
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum width of the tab popup window when the Ribbon is minimized.
		/// If -1, the popup window is stretched to the whole width of the owner window.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.TabPopupWidth", "Gets or sets the maximum width of the tab popup window when the Ribbon is minimized. If -1, the popup window is stretched to the whole width of the owner window.")]
		[DefaultValue(-1)]
		[Localizable(true)]
		public int TabPopupWidth
		{
			get { return this.tabPopupWidth; }
			set
			{
				if (this.tabPopupWidth != value)
				{
					// Only values of 100 or more, or exactly -1, avoid the range-error helper;
					// GetPopupWidth treats only positive values as a cap.
					if (value < 100 && value != -1)
					{
						RibbonTextHelper.ShowRangeError("C1Ribbon.TabPopupWidth", value, 100);
					}
					this.tabPopupWidth = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether the Ribbon can receive the input focus.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.Selectable", "Indicates whether the Ribbon can receive the input focus.")]
		[DefaultValue(false)]
		public bool Selectable
		{
			get { return GetStyle(ControlStyles.Selectable); }
			set
			{
				SetStyle(ControlStyles.Selectable, value);
				// Element-level focus handling follows the same flag, so a non-selectable ribbon
				// does not track a focused element.
				HandleElementFocus = value;
			}
		}

		/// <summary>
		/// Indicates whether the Ribbon can show KeyTips.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.SupportsKeyTips", "Indicates whether the Ribbon can show KeyTips.")]
		[DefaultValue(true)]
		public bool SupportsKeyTips { get; set; }

		/// <summary>
		/// Delay (in milliseconds) after pressing the Alt key before displaying KeyTips.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.AltKeyPressDelay", "Delay (in milliseconds) after pressing the Alt key before displaying KeyTips.")]
		[DefaultValue(800)]
		public int AltKeyPressDelay
		{
			get { return this.altKeyPressDelay; }
			set
			{
				// Negative delays are clamped to 0, and the key tip timer is updated only when the
				// value actually changes.
				if (value < 0) value = 0;
				if (this.altKeyPressDelay != value)
				{
					this.altKeyPressDelay = value;
					((KeyTipController)_keyTips).SetTimerInterval(value);
				}
			}
		}

		/// <summary>
		/// Indicates whether the F10 key can be used for displaying KeyTips.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.CaptureF10Key", "Indicates whether the F10 key can be used for displaying KeyTips.")]
		[DefaultValue(true)]
		public bool CaptureF10Key { get; set; }

		protected bool ShouldSerializeMoreButton() { return RibbonTextHelper.IsSettingsChanged(MoreButton); }

		/// <summary>
		/// Indicates whether IsSystemKey should return true for ALT key if in terminal session.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CaptureAltKeyInTerminalSession { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the system key up message is suppressed.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NoSysKeyUp { get; set; }

		/// <summary>
		/// Indicates whether key tips for the Ribbon are visible.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool KeyTipsVisible
		{
			// True while the key tip controller has targets on screen.
			get { return ((KeyTipController)_keyTips).HasTargets; }
		}

		#endregion

		#region Appearance Properties

		/// <summary>
		/// Specifies how the form caption is horizontally aligned.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.CaptionAlignment", "Specifies how the form caption is horizontally aligned.")]
		[DefaultValue(HorizontalAlignment.Center)]
		public HorizontalAlignment CaptionAlignment
		{
			get { return _captionAlignment; }
			set
			{
				if (_captionAlignment != value)
				{
					_captionAlignment = value;
					// Alignment only affects painting, so an invalidate is enough and no layout is
					// requested.
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Indicates if the title of a maximized MDI child window should appear in square brackets after the main Form's title.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.ChildCaptionInSquareBrackets", "Indicates if the title of a maximized MDI child window should appear in square brackets after the main Form's title.")]
		[DefaultValue(false)]
		public bool ChildCaptionInSquareBrackets
		{
			get { return this._captionInSquareBrackets; }
			set
			{
				if (_captionInSquareBrackets != value)
				{
					_captionInSquareBrackets = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Specifies an image displayed as the header watermark.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.HeaderWatermark", "Specifies an image displayed as the header watermark.")]
		[DefaultValue(null)]
		public Image HeaderWatermark
		{
			get { return this._headerWatermark; }
			set
			{
				if (this._headerWatermark != value)
				{
					this._headerWatermark = value;
					// The cached dimmed copy is dropped because it was rendered from the previous
					// image; the image itself stays owned by the caller and is not disposed here.
					ClearDimmedWatermark();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The ImageList to get the small images to display on the Ribbon.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.SmallImageList", "The ImageList to get the small images to display on the Ribbon.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(null)]
		public ImageList SmallImageList
		{
			get { return _il16; }
			set
			{
				if (_il16 != value)
				{
					// Handlers are moved from the old list to the new one. The Disposed handler
					// clears the field if the list is disposed while still assigned, and
					// RecreateHandle forces a full update.
					if (_il16 != null)
					{
						_il16.RecreateHandle -= new EventHandler(OnImageListRecreateHandle);
						_il16.Disposed -= new EventHandler(OnSmallImageListDisposed);
					}
					_il16 = value;
					if (value != null)
					{
						value.RecreateHandle += new EventHandler(OnImageListRecreateHandle);
						value.Disposed += new EventHandler(OnSmallImageListDisposed);
					}
					UpdateState(true, true);
				}
			}
		}

		/// <summary>
		/// The ImageList to get the medium images to display on the Ribbon.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.MediumImageList", "The ImageList to get the medium images to display on the Ribbon.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(null)]
		public ImageList MediumImageList
		{
			get { return _il32; }
			set
			{
				if (_il32 != value)
				{
					if (_il32 != null)
					{
						_il32.RecreateHandle -= new EventHandler(OnImageListRecreateHandle);
						_il32.Disposed -= new EventHandler(OnMediumImageListDisposed);
					}
					_il32 = value;
					if (value != null)
					{
						value.RecreateHandle += new EventHandler(OnImageListRecreateHandle);
						value.Disposed += new EventHandler(OnMediumImageListDisposed);
					}
					UpdateState(true, true);
				}
			}
		}

		/// <summary>
		/// The ImageList to get the large images to display on the Ribbon.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.LargeImageList", "The ImageList to get the large images to display on the Ribbon.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(null)]
		public ImageList LargeImageList
		{
			get { return _il48; }
			set
			{
				if (_il48 != value)
				{
					if (_il48 != null)
					{
						_il48.RecreateHandle -= new EventHandler(OnImageListRecreateHandle);
						_il48.Disposed -= new EventHandler(OnLargeImageListDisposed);
					}
					_il48 = value;
					if (value != null)
					{
						value.RecreateHandle += new EventHandler(OnImageListRecreateHandle);
						value.Disposed += new EventHandler(OnLargeImageListDisposed);
					}
					UpdateState(true, true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the visual style of the Ribbon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonStyle RibbonStyle
		{
			get
			{
				// Built on first read. _style is assigned just before, so this.RibbonStyle inside
				// ResetToDefaults returns the new instance and its own FontBase and
				// BorderThickness feed the reset.
				if (this._style == null)
				{
					this._style = new RibbonStyle();
					this._style.BeginUpdate();
					this._style.ResetToDefaults(this.RibbonStyle.FontBase, this.RibbonStyle.BorderThickness);
					// Rescaling from the device DPI to the same DPI passes the current scale to
					// the style's constants.
					this._style.RescaleConstants(GetDeviceDpi(), GetDeviceDpi(), this);
					this._style.EndUpdate();
					// StyleChanged is hooked only after EndUpdate, so building the default style
					// does not trigger OnStyleChanged.
					this._style.StyleChanged += new EventHandler(OnStyleChanged);
				}
				return this._style;
			}
			set
			{
				if (this._style != value)
				{
					// The ribbon disposes the style it held before storing the new one. A null
					// value makes the next getter read build fresh defaults.
					DeleteStyle();
					this._style = value;
					if (value != null)
					{
						this._style.StyleChanged += new EventHandler(OnStyleChanged);
					}
					// Raised by hand so a replaced style refreshes the ribbon even though the new
					// style has not raised StyleChanged itself.
					OnStyleChanged(this, EventArgs.Empty);
				}
			}
		}

		private void OnStyleChanged(object sender, EventArgs e)
		{
			// A style change refreshes group styles and all three update flags.
			StyleRefreshPending = true;
			UpdateGroupStyles();
			RequestFullRefresh();
		}

		/// <summary>
		/// Gets the properties of the built-in tooltip.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.ToolTipSettings", "Gets or sets the properties of the built-in tooltip.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolTipSettings ToolTipSettings { get; }

		protected bool ShouldSerializeToolTipSettings() { return RibbonTextHelper.IsSettingsChanged(this.ToolTipSettings); }

		#endregion

		#region Tabs

		/// <summary>
		/// Gets the tabs collection of this C1Ribbon.
		/// </summary>
		[C1Category("Items")]
		[C1Description("C1Ribbon.Tabs", "Gets the tabs collection of this C1Ribbon.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonTabCollection Tabs { get; }

		protected bool ShouldSerializeTabs() { return Tabs.Count > 0; }

		/// <summary>
		/// Gets the collection of contextual tab groups.
		/// </summary>
		[C1Category("Items")]
		[C1Description("C1Ribbon.ContextualTabGroups", "Gets the collection of contextual tab groups.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RibbonTabGroupCollection ContextualTabGroups { get; }

		protected bool ShouldSerializeContextualTabGroups() { return ContextualTabGroups.Count > 0; }

		/// <summary>
		/// Gets or sets a value indicating whether the headers of contextual groups are displayed.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.ShowContextualGroupsHeaders", "The value indicating whether the headers of contextual groups are displayed.")]
		[DefaultValue(true)]
		public bool ShowContextualGroupsHeaders
		{
			get { return _showContextualGroupsHeaders; }
			set
			{
				if (_showContextualGroupsHeaders != value)
				{
					_showContextualGroupsHeaders = value;
					UpdateState(true, true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="T:C1.Win.Ribbon.RibbonTab"/> that is currently selected.
		/// </summary>
		/// <value>
		/// The currently selected tab or <b>null</b>.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTab SelectedTab
		{
			get
			{
				// Maps the selected tab element back to its RibbonTab; null when nothing is
				// selected.
				XRibbonTab tab = RibbonRoot.SelectedTab;
				return tab != null ? (RibbonTab)tab.RibbonItem : null;
			}
			set
			{
				RibbonRoot.SelectedTab = value != null ? value.XRibbonTab : null;
			}
		}

		/// <summary>
		/// Gets or sets the index of the tab that is currently selected.
		/// </summary>
		/// <value>
		/// The index of the currently selected tab or -1 if no tab is selected.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedTabIndex
		{
			get { return RibbonRoot.SelectedTabIndex; }
			set { RibbonRoot.SelectedTabIndex = value; }
		}

		/// <summary>
		/// Gets or sets the qat items.
		/// </summary>
		/// <value>The qat items.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string QatItemNames
		{
			get
			{
				StringBuilder str = new StringBuilder();
				if (_qat != null)
				{
					foreach (RibbonItem item in _qat.Items)
					{
						// A group shown as a QAT group button contributes its inner group's name;
						// unnamed items are skipped, so for items A, a button for group G and B
						// the result is "A;G;B" after the trailing separator is removed.
						string name = item is RibbonQatGroupButton ? ((RibbonQatGroupButton)item).InnerGroup.Name : item.Name;
						if (!string.IsNullOrEmpty(name))
						{
							str.Append(name).Append(';');
						}
					}
				}
				if (str.Length > 0)
				{
					str.Length -= 1;
					return str.ToString();
				}
				return string.Empty;
			}
			set
			{
				if (_qat != null)
				{
					RibbonQatItemCollection items = _qat.Items;
					// Loading is on while the list is rebuilt. Names are resolved with
					// GetItemByID, so tabs and unknown names are skipped, empty entries are
					// dropped and each name is trimmed.
					items.Loading = true;
					items.Clear();
					if (!string.IsNullOrEmpty(value))
					{
						string[] nms = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
						for (int i = 0; i < nms.Length; i++)
						{
							Component item = GetItemByID(nms[i].Trim());
							if (item is RibbonItem)
							{
								((RibbonItemCollectionBase)items).Add((RibbonItem)item);
							}
							else if (item is RibbonGroup)
							{
								items.Add((RibbonGroup)item);
							}
						}
					}
					items.Loading = false;
				}
			}
		}

		/// <summary>
		/// Gets or sets the qat item IDs.
		/// </summary>
		/// <value>The qat item IDs.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string QatItemIDs
		{
			get { return QatItemNames; }
			set { QatItemNames = value; }
		}

		/// <summary>
		/// Gets or sets the text rendering hint.
		/// </summary>
		/// <value>The text rendering hint.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public new System.Drawing.Text.TextRenderingHint TextRenderingHint
		{
			get { return base.TextRenderingHint; }
			set { base.TextRenderingHint = value; }
		}

		#endregion

		#region Properties hidden from intellisense and design-time

		/// <summary>
		/// Gets or sets a value indicating whether the control and all its parent controls are displayed.
		/// </summary>
		/// <value>
		/// True when visible.
		/// </value>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.Visible", "Gets or sets a value indicating whether the control and all its parent controls are displayed.")]
		[Localizable(true)]
		public new bool Visible
		{
			get { return base.Visible; }
			set
			{
				// When the host form is a C1RibbonForm and is the direct parent, the change is
				// made with the form's TrackRibbonVisibility turned off and then restored to its
				// earlier value; in every other case the base property is set directly.
				C1RibbonForm form = HostForm as C1RibbonForm;
				if (form == null || HostForm != (object)_parent)
				{
					base.Visible = value;
					return;
				}
				bool track = form.TrackRibbonVisibility;
				form.TrackRibbonVisibility = false;
				base.Visible = value;
				form.TrackRibbonVisibility = track;
			}
		}

		/// <summary>
		/// Gets or sets the location of the control relative to parent bounds.
		/// </summary>
		/// <value>The location.</value>
		[Browsable(false)]
		[Localizable(false)]
		public new Point Location
		{
			get { return base.Location; }
			set { base.Location = value; }
		}

		/// <summary>
		/// Gets or sets the size of the control.
		/// </summary>
		/// <value>The size.</value>
		[Browsable(false)]
		[Localizable(false)]
		public new Size Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}

		/// <summary>
		/// This and the following overrides keep the inherited value and drop assignments, so
		/// designer or user code cannot change the docking, sizing, colors, background or border
		/// set up in the constructor.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public new Padding Padding // hidden
		{
			get { return base.Padding; }
			set { }
		}

		/// <summary>
		/// Gets or sets the anchoring of the Ribbon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override AnchorStyles Anchor
		{
			get { return base.Anchor; }
			set { }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Ribbon automatically resizes to fit its contents.
		/// </summary>
		/// <value>
		/// True when autosize is on.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set { }
		}

		/// <summary>
		/// Gets or sets the maximum size of Ribbon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MaximumSize
		{
			get { return base.MaximumSize; }
			set { }
		}

		/// <summary>
		/// Gets or sets the minimum size of Ribbon.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get { return base.MinimumSize; }
			set { }
		}

		/// <summary>
		/// Gets or sets the foreground color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { }
		}

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { }
		}

		/// <summary>
		/// Gets or sets the background image.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { }
		}

		/// <summary>
		/// Gets or sets the background image layout used for the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ImageLayout BackgroundImageLayout
		{
			get { return base.BackgroundImageLayout; }
			set { }
		}

		/// <summary>
		/// Gets or sets the border style.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Windows.Forms.BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { }
		}

		/// <summary>
		/// Gets or sets the cursor.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Cursor Cursor
		{
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		/// <summary>
		/// Gets or sets the Dock property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DockStyle Dock
		{
			get { return base.Dock; }
			set { }
		}

		/// <summary>
		/// When set to false, prevents the user from giving focus to the Ribbon.
		/// The property is ignored in the current version.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		public new bool TabStop
		{
			// Always reports false and 0 for TabIndex below, whatever is assigned.
			get { return false; }
			set { }
		}

		/// <summary>
		/// Gets or sets the tab order of the Ribbon inside its container.
		/// </summary>
		/// <value>
		/// The place of Ribbon in tab order.
		/// </value>
		/// <remarks>
		/// The property is ignored in this version.
		/// </remarks>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(0)]
		public new int TabIndex
		{
			get { return 0; }
			set { }
		}

		/// <summary>
		/// Gets or sets which scroll bars should appear on the Ribbon.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ScrollBars ScrollBars
		{
			get { return base.ScrollBars; }
			set { }
		}

		/// <summary>
		/// Gets or sets the location of the scroll box portion of the scroll bar.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Point ScrollPosition
		{
			get { return base.ScrollPosition; }
			set { }
		}

		/// <summary>
		/// Gets or sets the size of the client area.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Size ScrollSize
		{
			get { return base.ScrollSize; }
			set
			{
				// The scroll size is passed on only after the window handle exists.
				if (IsHandleCreated)
				{
					base.ScrollSize = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value controlling if scroll box is updated to show the current scroll position.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ScrollTrack
		{
			get { return base.ScrollTrack; }
			set { }
		}

		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Occurs before a font is applied to a ribbon item.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.UpdatingItemFont", "Occurs before a font is applied to a ribbon item.")]
		public event EventHandler<UpdatingItemFontEventArgs> UpdatingItemFont;

		/// <summary>
		/// Raises the UpdatingItemFont event.
		/// </summary>
		/// <param name="e">An UpdatingItemFontEventArgs object that contains the event data.</param>
		protected virtual void OnUpdatingItemFont(UpdatingItemFontEventArgs e)
		{
			// Each On... method raises its event only when a handler is attached, so derived
			// classes can override them to observe or suppress the event.
			if (UpdatingItemFont != null)
			{
				UpdatingItemFont(this, e);
			}
		}

		/// <summary>
		/// Occurs before a style is applied to a ribbon item.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("C1Ribbon.UpdatingItemStyle", "Occurs before a style is applied to a ribbon item.")]
		public event EventHandler<UpdatingItemStyleEventArgs> UpdatingItemStyle;

		/// <summary>
		/// Raises the UpdatingItemStyle event.
		/// </summary>
		/// <param name="e">An UpdatingItemStyleEventArgs object that contains the event data.</param>
		protected virtual void OnUpdatingItemStyle(UpdatingItemStyleEventArgs e)
		{
			if (UpdatingItemStyle != null)
			{
				UpdatingItemStyle(this, e);
			}
		}

		/// <summary>
		/// Occurs before a tooltip is displayed.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.PopupToolTip", "Occurs before a tooltip is displayed.")]
		public event EventHandler<ToolTipPositionEventArgs> PopupToolTip;

		/// <summary>
		/// Raises the PopupToolTip event.
		/// </summary>
		/// <param name="e">An ToolTipPositionEventArgs object that contains the event data.</param>
		protected virtual void OnPopupToolTip(ToolTipPositionEventArgs e)
		{
			if (PopupToolTip != null)
			{
				PopupToolTip(this, e);
			}
		}

		/// <summary>
		/// Occurs when other Ribbon events occur.
		/// </summary>
		[C1Category("Action")]
		[C1Description("C1Ribbon.RibbonEvent", "Occurs when other Ribbon events occur.")]
		public event EventHandler<RibbonEventArgs> RibbonEvent;

		/// <summary>
		/// Raises the RibbonEvent event.
		/// </summary>
		/// <param name="e">An RibbonEventArgs object that contains the event data.</param>
		protected virtual void OnRibbonEvent(RibbonEventArgs e)
		{
			if (RibbonEvent != null)
			{
				RibbonEvent(this, e);
			}
		}

		/// <summary>
		/// Occurs after the user clicks a hyperlink in the tooltip.
		/// </summary>
		[C1Category("Action")]
		[C1Description("C1Ribbon.ToolTipLinkClicked", "Occurs after the user clicks a hyperlink in the tooltip.")]
		public event EventHandler<ToolTipLinkClickedEventArgs> ToolTipLinkClicked;

		/// <summary>
		/// Raises the ToolTipLinkClicked event.
		/// </summary>
		/// <param name="e">A ToolTipLinkClickedEventArgs object that contains the event data.</param>
		protected virtual void OnToolTipLinkClicked(ToolTipLinkClickedEventArgs e)
		{
			if (ToolTipLinkClicked != null)
			{
				ToolTipLinkClicked(this, e);
			}
		}

		internal void RaiseToolTipLinkClicked(object sender, C1SuperLabelLinkClickedEventArgs e)
		{
			if (!IsDisposed)
			{
				// Open popups are closed first, the helper is notified with the tooltip that
				// raised the click (null when the sender is not a C1SuperTooltipBase), and then
				// the public event gets the button, link and target.
				CloseAllPopups();
				RibbonTextHelper.NotifyToolTipLinkClicked(this, sender as C1SuperTooltipBase);
				OnToolTipLinkClicked(new ToolTipLinkClickedEventArgs(e.Button, e.HRef, e.Target));
			}
		}

		/// <summary>
		/// Occurs when the tab selection changes.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.SelectedTabChanged", "Occurs when the tab selection changes.")]
		public event EventHandler SelectedTabChanged;

		/// <summary>
		/// Raises the SelectedTabChanged event.
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data.</param>
		protected virtual void OnSelectedTabChanged(EventArgs e)
		{
			if (SelectedTabChanged != null)
			{
				SelectedTabChanged(this, e);
			}
		}

		internal void RaiseSelectedTabChanged()
		{
			if (!IsDisposed)
			{
				OnSelectedTabChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the value of the Minimized property changes.
		/// </summary>
		[C1Category("PropertyChanged", "Property Changed")]
		[C1Description("C1Ribbon.MinimizedChanged", "Occurs when the value of the Minimized property changes.")]
		public event EventHandler MinimizedChanged;

		/// <summary>
		/// Raises the MinimizedChanged event.
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data.</param>
		protected virtual void OnMinimizedChanged(EventArgs e)
		{
			if (MinimizedChanged != null)
			{
				MinimizedChanged(this, e);
			}
		}

		internal void RaiseMinimizedChanged()
		{
			// The pending flag is cleared before the event, so handlers reading Minimized get the
			// root's real state.
			_minimizedChanged = false;
			if (!IsDisposed)
			{
				OnMinimizedChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the ViewMode changes.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.ViewChanged", "Occurs when the ViewMode changes.")]
		public event EventHandler ViewChanged;

		/// <summary>
		/// Raises the ViewChanged event.
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data.</param>
		protected virtual void OnViewChanged(EventArgs e)
		{
			if (ViewChanged != null)
			{
				ViewChanged(this, e);
			}
		}

		internal void RaiseViewChanged()
		{
			// Group styles are refreshed even when the control is already disposed; only the event
			// is skipped.
			UpdateGroupStyles();
			if (!IsDisposed)
			{
				OnViewChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs before the contextual menu is displayed.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.ContextMenuPopup", "Occurs before the contextual menu is displayed.")]
		public event EventHandler<ContextMenuPopupEventArgs> ContextMenuPopup;

		/// <summary>
		/// Raises the ContextMenuPopup event.
		/// </summary>
		/// <param name="e">An ContextMenuPopupEventArgs that contains the event data.</param>
		protected virtual void OnContextMenuPopup(ContextMenuPopupEventArgs e)
		{
			if (ContextMenuPopup != null)
			{
				ContextMenuPopup(this, e);
			}
		}

		internal void RaiseContextMenuPopup(ContextMenuPopupEventArgs e)
		{
			if (!IsDisposed)
			{
				OnContextMenuPopup(e);
			}
		}

		/// <summary>
		/// Occurs when the contextual menu collapses.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("C1Ribbon.ContextMenuCollapse", "Occurs when the contextual menu collapses.")]
		public event EventHandler ContextMenuCollapse;

		/// <summary>
		/// Raises the ContextMenuCollapse event.
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data.</param>
		protected virtual void OnContextMenuCollapse(EventArgs e)
		{
			if (ContextMenuCollapse != null)
			{
				ContextMenuCollapse(this, e);
			}
		}

		internal void RaiseContextMenuCollapse()
		{
			if (!IsDisposed)
			{
				OnContextMenuCollapse(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs before a RibbonControlHost starts loading from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1Ribbon.ControlHostFromXmlNode", "Occurs before a RibbonControlHost starts loading from XML.")]
		public event EventHandler<ControlHostFromXmlNodeEventArgs> ControlHostFromXmlNode;

		/// <summary>
		/// Raises the ControlHost event.
		/// </summary>
		/// <param name="e">An ControlHostFromXmlNodeEventArgs that contains the event data.</param>
		protected virtual void OnControlHostFromXmlNode(ControlHostFromXmlNodeEventArgs e)
		{
			if (ControlHostFromXmlNode != null)
			{
				ControlHostFromXmlNode(this, e);
			}
		}

		/// <summary>
		/// Occurs when the C1Ribbon control is loaded from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1Ribbon.RibbonDeserialized", "Occurs when the C1Ribbon control is loaded from XML.")]
		public event EventHandler<EventArgs> RibbonDeserialized;

		/// <summary>
		/// Raises the RibbonDeserialized event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnRibbonDeserialized(EventArgs e)
		{
			if (RibbonDeserialized != null)
			{
				RibbonDeserialized(this, e);
			}
		}

		/// <summary>
		/// Occurs when a RibbonItem is loaded from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1Ribbon.ItemDeserialized", "Occurs when a RibbonItem is loaded from XML.")]
		public event EventHandler<ItemDeserializedEventArgs> ItemDeserialized;

		/// <summary>
		/// Raises the ItemDeserialized event.
		/// </summary>
		/// <param name="e">An ItemDesirializedEventArgs that contains the event data.</param>
		protected virtual void OnItemDeserialized(ItemDeserializedEventArgs e)
		{
			if (ItemDeserialized != null)
			{
				ItemDeserialized(this, e);
			}
		}

		/// <summary>
		/// Occurs when a RibbonGroup is loaded from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1Ribbon.GroupDeserialized", "Occurs when a RibbonGroup is loaded from XML.")]
		public event EventHandler<GroupDeserializedEventArgs> GroupDeserialized;

		/// <summary>
		/// Raises the GroupDeserialized event.
		/// </summary>
		/// <param name="e">An GroupDesirializedEventArgs that contains the event data.</param>
		protected virtual void OnGroupDeserialized(GroupDeserializedEventArgs e)
		{
			if (GroupDeserialized != null)
			{
				GroupDeserialized(this, e);
			}
		}

		/// <summary>
		/// Occurs when a RibbonTab is loaded from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1Ribbon.TabDeserialized", "Occurs when a RibbonTab is loaded from XML.")]
		public event EventHandler<TabDeserializedEventArgs> TabDeserialized;

		/// <summary>
		/// Raises the TabDeserialized event.
		/// </summary>
		/// <param name="e">An TabDesirializedEventArgs that contains the event data.</param>
		protected virtual void OnTabDeserialized(TabDeserializedEventArgs e)
		{
			if (TabDeserialized != null)
			{
				TabDeserialized(this, e);
			}
		}

		/// <summary>
		/// Occurs when a RibbonContextualTabGroup is loaded from XML.
		/// </summary>
		[C1Category("Serialization")]
		[C1Description("C1Ribbon.TabGroupDeserialized", "Occurs when a RibbonContextualTabGroup is loaded from XML.")]
		public event EventHandler<TabGroupDeserializedEventArgs> TabGroupDeserialized;

		/// <summary>
		/// Raises the TabGroupDeserialized event.
		/// </summary>
		/// <param name="e">An TabGroupDesirializedEventArgs that contains the event data.</param>
		protected virtual void OnTabGroupDeserialized(TabGroupDeserializedEventArgs e)
		{
			if (TabGroupDeserialized != null)
			{
				TabGroupDeserialized(this, e);
			}
		}

		/// <summary>
		/// Raised from SetBoundsCore with the old and new bounds; the UI Automation BoundsChanged
		/// event forwards to it.
		/// </summary>
		internal event EventHandler<BoundsChangedEventArgs> InternalBoundsChanged;

		/// <summary>
		/// The auto sizing behavior for the element.
		/// </summary>
		/// <value>
		/// The type of automatic sizing.
		/// </value>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new AutoSizeElement AutoSizeElement
		{
			get { return base.AutoSizeElement; }
			set { }
		}

		/// <summary>
		/// This event is not raised for a Control, and the C1Ribbon.BackColor property will always return the same value as Color.Empty.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler BackColorChanged
		{
			// Subscriptions to these hidden events are discarded, so none of them is ever raised
			// through this control.
			add
			{
			}
			remove
			{
			}
		}

		/// <summary>
		/// This event is not raised for a Control, and the C1Ribbon.BackgroundImage property will always return null.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler BackgroundImageChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		/// <summary>
		/// This event is not raised for a Control, and the C1Ribbon.BackgroundImageLayout property will always return ImageLayout.None.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler BackgroundImageLayoutChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		/// <summary>
		/// This event is not raised for a Control, and the C1Ribbon.Dock property will always return DockStyle.None.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler DockChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		/// <summary>
		/// This event is not raised for a Control, and the C1Ribbon.ForeColor property will always return the same value as Color.Empty.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event EventHandler ForeColorChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		/// <summary>
		/// This event is not raised for a Control, and the C1Ribbon.ControlAdded property will always return null.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event ControlEventHandler ControlAdded
		{
			add
			{
			}
			remove
			{
			}
		}

		/// <summary>
		/// This event is not raised for a Control, and the C1Ribbon.ControlRemoved property will always return null.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new event ControlEventHandler ControlRemoved
		{
			add
			{
			}
			remove
			{
			}
		}

		#endregion Events

		#region Methods

		/// <summary>
		/// Suspends painting and layout until EndUpdate is called.
		/// </summary>
		public void BeginUpdate()
		{
			// Nested calls only count. The first call sends WM_SETREDRAW with wParam 0 so the
			// window stops redrawing; for example, two BeginUpdate calls leave the count at 2 and
			// only the second EndUpdate re-enables drawing.
			if (_updateSuppressed > 0)
			{
				_updateSuppressed++;
				return;
			}
			_updateSuppressed = 1;
			if (IsHandleCreated)
			{
				Win32.SendMessage(Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Resumes painting and layout suspended by BeginUpdate.
		/// </summary>
		public void EndUpdate()
		{
			// Above one the count just drops. At exactly one it returns to zero and flushes:
			// redraw is re-enabled with child invalidation, group styles are refreshed if layout
			// was requested, pending updates run and any pending Minimized value is applied. At
			// zero the call does nothing.
			if (_updateSuppressed > 1)
			{
				_updateSuppressed--;
				return;
			}
			if (_updateSuppressed != 0)
			{
				_updateSuppressed = 0;
				if (IsHandleCreated)
				{
					Win32.SendMessage(Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
					Invalidate(true);
				}
				if (_updateLayout)
				{
					UpdateGroupStyles();
				}
				if (_updateAppearance || _updateLayout)
				{
					PerformUpdate();
				}
				ApplyPendingMinimized();
			}
		}

		private bool UpdatesSuppressed
		{
			get { return _updateSuppressed != 0; }
		}

		/// <summary>
		/// Shows context menu pop-up window.
		/// </summary>
		/// <param name="control">The bottom window control for pop-up window.</param>
		public void ShowContextMenu(Control control)
		{
			// Reads _root directly rather than through RibbonRoot, so the root must already exist;
			// the three overloads differ only in anchor and alignment, and the Point overload uses
			// the ribbon's RTL state for alignment.
			_root.ContextMenuButton.ShowMenu(control, null, Point.Empty, false);
		}

		/// <summary>
		/// Shows popup window.
		/// </summary>
		/// <param name="pt">Anchor and location.</param>
		/// <param name="item">Source item for pop-up.</param>
		public void ShowContextMenu(Point pt, RibbonItem item = null)
		{
			_root.ContextMenuButton.ShowMenu(null, item, pt, IsRightToLeft);
		}

		/// <summary>
		/// Shows context menu pop-up window.
		/// </summary>
		/// <param name="pt">Anchor and location.</param>
		/// <param name="alignment">Pop-up alignment on horizontal axis relative to pt</param>
		/// <param name="item">Source item for pop-up.</param>
		public void ShowContextMenu(Point pt, LeftRightAlignment alignment, RibbonItem item = null)
		{
			_root.ContextMenuButton.ShowMenu(null, item, pt, alignment == LeftRightAlignment.Right);
		}

		/// <summary>
		/// Gets item that owns a sub-item that hosts a control.
		/// </summary>
		/// <param name="control">The sub-control.</param>
		/// <returns>The item.</returns>
		public static RibbonItem GetHostRibbonItem(Control control)
		{
			// Only a TextBox whose Tag is a ComboTextBoxElement maps back to an item; any other
			// control gives null.
			if (control is TextBox)
			{
				ComboTextBoxElement item = control.Tag as ComboTextBoxElement;
				if (item != null)
				{
					return item.Owner.RibbonItem;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets Ribbon item with by name.
		/// </summary>
		/// <param name="name">The item name.</param>
		/// <returns>Item with the name ,if found.</returns>
		public Component GetItemByName(string name)
		{
			// Searches in a fixed order (QAT holder, context menu, application menu panes,
			// backstage panes, the three toolbars, tabs, then contextual groups) and returns the
			// first match, so a duplicate name resolves to the earlier collection.
			Component item = null;
			if (!string.IsNullOrEmpty(name))
			{
				if (RibbonUtil.FindItemByName(name, QatItemsHolder, ref item))
				{
					return item;
				}
				if (RibbonUtil.FindItemByName(name, ContextMenuItems, ref item))
				{
					return item;
				}
				if (_appMenu != null)
				{
					if (RibbonUtil.FindItemByName(name, _appMenu.LeftPaneItems, ref item))
					{
						return item;
					}
					if (RibbonUtil.FindItemByName(name, _appMenu.RightPaneItems, ref item))
					{
						return item;
					}
					if (RibbonUtil.FindItemByName(name, _appMenu.BottomPaneItems, ref item))
					{
						return item;
					}
				}
				if (_backstageView != null)
				{
					if (RibbonUtil.FindItemByName(name, _backstageView.LeftPaneItems, ref item))
					{
						return item;
					}
					if (RibbonUtil.FindItemByName(name, _backstageView.LeftBottomPaneItems, ref item))
					{
						return item;
					}
				}
				if (_configTB != null && RibbonUtil.FindItemByName(name, _configTB.Items, ref item))
				{
					return item;
				}
				if (_topTB != null && RibbonUtil.FindItemByName(name, _topTB.Items, ref item))
				{
					return item;
				}
				if (_bottomTB != null && RibbonUtil.FindItemByName(name, _bottomTB.Items, ref item))
				{
					return item;
				}
				foreach (RibbonTab tab in this.Tabs)
				{
					// Tab and group names are compared with case-sensitive ordinal string.Equals;
					// items are matched by RibbonUtil.FindItemByName.
					if (name.Equals(tab.Name))
					{
						return tab;
					}
					foreach (RibbonGroup group in tab.Groups)
					{
						if (name.Equals(group.Name))
						{
							return group;
						}
						if (RibbonUtil.FindItemByName(name, group.Items, ref item))
						{
							return item;
						}
					}
				}
				foreach (RibbonContextualTabGroup tabGr in this.ContextualTabGroups)
				{
					if (name.Equals(tabGr.Name))
					{
						return tabGr;
					}
					foreach (RibbonTab tab in tabGr.Tabs)
					{
						if (name.Equals(tab.Name))
						{
							return tab;
						}
						foreach (RibbonGroup group in tab.Groups)
						{
							if (name.Equals(group.Name))
							{
								return group;
							}
							if (RibbonUtil.FindItemByName(name, group.Items, ref item))
							{
								return item;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gets Ribbon item with by ID.
		/// </summary>
		/// <param name="ID">The item ID.</param>
		/// <returns>Item with the ID ,if found.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Component GetItemByID(string ID)
		{
			// Same search order as GetItemByName, except that tabs and contextual tab groups
			// themselves are never matched, only groups and items inside them.
			Component item = null;
			if (!string.IsNullOrEmpty(ID))
			{
				if (RibbonUtil.FindItemByName(ID, QatItemsHolder, ref item))
				{
					return item;
				}
				if (RibbonUtil.FindItemByName(ID, ContextMenuItems, ref item))
				{
					return item;
				}
				if (_appMenu != null)
				{
					if (RibbonUtil.FindItemByName(ID, _appMenu.LeftPaneItems, ref item))
					{
						return item;
					}
					if (RibbonUtil.FindItemByName(ID, _appMenu.RightPaneItems, ref item))
					{
						return item;
					}
					if (RibbonUtil.FindItemByName(ID, _appMenu.BottomPaneItems, ref item))
					{
						return item;
					}
				}
				if (_backstageView != null)
				{
					if (RibbonUtil.FindItemByName(ID, _backstageView.LeftPaneItems, ref item))
					{
						return item;
					}
					if (RibbonUtil.FindItemByName(ID, _backstageView.LeftBottomPaneItems, ref item))
					{
						return item;
					}
				}
				if (_configTB != null && RibbonUtil.FindItemByName(ID, _configTB.Items, ref item))
				{
					return item;
				}
				if (_topTB != null && RibbonUtil.FindItemByName(ID, _topTB.Items, ref item))
				{
					return item;
				}
				if (_bottomTB != null && RibbonUtil.FindItemByName(ID, _bottomTB.Items, ref item))
				{
					return item;
				}
				foreach (RibbonTab tab in this.Tabs)
				{
					foreach (RibbonGroup group in tab.Groups)
					{
						if (ID.Equals(group.Name))
						{
							return group;
						}
						if (RibbonUtil.FindItemByName(ID, group.Items, ref item))
						{
							return item;
						}
					}
				}
				foreach (RibbonContextualTabGroup tabGr in this.ContextualTabGroups)
				{
					foreach (RibbonTab tab in tabGr.Tabs)
					{
						foreach (RibbonGroup group in tab.Groups)
						{
							if (ID.Equals(group.Name))
							{
								return group;
							}
							if (RibbonUtil.FindItemByName(ID, group.Items, ref item))
							{
								return item;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Retrieves the item that is displayed at the specified location.
		/// </summary>
		/// <param name="point"> The <see cref="Point"/> to evaluate and retrieve the item from.</param>
		/// <returns> A <see cref="Object"/> that represents the item displayed at the specified position.<br/>
		/// <b>Null</b> if there is no item.
		/// </returns>
		public Component GetItemAt(Point point)
		{
			// Walks up from the hit element to the nearest element that belongs to a ribbon item.
			Element element = this.HitTest(point);
			while (element != null && !(element is IRibbonElement))
			{
				element = element.Parent;
			}
			// Group buttons resolve to their group, and any drop-down menu element is reported as
			// the QAT panel.
			if (element is XRibbonGroupButton)
			{
				element = ((XRibbonGroupButton)element).Group;
			}
			else if (element is XRibbonQatGroupButton)
			{
				element = ((XRibbonQatGroupButton)element).Group;
			}
			else if (element is DropDownMenuBase)
			{
				element = RibbonRoot.QatPanel;
			}
			Component item = null;
			if (element != null)
			{
				IRibbonItem ribbonItem = ((IRibbonElement)element).RibbonItem;
				// Only items, groups, tabs and contextual tab groups are returned; any other owner
				// falls through to the check below.
				if (ribbonItem is RibbonItem || ribbonItem is RibbonGroup || ribbonItem is RibbonTab || ribbonItem is RibbonContextualTabGroup)
				{
					item = (Component)ribbonItem;
				}
			}
			if (item == null)
			{
				// A point inside the client area that matches no item returns the ribbon itself; a
				// point outside returns null.
				if (ClientRectangle.Contains(point))
				{
					item = this;
				}
			}
			return item;
		}

		/// <summary>
		/// Retrieves the item that is displayed at the specified location.
		/// </summary>
		/// <param name="x"> The <i>x</i> coordinate of the specified point to evaluate.</param>
		/// <param name="y"> The <i>y</i> coordinate of the specified point to evaluate.</param>
		/// <returns> A <see cref="Object"/> that represents the item displayed at the specified position.<br/>
		/// <b>Null</b> if there is no item.
		/// </returns>
		public Component GetItemAt(int x, int y)
		{
			return GetItemAt(new Point(x, y));
		}

		/// <summary>
		/// Gets the size and location of the specified item.
		/// </summary>
		/// <param name="item">The item whose Bounds will be returned.</param>
		/// <returns>The calculated bounds of the item.</returns>
		/// <exception cref="ArgumentNullException">The item is a null reference (Nothing in Visual Basic).</exception>
		public Rectangle GetItemBounds(Component item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			Element element = null;
			if (item is RibbonItem)
			{
				element = ((RibbonItem)item).XRibbonElement;
				// When the item's own element is not hosted in any control, the first synchronized
				// copy that is hosted is used instead.
				if (element.HostControl == null)
				{
					foreach (XRibbonElement e in ((RibbonItem)item).SharedItem.SyncElements)
					{
						if (e.HostControl != null)
						{
							element = e;
							break;
						}
					}
				}
			}
			else if (item is RibbonGroup)
			{
				element = ((RibbonGroup)item).XRibbonGroup;
			}
			else if (item is RibbonTab)
			{
				element = ((RibbonTab)item).XRibbonTab;
			}
			// Bounds are returned only for an element hosted in this control; anything else,
			// including unsupported component types, gives Rectangle.Empty.
			if (element != null && element.HostControl == this)
			{
				return this.GetBounds(element);
			}
			return Rectangle.Empty;
		}

		/// <summary>
		/// Closes all open popup windows of the Ribbon.
		/// </summary>
		public void CloseAllPopups()
		{
			if (DropDownPopupBase.Current != null)
			{
				DropDownPopupBase.Current.CloseAll();
			}
		}

		/// <summary>
		/// Selects the tab with the specified index.
		/// </summary>
		/// <param name="idx">The index of the tab.</param>
		/// <param name="expand">Whether the tab content should be shown when the Ribbon is minimized.</param>
		public void SelectTab(int idx, bool expand)
		{
			// While minimized and not expanding, the tab is clicked with its drop-down disabled,
			// so it becomes selected without opening the popup; DropDownEnabled is then restored.
			// A null tab from GetTabAt does nothing.
			if (Minimized && !expand)
			{
				XRibbonTab tab = RibbonRoot.GetTabAt(idx);
				if (tab != null)
				{
					bool dropDownEnabled = tab.DropDownEnabled;
					tab.DropDownEnabled = false;
					tab.PerformClick();
					tab.DropDownEnabled = dropDownEnabled;
				}
			}
			else
			{
				SelectedTabIndex = idx;
			}
		}

		/// <summary>
		/// Gets the image currently displayed by the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The image of the item.</returns>
		public Image GetItemImage(RibbonItem item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			// The handle is forced into existence so a dirty element can be laid out before its
			// image is read.
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			XRibbonElement element = item.XRibbonElement;
			if (element.IsDirty && element.HostControl != null)
			{
				element.Root.Layout();
			}
			return element.GetImage2();
		}

		/// <summary>
		/// Gets a preset image for the current theme.
		/// </summary>
		/// <param name="key">The image key.</param>
		/// <param name="size">The image size.</param>
		/// <returns>The image.</returns>
		public Image GetPresetImage(string key, int size)
		{
			return GetPresetImage(key, size, this.RibbonStyle.IsDarkTheme);
		}

		/// <summary>
		/// Gets a preset image.
		/// </summary>
		/// <param name="key">The image key.</param>
		/// <param name="size">The image size.</param>
		/// <param name="isDarkTheme">Whether the image is for a dark theme.</param>
		/// <returns>The image.</returns>
		public Image GetPresetImage(string key, int size, bool isDarkTheme)
		{
			return PresetImageManager.GetImage(size, key, -1, isDarkTheme);
		}

		/// <summary>
		/// Resets the designer glyphs.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetGlyphs()
		{
			IRibbonClientDesigner designer = ((IRibbonControl)this).ClientDesigner;
			if (designer != null)
			{
				designer.ResetGlyphsIfNotHovered();
			}
		}

		/// <summary>
		/// Requests repainting of the Ribbon.
		/// </summary>
		/// <param name="forceReapplyTheme">Whether the appearance should be updated.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateState(bool forceReapplyTheme)
		{
			// False does nothing. True only marks appearance dirty and invalidates; the work
			// happens in OnPaint, which runs UpdateCore before painting.
			if (forceReapplyTheme)
			{
				_updateAppearance = true;
				Invalidate();
			}
		}

		/// <summary>
		/// Requests an update of the appearance and/or layout of the Ribbon.
		/// </summary>
		/// <param name="updateAppearance">Whether the appearance should be updated.</param>
		/// <param name="updateLayout">Whether the layout should be updated.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateState(bool updateAppearance, bool updateLayout)
		{
			// The flags accumulate. If PerformUpdate skips because updates are suppressed or the
			// root or parent is missing, they stay set until a later update.
			if (updateAppearance)
			{
				_updateAppearance = true;
			}
			if (updateLayout)
			{
				_updateLayout = true;
			}
			PerformUpdate();
		}

		/// <summary>
		/// Selects the first visible and clickable tab.
		/// </summary>
		/// <param name="excludedTab">A tab that must not be selected.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SelectFirstVisibleTab(RibbonTab excludedTab)
		{
			// During initialization nothing is selected; EndInit calls this again once
			// Initializing is false.
			if (Initializing)
			{
				return;
			}
			RibbonHost root = RibbonRoot;
			XRibbonTab current = root.SelectedTab;
			// Regular tabs are tried first in collection order, then tabs of visible contextual
			// groups; the excluded tab and hidden or unclickable tabs are skipped.
			for (int i = 0; i < Tabs.Count; i++)
			{
				RibbonTab tab = Tabs[i];
				if (tab != excludedTab && tab.Visible && tab.Clickable)
				{
					root.SelectTab(tab.XRibbonTab, current);
					return;
				}
			}
			for (int i = 0; i < ContextualTabGroups.Count; i++)
			{
				RibbonContextualTabGroup group = ContextualTabGroups[i];
				if (group.Visible)
				{
					for (int j = 0; j < group.Tabs.Count; j++)
					{
						RibbonTab tab = group.Tabs[j];
						if (tab != excludedTab && tab.Visible && tab.Clickable)
						{
							root.SelectTab(tab.XRibbonTab, current);
							return;
						}
					}
				}
			}
			// With no candidate the current tab is deselected and its state refreshed, so nothing
			// appears selected.
			if (current != null)
			{
				root.SelectTab(null, current);
				current.UpdateRibbonState();
			}
		}

		/// <summary>
		/// Applies a theme to the Ribbon.
		/// </summary>
		/// <param name="newTheme">The theme or null to reset to default.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ThemeChanged(object newTheme)
		{
			RibbonThemeData theme = null;
			if (newTheme != null)
			{
				theme = new RibbonThemeData(newTheme);
			}
			// When no style exists yet, the null check below fails, so a new style is built here
			// and later stored through the property, which hooks StyleChanged and disposes
			// nothing.
			RibbonStyle style = _style;
			bool created = false;
			if (style == null)
			{
				style = new RibbonStyle();
				created = true;
			}
			Image watermark = null;
			if (theme == null)
			{
				// With a null theme and no existing style, reading this.RibbonStyle builds a
				// default _style whose font and border feed Refresh; that default is then replaced
				// by style through the setter and disposed.
				style.Refresh(this.RibbonStyle.FontBase, this.RibbonStyle.BorderThickness, false);
			}
			else
			{
				style.BeginUpdate();
				RibbonStyleLoader.Apply(style, theme);
				// Theme constants are rescaled from the system DPI to this control's device DPI.
				style.RescaleConstants(DpiHelper.SystemDpi, GetDeviceDpi(), this);
				style.EndUpdate();
				string key = "C1Ribbon365\\Form\\Miscellaneous\\WatermarkImage";
				if (theme.HasValue(key))
				{
					watermark = theme.GetImage(key);
				}
			}
			if (created)
			{
				this.RibbonStyle = style;
			}
			// The watermark is replaced even when the theme has none, so switching to a theme
			// without one clears it.
			HeaderWatermark = watermark;
		}

		#endregion Methods

		#region Overrides

		protected override void DrawFocusRectangle(Graphics g, Rectangle bounds)
		{
			// The colors come from the ribbon style that owns the focused element's style.
			RibbonStyle style = ((XStyleSet)new DynamicStyle(FocusedElement.Style).Owner).RibbonStyle;
			Brush brush = style.ColorSet.GetBrush(StyleColor.FocusedBorder);
			if (brush == null)
			{
				base.DrawFocusRectangle(g, bounds);
				return;
			}
			// Combo boxes and galleries get no focus border from this method.
			if (FocusedElement is ComboBoxElement || FocusedElement is XRibbonGallery)
			{
				return;
			}
			// The border is one logical pixel, or two when FocusedBoldBorder is set, so 3 device
			// pixels at 144 DPI; large buttons and large drop-downs use the large corner radius.
			int thickness = LogicalToDeviceUnits(style.FlagSet[StyleFlag.FocusedBoldBorder] ? 2 : 1);
			Corners corners = (Corners)style.ConstSet[StyleConst.SmallElementCorners];
			XRibbonButton button = FocusedElement as XRibbonButton;
			if (button != null && button.TextImageRelation2)
			{
				corners = (Corners)style.ConstSet[StyleConst.LargeElementCorners];
			}
			XRibbonDropDownBase dropDown = FocusedElement as XRibbonDropDownBase;
			if (dropDown != null && dropDown.IsLarge)
			{
				corners = (Corners)style.ConstSet[StyleConst.LargeElementCorners];
			}
			using (GraphicsPath path = DrawUtil.CreateBorderPath(corners, false, bounds, (Thickness)thickness))
			{
				g.FillPath(brush, path);
			}
		}

		protected override bool IsMouseInsideXView()
		{
			return RibbonTextHelper.IsMouseInsideWindow(Handle);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			StyleRefreshPending = true;
			if (_root != null)
			{
				RibbonUtil.ResetElementFonts(_root);
			}
			RequestFullRefresh();
		}

		protected override void CreateHandle()
		{
			// Handle creation runs under RibbonUtil.SyncRoot, the same lock that PerformUpdate,
			// OnPaint and the subclassing code take, so it cannot interleave with an update.
			RibbonUtil.BeforeLock(26);
			lock (RibbonUtil.SyncRoot)
			{
				RibbonUtil.LockAcquired(26);
				base.CreateHandle();
			}
			RibbonUtil.AfterLock(26);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting is skipped while a host form owns the ribbon but the handle does not exist
			// yet, and while updates are suppressed.
			if (HostForm != null && !IsHandleCreated)
			{
				return;
			}
			if (UpdatesSuppressed)
			{
				return;
			}
			RibbonUtil.BeforeLock(27);
			lock (RibbonUtil.SyncRoot)
			{
				RibbonUtil.LockAcquired(27);
				// Pending flags are flushed before painting, which is how UpdateState(true) gets
				// its appearance refresh.
				if (!_updating)
				{
					UpdateCore();
				}
				base.OnPaint(e);
			}
			RibbonUtil.AfterLock(27);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if (!UpdatesSuppressed)
			{
				base.OnPaintBackground(pevent);
			}
		}

		protected override void WndProc(ref Message m)
		{
			RibbonHost root = RibbonRoot;
			switch (m.Msg)
			{
				case WM_CLOSE:
					// The close request is swallowed: mouse capture is released and the host form
					// is asked to close; without a host form nothing happens.
					m.Result = IntPtr.Zero;
					if (HostForm != null)
					{
						Win32.ReleaseCapture();
						HostForm.CloseForm();
					}
					return;
				case WM_ERASEBKGND:
					if (UpdatesSuppressed)
					{
						// Reporting the background as erased while updates are suppressed keeps
						// the system from clearing the window.
						m.Result = new IntPtr(1);
						return;
					}
					break;
				case WM_LBUTTONDOWN:
					((KeyTipController)_keyTips).HideKeyTips();
					break;
				case WM_CONTEXTMENU:
					// The context menu message is swallowed at design time.
					if (DesignMode)
					{
						return;
					}
					break;
				case WM_NCLBUTTONUP:
					// Non-client mouse messages go to the system buttons first; the message stops
					// here only when they consume it.
					if (root.SystemButtons.ProcessNcLButtonUp(ref m))
					{
						return;
					}
					break;
				case WM_NCLBUTTONDOWN:
					if (root.SystemButtons.ProcessNcLButtonDown(ref m))
					{
						return;
					}
					break;
				case WM_NCMOUSEMOVE:
					if (root.SystemButtons.ProcessNcMouseMove(ref m))
					{
						return;
					}
					break;
				case WM_NCHITTEST:
					// Only when the host form draws the ribbon frame and not at design time; the
					// coordinates in lParam are in screen space.
					if (HostManagesLayout && !DesignMode)
					{
						int x = Win32.GET_X_LPARAM(m.LParam);
						int y = Win32.GET_Y_LPARAM(m.LParam);
						bool backstageOpen = RibbonRoot.IsBackstageOpen;
						bool onActiveArea = !backstageOpen && RectangleToScreen(GetBounds(root.CaptionBar.ActiveArea)).Contains(x, y);
						Element caption = root.CaptionBar;
						if (backstageOpen)
						{
							caption = root.BackstageButton.DropDownPane.TitleBar;
						}
						// A point on the caption, or on the backstage title bar while it is open,
						// but outside the caption's active area returns HTTRANSPARENT so the form
						// receives the hit test. Parent windows between the ribbon and the form
						// are subclassed first so each of them also passes the next hit test
						// through.
						if (RectangleToScreen(GetBounds(caption)).Contains(x, y) && !onActiveArea)
						{
							SubclassParents();
							m.Result = new IntPtr(HTTRANSPARENT);
							return;
						}
						if (((IRibbonHost)this).HitTestCaption(x, y))
						{
							SubclassParents();
							m.Result = new IntPtr(HTTRANSPARENT);
							return;
						}
						// The window icon area reports HTSYSMENU so the system menu opens there.
						RowPanel iconPanel = root.IconPanel;
						if (iconPanel.Visible && RectangleToScreen(GetBounds(iconPanel)).Contains(x, y))
						{
							m.Result = new IntPtr(HTSYSMENU);
							return;
						}
						if (root.SystemButtons.ProcessNcHitTest(ref m))
						{
							return;
						}
					}
					break;
				case WM_GETOBJECT:
					// Only the UI Automation root request is answered here, by creating the
					// provider if needed; every other object id goes to the base window procedure.
					if (m.LParam == (IntPtr)UiaRootObjectId && !DesignMode)
					{
						EnsureUiaProvider();
						m.Result = AutomationInteropProvider.ReturnRawElementProvider(Handle, m.WParam, m.LParam, (IRawElementProviderSimple)UiaProvider);
						return;
					}
					break;
			}
			base.WndProc(ref m);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			HandledMouseEventArgs handledArgs = e as HandledMouseEventArgs;
			// Wheel tab switching works only with the tab header row shown, no popup open, and a
			// host that is not a C1RibbonForm.
			if (!HideTabHeaderRow && DropDownPopupBase.Current == null && !(HostForm is C1RibbonForm))
			{
				if (handledArgs == null || !handledArgs.Handled)
				{
					Form form = FindForm();
					if (form != null)
					{
						Control focused = RibbonTextHelper.GetFocusedControl(form);
						// A TextBox hosted directly by the ribbon consumes the wheel, which is
						// marked handled.
						if (focused is TextBox && this == focused.Parent)
						{
							if (handledArgs != null)
							{
								handledArgs.Handled = true;
							}
							return;
						}
					}
					if (RectangleToScreen(ClientRectangle).Contains(System.Windows.Forms.Cursor.Position))
					{
						((KeyTipController)_keyTips).HideKeyTips();
						// A negative delta moves to the next tab and a positive one to the
						// previous tab, without wrapping at either end.
						SelectAdjacentTab(e.Delta < 0, false);
						if (handledArgs != null)
						{
							handledArgs.Handled = true;
						}
					}
				}
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			RibbonHost root = _root;
			// When focus leaves a minimized ribbon, the selected tab's popup is closed.
			if (root != null && root.IsHidden)
			{
				root.CloseTabPopup(root.SelectedTab);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (!IsDisposed)
			{
				// At design time a click on a disabled, unchecked tab still selects it, so it can
				// be edited.
				if (e.Button == MouseButtons.Left && DesignMode)
				{
					XRibbonTab tab = HitTest(e.Location) as XRibbonTab;
					if (tab != null && !tab.IsEnabled && !tab.Checked)
					{
						tab.ClickTab();
					}
				}
				base.OnMouseUp(e);
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			if (_root != null)
			{
				// The root's enabled state mirrors the control's.
				_root.Enabled = Enabled;
			}
			base.OnEnabledChanged(e);
			UpdateState(false);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// With a host form the form recomputes its layout; without one, becoming visible runs
			// a full update.
			if (HostForm != null)
			{
				RefreshHostLayout();
			}
			else if (Visible)
			{
				UpdateState(true, true);
			}
			// Hiding the ribbon closes the application menu and backstage view.
			if (!Visible && _appMenu != null)
			{
				_appMenu.DroppedDown = false;
			}
			if (!Visible && _backstageView != null)
			{
				_backstageView.DroppedDown = false;
			}
			// A Minimized value recorded while hidden is applied now that the ribbon may be
			// visible.
			ApplyPendingMinimized();
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			// The cached watermark copy is mirrored for RTL, so it is dropped when the direction
			// changes.
			ClearDimmedWatermark();
			RequestFullRefresh();
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			if (!SuppressInvalidate)
			{
				base.OnInvalidated(e);
			}
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// Handlers move from the old parent to the new one.
			if (_parent != null)
			{
				_parent.Resize -= new EventHandler(OnParentResize);
				_parent.VisibleChanged -= new EventHandler(OnParentVisibleChanged);
			}
			_parent = Parent;
			if (_parent != null)
			{
				_parent.Resize += new EventHandler(OnParentResize);
				_parent.VisibleChanged += new EventHandler(OnParentVisibleChanged);
				// The first parenting of a ribbon created in code runs BeginInit and EndInit to
				// build the root; later parent changes only request a full refresh.
				if (!_initCompleted && !Initializing)
				{
					((ISupportInitialize)this).BeginInit();
					((ISupportInitialize)this).EndInit();
				}
				else
				{
					RequestFullRefresh();
				}
				UpdateMinimumSizeVisibility();
			}
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Old bounds are captured before the base call so the event carries both rectangles.
			Rectangle oldBounds = Bounds;
			base.SetBoundsCore(x, y, width, height, specified);
			InternalBoundsChanged?.Invoke(this, new BoundsChangedEventArgs(oldBounds, Bounds));
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			// Mnemonic characters are handled only by the key tip controller.
			return ((KeyTipController)_keyTips).TryProcessKeyTipKey(charCode);
		}

		#endregion

		#region Event handlers

		private void OnParentResize(object sender, EventArgs e)
		{
			Form form = FindForm();
			// When the form is minimized, popups close and a mouse leave is simulated so no
			// element stays hot.
			if (form != null && form.WindowState == FormWindowState.Minimized)
			{
				if (DropDownPopupBase.Current != null)
				{
					DropDownPopupBase.Current.CloseAll();
				}
				base.OnMouseLeave(EventArgs.Empty);
			}
			// Every parent resize re-checks the minimum size, re-lays out, updates backstage
			// bounds and closes popups.
			UpdateMinimumSizeVisibility();
			UpdateState(false, true);
			_backstageView?.UpdateBounds();
			CloseAllPopups();
		}

		private void OnParentVisibleChanged(object sender, EventArgs e)
		{
			UpdateState(true, true);
			UpdateMinimumSizeVisibility();
		}

		private void OnTooltipLinkClicked(object sender, C1SuperLabelLinkClickedEventArgs e)
		{
			RaiseToolTipLinkClicked(sender, e);
		}

		private void OnImageListRecreateHandle(object sender, EventArgs e)
		{
			UpdateState(true, true);
		}

		private void OnSmallImageListDisposed(object sender, EventArgs e)
		{
			// A list disposed while assigned is unhooked and forgotten; no refresh is requested.
			// The medium and large handlers behave the same way.
			if (_il16 != null)
			{
				_il16.RecreateHandle -= new EventHandler(OnImageListRecreateHandle);
				_il16.Disposed -= new EventHandler(OnSmallImageListDisposed);
				_il16 = null;
			}
		}

		private void OnMediumImageListDisposed(object sender, EventArgs e)
		{
			if (_il32 != null)
			{
				_il32.RecreateHandle -= new EventHandler(OnImageListRecreateHandle);
				_il32.Disposed -= new EventHandler(OnMediumImageListDisposed);
				_il32 = null;
			}
		}

		private void OnLargeImageListDisposed(object sender, EventArgs e)
		{
			if (_il48 != null)
			{
				_il48.RecreateHandle -= new EventHandler(OnImageListRecreateHandle);
				_il48.Disposed -= new EventHandler(OnLargeImageListDisposed);
				_il48 = null;
			}
		}

		private void OnTooltipPopup(object sender, PopupEventArgs e)
		{
			// Balloon tooltips keep their default position.
			if (ToolTipSettings.IsBalloon)
			{
				return;
			}
			// A tooltip for another control is left alone unless that control's Tag is an element
			// inside an element of this ribbon, which covers controls hosted inside ribbon items.
			bool foreign = e.Control != this;
			if (foreign)
			{
				Element tagElement = e.Control.Tag as Element;
				if (tagElement != null)
				{
					XRibbonElement owner = (XRibbonElement)tagElement.GetParentOfType(typeof(XRibbonElement));
					if (owner != null && owner.RibbonItem.RibbonControl == this)
					{
						foreign = false;
					}
				}
			}
			if (foreign)
			{
				return;
			}
			Component item = null;
			// Hit testing uses client coordinates.
			Point location = PointToClient(e.Location);
			Element element = HitTest(location);
			while (element != null && !(element is IRibbonElement))
			{
				element = element.Parent;
			}
			if (element == null)
			{
				return;
			}
			Rectangle bounds;
			// The anchor depends on the element: a group uses its label, a group button its own
			// bounds plus one pixel, the group panel the selected tab, an item inside a tab its
			// element, and a group with a launcher the launcher minus two pixels; anything else
			// keeps the default position.
			XRibbonGroup xGroup = element as XRibbonGroup;
			if (xGroup != null)
			{
				bounds = GetBounds(xGroup.LabelElement);
				location.X = bounds.X;
				item = xGroup.OwnerGroup;
			}
			else
			{
				XRibbonGroupButton groupButton = element as XRibbonGroupButton;
				if (groupButton != null)
				{
					bounds = GetBounds(element);
					location.X = bounds.X + 1;
					item = groupButton.Group.OwnerGroup;
				}
				else if (element is RibbonGroupPanel)
				{
					bounds = GetBounds(element);
					location.X = bounds.X;
					item = SelectedTab;
				}
				else
				{
					IRibbonItem ribbonItem = ((IRibbonElement)element).RibbonItem;
					RibbonItem singleItem = ribbonItem as RibbonItem;
					if (singleItem != null && singleItem.TabDirect != null)
					{
						bounds = GetBounds(singleItem.XRibbonElement);
						location.X = bounds.X;
						item = singleItem;
					}
					else
					{
						RibbonGroup group = ribbonItem as RibbonGroup;
						item = group;
						if (group != null && group.TabDirect != null && group.HasLauncherButton)
						{
							bounds = GetBounds(group.XRibbonGroup.Launcher);
							location.X = bounds.X - 2;
						}
						else
						{
							return;
						}
					}
				}
			}
			// Bottom places the tooltip one pixel below the anchor, Right one pixel to its right,
			// MousePoint at the original point and Default one pixel below the ribbon; for
			// example, Bottom with an anchor at y 60 and height 20 gives y 81.
			switch (ToolTipSettings.PlacementMode)
			{
				case PlacementMode.Bottom:
					location.Y = bounds.Bottom + 1;
					break;
				case PlacementMode.Right:
					location.X += bounds.Width + 1;
					location.Y = bounds.Y + 1;
					break;
				case PlacementMode.MousePoint:
					location = PointToClient(e.Location);
					break;
				case PlacementMode.Default:
					location.Y = Height + 1;
					break;
			}
			// Bounds and location are converted to screen coordinates; a handler may change
			// Location and Text, which are copied back to the popup.
			ToolTipPositionEventArgs args = new ToolTipPositionEventArgs(new Rectangle(PointToScreen(bounds.Location), bounds.Size), PointToScreen(location), e.Text, item);
			OnPopupToolTip(args);
			e.Location = args.Location;
			e.Text = args.Text;
		}

		#endregion

		#region Internal state

		internal void TriggerMouseEnter()
		{
			OnMouseEnter(EventArgs.Empty);
		}

		internal RibbonHost RibbonRoot
		{
			get
			{
				// Every read creates the root if it is missing, except while CreateRoot is
				// running, when _root can still be null.
				EnsureRootCreated();
				return _root;
			}
		}

		private void DeleteStyle()
		{
			if (_style != null)
			{
				_style.StyleChanged -= new EventHandler(OnStyleChanged);
				_style.Dispose();
				_style = null;
			}
		}

		internal bool StyleRefreshPending { get; set; }

		internal bool HasHostForm
		{
			get { return HostForm != null; }
		}

		internal CaptionRowPanel StyleCache { get; }

		internal RibbonHostAdapter HostAdapter { get; }

		/// <summary>
		/// Gets a value indicating whether the Ribbon is being initialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal bool Initializing { get; private set; }

		internal bool IsLoadingXml { get; private set; }

		internal bool SuppressInvalidate { get; set; }

		internal bool KeepTabOpen { get; set; }

		internal bool MeasuringTabs { get; private set; }

		internal bool OverflowLayout { get; private set; }

		internal IRibbonHostForm HostForm { get; private set; }

		internal bool HasVisibleTabs
		{
			get
			{
				// Before the root exists there is nothing to check, so the ribbon counts as having
				// visible tabs.
				if (_root == null)
				{
					return true;
				}
				foreach (RibbonTab tab in Tabs)
				{
					if (tab.Visible)
					{
						return true;
					}
				}
				foreach (RibbonContextualTabGroup group in ContextualTabGroups)
				{
					if (group.Visible)
					{
						foreach (RibbonTab tab in group.Tabs)
						{
							if (tab.Visible)
							{
								return true;
							}
						}
					}
				}
				return false;
			}
		}

		internal bool HasVisibleContent
		{
			get
			{
				// Once the root exists, the application menu and config toolbar exist too, because
				// CreateRoot creates them before the root.
				if (_root == null || _appMenu.Visible)
				{
					return true;
				}
				foreach (RibbonTab tab in Tabs)
				{
					if (tab.Visible)
					{
						return true;
					}
				}
				foreach (RibbonContextualTabGroup group in ContextualTabGroups)
				{
					if (group.Visible)
					{
						foreach (RibbonTab tab in group.Tabs)
						{
							if (tab.Visible)
							{
								return true;
							}
						}
					}
				}
				if (_configTB.Visible)
				{
					foreach (RibbonItem item in _configTB.Items)
					{
						if (item.Visible)
						{
							return true;
						}
					}
				}
				return false;
			}
		}

		internal bool HostManagesLayout
		{
			// True only when a host form exists and it draws the ribbon frame.
			get { return HostForm != null && HostForm.UsesRibbonFrame; }
		}

		internal bool TopToolBarOnly
		{
			get
			{
				// True only when no host form draws the frame, the QAT is hidden or below the
				// ribbon, and the top toolbar's ElementFlag is false.
				if (!HostManagesLayout)
				{
					if (!_qat.Visible || _qat.BelowRibbon)
					{
						return !_topTB.ElementFlag;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// The initializer is replaced in the constructor and in LayoutTabs by device-unit values.
		/// </summary>
		internal int TabWidth { get; private set; } = 12;

		internal bool ForceCompactTabs { get; private set; }

		internal bool IsRightToLeft
		{
			// Right-to-left layout needs both the control's RightToLeft setting and, when hosted,
			// the host form's RTL state.
			get { return RightToLeft == System.Windows.Forms.RightToLeft.Yes && (HostForm == null || HostForm.Rtl); }
		}

		private void ClearDimmedWatermark()
		{
			if (_dimmedWatermark != null)
			{
				_dimmedWatermark.Dispose();
				_dimmedWatermark = null;
			}
		}

		internal Image GetDimmedImage(int alpha)
		{
			Image image = _dimmedWatermark;
			// The cache is reused only when it exists and was built for the same alpha.
			if (image == null || alpha != _dimmedWatermarkAlpha)
			{
				ClearDimmedWatermark();
				// A left-to-right ribbon at full opacity gets the original image, which is not
				// cached; alpha below 1 gets null.
				if (alpha >= 100 && !IsRightToLeft)
				{
					return _headerWatermark;
				}
				if (alpha < 1)
				{
					return null;
				}
				ColorMatrix matrix = null;
				// Below 100 the matrix multiplies each pixel's alpha by alpha/100, so alpha 40
				// keeps 40 percent of the opacity; at 100 in RTL the copy is made without a matrix
				// and only mirrored.
				if (alpha < 100)
				{
					matrix = new ColorMatrix(new float[][]
					{
						new float[] { 1f, 0f, 0f, 0f, 0f },
						new float[] { 0f, 1f, 0f, 0f, 0f },
						new float[] { 0f, 0f, 1f, 0f, 0f },
						new float[] { 0f, 0f, 0f, alpha / 100f, 0f },
						new float[] { 0f, 0f, 0f, 0f, 1f }
					});
				}
				// From here _headerWatermark must be non-null.
				int width = _headerWatermark.Width;
				int height = _headerWatermark.Height;
				image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
				using (Graphics g = Graphics.FromImage(image))
				{
					ImageAttributes attributes = new ImageAttributes();
					if (matrix != null)
					{
						attributes.SetColorMatrix(matrix);
					}
					g.DrawImage(_headerWatermark, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel, attributes, null, IntPtr.Zero);
					attributes.Dispose();
				}
				if (IsRightToLeft)
				{
					image.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
				// The cached image stays owned by the ribbon and is disposed by
				// ClearDimmedWatermark, so callers must not dispose it.
				_dimmedWatermark = image;
				_dimmedWatermarkAlpha = alpha;
			}
			return image;
		}

		internal void UpdateAppMenuVisibility()
		{
			if (_root != null && _appMenu != null && !_appMenu.IsDisposed)
			{
				bool hideHeader = HideTabHeaderRow;
				// The header row's visibility follows HideTabHeaderRow, and the application menu
				// moves into the QAT only while the row is hidden, the menu is visible and
				// HideAppMenuWithTHR is false.
				_root.TabHeaderRow.Visible = !hideHeader;
				_root.MoveAppMenuToQat(hideHeader && _appMenu.Visible && !HideAppMenuWithTHR);
			}
		}

		internal bool HasRoot()
		{
			return _root != null;
		}

		internal void EnsureRootCreated()
		{
			if (_root == null && !_creatingRoot)
			{
				CreateRoot();
			}
		}

		private void CreateRoot()
		{
			// Missing components are created before the RibbonHost, which builds its elements from
			// them; the flag keeps RibbonRoot reads during this sequence from recursing.
			_creatingRoot = true;
			if (_appMenu == null)
			{
				SetApplicationMenu(new RibbonApplicationMenu());
			}
			if (_qat == null)
			{
				SetQat(new RibbonQat());
			}
			if (_configTB == null)
			{
				SetConfigToolBar(new RibbonConfigToolBar());
			}
			if (_topTB == null)
			{
				SetTopToolBar(new RibbonTopToolBar());
			}
			if (_bottomTB == null)
			{
				SetBottomToolBar(new RibbonBottomToolBar());
			}
			_root = new RibbonHost(this);
			_qat.UpdateQatItemsVisibility(true);
			_qat.RefreshItems();
			UpdateAppMenuVisibility();
			_root.Enabled = Enabled;
			// The root becomes the element drawn by the underlying view only after the QAT and
			// menu placement are prepared.
			base.Element = _root;
			_creatingRoot = false;
		}

		private void DestroyRoot()
		{
			if (_root != null)
			{
				// The components' elements and the helper elements are detached so they survive
				// the release and can join the next root.
				RemoveApplicationMenuElement();
				RemoveQatElement();
				RemoveConfigToolBarElement();
				RemoveTopToolBarElement();
				RemoveBottomToolBarElement();
				_root.ContentPanel.Children.Clear();
				Element parent = StyleCache.Parent;
				if (parent != null)
				{
					parent.Children.Remove(StyleCache);
				}
				parent = HostAdapter.Parent;
				if (parent != null)
				{
					parent.Children.Remove(HostAdapter);
				}
				_root.Release();
				_root = null;
				base.Element = null;
			}
		}

		internal void AddComponentsToDesigner()
		{
			// At design time, components that have no site yet are added to the container so the
			// designer serializes them.
			if (DesignMode)
			{
				IContainer container = Container;
				if (_appMenu.Site == null)
				{
					container.Add(_appMenu);
				}
				if (_qat.Site == null)
				{
					container.Add(_qat);
				}
				if (_configTB.Site == null)
				{
					container.Add(_configTB);
				}
				if (_topTB.Site == null)
				{
					container.Add(_topTB);
				}
				if (_bottomTB.Site == null)
				{
					container.Add(_bottomTB);
				}
			}
		}

		private void SetApplicationMenu(RibbonApplicationMenu appMenu)
		{
			// Each setter stores the component and makes this ribbon its owner; none of them
			// disposes a previous component.
			_appMenu = appMenu;
			((IRibbonItem)_appMenu).SetOwner(this, null);
		}

		private void SetQat(RibbonQat qat)
		{
			_qat = qat;
			((IRibbonItem)_qat).SetOwner(this, null);
		}

		private void SetConfigToolBar(RibbonConfigToolBar toolBar)
		{
			_configTB = toolBar;
			((IRibbonItem)_configTB).SetOwner(this, null);
		}

		private void SetTopToolBar(RibbonTopToolBar toolBar)
		{
			_topTB = toolBar;
			((IRibbonItem)_topTB).SetOwner(this, null);
		}

		private void SetBottomToolBar(RibbonBottomToolBar toolBar)
		{
			_bottomTB = toolBar;
			((IRibbonItem)_bottomTB).SetOwner(this, null);
		}

		internal void RefreshHostLayout()
		{
			if (HostManagesLayout)
			{
				// Only a host form that draws the ribbon frame is asked to relayout.
				HostForm.RefreshLayout();
			}
		}

		private void CorrectIdsInItems()
		{
			// IDs are corrected in every item collection the ribbon owns, including the groups
			// inside regular and contextual tabs.
			_backstageView?.Items.CorrectIds();
			_appMenu.Items.CorrectIds();
			_qat.Items.CorrectIds();
			_qat.MenuItems.CorrectIds();
			QatItemsHolder.CorrectIds();
			ContextMenuItems.CorrectIds();
			_configTB.Items.CorrectIds();
			_topTB.Items.CorrectIds();
			_bottomTB.Items.CorrectIds();
			foreach (RibbonTab tab in Tabs)
			{
				foreach (RibbonGroup group in tab.Groups)
				{
					group.Items.CorrectIds();
				}
			}
			foreach (RibbonContextualTabGroup tabGroup in ContextualTabGroups)
			{
				foreach (RibbonTab tab in tabGroup.Tabs)
				{
					foreach (RibbonGroup group in tab.Groups)
					{
						group.Items.CorrectIds();
					}
				}
			}
		}

		private void CheckMinimumSize(int width, int height)
		{
			// Only hides the ribbon; showing it again is done by UpdateMinimumSizeVisibility. The
			// hide is bracketed by the form's BeginHideRibbon and EndHideRibbon.
			if (width < minimumWidth || height < minimumHeight)
			{
				if (!_hiddenBySize && Visible)
				{
					if (HostForm != null)
					{
						HostForm.BeginHideRibbon();
					}
					_hiddenBySize = true;
					Visible = false;
					if (HostForm != null)
					{
						HostForm.EndHideRibbon();
					}
				}
			}
		}

		private void UpdateMinimumSizeVisibility()
		{
			// Runs only with a visible parent, and only when the ribbon is visible or was hidden
			// by size.
			if (_parent != null && _parent.Visible && !IsDisposed)
			{
				if (_hiddenBySize || Visible)
				{
					Size size = _parent.ClientSize;
					// Padding is subtracted first; for example, MinimumWidth 400 with a client
					// width of 420 and padding 10 and 15 gives 395, which hides the ribbon, and a
					// later width of 430 gives 405, which shows it again and notifies the form.
					size.Width -= _parent.Padding.Horizontal;
					size.Height -= _parent.Padding.Vertical;
					Form form = FindForm();
					// While the form is minimized the size is not judged at all.
					if (form == null || form.WindowState != FormWindowState.Minimized)
					{
						if (size.Width < minimumWidth || size.Height < minimumHeight)
						{
							if (!_hiddenBySize && Visible)
							{
								if (HostForm != null)
								{
									HostForm.BeginHideRibbon();
								}
								_hiddenBySize = true;
								Visible = false;
								if (HostForm != null)
								{
									HostForm.EndHideRibbon();
								}
							}
						}
						else if (_hiddenBySize)
						{
							_hiddenBySize = false;
							Visible = true;
							if (HostForm != null)
							{
								HostForm.RibbonShown();
							}
						}
					}
				}
			}
		}

		internal void RequestFullRefresh()
		{
			// Sets all three flags and updates at once if nothing suppresses it.
			_updateStyle = true;
			_updateAppearance = true;
			_updateLayout = true;
			PerformUpdate();
		}

		private void PerformUpdate()
		{
			// Needs a root and a parent and no suppression; the update runs under the shared lock
			// and is skipped if one is already running.
			if (!UpdatesSuppressed && _root != null && _parent != null)
			{
				RibbonUtil.BeforeLock(3);
				lock (RibbonUtil.SyncRoot)
				{
					RibbonUtil.LockAcquired(3);
					if (!_updating)
					{
						UpdateCore();
					}
				}
				RibbonUtil.AfterLock(3);
			}
		}

		private void UpdateCore()
		{
			_updating = true;
			// Order matters: style and RTL first, then appearance, then a view switch, which
			// forces layout, then layout. The view and layout flags stay set while the ribbon is
			// hidden and are applied when it is shown.
			if (_updateStyle)
			{
				_updateStyle = false;
				UpdateToolTipSettings();
				_root.RightToLeft = IsRightToLeft;
			}
			if (_updateAppearance)
			{
				_updateAppearance = false;
				_root.RefreshAppearance();
			}
			if (_updateView && Visible)
			{
				_updateView = false;
				_root.ApplyViewMode();
				RaiseViewChanged();
				_updateLayout = true;
			}
			if (_updateLayout && Visible)
			{
				_updateLayout = false;
				UpdateSize();
			}
			_updating = false;
		}

		private void UpdateToolTipSettings()
		{
			// Tooltip gradient, font, colors, border, shadow, corners and fading all come from the
			// current ribbon style.
			ToolTipSettings settings = ToolTipSettings;
			RibbonStyle style = this.RibbonStyle;
			settings.StyleGradient = (ToolTipGradient)style.ConstSet[StyleConst.TooltipGradient];
			settings.StyleFont = style.FontSet[StyleFont.Tooltip].GetFont(this.Font);
			settings.StyleBackColor = RibbonTextHelper.GetBackColor(style.ColorSet[StyleColor.TooltipBackground]);
			settings.StyleForeColor = style.ColorSet[StyleColor.TooltipText];
			settings.StyleBorderColor = style.ColorSet[StyleColor.TooltipBorder];
			settings.StyleBorder = style.FlagSet[StyleFlag.TooltipBorder];
			settings.StyleShadow = style.FlagSet[StyleFlag.TooltipShadow];
			settings.StyleRoundedCorners = style.FlagSet[StyleFlag.TooltipRoundedCorners];
			settings.StyleUseFading = style.FlagSet[StyleFlag.TooltipUseFading];
		}

		private void UpdateSize()
		{
			if (_parent != null)
			{
				// The ribbon takes the parent's client width minus padding, and its height is the
				// root's height after tab layout.
				Size size = _parent.ClientSize;
				size.Width -= _parent.Padding.Horizontal;
				size.Height -= _parent.Padding.Vertical;
				LayoutTabs(size.Width);
				size.Height = RibbonRoot.Height;
				ClientSize = size;
			}
		}

		internal void UpdateContextualGroupWidths()
		{
			// Contextual header widths are reset to auto and each contextual tab gets 20 logical
			// units of padding; with the header row hidden the style cache is just set to zero
			// width.
			RibbonRoot.CaptionBar.ContextualHeaderArea.Width = 0;
			if (HideTabHeaderRow)
			{
				StyleCache.Width = 0;
				return;
			}
			StyleCache.SetFlags(C1.Framework.Element.ElementFlags.NeedsLayout, true);
			foreach (RibbonContextualTabGroup tabGroup in ContextualTabGroups)
			{
				XRibbonContextualTabGroup xTabGroup = tabGroup.XTabGroup;
				xTabGroup.Width = -1;
				xTabGroup.BodyElement.Width = -1;
				for (int i = 0; i < tabGroup.Tabs.Count; i++)
				{
					tabGroup.Tabs[i].XRibbonTab.SetPadding(LogicalToDeviceUnits(20));
				}
			}
		}

		#endregion

		#region Tab layout

		private void LayoutTabs(int width)
		{
			RibbonHost root = RibbonRoot;
			XRibbonTab selected = root.SelectedTab;
			// The root's content margin is removed from the available width.
			width -= root.ContentMargin;
			if (selected != null)
			{
				// An open tab popup is closed and the tab treated as unselected for this pass;
				// with KeepTabOpen the tab popup is closed the same way.
				if (selected.DropDown != null && selected.DropDown.IsDroppedDown)
				{
					CloseAllPopups();
					selected = null;
				}
				else if (KeepTabOpen)
				{
					root.CloseTabPopup(selected);
					selected = null;
				}
			}
			IEnumerable<XRibbonTab> tabs = root.TabElements.Cast<XRibbonTab>();
			// Tabs go back to the default width and normal text before anything is measured.
			root.ResetTabLayout();
			root.PrepareTabs();
			int defaultTabWidth = LogicalToDeviceUnits(12);
			TabWidth = defaultTabWidth;
			ForceCompactTabs = false;
			foreach (XRibbonTab tab in tabs)
			{
				tab.UpdateTextVisibility(TabWidth, ForceCompactTabs);
			}
			using (Graphics g = CreateGraphics())
			{
				// With no selected tab, or one without groups, the root is simply laid out at the
				// full width.
				if (selected == null || selected.Groups.Count == 0)
				{
					root.Width = width;
					root.Height = -1;
					if (selected != null)
					{
						selected.RefreshGroups();
					}
					root.Layout(g);
				}
				else
				{
					int available = width;
					// While minimized the groups must fit the popup width instead; two pixels are
					// then kept free.
					if (root.IsHidden)
					{
						available = GetPopupWidth(available);
					}
					available -= 2;
					List<XRibbonGroup> groups = selected.Groups;
					int count = groups.Count;
					// Every group starts at Full sizing with visibility taken from its item.
					for (int i = 0; i < count; i++)
					{
						groups[i].Sizing = GroupSizing.Full;
						groups[i].Visible = groups[i].RibbonItem.Visible;
						groups[i].ResetGalleries();
					}
					List<XRibbonGroup> unmeasured = groups.Where(x => !x.HasSizeCache).ToList();
					int total;
					// Measuring is redone when anything is dirty, a group has never been measured,
					// or a cached width for the current sizing disagrees with the actual width.
					if (selected.IsDirty || groups.Any(x => x.IsDirty) || unmeasured.Count != 0 ||
						groups.Count(gr => gr.SizeCache[gr.Sizing] != gr.Width) > 0)
					{
						selected.RefreshGroups();
						total = MeasureTabContent(g, selected);
						// New groups get their width cached for every sizing from least to most
						// compact; then all groups return to Full and are measured again with
						// OverflowLayout on.
						if (unmeasured.Count > 0)
						{
							foreach (XRibbonGroup group in unmeasured)
							{
								group.SizeCache.Add(group.Sizing, group.Width);
							}
							MeasureGroupSizes(selected, g, unmeasured, GroupSizing.TrimGroupCaption);
							MeasureGroupSizes(selected, g, unmeasured, GroupSizing.ExtendedGallery);
							MeasureGroupSizes(selected, g, unmeasured, GroupSizing.Medium);
							MeasureGroupSizes(selected, g, unmeasured, GroupSizing.Small);
							MeasureGroupSizes(selected, g, unmeasured, GroupSizing.ExtendedCollapsedGallery);
							MeasureGroupSizes(selected, g, unmeasured, GroupSizing.CollapsedGalleries);
							MeasureGroupSizes(selected, g, unmeasured, GroupSizing.Collapsed);
							for (int i = 0; i < count; i++)
							{
								groups[i].Sizing = GroupSizing.Full;
							}
							selected.RefreshGroups();
							OverflowLayout = true;
							MeasureTabContent(g, selected);
							OverflowLayout = false;
						}
					}
					else
					{
						// Otherwise the total is just the sum of the visible groups' current
						// widths.
						total = groups.Where(x => x.Visible).Sum(x => x.Width);
					}
					if (total > available)
					{
						bool regroup = false;
						GroupSizing[] sizings = new GroupSizing[count];
						int[] widths = new int[count];
						// Shrinking starts from the cached Full widths, with hidden groups counted
						// as zero.
						for (int i = 0; i < count; i++)
						{
							sizings[i] = GroupSizing.Full;
							widths[i] = groups[i].SizeCache[GroupSizing.Full];
							if (!groups[i].Visible)
							{
								widths[i] = 0;
							}
						}
						int sum = widths.Sum();
						// Unless sizing is restricted, the steps run in this order and each stops
						// as soon as the total fits: trim captions, shrink galleries, extended
						// collapsed gallery, medium, small, collapsed galleries.
						if (!RestrictedGroupSizing)
						{
							sum = ApplyGroupSizing(available, groups, sizings, widths, GroupSizing.TrimGroupCaption);
							if (sum > available)
							{
								sum = ShrinkGalleries(available, groups, sizings, widths);
							}
							if (sum > available)
							{
								sum = ApplyGroupSizing(available, groups, sizings, widths, GroupSizing.ExtendedCollapsedGallery);
							}
							if (sum > available)
							{
								sum = ApplyGroupSizing(available, groups, sizings, widths, GroupSizing.Medium);
							}
							if (sum > available)
							{
								sum = ApplyGroupSizing(available, groups, sizings, widths, GroupSizing.Small);
							}
							if (sum > available)
							{
								sum = ApplyGroupSizing(available, groups, sizings, widths, GroupSizing.CollapsedGalleries);
							}
						}
						// If it still does not fit, simplified view moves content to the overflow
						// menu, and full view collapses groups.
						if (sum > available)
						{
							regroup = true;
							if (RibbonRoot.IsSimplified)
							{
								sum = MoveGroupsToOverflow(selected, g, available, groups, widths);
							}
							else
							{
								sum = CollapseGroups(available, groups, sizings, widths);
							}
						}
						// The chosen sizings are applied only after every step has finished, and
						// groups are rebuilt if content moved or collapsed.
						for (int i = 0; i < count; i++)
						{
							groups[i].Sizing = sizings[i];
						}
						if (regroup)
						{
							selected.RefreshGroups();
						}
					}
					// A tab shown in a popup needs the root laid out again with the new group
					// sizes.
					if (selected.DropDown != null)
					{
						root.Width = -1;
						root.Height = -1;
						root.Layout(g);
					}
				}
			}
			int tabsWidth = 0;
			int gaps = 0;
			// Each visible regular tab adds two gaps; contextual tabs add width but no gaps.
			foreach (XRibbonTab tab in tabs.Where(t => t.Visible))
			{
				gaps += 2;
				tabsWidth += tab.Width;
			}
			foreach (RibbonContextualTabGroup tabGroup in ContextualTabGroups)
			{
				if (tabGroup.Visible)
				{
					for (int i = 0; i < tabGroup.Tabs.Count; i++)
					{
						XRibbonTab tab = tabGroup.Tabs[i].XRibbonTab;
						if (tab.Visible)
						{
							tabsWidth += tab.Width;
						}
					}
				}
			}
			tabsWidth -= root.TabAreaWidth;
			if (tabsWidth > 0)
			{
				root.ResetTabLayout();
				int minTabWidth = LogicalToDeviceUnits(4);
				// With a default of 12 and a minimum of 4, five regular tabs give 10 gaps: an
				// overflow of 25 fits within (12-4)*10 = 80, so TabWidth becomes 12-2 = 10, and
				// because 25 > (12-10)*10 it drops to 9. An overflow above 80, or any overflow
				// with zero gaps, sets the minimum and forces compact tabs.
				if (tabsWidth <= (defaultTabWidth - minTabWidth) * gaps)
				{
					TabWidth -= tabsWidth / gaps;
					if (tabsWidth > (defaultTabWidth - TabWidth) * gaps)
					{
						TabWidth -= 1;
					}
				}
				else
				{
					TabWidth = minTabWidth;
					ForceCompactTabs = true;
				}
				foreach (XRibbonTab tab in tabs)
				{
					tab.UpdateTextVisibility(TabWidth, ForceCompactTabs);
				}
			}
			// The UIA items of the selected tab are refreshed to match the new layout.
			if (SelectedTab != null)
			{
				(UiaItem.FindUiaItemInCache(SelectedTab) as UiaTabItem)?.RefreshInnerItems();
			}
		}

		private int GetPopupWidth(int width)
		{
			bool rtl = IsRightToLeft;
			Control parent = _parent;
			// The origin is the parent's left content edge, or the right edge in RTL, mirrored for
			// forms with RightToLeftLayout, and then converted to screen coordinates.
			Point origin = new Point(rtl ? parent.ClientRectangle.Width - parent.Padding.Right : parent.Padding.Left, 0);
			if (parent is Form && ((Form)parent).RightToLeftLayout)
			{
				origin.X = parent.ClientRectangle.Width - origin.X;
			}
			origin = parent.PointToScreen(origin);
			Rectangle workingArea = Screen.FromControl(this).WorkingArea;
			int minWidth = LogicalToDeviceUnits(100);
			if (!rtl)
			{
				// The part that lies left of the working area is cut off, and the width never goes
				// below 100 logical units; for example, 1200 at x -100 on a screen from 0 to 1920
				// becomes 1100 at x 0.
				if (origin.X < workingArea.Left)
				{
					width += origin.X - workingArea.Left;
					origin.X = workingArea.Left;
					if (width < minWidth)
					{
						width = minWidth;
					}
				}
				// A positive TabPopupWidth caps the width, then anything past the right edge of
				// the working area is cut; the RTL branch mirrors these steps.
				if (tabPopupWidth > 0 && LogicalToDeviceUnits(tabPopupWidth) < width)
				{
					width = LogicalToDeviceUnits(tabPopupWidth);
				}
				if (origin.X + width > workingArea.Right)
				{
					width += workingArea.Right - origin.X - width;
					if (width < minWidth)
					{
						width = minWidth;
					}
				}
			}
			else
			{
				if (origin.X > workingArea.Right)
				{
					width += workingArea.Right - origin.X;
					origin.X = workingArea.Right;
					if (width < minWidth)
					{
						width = minWidth;
					}
				}
				if (tabPopupWidth > 0 && LogicalToDeviceUnits(tabPopupWidth) < width)
				{
					width = LogicalToDeviceUnits(tabPopupWidth);
				}
				if (origin.X - width < workingArea.Left)
				{
					width += origin.X - width - workingArea.Left;
					if (width < minWidth)
					{
						width = minWidth;
					}
				}
			}
			return width;
		}

		private static List<IndexedGroupValue<XRibbonGroup, int>> OrderByLayoutOffset(List<XRibbonGroup> groups)
		{
			// Groups with the largest LayoutOffset come first. The original index is kept so the
			// sizings and widths arrays can be addressed, and the sort is stable for equal
			// offsets.
			return groups
				.Select((group, index) => new IndexedGroupValue<XRibbonGroup, int>(group, index))
				.OrderByDescending(x => x.Group.LayoutOffset)
				.ToList();
		}

		private static int CollapseGroups(int available, List<XRibbonGroup> groups, GroupSizing[] sizings, int[] widths)
		{
			int sum = 0;
			foreach (IndexedGroupValue<XRibbonGroup, int> entry in OrderByLayoutOffset(groups))
			{
				int index = entry.Index;
				XRibbonGroup group = entry.Group;
				// A group collapses when its collapsed width is smaller than its current width, or
				// when it currently sits at its collapsed-galleries width and its collapsed width
				// is larger than that.
				if (group.SizeCache[GroupSizing.Collapsed] < widths[index] ||
					group.SizeCache[GroupSizing.Collapsed] > group.SizeCache[GroupSizing.CollapsedGalleries] && widths[index] == group.SizeCache[GroupSizing.CollapsedGalleries])
				{
					sizings[index] = GroupSizing.Collapsed;
					widths[index] = group.SizeCache[sizings[index]];
				}
				if (!group.Visible)
				{
					widths[index] = 0;
				}
				sum = widths.Sum();
				// The loop stops at the first sum that is strictly smaller than the available
				// width.
				if (sum < available)
				{
					break;
				}
			}
			return sum;
		}

		private int MoveGroupsToOverflow(XRibbonTab tab, Graphics g, int available, List<XRibbonGroup> groups, int[] widths)
		{
			int sum = widths.Sum();
			foreach (XRibbonGroup group in tab.Groups)
			{
				// In simplified view every group is first switched to Small sizing.
				group.Sizing = GroupSizing.Small;
			}
			while (sum > available && tab.HasVisibleGroups)
			{
				XRibbonGroup last = tab.LastVisibleGroup;
				int index = groups.IndexOf(last);
				// If removing the whole last visible group still leaves the row too wide, all its
				// elements go to the overflow menu and it is hidden; otherwise only its last
				// element moves, and the group is hidden if that empties it or re-measured if not.
				if (sum - last.Width > available)
				{
					last.MoveElementsToOverflow();
					last.Visible = false;
					widths[index] = 0;
				}
				else
				{
					last.MoveLastElementToOverflow();
					if (!last.HasContent)
					{
						last.Visible = false;
						widths[index] = 0;
					}
					else
					{
						MeasureTabContent(g, tab);
						widths[index] = last.Width;
					}
				}
				// The new sum includes tab.GetGroupCount() on top of the widths; each pass hides a
				// group or moves one element, so the loop ends when the row fits or no visible
				// group remains.
				sum = widths.Sum() + tab.GetGroupCount();
			}
			return sum;
		}

		private static int ApplyGroupSizing(int available, List<XRibbonGroup> groups, GroupSizing[] sizings, int[] widths, GroupSizing sizing)
		{
			int sum = widths.Sum();
			foreach (IndexedGroupValue<XRibbonGroup, int> entry in OrderByLayoutOffset(groups))
			{
				int index = entry.Index;
				XRibbonGroup group = entry.Group;
				// ExtendedCollapsedGallery is applied only to groups that contain galleries; every
				// other sizing applies to each group in order until the row fits.
				if (sizing != GroupSizing.ExtendedCollapsedGallery || group.GetGalleries().Count != 0)
				{
					sizings[index] = sizing;
					widths[index] = group.SizeCache[sizings[index]];
					if (!group.Visible)
					{
						widths[index] = 0;
					}
					sum = widths.Sum();
					if (sum < available)
					{
						break;
					}
				}
			}
			return sum;
		}

		private static int ShrinkGalleries(int available, List<XRibbonGroup> groups, GroupSizing[] sizings, int[] widths)
		{
			int sum = widths.Sum();
			Dictionary<XRibbonGallery, int> itemCounts = new Dictionary<XRibbonGallery, int>();
			foreach (IndexedGroupValue<XRibbonGroup, int> entry in OrderByLayoutOffset(groups))
			{
				int index = entry.Index;
				XRibbonGroup group = entry.Group;
				// Each group first takes its ExtendedGallery width; if the row still does not fit,
				// its galleries lose one column at a time.
				sizings[index] = GroupSizing.ExtendedGallery;
				widths[index] = group.SizeCache[GroupSizing.ExtendedGallery];
				if (!group.Visible)
				{
					widths[index] = 0;
				}
				sum = widths.Sum();
				if (sum < available)
				{
					break;
				}
				foreach (XRibbonGallery gallery in group.GetGalleries())
				{
					itemCounts.Add(gallery, gallery.VisibleItemCount);
					// Each step subtracts one gallery column width and lowers the visible item
					// count, stopping at ItemOffset or when the group's width would reach zero;
					// for example, a 300-pixel group with 40-pixel steps and 70 pixels of excess
					// drops two steps to 220.
					while (itemCounts[gallery] > gallery.ItemOffset && sum > available)
					{
						if (widths[index] - gallery.GetGalleryWidth() <= 0)
						{
							break;
						}
						widths[index] -= gallery.GetGalleryWidth();
						itemCounts[gallery] -= 1;
						sum = widths.Sum();
					}
					if (sum < available)
					{
						break;
					}
				}
			}
			foreach (XRibbonGallery gallery in itemCounts.Keys)
			{
				// The new counts are applied with the owner's cache locked, so the size cache
				// measured earlier is kept.
				gallery.OwnerGroup.IsCacheLocked = true;
				gallery.SetVisibleItemCount(itemCounts[gallery], false);
				gallery.OwnerGroup.IsCacheLocked = false;
			}
			return sum;
		}

		private void MeasureGroupSizes(XRibbonTab tab, Graphics g, List<XRibbonGroup> groups, GroupSizing sizing)
		{
			foreach (XRibbonGroup group in groups)
			{
				group.Sizing = sizing;
			}
			// Collapsed sizings change the group's element structure, so the groups are rebuilt
			// before measuring.
			if (sizing == GroupSizing.Collapsed || sizing == GroupSizing.CollapsedGalleries || sizing == GroupSizing.ExtendedCollapsedGallery)
			{
				tab.RefreshGroups();
			}
			MeasureTabContent(g, tab);
			foreach (XRibbonGroup group in groups)
			{
				if (sizing == GroupSizing.Collapsed)
				{
					// A collapsed group whose galleries can collapse is cached at the width of its
					// group button.
					group.SizeCache.Add(sizing, group.GalleriesCollapsible ? group.GroupButton.Width : group.Width);
				}
				else
				{
					group.SizeCache.Add(group.Sizing, group.Width);
				}
			}
		}

		private int MeasureTabContent(Graphics g, XRibbonTab tab)
		{
			// MeasuringTabs is true only during the measurement, so elements can tell a measuring
			// layout from a real one.
			MeasuringTabs = true;
			int width;
			RibbonHost root = RibbonRoot;
			if (tab.DropDown == null)
			{
				// A tab in the ribbon is measured by an auto-sized root layout, and the content
				// element's width is returned.
				root.Width = -1;
				root.Height = -1;
				root.Layout(g);
				width = tab.ContentElement.Width;
			}
			else
			{
				XRibbonDropDownPane pane = tab.DropDown.DropDownPane;
				pane.Width = -1;
				// A tab in a popup is measured in its pane, whose height comes from the style's
				// content-area height for the current view plus the tab-page margins; the pane is
				// laid out, marked dirty and laid out again before its width is read.
				if (root.IsSimplified)
				{
					pane.Height = LogicalToDeviceUnits(this.RibbonStyle.ConstSet[StyleConst.SimplifiedContentAreaHeight]);
				}
				else
				{
					pane.Height = LogicalToDeviceUnits(this.RibbonStyle.ConstSet[StyleConst.ContentAreaHeight]);
				}
				pane.Height += root.Styles[XRibbonStyles.TabPagesArea].Margins.Height;
				pane.Layout(g);
				pane.SetDirty();
				pane.Layout(g);
				width = pane.Width;
			}
			MeasuringTabs = false;
			return width;
		}

		private void UpdateGroupStyles()
		{
			// Group styles are refreshed in both regular and contextual tabs.
			RefreshGroupStyles(Tabs);
			ContextualTabGroups.Cast<RibbonContextualTabGroup>().ToList().ForEach(group => RefreshGroupStyles(group.Tabs));
		}

		internal static void RefreshGroupStyles(RibbonTabCollection tabs)
		{
			tabs.Cast<RibbonTab>().ToList().ForEach(tab => tab.Groups.RefreshStyles());
		}

		private void ApplyPendingMinimized()
		{
			// Only while visible; the flag is cleared before the setter runs, so the setter can
			// apply the value or record it again.
			if (Visible && _minimizedChanged)
			{
				_minimizedChanged = false;
				Minimized = _minimized;
			}
		}

		internal void SaveSelectedTabIndex()
		{
			int index = RibbonRoot.SelectedTabIndex;
			// A negative index (no selection) keeps the previously saved value.
			if (index >= 0)
			{
				_savedTabIndex = index;
			}
		}

		internal void RestoreSelectedTab()
		{
			int index = _savedTabIndex;
			if (index >= 0)
			{
				// The saved index covers regular tabs first; larger values are reduced through
				// each contextual group's tab count, so with 3 regular tabs an index of 4 skips a
				// one-tab group and selects the first tab of the next group.
				if (index < Tabs.Count)
				{
					RibbonTab tab = Tabs[index];
					if (tab.Visible && tab.Clickable)
					{
						SelectedTab = tab;
						return;
					}
				}
				else
				{
					index -= Tabs.Count;
					for (int i = 0; i < ContextualTabGroups.Count; i++)
					{
						RibbonContextualTabGroup tabGroup = ContextualTabGroups[i];
						RibbonTabCollection groupTabs = tabGroup.Tabs;
						if (index < groupTabs.Count)
						{
							if (!tabGroup.Visible)
							{
								break;
							}
							RibbonTab tab = groupTabs[index];
							if (!tab.Visible || !tab.Clickable)
							{
								break;
							}
							SelectedTab = tab;
							return;
						}
						index -= groupTabs.Count;
					}
				}
			}
			// A hidden, unclickable or missing saved tab falls back to the first visible tab.
			SelectFirstVisibleTab(null);
		}

		internal bool SelectAdjacentTab(bool forward, bool wrap)
		{
			CloseAllPopups();
			// Nothing changes while the ribbon is minimized.
			if (Minimized)
			{
				return false;
			}
			ArrayList candidates = new ArrayList(Tabs.Count + ContextualTabGroups.Count);
			int current = -1;
			bool currentIsCandidate = false;
			for (int i = 0; i < Tabs.Count; i++)
			{
				RibbonTab tab = Tabs[i];
				bool isChecked = false;
				if (tab.XRibbonTab.Checked)
				{
					// current is where the checked tab stands in the candidate list; when that tab
					// is itself hidden or unclickable, current points at the next candidate slot
					// instead.
					current = candidates.Count;
					isChecked = true;
				}
				if (tab.Visible && tab.Clickable)
				{
					if (isChecked)
					{
						currentIsCandidate = true;
					}
					candidates.Add(tab);
				}
			}
			for (int i = 0; i < ContextualTabGroups.Count; i++)
			{
				RibbonContextualTabGroup tabGroup = ContextualTabGroups[i];
				for (int j = 0; j < tabGroup.Tabs.Count; j++)
				{
					RibbonTab tab = tabGroup.Tabs[j];
					bool isChecked = false;
					if (tab.XRibbonTab.Checked)
					{
						current = candidates.Count;
						isChecked = true;
					}
					if (tabGroup.Visible && tab.Visible && tab.Clickable)
					{
						if (isChecked)
						{
							currentIsCandidate = true;
						}
						candidates.Add(tab);
					}
				}
			}
			if (current < 0 || candidates.Count == 0)
			{
				return false;
			}
			// A checked tab that is not a candidate shifts current so the step below lands beside
			// it; going forward, a hidden tab between A and B with candidates A, B, C gives
			// current 1, then 0, then 1, which selects B.
			if (!currentIsCandidate)
			{
				if (forward)
				{
					current--;
				}
				else if (current < candidates.Count)
				{
					current++;
				}
			}
			// Moving past either end returns false unless wrap is set, in which case selection
			// jumps to the other end.
			if (forward)
			{
				current++;
				if (current == candidates.Count)
				{
					if (!wrap)
					{
						return false;
					}
					current = 0;
				}
			}
			else
			{
				current--;
				if (current < 0)
				{
					if (!wrap)
					{
						return false;
					}
					current = candidates.Count - 1;
				}
			}
			SelectedTab = (RibbonTab)candidates[current];
			return true;
		}

		#endregion

		#region IRibbonFormHost and DropDownResult

		KeyTipBase IRibbonFormHost.KeyTips
		{
			get { return _keyTips; }
		}

		IRibbonHostForm IRibbonFormHost.OwnerForm
		{
			get { return _ownerForm; }
		}

		Form IRibbonFormHost.FindHostForm()
		{
			return FindForm();
		}

		void DropDownResult.CollectItems(List<RibbonItemInfo> items)
		{
			RibbonHost root = RibbonRoot;
			// While the backstage view is open, only its visible left-pane items get key tips.
			if (_backstageView != null && _backstageView.DroppedDown)
			{
				foreach (RibbonItem item in _backstageView.LeftPaneItems)
				{
					XRibbonElement element = item.XRibbonElement;
					if (element.Visible)
					{
						RibbonItemInfo info = element as RibbonItemInfo;
						if (info != null)
						{
							items.Add(info);
						}
					}
				}
				foreach (RibbonItem item in _backstageView.LeftBottomPaneItems)
				{
					XRibbonElement element = item.XRibbonElement;
					if (element.Visible)
					{
						RibbonItemInfo info = element as RibbonItemInfo;
						if (info != null)
						{
							items.Add(info);
						}
					}
				}
				return;
			}
			if (_backstageView != null && _backstageView.Visible)
			{
				items.Add((RibbonItemInfo)root.BackstageButton);
			}
			// Otherwise the order is backstage button, application menu button, QAT items and QAT
			// menu button, then the top and bottom toolbars.
			if (_appMenu.Visible)
			{
				items.Add((RibbonItemInfo)root.AppMenuButton);
			}
			if (_qat.Visible)
			{
				RibbonUtil.AddKeyTipItems(items, root.QatPanel.Children);
				if (root.HasQatMenu)
				{
					items.Add((RibbonItemInfo)root.QatMenuButton);
				}
			}
			if (_topTB.Visible)
			{
				RibbonUtil.AddKeyTipItems(items, root.TopToolBarPanel.Children);
			}
			if (_bottomTB.Visible)
			{
				RibbonUtil.AddKeyTipItems(items, root.BottomToolBarPanel.Children);
			}
			// With the header row hidden, the selected tab supplies its own items unless the
			// ribbon is minimized, and tabs and the config toolbar are not listed.
			if (HideTabHeaderRow)
			{
				if (!Minimized)
				{
					XRibbonTab selected = RibbonRoot.SelectedTab;
					if (selected != null)
					{
						((DropDownResult)selected).CollectItems(items);
					}
				}
				return;
			}
			for (int i = 0; i < Tabs.Count; i++)
			{
				XRibbonTab tab = Tabs[i].XRibbonTab;
				if (tab.Visible)
				{
					items.Add((RibbonItemInfo)tab);
				}
			}
			for (int i = 0; i < ContextualTabGroups.Count; i++)
			{
				RibbonContextualTabGroup tabGroup = ContextualTabGroups[i];
				if (tabGroup.Visible)
				{
					RibbonTabCollection groupTabs = tabGroup.Tabs;
					for (int j = 0; j < groupTabs.Count; j++)
					{
						XRibbonTab tab = groupTabs[j].XRibbonTab;
						if (tab.Visible)
						{
							items.Add((RibbonItemInfo)tab);
						}
					}
				}
			}
			if (_configTB.Visible)
			{
				RibbonUtil.AddKeyTipItems(items, root.ConfigToolBarPanel.Children);
			}
		}

		void DropDownResult.OnItemsCollected()
		{
		}

		#endregion

		#region Shortcuts

		internal bool IsF10ShortcutActive()
		{
			for (int i = 0; i < _shortcutKeys.Count; i++)
			{
				if (_shortcutKeys[i] == Keys.F10)
				{
					// Because && binds tighter than ||, an element qualifies when it is placed and
					// enabled, or when its item is in ContextMenuItems and is visible and enabled.
					foreach (XRibbonElement element in _shortcuts[i].SyncElements)
					{
						RibbonItem item = element.RibbonItem as RibbonItem;
						if (element.Parent != null && element.IsEnabled || ContextMenuItems.Contains(item) && item.Visible && item.Enabled)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		internal bool ProcessShortcutKey(ref Message msg, Keys keyData)
		{
			for (int i = 0; i < _shortcutKeys.Count; i++)
			{
				// Registrations are checked in list order, so with two items on one key, the first
				// one that has a usable element wins.
				if (_shortcutKeys[i] == keyData)
				{
					SharedItem shared = _shortcuts[i];
					XRibbonElement target = null;
					foreach (XRibbonElement element in shared.SyncElements)
					{
						RibbonItem item = element.RibbonItem as RibbonItem;
						if (element.Parent != null && element.IsEnabled || ContextMenuItems.Contains(item) && item.Visible && item.Enabled)
						{
							target = element;
							break;
						}
					}
					// Buttons are activated and split buttons clicked; a target of any other type
					// still consumes the key without an action.
					if (target != null)
					{
						XRibbonButton button = target as XRibbonButton;
						if (button != null)
						{
							((KeyTipController)_keyTips).HideKeyTips();
							button.OnActivate();
						}
						else
						{
							XRibbonSplitButton splitButton = target as XRibbonSplitButton;
							if (splitButton != null)
							{
								((KeyTipController)_keyTips).HideKeyTips();
								splitButton.OnItemClicked();
							}
						}
						return true;
					}
				}
			}
			// Ctrl+Tab and Ctrl+Shift+Tab cycle through tabs with wrapping, but only while the tab
			// header row is shown.
			if (!HideTabHeaderRow)
			{
				if (keyData == (Keys.Control | Keys.Tab))
				{
					((KeyTipController)_keyTips).HideKeyTips();
					if (SelectAdjacentTab(true, true))
					{
						return true;
					}
				}
				else if (keyData == (Keys.Control | Keys.Shift | Keys.Tab))
				{
					((KeyTipController)_keyTips).HideKeyTips();
					if (SelectAdjacentTab(false, true))
					{
						return true;
					}
				}
			}
			return false;
		}

		internal void ClearShortcutKeys()
		{
			_shortcuts.Clear();
			_shortcutKeys.Clear();
		}

		internal void RegisterShortcut(SharedItem item, Keys shortcut)
		{
			// Keys.None removes the registration instead of storing it.
			if (shortcut == Keys.None)
			{
				UnregisterShortcut(item);
				return;
			}
			bool found = false;
			for (int i = 0; i < _shortcuts.Count; i++)
			{
				// An item that is already registered gets its key replaced; otherwise a new pair
				// is appended.
				if (_shortcuts[i] == item)
				{
					_shortcutKeys[i] = shortcut;
					found = true;
					break;
				}
			}
			if (!found)
			{
				_shortcuts.Add(item);
				_shortcutKeys.Add(shortcut);
			}
		}

		internal void UnregisterShortcut(SharedItem item)
		{
			int last = _shortcuts.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				if (_shortcuts[i] == item)
				{
					// The match is overwritten by the last pair and the last slot is removed, so
					// removal needs no shifting but changes the order; removing B from A, B, C
					// leaves A, C.
					if (i < last)
					{
						_shortcuts[i] = _shortcuts[last];
						_shortcutKeys[i] = _shortcutKeys[last];
					}
					_shortcuts.RemoveAt(last);
					_shortcutKeys.RemoveAt(last);
					return;
				}
			}
		}

		#endregion

		#region UI Automation

		bool ISupportUia.IsOffscreen
		{
			get { return false; }
		}

		bool ISupportUia.Visible
		{
			get { return Visible; }
		}

		bool ISupportUia.Enabled
		{
			get { return Enabled; }
		}

		ISupportUia ISupportUia.Parent
		{
			get { return null; }
		}

		Point ISupportUia.Location
		{
			get { return Location; }
		}

		Size ISupportUia.Size
		{
			get { return Size; }
		}

		string ISupportUia.UiaName
		{
			get { return "Ribbon"; }
		}

		event EventHandler ISupportUia.VisibleChanged
		{
			add { base.VisibleChanged += value; }
			remove { base.VisibleChanged -= value; }
		}

		event EventHandler ISupportUia.EnabledChanged
		{
			add { base.EnabledChanged += value; }
			remove { base.EnabledChanged -= value; }
		}

		event EventHandler<BoundsChangedEventArgs> ISupportUia.BoundsChanged
		{
			add { InternalBoundsChanged += value; }
			remove { InternalBoundsChanged -= value; }
		}

		event EventHandler ISupportUia.GotFocus
		{
			add { base.GotFocus += value; }
			remove { base.GotFocus -= value; }
		}

		event EventHandler ISupportUia.LostFocus
		{
			add { base.LostFocus += value; }
			remove { base.LostFocus -= value; }
		}

		void ISupportUia.SetFocus()
		{
			// Focus is requested only when the ribbon is selectable.
			if (Selectable)
			{
				Focus();
			}
		}

		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
		{
			List<UiaItem> items = new List<UiaItem>();
			RibbonHost root = RibbonRoot;
			// Children are listed in this order: title bar, application menu or backstage button,
			// visible regular tabs, collapse button, visible system buttons, the open context
			// menu, then the four toolbar panes. Reading the toolbar and QAT properties creates
			// those components if they are missing.
			items.Add(new UiaTitleBar(root.CaptionBar, parent, null, root.CaptionBar, null, null, null));
			if (BackstageView == null)
			{
				items.Add(new UiaButton(ApplicationMenu.ButtonElement, ApplicationMenu, parent, null, null, null, ApplicationMenu, ApplicationMenu));
			}
			else
			{
				items.Add(new UiaButton(BackstageView.ButtonElement, BackstageView, parent, null, null, null, BackstageView, BackstageView));
			}
			foreach (RibbonTab tab in Tabs)
			{
				if (tab.Visible)
				{
					items.Add(new UiaTabItem(tab.XRibbonTab, tab, (IUiaSelectionItemProvider)tab, parent, null, null, null, tab));
				}
			}
			if (root.CollapseButton.IsVisible)
			{
				items.Add(new UiaButton(root.CollapseButton, (IUiaButton)root.CollapseButton, parent, null, null, null, null, null));
			}
			if (root.SystemButtons.Visible)
			{
				if (root.SystemButtons.OptionsButton.Visible)
				{
					items.Add(new UiaButton(root.SystemButtons.OptionsButton, (IUiaButton)root.SystemButtons.OptionsButton, parent, null, null, null, null, null));
				}
				if (root.SystemButtons.MinimizeButton.Visible)
				{
					items.Add(new UiaButton(root.SystemButtons.MinimizeButton, (IUiaButton)root.SystemButtons.MinimizeButton, parent, null, null, null, null, null));
				}
				if (root.SystemButtons.MaximizeButton.Visible)
				{
					items.Add(new UiaButton(root.SystemButtons.MaximizeButton, (IUiaButton)root.SystemButtons.MaximizeButton, parent, null, null, null, null, null));
				}
				if (root.SystemButtons.CloseButton.Visible)
				{
					items.Add(new UiaButton(root.SystemButtons.CloseButton, (IUiaButton)root.SystemButtons.CloseButton, parent, null, null, null, null, null));
				}
			}
			if (root.ContextMenuButton.IsDroppedDown)
			{
				DropDownPopupBase.CalendarView view = (DropDownPopupBase.CalendarView)((XRibbonDropDownBase)root.ContextMenuButton).DropDownPane.HostView;
				items.Add(new UiaMenu(view.Host, view, parent, view.Host, null, view, view));
			}
			items.Add(new UiaPane(BottomToolBar.XRibbonElement, BottomToolBar, parent, null, null, null, null, null, null, BottomToolBar));
			items.Add(new UiaPane(TopToolBar.XRibbonElement, TopToolBar, parent, null, null, null, null, null, null, TopToolBar));
			items.Add(new UiaPane(Qat.XRibbonElement, Qat, parent, null, null, null, null, null, null, Qat));
			items.Add(new UiaPane(ConfigToolBar.XRibbonElement, ConfigToolBar, parent, null, null, null, null, null, null, ConfigToolBar));
			return items;
		}

		internal RibbonRootItem UiaProvider { get; set; }

		internal void EnsureUiaProvider()
		{
			// The provider is created once, but Initialize runs on every call.
			if (UiaProvider == null)
			{
				UiaProvider = new RibbonRootItem(this);
			}
			UiaProvider?.Initialize();
		}

		#endregion

		#region ISupportDpi

		int ISupportDpi.LogicalToDeviceUnits(int value)
		{
			// Each DPI interface member forwards to the inherited scaling helper with the same
			// name.
			return LogicalToDeviceUnits(value);
		}

		Size ISupportDpi.LogicalToDeviceUnits(Size value)
		{
			return LogicalToDeviceUnits(value);
		}

		Thickness ISupportDpi.LogicalToDeviceUnits(int left, int top, int right, int bottom)
		{
			return LogicalToDeviceUnits(left, top, right, bottom);
		}

		Thickness ISupportDpi.LogicalToDeviceThickness(Thickness value)
		{
			return LogicalToDeviceThickness(value);
		}

		void ISupportDpi.ScaleBitmapLogicalToDevice(ref Bitmap bitmap)
		{
			ScaleBitmapLogicalToDevice(ref bitmap);
		}

		#endregion

		#region Parent window subclassing

		private static IntPtr SubclassProc(IntPtr hWnd, int uMsg, IntPtr wParam, IntPtr lParam)
		{
			RibbonUtil.BeforeLock(1);
			IntPtr result;
			lock (RibbonUtil.SyncRoot)
			{
				RibbonUtil.LockAcquired(1);
				// Runs on the parent window's thread under the shared lock. Every message except
				// WM_NCHITTEST goes to the saved procedure.
				IntPtr oldWndProc = _subclassedParents[hWnd];
				if (uMsg != WM_NCHITTEST)
				{
					result = Win32.CallWindowProc(oldWndProc, hWnd, uMsg, wParam, lParam);
				}
				else
				{
					// restore the original window procedure and let the message pass through
					_subclassedParents.Remove(hWnd);
					// The first hit test restores the original procedure and removes the entry, so
					// the subclass is one-shot; HTTRANSPARENT makes Windows send the hit test to
					// the window beneath in the same thread.
					Win32.SetWindowLongPtr(hWnd, GWL_WNDPROC, oldWndProc);
					result = new IntPtr(HTTRANSPARENT);
				}
			}
			RibbonUtil.AfterLock(1);
			return result;
		}

		private void SubclassParents()
		{
			RibbonUtil.BeforeLock(2);
			lock (RibbonUtil.SyncRoot)
			{
				RibbonUtil.LockAcquired(2);
				// Walks from the direct parent up to, but not including, the host form, installing
				// the shared procedure on each window and recording its previous procedure.
				for (Control ctrl = Parent; ctrl != null && (object)ctrl != HostForm; ctrl = ctrl.Parent)
				{
					IntPtr handle = ctrl.Handle;
					IntPtr oldWndProc = Win32.SetWindowLongPtr(handle, GWL_WNDPROC, _subclassProcPointer);
					// A zero return from SetWindowLongPtr ends the walk for the remaining parents.
					if (oldWndProc == IntPtr.Zero)
					{
						Win32.SetWindowLongPtr(handle, GWL_WNDPROC, oldWndProc);
						break;
					}
					_subclassedParents.Add(handle, oldWndProc);
				}
			}
			RibbonUtil.AfterLock(2);
		}

		#endregion
	}
}
