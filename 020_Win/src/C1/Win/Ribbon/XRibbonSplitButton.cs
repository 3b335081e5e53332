/*
 * Builds a ribbon split button from a tree of layout elements and restyles it for wherever it is
 * hosted. The main part is SplitButtonElement, holding the icon and text; p_e is filled with the
 * arrow and, in the default layout, a second text element. ApplyStyle2 tests the placement in a
 * fixed order (menu, group, toolbars, application menu, QAT, status bar) and rebuilds the layout
 * through one of five builders when the current layout's flag does not match. It then assigns
 * named styles and sizes; inside a group this goes through ComputeSizing, which picks a small,
 * large, medium or vertical arrangement from the sizing flags and the icon's image sizes.
 * UpdateStyle is then called for each named dynamic style and fills in colors, borders and brushes
 * from the hot, pressed, toggled and dropped-down states. Activation, hot-state and focus changes
 * call ApplyControlStyleSet, which reruns the group sizing pass under a lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using C1.Framework;
using sl = C1.Win.Ribbon.RibbonUtil;

namespace C1.Win.Ribbon
{
	/// <summary>
	/// Implements IUiaScrollItemProvider so UI Automation can ask this item to scroll itself into
	/// view inside its enclosing ScrollablePanel.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XRibbonSplitButton: XRibbonDropDownBase, 
		C1.Win.Accessibility.Items.BaseInterfaces.IUiaScrollItemProvider
	{
		/// <summary>
		/// The layout builders rebuild these panels and cells. _dockPanel and _arrowCell are
		/// created only by the menu, application menu and large menu builders. _textCell is created
		/// by those and by the status bar builder, so these fields stay null until one of those
		/// builders runs.
		/// </summary>
		private protected DockPanel _dockPanel;
		private protected DockPanel _buttonDockPanel;
		private protected RowPanel _imageCell;
		private protected RowPanel _textCell;
		private protected RowPanel _descriptionCell;
		/// <summary>
		/// _buttonDockPanel, _descriptionCell and _descriptionElement are created only in
		/// BuildLargeMenuLayout; ApplyStyle2 touches them only in the large menu branch, after that
		/// builder has run.
		/// </summary>
		private protected ParagraphElement _descriptionElement;
		private protected RowPanel _arrowCell;
		/// <summary>
		/// Holds separate icon sets for the Normal and Pressed states; its State follows IsToggled
		/// everywhere the icon is resized or the toggle flips.
		/// </summary>
		private protected IconElementWithStates _iconElement;
		private protected RibbonTextElement _textElement;
		/// <summary>
		/// Second text element, placed next to the arrow in _bottomCell. It carries the whole text
		/// in the vertical ImageAboveText arrangement, and RibbonTextHelper.m_u receives it with
		/// _textElement when stacked text is reflowed.
		/// </summary>
		private protected TextElement _text2Element;
		private protected ImageElement _arrowElement;
		private protected RowPanel _bottomCell;

		/// <summary>
		/// Last AccessKey string written into _descriptionElement. ApplyStyle2 compares against it
		/// so the paragraph's children are rebuilt only when AccessKey changes. It starts empty, so
		/// an empty AccessKey never causes a rebuild.
		/// </summary>
		string _description = string.Empty;

		/// <summary>
		/// Set by CreateDropDownPane and read by CollectItems, so CollectItems needs the pane to
		/// have been created first.
		/// </summary>
		ResizableDropDownPane _pane;

		internal XRibbonSplitButton(IRibbonItem owner)
			: base(owner)
		{
			this.p_q = true; SetCollapsed(true, false);
		}

		protected override void Initialize()
		{
			// The base initialization runs first. Every element below must exist before
			// BuildDefaultLayout, because its ClearLayout call and the child additions touch
			// SplitButtonElement, p_e, _bottomCell and the text, icon and arrow elements.
			base.Initialize();
			SplitButtonElement = new SplitButtonElement(this);
			_iconElement = new IconElementWithStates(this.RibbonItem);
			// The icon starts hidden; UpdateIconVisibility decides later whether it shows, once
			// images and placement are known.
			_iconElement.Visible = false;

			_textElement = new RibbonTextElement(null);
			_arrowElement = new ImageElement();
			_text2Element = new TextElement();
			_bottomCell = new RowPanel();
			// Starts the item in the default arrangement; ApplyStyle2 swaps in a menu, application
			// menu, large menu or status bar layout once the placement is known.
			BuildDefaultLayout();
		}

		internal override void Dispose()
		{
			base.Dispose();
		}

		public override bool CanBeAddedToQat { get { return true; } }
		internal override bool SupportsDropTarget { get { return true; } }
		/// <summary>
		/// ButtonOffsetX, MainButton and the XRibbonElement ImageCell flag are set in this class
		/// only by BuildMenuLayout, BuildAppMenuLayout and BuildLargeMenuLayout respectively. This
		/// is therefore true while one of those three cell-based layouts is current.
		/// </summary>
		internal override bool HasCellLayout { get { return this.ButtonOffsetX || this.MainButton || ((XRibbonElement)this).ImageCell; } }

		#region public methods
		public override bool SupportsImageProperty()
		{
			return true;
		}
		#endregion

		/// <summary>
		/// Color picker items report false. This also makes ApplyLargeIconSize return early for
		/// them, so their icon keeps whatever size it had.
		/// </summary>
		internal override bool IsCustomDrawn() { return !this.IsColorPickerItem; }

		internal override bool IsPartOfHitChain()
		{
			return true;
		}

		/// <summary>
		/// Reads the items of the pane created in CreateDropDownPane and hands them to
		/// RibbonUtil.m_k with the caller's list.
		/// </summary>
		internal override void CollectItems(List<RibbonItemInfo> list)
		{
			RibbonUtil.m_k(list, this._pane.GetItemList(ItemListType.Items));
		}

		bool _triggersEvent;
		/// <summary>
		/// When true, OnActivate flips the owning RibbonSplitButton's Pressed on each activation.
		/// The menu builders also copy IsPressed into the image cell when this or IsToggled is set.
		/// </summary>
		internal bool PressToggles
		{
			get { return _triggersEvent; }
			set { _triggersEvent = value; }
		}

		SplitButtonElement _self;
		internal bool IsColorPickerItem { get { return this.RibbonItem.TypeCode == RibbonItemTypeCode.ColorPicker; } }

		internal SplitButtonElement SplitButtonElement
		{
			get { return _self; }
			private set { _self = value; }
		}
		/// <summary>
		/// The icon state is touched only when the value actually changes, so toggling shows the
		/// Pressed icon set and untoggling returns to Normal; setting the same value again does
		/// nothing.
		/// </summary>
		internal bool IsToggled
		{
			get { return SplitButtonElement.p_b; }
			set {
				if (SplitButtonElement.p_b != value) {
					SplitButtonElement.p_b = value;
					_iconElement.State = value ? IconVisualState.Pressed : IconVisualState.Normal;
				}
			}
		}

		internal RowPanel ImageCell { get { return _imageCell; } }

		string _text = string.Empty;
		/// <summary>
		/// A new value puts the whole string in _textElement and empties _text2Element. In a
		/// stacked layout RewrapText then requests a reflow at the next Layout or Render. Assigning
		/// an equal string skips everything, including the refresh.
		/// </summary>
		internal string Text
		{
			get { return _text; }
			set {
				if (_text != value) {
					_text = value;
					_textElement.Text = value;
					_text2Element.Text = string.Empty;
					this.RewrapText();
					RefreshIfVisible();
				}
			}
		}

		internal bool HasCustomImage { get { return !_iconElement.IsDefaultImage; } }

		void UpdateIconVisibility()
		{
			// The icon shows when a non-default image is set, or, even with only the default
			// image, when the item is hosted in a combo box or the application menu.
			_iconElement.Visible = this.HasCustomImage || this.IsInComboBox || this.IsInApplicationMenu;
		}

		TextImageRelation _relation;
		/// <summary>
		/// The relation matters only to ComputeSizing, so only items in a group rerun
		/// CanLayoutGroup and refresh. Elsewhere the value is just stored until the next style
		/// pass.
		/// </summary>
		internal override TextImageRelation TextImageRelation
		{
			get { return _relation; }
			set {
				if (_relation != value) {
					_relation = value;
					if (this.IsInGroup) {
						CanLayoutGroup(EffectiveSizing);
						RefreshIfVisible();
					}
				}
			}
		}

		bool _customOrientation;
		/// <summary>
		/// Switching moves _textElement between index 1 of SplitButtonElement and index 0 of p_e.
		/// This relies on the BuildDefaultLayout order (icon then text in SplitButtonElement,
		/// _bottomCell as p_e's only child before the move).
		/// </summary>
		internal override bool IsStackedLayout
		{
			get { return _customOrientation; }
			set {
				if (IsStackedLayout != value) {
					if (!value) {
						// Horizontal orientation: disable text wrapping
						this.UnwrapText();

						// Index 0 of p_e is the _textElement inserted by the vertical branch
						// below, ahead of _bottomCell.
						p_e.Children.RemoveAt(0);
						SplitButtonElement.Children.Insert(1, _textElement);

						((StackPanel)p_e).Orientation = Orientation.Horizontal;
						this.Orientation = Orientation.Horizontal;
						_customOrientation = false;
					}
					else {
						// Vertical orientation: enable text wrapping
						if (!RibbonItem.Initializing && IsInGroup) {
							// Sets p_k so the next Layout or Render calls RibbonTextHelper.m_u
							// with the full text and both text elements.
							p_k = true;
							// In the default layout index 0 is the icon and index 1 is
							// _textElement, which moves into p_e ahead of _bottomCell.
							SplitButtonElement.Children.RemoveAt(1);
							p_e.Children.Insert(0, _textElement);

							((StackPanel)p_e).Orientation = Orientation.Vertical;
							this.Orientation = Orientation.Vertical;
							_customOrientation = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Only stacked layouts reflow text; in a horizontal layout the whole text simply stays in
		/// _textElement.
		/// </summary>
		public void RewrapText()
		{
			if (IsStackedLayout)
				p_k = true;
		}

		/// <summary>
		/// If a reflow is still pending, cancelling it is enough: the text was never divided, so
		/// the flag is cleared and nothing else changes. Otherwise a stacked item gets its whole
		/// text back in _textElement and an empty _text2Element.
		/// </summary>
		public void UnwrapText()
		{
			if (p_k) {
				p_k = false;
				return;
			}
			if (IsStackedLayout) {
				_textElement.Text = _text;
				_text2Element.Text = string.Empty;
			}
		}

		ItemSize _itemSize;
		internal ItemSize ItemSizeCache
		{
			get { return _itemSize; }
			set { _itemSize = value; }
		}

		int _pressedHeight;
		internal int WidthHint
		{
			get { return _pressedHeight; }
			set { _pressedHeight = value; }
		}

		int _pressedWidth;
		internal int HeightHint
		{
			get { return _pressedWidth; }
			set { _pressedWidth = value; }
		}

		/// <summary>
		/// Without a hosting ribbon control there is no style set to apply, so nothing happens.
		/// </summary>
		internal void ApplyControlStyleSet()
		{
			IRibbonControl ribbon = this.RibbonItem.RibbonControl;
			if (ribbon == null)
				return;
			// The group sizing pass runs inside a lock on RibbonUtil.a, with RibbonUtil.m_a, m_b
			// and m_c called around and inside it using the same argument.
			RibbonUtil.m_a(14);
			lock (RibbonUtil.a) {
				RibbonUtil.m_b(14);

				// ApplyGroupStyle acts only for items in a group, so elsewhere this method only
				// makes the bracketing calls.
				ApplyGroupStyle(ribbon.XStyleSet);
			}
			RibbonUtil.m_c(14);
		}

		

		public override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Base key handling runs first. HasFlag(Keys.Alt) is true whenever Alt is among the
			// modifiers, so Alt+Shift+Down also matches; the chord is ignored while the drop-down
			// is already open.
			if (!IsDroppedDown && e.KeyCode == Keys.Down && e.Modifiers.HasFlag(Keys.Alt))
			{
				pikh();
			}
		}

		/// <summary>
		/// Renders the icon element in its current visual state, so a toggled item yields its
		/// Pressed icon.
		/// </summary>
		internal override Image GetImage2()
		{
			return _iconElement.RenderContentToImage();
		}

		internal override string GetCaptionText()
		{
			return Text;
		}

		internal override XRibbonDropDownPane CreateDropDownPane()
		{
			// The pane is kept so CollectItems can enumerate its items later.
			this._pane = new ResizableDropDownPane(this);
			return this._pane;
		}

		internal override DropDownPopupBase CreatePopupBase()
		{
			DropDownPopupBase popup;
			// Items in the application menu open as a submenu through SubmenuPlacer; every other
			// placement uses RibbonDropDownView.
			if (IsInApplicationMenu) {
				popup = new SubmenuPlacer(this);
			}
			else {
				popup = new RibbonDropDownView(this);
			}
			return popup;
		}

		/// <summary>
		/// Resizes the icon to 16 logical units after syncing its state with IsToggled. For
		/// example, if LogicalToDeviceUnits scales by 1.5, the icon becomes 24 by 24 device pixels.
		/// Visibility is then re-evaluated, because the hosting context may have changed.
		/// </summary>
		internal override void OnSizingChanged()
		{
			_iconElement.State = IsToggled ? IconVisualState.Pressed : IconVisualState.Normal;
			var iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
			_iconElement.ResizeIcon(new Size(iconSize, iconSize));
			UpdateIconVisibility();
		}

		/// <summary>
		/// Same steps as OnSizingChanged with a 20-unit icon. IsPartOfHitChain returns true in this
		/// class, so the early return only applies when a subclass overrides it.
		/// </summary>
		internal void ApplyStandardIconSize()
		{
			if (!this.IsPartOfHitChain())
				return;
			_iconElement.State = IsToggled ? IconVisualState.Pressed : IconVisualState.Normal;
			var iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(20);
			_iconElement.ResizeIcon(new Size(iconSize, iconSize));
			UpdateIconVisibility();
		}

		/// <summary>
		/// Same steps with a 32-unit icon, skipped for color picker items because IsCustomDrawn is
		/// false for them.
		/// </summary>
		internal void ApplyLargeIconSize()
		{
			if (!this.IsCustomDrawn())
				return;
			_iconElement.State = IsToggled ? IconVisualState.Pressed : IconVisualState.Normal;
			var iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
			_iconElement.ResizeIcon(new Size(iconSize, iconSize));
			UpdateIconVisibility();
		}

		/// <summary>
		/// Chooses one of four arrangements: the backstage-hidden medium row, a custom-image
		/// arrangement driven by TextImageRelation, the large stacked arrangement, or the small
		/// row. It sets styles, heights and text visibility for that choice, then raises
		/// UpdatingItemFont for each visible styled text element.
		/// </summary>
		internal override bool ComputeSizing(GroupSizing sizing, XStyleSet ss)
		{
			// updateLarge is true when the group sizing includes MediumToCG; it later decides
			// between the large and small arrangements for icons that have both image sizes.
			bool updateLarge = (sizing & GroupSizing.MediumToCG) != 0;

			bool isLargeImage = false;
			// With LargeImageOnly support, updateLarge is forced off and the icon counts as large
			// only if its biggest Normal image reaches the device-scaled Ribbon_LargeImageSize in
			// both width and height.
			if (this.SizingSupport == SupportedGroupSizing.LargeImageOnly) {
				updateLarge = false;
				Size iconSize = _iconElement.GetMaxSize(IconVisualState.Normal);

				var requiredLargeImageSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(RibbonConst.Ribbon_LargeImageSize);

				// For example, with a required size of 32 by 32, a 32 by 32 image qualifies, while
				// a 32 by 24 image fails on height and falls back to HasLargeImage below.
				isLargeImage = iconSize.Width >= requiredLargeImageSize.Width && (iconSize.Height >= requiredLargeImageSize.Height);
			}

			// In this class ShortcutKeys is set only right after ToolTip is generated from Text.
			// Clearing both here drops a generated tooltip before the arrangement is chosen again,
			// so a user-set tooltip is never removed by this step.
			if (this.ShortcutKeys) {
				ToolTip = string.Empty; 
				this.ShortcutKeys = false;
			}

			RibbonStyle rs = ss.p_b;
			// If the size test above didn't already decide it, the icon's own large-image check
			// for the Normal state decides.
			if (!isLargeImage)
				isLargeImage = _iconElement.HasLargeImage(IconVisualState.Normal);
			bool isSmallImage = _iconElement.HasSmallImage(IconVisualState.Normal);
			base.p_b = false;
			// Backstage-hidden items always get the horizontal medium arrangement with the ss.u
			// height, whatever the sizing flags say.
			if (this.IsHiddenInBackstageLayout) {
				base.p_b = true;
				IsStackedLayout = false;
				this.Orientation = Orientation.Horizontal;
				this.Height = ss.u;
				_iconElement.Style = ss[p_o ? XCommonStyles.SmallImageFlip : XCommonStyles.SmallImage];
				ApplyStandardIconSize();
				this.Style = ss[XElementStyles.MediumSplit];
				SplitButtonElement.Style = ss[XElementStyles.MediumSplitButton];
				this.p_e.Style = ss[XElementStyles.MediumSplitDropDown];
				_textElement.Style = ss[XCommonStyles.CenteredText];
				_textElement.Height = _textElement.Style.InflateHeight(ss.o);
				_textElement.Visible = true;
				_text2Element.Visible = false;
			}
			else if (this.TextImageRelation != TextImageRelation.Overlay && this.HasCustomImage
				&& (!isSmallImage || ((sizing & GroupSizing.SmallToCG) == 0) || (SizingSupport != SupportedGroupSizing.Full))) {
				// Reached when a custom image is set, the relation isn't Overlay, and the item
				// can't collapse to a small image. That is the case when no small image exists,
				// SmallToCG is off, or sizing support isn't Full.
				IsStackedLayout = false;
				SetFlags(ElementFlags.CustomSplit, true, false);
				SetDirty();

				// ImageBeforeText keeps icon and text side by side in _textElement. Any other
				// relation stacks them vertically, with the text carried by _text2Element and
				// _textElement hidden.
				if (this.TextImageRelation == TextImageRelation.ImageBeforeText) {
					this.Orientation = Orientation.Horizontal;
					_textElement.Style = ss[XCommonStyles.NormalText];
					_textElement.Height = _textElement.Style.InflateHeight(ss.o);
					_textElement.Visible = true;
					_text2Element.Visible = false;
					this.Style = ss[XElementStyles.SmallSplit];
					SplitButtonElement.Style = ss[XElementStyles.SmallSplitButton];
					this.p_e.Style = ss[XElementStyles.SmallSplitDropDown];
				}
				else {
					this.Orientation = Orientation.Vertical;
					// Copies the whole stored text, not what a previous reflow left in
					// _text2Element.
					_text2Element.Text = _text;
					_text2Element.Style = ss[XCommonStyles.NormalText];
					_text2Element.Height = _text2Element.Style.InflateHeight(ss.o);
					_text2Element.Visible = true;
					_textElement.Visible = false;
					base.p_b = true;
					this.Style = ss[XElementStyles.LargeSplit];
					SplitButtonElement.Style = ss[XElementStyles.VerticalSplitButton];
					this.p_e.Style = ss[XElementStyles.VerticalSplitDropDown];
				}
				_iconElement.Style = ss[p_o ? XCommonStyles.SmallImageFlip : XCommonStyles.SmallImage];
				// Chooses the 32-unit icon when a custom image is set or updateLarge is off, and
				// the 16-unit icon otherwise.
				if (this.HasCustomImage || !updateLarge)
					ApplyLargeIconSize();
				else
					OnSizingChanged();
			}
			else if (isLargeImage && (!isSmallImage || !updateLarge)) {
				// large state
				base.p_b = true;
				// Example: ImageAboveText with a custom image that has both sizes, SmallToCG set
				// and Full support fails the previous condition. If MediumToCG is also off,
				// updateLarge is false and this large branch runs; with MediumToCG on, the small
				// branch runs.
				IsStackedLayout = true;
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.LargeItemHeight]);
				_iconElement.Style = ss[p_o ? XCommonStyles.LargeImageFlip : XCommonStyles.LargeImage];
				// The 32-unit height stands in for the icon's height when computing the drop-down
				// part's bottom padding below.
				int arrowHeight = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
				ApplyLargeIconSize();
				this.Style = ss[XElementStyles.LargeSplit];
				SplitButtonElement.Style = ss[XElementStyles.LargeSplitButton];
				// The style is cloned so changing its padding doesn't alter the shared
				// LargeSplitDropDown style used by other items.
				var ellinsoidStyle = ss[XElementStyles.LargeSplitDropDown].Clone();
				// calculation of a separate style for drop down button: since we must press
				// the drop item without the border, we need alter a width of it
				int hDefBorder = _iconElement.Style.InflateHeight(arrowHeight);
				// The inflation adds the icon style's and then the split button style's vertical
				// extras to the 32-unit base height.
				hDefBorder = SplitButtonElement.Style.InflateHeight(hDefBorder);
				// The bottom padding is what remains of the large item height. For example, with
				// 86 device pixels, ss.o of 15 and an inflated height of 40, it comes to 86 - 30 -
				// 40 - 1 = 15.
				hDefBorder = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.LargeItemHeight]) - ss.o * 2 - hDefBorder - 1;
				ellinsoidStyle.Padding = new Thickness(
					ellinsoidStyle.Padding.Left, ellinsoidStyle.Padding.Top, ellinsoidStyle.Padding.Right, hDefBorder);
				p_e.Style = ellinsoidStyle;
				_textElement.Style = ss[XCommonStyles.CenteredText];
				_textElement.Height = _textElement.Style.InflateHeight(ss.o);
				_text2Element.Style = ss[XCommonStyles.CenteredText];
				_text2Element.Height = _text2Element.Style.InflateHeight(ss.o);
				_textElement.Visible = true;
				_text2Element.Visible = true;
			}
			else {
				// small state
				IsStackedLayout = false;

				// Small row: the whole item takes the small item height, and the drop-down part
				// and the button get the small split styles.
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
				this.Style = ss[XElementStyles.SmallSplit];
				SplitButtonElement.Style = ss[XElementStyles.SmallSplitButton];
				this.p_e.Style = ss[XElementStyles.SmallSplitDropDown];
				// With SmallToCG, a custom image and Full support, the item collapses to icon
				// only. The text is hidden and moves into a generated tooltip.
				if ((sizing & GroupSizing.SmallToCG) != 0 && HasCustomImage && SizingSupport == SupportedGroupSizing.Full) {
					_textElement.Visible = false;
					// A generated tooltip is created only when none is set, and ShortcutKeys marks
					// it as generated so the next pass can clear it.
					if (ToolTip.Length == 0) {
						this.ToolTip = RibbonTextHelper.CreateTooltip(Text);
						this.ShortcutKeys = true;
					}
				}
				else {
					_textElement.Style = ss[XCommonStyles.NormalText];
					_textElement.Height = _textElement.Style.InflateHeight(ss.o);
					_textElement.Visible = true;
				}
				_text2Element.Visible = false;
				_iconElement.Style = ss[p_o ? XCommonStyles.SmallImageFlip : XCommonStyles.SmallImage];
				OnSizingChanged();
			}
			// Each visible text element with a style gets an UpdatingItemFont event, so handlers
			// can change its font for the arrangement just chosen.
			if(_textElement.Visible && _textElement.Style != null) {
				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInGroup = true });
			}
			if (_text2Element.Visible && _text2Element.Style != null) {
				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _text2Element) { IsHostedInGroup = true });
			}
			// This method always reports success, whichever branch ran.
			return true;
		}

		/// <summary>
		/// Fills a dynamic style by its name from the current interaction state. Names not handled
		/// here return false, so the caller can handle them. Text cases raise UpdatingItemStyle
		/// with the chosen color and use whatever ForeColor the handlers leave in args.
		/// </summary>
		protected override bool UpdateStyle(DynamicStyle ds, Element te)
		{
			var args = new UpdatingItemStyleEventArgs(this.RibbonItem as RibbonItem) { IsEnabled = IsEnabled, IsHot = IsHot, IsDroppedDown = IsDroppedDown };
			RibbonStyle rs = ((XStyleSet)ds.Owner).p_b;
			string tag = ds.Name;
			switch (tag) {
				case "ButtonImage":
				case "ButtonImageFlip":
				case "InnerButtonImage":
				case "InnerButtonImageFlip":
					// Plain button images take the drop-down text color in the special panel, the
					// title text color in the top toolbar or below, and the normal text color
					// elsewhere.
					if (IsInSpecialPanel)
						ds.ForeColor = rs.ColorSet[StyleColor.DropDownText];
					else if (IsInTopToolBarOrBelow)
						ds.ForeColor = rs.ColorSet[StyleColor.FormActiveTitleText];
					else
						ds.ForeColor = rs.ColorSet[StyleColor.Text];
					break;
				case "MenuButtonImage":
				case "MenuButtonImageFlip":
					if (IsInBackstage)
						ds.ForeColor = rs.ColorSet[StyleColor.AppMenuItemText];
					else
						ds.ForeColor = rs.ColorSet[StyleColor.DropDownText];
					break;
				case "AppSubButtonImage":
				case "AppSubButtonImageFlip":
					ds.ForeColor = rs.ColorSet[StyleColor.MenuBoldText];
					break;
				case "ConfigButtonImage":
				case "ConfigButtonImageFlip":
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel)
						ds.ForeColor = rs.ColorSet[StyleColor.FormActiveTitleText];
					else
						ds.ForeColor = rs.ColorSet[StyleColor.ToolBarText];
					break;
				case "QatButtonImage":
				case "QatButtonImageFlip":
					if (IsInSpecialPanel)
						ds.ForeColor = rs.ColorSet[StyleColor.DropDownText];
					else if (IsInTopToolBarOrBelow)
						ds.ForeColor = rs.ColorSet[StyleColor.FormActiveTitleText];
					else
						ds.ForeColor = rs.ColorSet[StyleColor.FormItemText];
					break;
				case "OuterButtonImage":
				case "OuterButtonImageFlip":
					ds.ForeColor = rs.ColorSet[StyleColor.StatusBarText];
					break;
				// Styles the whole item frame. In the top toolbar or below (outside the special
				// panel), the dropped-down or toggled state gets a border and the pressed form
				// brush, the hot state a form hot brush, and the ribbon-wide rules below are
				// skipped.
				case "MediumSplit":
				case "LargeSplit":
				case "SmallSplit":
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel) {
						if (this.IsDroppedDown || IsToggled) {
							ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]); 
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarToggledBorder);
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.FormPressedButton);
						}
						else if (IsHot) {
							 ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenButton : StyleBrush.FormHotButton);
						}
						break;
					}
					// Priority is dropped down, then toggled, then hot. Only the dropped-down
					// state adds a border; toggled picks the hot variant when the main part is
					// also hot.
					if (IsDroppedDown)
					{
						ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
						ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarToggledBorder);
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Pressed);
					} else if (IsToggled) {
						 ds.BackBrushProvider = rs.BrushSet.m_b(SplitButtonElement.IsHot ? StyleBrush.ToggledHot : StyleBrush.ToggledPressed);
					} else if (IsHot) {
						 ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Hot);
					}
					break;
				// Same top-toolbar rules as the split frame above. Elsewhere, TabBackground2 is
				// set first as the base brush and is replaced when the item is dropped down,
				// toggled or hot.
				case "ToolBarSplit":
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel) {
						if (IsDroppedDown || IsToggled) {
							ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarToggledBorder);
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.FormPressedButton);
						}
						else if (IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenButton : StyleBrush.FormHotButton);
						}
					}
					else {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.TabBackground2);
						if (IsDroppedDown) {
							ds.Border = (Thickness)ScaleToDeviceDPI(rs.ConstSet[StyleConst.ElementBorder]);
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarToggledBorder);
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarPressed);
						} else if (IsToggled) {
							ds.BackBrushProvider = rs.BrushSet.m_b(SplitButtonElement.IsHot ? StyleBrush.ToolBarToggledHot : StyleBrush.ToolBarToggledPressed);
						} else if (IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarHot);
						}
					}
					break;
				// Status bar frames change only while dropped down; every other state keeps the
				// style's own brush.
				case "StatusSplit":
					if (IsDroppedDown) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.StatusBarPressedItem);
					}
					break;
				// Main part of a large or vertical item. It is left alone while the drop-down is
				// open or the item is disabled. Otherwise it gets a device-scaled border whose
				// fourth argument is 0, unlike the small and medium case below.
				case "LargeSplitButton":
				case "VerticalSplitButton":
					if (IsDroppedDown || !IsEnabled)
						break;
					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1, 1, 1, 0);

					if (SplitButtonElement.IsPressed || SplitButtonElement.IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(IsToggled ? StyleColor.ToolBarToggledHotBorder : StyleColor.ToolBarHotBorder);
					}

					// When the theme's ElementBorder is 0, the pressed main part loses its border
					// entirely. Pressed takes priority over the part hot, toggled and item hot
					// states.
					if (SplitButtonElement.IsPressed) {
						if (rs.ConstSet[StyleConst.ElementBorder] == 0)
							ds.Border = Thickness.Empty;
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Pressed);
					}
					else if (SplitButtonElement.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Hot);
					}
					else if (IsToggled) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarToggledBorder);
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Toggled);
					}
					else if (IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarPressedToggledBorder);
						if(IsOwnedByGroup())
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.SplitButtonHotBackground);
						else
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
					}
					// In the top toolbar or below, outside the special panel, the brush chosen
					// above is replaced by a form brush. Borders set above stay.
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel) {
						if (SplitButtonElement.IsPressed) {
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.FormPressedButton);
						}
						else if (SplitButtonElement.IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenButton : StyleBrush.FormHotButton);
						}
						else if (IsToggled) {
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.FormPressedButton);
						}
						else if (IsHot) {
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
						}
					}
					break;
				// Same pattern as the large case with the border's fourth argument at 1 and third
				// at 0. The focused item doesn't get the item-hot border.
				case "SmallSplitButton":
				case "MediumSplitButton":
					if (IsDroppedDown || !IsEnabled)
						break;
					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1, 1, 0, 1);

					if (SplitButtonElement.IsPressed || SplitButtonElement.IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(IsToggled ? StyleColor.ToolBarToggledHotBorder : StyleColor.ToolBarHotBorder);
					}

					if (SplitButtonElement.IsPressed) {
						if (rs.ConstSet[StyleConst.ElementBorder] == 0)
							ds.Border = Thickness.Empty;
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Pressed);
					}
					else if (SplitButtonElement.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Hot);
					}
					else if (IsToggled) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarToggledBorder);
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Toggled);
					}
					else if (IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0 && !Focused)
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarPressedToggledBorder);
						//Set SplitButtonHotBackground Color transparent at Qat, If Item's owner RibbonToolBar (RibbonGroup)
						if (IsOwnedByGroup())
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.SplitButtonHotBackground);
						else
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
					}
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel) {
						if (SplitButtonElement.IsPressed) {
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.FormPressedButton);
						}
						else if (SplitButtonElement.IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenButton : StyleBrush.FormHotButton);
						} else if (IsToggled) {
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.FormPressedButton);
						} else if(IsHot) {
							// Unlike the large case, the item-hot state here uses the form open or
							// hot background brush rather than the plain form background color.
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenBackground : StyleBrush.FormHotBackground);
						}
					}
					break;
				// Toolbar main part: toolbar brushes replace the ribbon ones, and the item-hot
				// state always uses the form background color regardless of the owner.
				case "ToolBarSplitButton":
					if (IsDroppedDown || !IsEnabled)
						break;
					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1, 1, 0, 1);

					if (SplitButtonElement.IsPressed || SplitButtonElement.IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(IsToggled ? StyleColor.ToolBarToggledHotBorder : StyleColor.ToolBarHotBorder);
					}

					if (SplitButtonElement.IsPressed) {
						if (rs.ConstSet[StyleConst.ElementBorder] == 0)
							ds.Border = Thickness.Empty;
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarPressed);
					}
					else if (SplitButtonElement.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarHot);
					}
					else if (IsToggled) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarToggledBorder);
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarToggled);
					}
					else if (IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ToolBarPressedToggledBorder);
						ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
					}
					break;
				// Config toolbar main part: the ConfigToolBarElementBorder brush is applied
				// whenever the theme draws borders, not only when hot or pressed.
				case "ConfigToolBarSplitButton":
					if (IsDroppedDown || !IsEnabled)
						break;
					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1, 1, 0, 1);

					if (rs.ConstSet[StyleConst.ElementBorder] > 0)
						ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ConfigToolBarElementBorder);

					if (SplitButtonElement.IsPressed) {
						if (rs.ConstSet[StyleConst.ElementBorder] == 0)
							ds.Border = Thickness.Empty;
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarPressed);
					}
					else if (SplitButtonElement.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarHot);
					}
					else if (IsToggled) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarToggled);
					}
					else if (IsHot) {
						ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
					}
					break;
				// Status bar main part: pressed or toggled share one brush, hot gets another, and
				// disabled or dropped-down items keep the style's defaults.
				case "StatusSplitButton":
					if (!IsDroppedDown && IsEnabled) {
						if (SplitButtonElement.IsPressed || IsToggled) {
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.StatusBarPressedItem);
						}
						else if (SplitButtonElement.IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.StatusBarHotItem);
						}
					}
					break;
				// The second border argument drops to 0 when the item is toggled but neither the
				// drop-down part nor the item is hot; otherwise it uses the theme's ElementBorder.
				case "VerticalSplitDropDown":
				case "LargeSplitDropDown":
					if (IsDroppedDown || !IsEnabled)
						break;
					// if button is pressed which is invisible(already background painted), we need not paint outline/border.
					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1, 
						(IsToggled && !p_e.IsHot && !IsHot) 
						? 0
						: rs.ConstSet[StyleConst.ElementBorder] , 
						1, 1);
					// The focused item doesn't get the hot border brush.
					if (p_e.IsHot || IsToggled || IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0 && !Focused)
							ds.BorderBrush = rs.ColorSet.GetBrush(IsToggled ? 
								StyleColor.ToolBarToggledHotBorder : StyleColor.ToolBarHotBorder);
					}
					// The drop-down part's own hot state wins; toggled or item-hot falls back to
					// the owner-dependent background.
					if (p_e.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Hot);
					}
					else if (IsToggled || IsHot) {
						//Set SplitButtonHotBackground Color transparent at Qat, RibbonGroup, RibbonToolBar
						if (IsOwnedByGroup())
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.SplitButtonHotBackground);
						else
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
					}
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel) {
						if (p_e.IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenButton : StyleBrush.FormHotButton);
						}
						else if (IsHot || IsToggled) {
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenBackground : StyleBrush.FormHotBackground);
						}
					}
					break;
				// Same rule as the large drop-down part, but here the first border argument is the
				// one that drops to 0, and the toggled or hot background is always the form
				// background color.
				case "ToolBarSplitDropDown":
					if (IsDroppedDown || !IsEnabled)
						break;
					// if button is pressed which is invisible(already background painted), we need not paint outline/border.
					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(
						(IsToggled && !p_e.IsHot && !IsHot) ? 0 : rs.ConstSet[StyleConst.ElementBorder],
						1, 1, 1);
					if (p_e.IsHot || IsToggled || IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0)
							ds.BorderBrush = rs.ColorSet.GetBrush(IsToggled ?
								StyleColor.ToolBarToggledHotBorder : StyleColor.ToolBarHotBorder);
					}
					if (p_e.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarHot);
					}
					else if (IsToggled || IsHot) {
						ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
					}

					break;
				// Config toolbar drop-down part: the config border brush applies whenever the
				// theme draws borders, whatever the hot state.
				case "ConfigToolBarSplitDropDown":
					if (IsDroppedDown || !IsEnabled)
						break;
					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(
						(IsToggled && !p_e.IsHot && !IsHot) 
						? 0 
						: rs.ConstSet[StyleConst.ElementBorder],
						1, 1, 1);

					if (rs.ConstSet[StyleConst.ElementBorder] > 0)
						ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.ConfigToolBarElementBorder);

					if (p_e.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.ToolBarHot);
					}
					else if (IsHot || IsToggled) {
						ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
					}

					break;
				// Small and medium drop-down part: same border rule as the toolbar case. The
				// top-toolbar override then sets form brushes, with toggled and item-hot getting
				// the same background.
				case "MediumSplitDropDown":
				case "SmallSplitDropDown":
					if (IsDroppedDown || !IsEnabled)
						break;

					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(
						(IsToggled && !p_e.IsHot && !IsHot) ? 0 : rs.ConstSet[StyleConst.ElementBorder],
						1, 1,
						1);
					if (p_e.IsHot || IsToggled || IsHot) {
						if (rs.ConstSet[StyleConst.ElementBorder] > 0 && !Focused)
							ds.BorderBrush = rs.ColorSet.GetBrush(IsToggled ? 
								StyleColor.ToolBarToggledHotBorder : StyleColor.ToolBarHotBorder);
					}
					if (p_e.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.Hot);

					}
					else if (IsToggled || IsHot) {
						//Set SplitButtonHotBackground Color transparent at Qat, If Item's owner RibbonToolBar (RibbonGroup)
						if (IsOwnedByGroup())
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.SplitButtonHotBackground);
						else
							ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.FormBackground);
					}
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel) {
						if (p_e.IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenButton : StyleBrush.FormHotButton);
						}
						else if (IsToggled) {
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenBackground : StyleBrush.FormHotBackground);
						}
						else if (IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormOpenBackground : StyleBrush.FormHotBackground);
						}
					}
					break;
				// The status bar drop-down part changes only when it is itself hot, enabled and
				// closed.
				case "StatusSplitDropDown":
					if (!IsDroppedDown && IsEnabled) {
						if (p_e.IsHot) {
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.StatusBarHotItem);
						}
					}
					break;
				// Menu item frame: dropped down wins over hot; disabled items keep the style's
				// brush.
				case "MenuSplit":
					if (IsDroppedDown)
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.DropDownPressedItem);
					else if (IsHot)
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.DropDownHotItem);
					break;
				// Menu drop-down part: it always gets a device-scaled border with first argument 0
				// while enabled and closed, and the drop-down background unless the part itself is
				// hot.
				case "MenuSplitDropDown":
					if (IsDroppedDown || !IsEnabled)
						break;
					ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(0, 1, 1, 1);
					if (p_e.IsHot) {
						ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.DropDownHotItem);
					}
					else {
						ds.BackBrushProvider = rs.ColorSet.CreateProvider(StyleColor.DropDownBackground);
					}
					break;
				// Toggled menu items without a custom image show a colored check mark glyph.
				// Toggled items with a custom image get a one-unit border and checkbox brush
				// around the image instead.
				case "MenuToggleImageCell":
					if (IsToggled) {
						if (!HasCustomImage) {
							ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.MenuCheckMark, rs.ColorSet[StyleColor.MenuCheckMark], false);
						}
						else {
							ds.Border = (Thickness)((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1);
							ds.BorderBrush = rs.ColorSet.GetBrush(StyleColor.MenuCheckBoxBorder);
							ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.MenuCheckBox);
						}
					}
					break;
				// Arrow color priority is disabled, dropped down, part hot, then normal. The glyph
				// is requested with the style's RightToLeft flag so it matches the text direction.
				case "SubmenuArrowElement":
					StyleColor submenuColor;
					if (!IsEnabled)
						submenuColor = StyleColor.DisabledSubmenuArrow;
					else if (IsDroppedDown)
						submenuColor = StyleColor.PressedSubmenuArrow;
					else if (p_e.IsHot)
						submenuColor = StyleColor.HotSubmenuArrow;
					else
						submenuColor = StyleColor.SubmenuArrow;
					ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SubmenuArrow, rs.ColorSet[submenuColor], ds.RightToLeft);
					break;
				// Bold menu text follows the same priority as the submenu arrow, falling back to
				// MenuBoldText.
				case "BoldText":
					if (!IsEnabled)
						args.ForeColor = rs.ColorSet[StyleColor.DropDownDisabledText];
					else if (IsDroppedDown)
						args.ForeColor = rs.ColorSet[StyleColor.DropDownPressedText];
					else if (p_e.IsHot)
						args.ForeColor = rs.ColorSet[StyleColor.DropDownHotText];
					else
						args.ForeColor = rs.ColorSet[StyleColor.MenuBoldText];
					// Handlers may change args.ForeColor, and the style takes the color from args
					// after the event, not the one chosen above.
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
					ds.ForeColor = args.ForeColor;
					break;
				// Description and label text use the same priority as bold text but fall back to
				// the plain drop-down text color.
				case "DescriptionElement":
				case "LabelText":
					if (!IsEnabled)
						args.ForeColor = rs.ColorSet[StyleColor.DropDownDisabledText];
					else if (IsDroppedDown)
						args.ForeColor = rs.ColorSet[StyleColor.DropDownPressedText];
					else if (p_e.IsHot)
						args.ForeColor = rs.ColorSet[StyleColor.DropDownHotText];
					else
						args.ForeColor = rs.ColorSet[StyleColor.DropDownText];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
					ds.ForeColor = args.ForeColor;
					break;
				// Status bar text treats dropped down, main part pressed and toggled alike as
				// pressed.
				case "OuterTextWithHotKey":
				case "OuterText":
					
					if (!IsEnabled)
						args.ForeColor = rs.ColorSet[StyleColor.StatusBarDisabledText];
					else if (IsDroppedDown || SplitButtonElement.IsPressed || IsToggled)
						args.ForeColor = rs.ColorSet[StyleColor.StatusBarPressedText];
					else if (SplitButtonElement.IsHot)
						args.ForeColor = rs.ColorSet[StyleColor.StatusBarHotText];
					else
						args.ForeColor = rs.ColorSet[StyleColor.StatusBarText];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
					ds.ForeColor = args.ForeColor;
					break;
				// Ribbon text colors differ by orientation. In both vertical arrangements built
				// here the text sits inside p_e, so its hover follows p_e, while horizontal text
				// follows the main part's pressed, hot and toggled states.
				case "NormalText":
				case "CenteredText":
					bool isHorizontal = Orientation == Orientation.Horizontal;
					if (!IsEnabled)
						args.ForeColor = rs.ColorSet[StyleColor.DisabledText];
					else if (IsDroppedDown || (isHorizontal && SplitButtonElement.IsPressed))
						args.ForeColor = rs.ColorSet[StyleColor.PressedText];
					else if ((isHorizontal && SplitButtonElement.IsHot) || (!isHorizontal && p_e.IsHot))
					{
						args.ForeColor = rs.ColorSet[StyleColor.HotText];
					}
					else if (isHorizontal && IsToggled)
						args.ForeColor = rs.ColorSet[StyleColor.ToggledText];
					else
						args.ForeColor = rs.ColorSet[StyleColor.Text];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
					ds.ForeColor = args.ForeColor;
					break;
				// In the top toolbar or below only enabled versus disabled matters; elsewhere the
				// toolbar text colors follow the usual pressed, hot and toggled priority.
				case "ConfigText":
					if (IsInTopToolBarOrBelow) {
						args.ForeColor = rs.ColorSet[IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormActiveTitleDisabledText];
					}
					else if (!IsEnabled)
						args.ForeColor = rs.ColorSet[StyleColor.ToolBarDisabledText];
					else if (IsDroppedDown || SplitButtonElement.IsPressed)
						args.ForeColor = rs.ColorSet[StyleColor.ToolBarPressedText];
					else if (SplitButtonElement.IsHot)
						args.ForeColor = rs.ColorSet[StyleColor.ToolBarHotText];
					else if (IsToggled)
						args.ForeColor = rs.ColorSet[StyleColor.ToolBarToggledText];
					else
						args.ForeColor = rs.ColorSet[StyleColor.ToolBarText];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
					ds.ForeColor = args.ForeColor;
					break;
				// QAT text picks its color set by location: the special panel uses drop-down
				// colors, the top toolbar or below only distinguishes enabled, and elsewhere form
				// item colors are used.
				case "QatText":
					if (IsInSpecialPanel) {
						if (!IsEnabled)
							args.ForeColor = rs.ColorSet[StyleColor.DropDownDisabledText];
						else if (IsDroppedDown || SplitButtonElement.IsPressed)
							args.ForeColor = rs.ColorSet[StyleColor.PressedText];
						else if (SplitButtonElement.IsHot)
							args.ForeColor = rs.ColorSet[StyleColor.HotText];
						else if (IsToggled)
							args.ForeColor = rs.ColorSet[StyleColor.ToggledText];
						else
							args.ForeColor = rs.ColorSet[StyleColor.DropDownText];
						this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
						ds.ForeColor = args.ForeColor;
					}
					else if (IsInTopToolBarOrBelow) {
						if (IsEnabled) {
							args.ForeColor = rs.ColorSet[StyleColor.FormActiveTitleText];
						} else
						{
							args.ForeColor = rs.ColorSet[StyleColor.FormDisabledGlyph];
						}
						this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
						ds.ForeColor = args.ForeColor;
					}
					else {
						if (!IsEnabled)
							args.ForeColor = rs.ColorSet[StyleColor.FormItemDisabledText];
						else if (IsDroppedDown || SplitButtonElement.IsPressed)
							args.ForeColor = rs.ColorSet[StyleColor.PressedText];
						else if (SplitButtonElement.IsHot)
							args.ForeColor = rs.ColorSet[StyleColor.HotText];
						else if (IsToggled)
							args.ForeColor = rs.ColorSet[StyleColor.ToggledText];
						else
							args.ForeColor = rs.ColorSet[StyleColor.FormItemText];
						this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
						ds.ForeColor = args.ForeColor;
					}
					break;
				// The arrow in the top toolbar or below only reflects enabled state. Elsewhere
				// dropped down and p_e hot win, and QAT special-panel arrows use their own colors.
				case "DropDownArrow":
					
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel) {
						ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, rs.ColorSet[IsEnabled ? StyleColor.FormDropDownArrow : StyleColor.FormDropDownArrowDisabled], false);
					}
					else {
						StyleColor sc;
						if (IsDroppedDown) {
							sc = StyleColor.DropDownArrowPressed;
						}
						else if (p_e.IsHot) {
							sc = StyleColor.DropDownArrowHot;
						}
						else if (IsInSpecialPanel)
							sc = IsEnabled ? StyleColor.DropDownArrowInQAT : StyleColor.DropDownArrowInQATDisabled;
						else
							sc = IsEnabled ? StyleColor.DropDownArrow : StyleColor.DropDownArrowDisabled;

						ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, rs.ColorSet[sc], false);
					}
					break;
				// In the top toolbar or below, disabled toolbar arrows use the disabled title text
				// color.
				case "ToolBarArrow":
					if (IsInTopToolBarOrBelow)
						ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, rs.ColorSet[IsEnabled ? StyleColor.ToolBarDropDownArrow : StyleColor.FormActiveTitleDisabledText], false);
					else {
						StyleColor sc;

						if (IsDroppedDown) {
							sc = StyleColor.ToolBarArrowPressed;

						}
						else if (p_e.IsHot) {
							sc = StyleColor.ToolBarArrowHot;
						}
						else
							sc = IsEnabled ? StyleColor.ToolBarArrow : StyleColor.ToolBarDisabledArrow;
						ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, rs.ColorSet[sc], false);
					}
					break;
				// Status bar arrows check disabled first, so a disabled item never shows the
				// pressed or hot color.
				case "OuterDropDownArrow":
					{
						StyleColor sc;
						if (!IsEnabled)
							sc = StyleColor.StatusDropDownArrowDisabled;
						else if (IsDroppedDown)
							sc = StyleColor.StatusDropDownArrowPressed;
						else if (p_e.IsHot)
							sc = StyleColor.StatusDropDownArrowHot;
						else
							sc = StyleColor.StatusDropDownArrow;

						ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, rs.ColorSet[sc], false);
					}
					break;
				// Unhandled style names are reported back so the caller can apply its own rules.
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// True when the item sits directly in a RibbonGroup or in a RibbonToolBar whose owner is a
		/// RibbonGroup. Hot backgrounds use SplitButtonHotBackground in that case and the form
		/// background otherwise.
		/// </summary>
		private bool IsOwnedByGroup()
		{
			var owner = this.RibbonItem.Owner;
			if (owner is RibbonGroup)
				return true;
			else
				if (owner is RibbonToolBar && owner.Owner is RibbonGroup)
					return true;
			return false;
		}

		/// <summary>
		/// Configures monochrome rendering and icon sets for the given palette, then re-evaluates
		/// icon visibility.
		/// </summary>
		protected virtual void UpdateImages(RibbonStyle rs, StyleImagePalette pal = StyleImagePalette.RibbonItem)
		{
			IconSet mono;
			// QAT items render with the SystemTrans monochrome mode and keep their current
			// ForeColor.
			if (IsHostedInQAT)
				_iconElement.ShowAsMonochrome = ShowAsMonochrome.SystemTrans;
			else
			{
				// ForeColor is first reset to transparent. The palette color replaces it only if a
				// style is given and the color has a non-zero alpha, so a null style or a fully
				// transparent palette color leaves it transparent.
				Color clr = Color.Transparent;
				_iconElement.Style.ForeColor = clr;
				if(rs!=null)
					clr = rs.m_b(pal);
				if (clr.A != 0)
					_iconElement.Style.ForeColor = clr;
				_iconElement.ShowAsMonochrome = ShowAsMonochrome.True;
			}
			// The Normal state icons come from GetIconSet; when it returns null the existing
			// Normal set is kept.
			mono = GetIconSet();
			if (mono != null) {
				_iconElement.SetIconSet(IconVisualState.Normal, mono);
			}
			// Pressed-state icons come from the shared SplitButtonItem when there is one;
			// otherwise the Pressed set isn't touched.
			SplitButtonItem pItem = null;
			if (this.RibbonItem is RibbonItem)
				pItem = ((RibbonItem)this.RibbonItem).SharedItem as SplitButtonItem;
			if (pItem != null) {
				IconSet pIcons = pItem.Icons;
				if (pIcons != null) {
					_iconElement.SetIconSet(IconVisualState.Pressed, pIcons);
				}
			}
			_iconElement.AllowImageScaling = p_p;
				
			UpdateIconVisibility();
		}

        /// <summary>
        /// Checks the placements in a fixed order, and the first match wins. The order is
        /// backstage-hidden, inside a menu, in a group, the top or bottom toolbar, the medium
        /// toolbar, the small toolbar, the application menu, large in a group, menu or split, the
        /// QAT, then the status bar. Each branch rebuilds the layout only when its flag shows
        /// another layout is current.
        /// </summary>
        internal override void ApplyStyle2(XStyleSet ss)
        {
            RibbonStyle rs = ss.p_b;
            // Clears the main part's pressed state and the arrow image, and sets the base styles,
            // so no state from the previous placement leaks into the new one.
            SplitButtonElement.IsPressed = false;

            // cleanup state
            _arrowElement.Image = null;
            _bottomCell.Style = ss[XElementStyles.Text2ArrowCell];

            this.Style = ss[XCommonStyles.SpreadContents];
            this.AutoWidth = true;

            // Backstage-hidden items that aren't collapsed get zero width, after returning to the
            // default layout if the menu layout was current.
            if (this.IsHiddenInBackstageLayout && !this.IsCollapsed) // special large mode like color picker
            {
                if(ButtonOffsetX)
                    BuildDefaultLayout();
                this.Width = 0;
            }
            else
            if (IsInsideMenu) // menu
            {
                // ButtonOffsetX is set only by BuildMenuLayout, so the menu layout is built once
                // and reused on later passes.
                if (!this.ButtonOffsetX)
                    BuildMenuLayout();
                UpdateImages(rs, StyleImagePalette.DropDown);

                this.Style = ss[XMenuStyles.MenuSplit];
                SplitButtonElement.Style = ss[XMenuStyles.MenuSplitButton];
                this.p_e.Style = ss[XMenuStyles.MenuSplitDropDown];
                // The height is the device-scaled menu item height plus the style's vertical
                // padding and margins; for example, 22 plus 2 and 0 gives 24.
                this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.MoreMenuItemHeight]);
                this.Height += this.Style.Padding.Height + this.Style.Margins.Height;
                _dockPanel.Style = ss[XCommonStyles.SpreadContents];
                _imageCell.Style = ss[XMenuStyles.MenuToggleImageCell];
                int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
                // The image cell is sized to a 16-unit square inflated by its style, so toggled
                // check marks and borders fit around the icon.
                _imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);
                _iconElement.Style = ss[p_o ? XMenuStyles.MenuLargeChangedImage : XMenuStyles.MenuLargeImage];
                this.OnSizingChanged();
                _text2Element.Visible = false;
                _textCell.Style = ss[XMenuStyles.MenuLabelCell];
                _textElement.Style = ss[XMenuStyles.LabelText];
                this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInGroup = true });
                _textElement.Height = _textElement.Style.InflateHeight(ss.o);
                _arrowCell.Style = ss[XMenuStyles.SubmenuArrowCell];
                _arrowCell.Size = new Size(-1, -1);
                _arrowElement.Style = ss[XMenuStyles.SubmenuArrowElement];
                _arrowElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
            }
            else
            if (this.IsInGroup) // large mode (ribbon)
            {
                // In a group, ComputeSizing (through ApplyGroupStyle) decides which text element
                // is visible. The arrow's height is set afterwards to match that element.
                if (ButtonOffsetX)
                    BuildDefaultLayout();
                UpdateImages(rs, StyleImagePalette.RibbonItem);
                _arrowElement.Style = ss[XCommonStyles.DropDownArrow];
                _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                this.ApplyGroupStyle(ss);
                if (_text2Element.Visible)
                    _arrowElement.Height = _text2Element.Height;
                else
                    _arrowElement.Height = _textElement.Height;
            }
            else
            { // force text not visible if item has been switched from large
                // _text2Element is used only by group arrangements, so every non-group placement
                // hides it.
                _text2Element.Visible = false;
                if (this.IsInTopOrBottomToolBar) // small mode for QAT
                {
                    if (ButtonOffsetX)
                        BuildDefaultLayout();
                    UpdateImages(rs, StyleImagePalette.FormItem);
                    this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
                    // Toolbar-like hosts get toolbar frame styles, config text and the toolbar
                    // arrow. Other top or bottom toolbars use the small split and QAT text styles.
                    if (IsInToolBarLike)
                    {
                        this.Style = ss[XElementStyles.ToolBarSplit];
                        SplitButtonElement.Style = ss[XElementStyles.ToolBarSplitButton];
                        this.p_e.Style = ss[XElementStyles.ToolBarSplitDropDown];
                        _textElement.Style = ss[XCommonStyles.ConfigText];
                        _arrowElement.Style = ss[XCommonStyles.ToolBarArrow];
                        _iconElement.Style = ss[p_o ? XCommonStyles.SmallImageFlip : XCommonStyles.SmallImage];
                    }
                    else
                    {
                        this.Style = ss[XElementStyles.SmallSplit];
                        SplitButtonElement.Style = ss[XElementStyles.SmallSplitButton];
                        this.p_e.Style = ss[XElementStyles.SmallSplitDropDown];
                        _textElement.Style = ss[XQatStyles.QatText];
                        _arrowElement.Style = ss[XCommonStyles.DropDownArrow];
                        _iconElement.Style = ss[p_o ? XCommonStyles.SmallImageFlip : XCommonStyles.SmallImage];
                    }

                    // The font event marks the item as hosted in a toolbar, and the text height is
                    // computed after it, so the arrow height follows the final text height.
                    this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = true });
                    _textElement.Height = _textElement.Style.InflateHeight(ss.o);
                    _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                    _arrowElement.Height = _textElement.Height;
                    this.OnSizingChanged();
                }
                else
                    if (this.IsInToolBar && !this.IsInConfigToolBar && this.IsHiddenInBackstageLayout) // medium mode (ribbon's tab)
                {
                    // Medium row for items in a tab toolbar that is not the config toolbar. The
                    // icon gets the 20-unit standard size.
                    if (ButtonOffsetX)
                        BuildDefaultLayout();
                    UpdateImages(rs, StyleImagePalette.RibbonItem);

                    _textElement.Style = ss[XCommonStyles.NormalText];
                    this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = true });
                    this.Style = ss[XElementStyles.MediumSplit];
                    SplitButtonElement.Style = ss[XElementStyles.MediumSplitButton];
                    this.p_e.Style = ss[XElementStyles.MediumSplitDropDown];
                    _arrowElement.Style = ss[XCommonStyles.DropDownArrow];
                    this.Height = this.IsHiddenInBackstageLayout ? ss.u : ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.MediumItemHeight]);
                    _iconElement.Style = ss[p_o ? XCommonStyles.SmallImageFlip : XCommonStyles.SmallImage];
                    _textElement.Height = _textElement.Style.InflateHeight(ss.o);
                    _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                    _arrowElement.Height = _textElement.Height;
                    this.ApplyStandardIconSize();
                }
                else if(this.IsInToolBar) // small mode (ribbon)
                {
                    // Small row in a toolbar; the config toolbar gets its own frame, text and
                    // arrow styles and the form item palette.
                    if (ButtonOffsetX)
                        BuildDefaultLayout();

                    if (this.IsInConfigToolBar)
                    {// ribbon toolbar item
                        UpdateImages(rs, StyleImagePalette.FormItem);

                        _textElement.Style = ss[XCommonStyles.ConfigText];

                        this.Style = ss[XElementStyles.ToolBarSplit];
                        SplitButtonElement.Style = ss[XElementStyles.ConfigToolBarSplitButton];
                        this.p_e.Style = ss[XElementStyles.ConfigToolBarSplitDropDown];
                        _arrowElement.Style = ss[XCommonStyles.ToolBarArrow];

                    }
                    else
                    {
                        UpdateImages(rs, StyleImagePalette.RibbonItem);

                        _textElement.Style = ss[XCommonStyles.NormalText];
                        
                        this.Style = ss[XElementStyles.SmallSplit];
                        SplitButtonElement.Style = ss[XElementStyles.SmallSplitButton];
                        this.p_e.Style = ss[XElementStyles.SmallSplitDropDown];
                        _arrowElement.Style = ss[XCommonStyles.DropDownArrow];
                        
                    }
                    this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = true });

                    this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
                    _iconElement.Style = ss[p_o ? XCommonStyles.SmallImageFlip : XCommonStyles.SmallImage];
                    
                    _textElement.Height = _textElement.Style.InflateHeight(ss.o);
                    _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                    _arrowElement.Height = _textElement.Height;
                    this.OnSizingChanged();
                }
                else // app menu
                    if (this.IsInApplicationMenu)
                {
                    // MainButton is set only by BuildAppMenuLayout, so the application menu layout
                    // is built once. The icon is flagged Parented and CustomSplit.
                    if (!this.MainButton)
                        BuildAppMenuLayout();
                    UpdateImages(rs, StyleImagePalette.DropDown);
                    this._iconElement.SetFlags(ElementFlags.Parented, true, false);
                    this._iconElement.SetFlags(ElementFlags.CustomSplit, true, false);

                    this.Style = ss[XMenuStyles.MenuSplit];
                    SplitButtonElement.Style = ss[XMenuStyles.MenuSplitButton];
                    this.p_e.Style = ss[XMenuStyles.MenuSplitDropDown];
                    _dockPanel.Style = ss[XCommonStyles.SpreadContents];
                    _imageCell.Style = ss[XMenuStyles.MenuToggleImageCell];
                    int cellSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
                    _imageCell.Size = _imageCell.Style.Inflate(cellSize, cellSize);
                    _iconElement.Style = ss[p_o ? XMenuStyles.MenuLargeChangedImage : XMenuStyles.MenuLargeImage];
                    // The icon is sized to a 32-unit square inflated by its style, the same base
                    // size as its cell.
                    _iconElement.Size = _iconElement.Style.Inflate(cellSize, cellSize);
                    _textCell.Style = ss[XMenuStyles.MenuLabelCell];
                    _textElement.Style = ss[XMenuStyles.LabelText];
                    _textElement.Height = _textElement.Style.InflateHeight(ss.o);
                    _arrowCell.Style = ss[XMenuStyles.SubmenuArrowCell];
                    _arrowCell.Size = new Size(-1, -1);
                    _arrowElement.Style = ss[XMenuStyles.SubmenuArrowElement];
                    _arrowElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                }
                else // large mode (app menu sub)
                    if (this.IsLargeInGroup)
                {
                    // Large menu layout with a description line under the bold label; it is built
                    // once and marked by the XRibbonElement ImageCell flag.
                    if (!((XRibbonElement)this).ImageCell)
                        BuildLargeMenuLayout();
                    UpdateImages(rs, StyleImagePalette.DropDown);
                    this._iconElement.SetFlags(ElementFlags.Parented, true, false);
                    this._iconElement.SetFlags(ElementFlags.CustomSplit, true, false);
                    this.Style = ss[XMenuStyles.MenuSplit];
                    SplitButtonElement.Style = ss[XMenuStyles.AppSubSplitButton];
                    this.p_e.Style = ss[XMenuStyles.MenuSplitDropDown];

                    // AccessKey supplies the description text; the paragraph is refilled only when
                    // it differs from the cached _description.
                    if (this.AccessKey != _description)
                    {
                        _descriptionElement.Children.Clear();
                        _descriptionElement.AddText(AccessKey);
                        _description = AccessKey;
                    }
                    // An empty AccessKey lets the label fill the whole button area; otherwise the
                    // label docks to the top above the description.
                    _buttonDockPanel.SetDock(_textCell, string.IsNullOrEmpty(this.AccessKey) ? DockStyle.Fill : DockStyle.Top);

                    var ddown = this.RibbonItem.Owner as LargeDropDownOwner;
                    // The item stretches to its ColumnPanel parent's width unless the owner's
                    // large drop-down is narrower than 100 logical units.
                    bool smallDropDown = ddown != null && ddown.LargeItemDropDownWidth < ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(100);

                    if (this.Parent is ColumnPanel && !smallDropDown)
                        this.Width = this.Parent.Width;

                    _dockPanel.Style = ss[XCommonStyles.SpreadContents];
                    _buttonDockPanel.Style = ss[XCommonStyles.SpreadContents];
                    _imageCell.Style = ss[XMenuStyles.MenuToggleImageCell];
                    int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
                    _imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);
                    _iconElement.Style = ss[p_o ? XMenuStyles.AppMenuLargeImageFlip : XMenuStyles.AppMenuLargeImage];
                    // Items whose stacked flag is set use a 16-unit icon through OnSizingChanged;
                    // all others use the 32-unit size through ApplyLargeIconSize.
                    if (_customOrientation)
                    {
                        iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
                        _iconElement.Size = _iconElement.Style.Inflate(iconSize, iconSize);
                        this.OnSizingChanged();
                    }
                    else
                    {
                        _iconElement.Size = _iconElement.Style.Inflate(iconSize, iconSize);
                        this.ApplyLargeIconSize();

                    }
                    _textCell.Style = ss[XMenuStyles.LargeLabelCell];
                    _textElement.Style = ss[XMenuStyles.BoldText];
                    _textElement.Height = _textElement.Style.InflateHeight(ss.q);
                    _descriptionCell.Style = ss[XMenuStyles.DescriptionCell];
                    _descriptionElement.Style = ss[XMenuStyles.DescriptionElement];
                    _arrowCell.Style = ss[XMenuStyles.SubmenuArrowCell];
                    _arrowCell.Size = new Size(-1, -1);
                    _arrowElement.Style = ss[XMenuStyles.SubmenuArrowElement];
                    _arrowElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                }
                else
                if (this.IsInMenuOrSplit) // menu
                {
                    // Generic menu or split host: same cell layout and styles as the inside-menu
                    // branch, with the font event marked as hosted in a menu.
                    if (!this.ButtonOffsetX)
                        BuildMenuLayout();
                    UpdateImages(rs, StyleImagePalette.DropDown);

                    this.Style = ss[XMenuStyles.MenuSplit];
                    SplitButtonElement.Style = ss[XMenuStyles.MenuSplitButton];
                    this.p_e.Style = ss[XMenuStyles.MenuSplitDropDown];
                    _dockPanel.Style = ss[XCommonStyles.SpreadContents];
                    _imageCell.Style = ss[XMenuStyles.MenuToggleImageCell];
                    int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
                    _imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);

                    _iconElement.Style = ss[p_o ? XMenuStyles.MenuLargeChangedImage : XMenuStyles.MenuLargeImage];
                    OnSizingChanged();


                    _textCell.Style = ss[XMenuStyles.MenuLabelCell];
                    _textElement.Style = ss[XMenuStyles.LabelText];
                    this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInMenu = true });

                    _textElement.Height = _textElement.Style.InflateHeight(ss.o);
                    _arrowCell.Style = ss[XMenuStyles.SubmenuArrowCell];
                    _arrowCell.Size = new Size(-1, -1);
                    _arrowElement.Style = ss[XMenuStyles.SubmenuArrowElement];
                    _arrowElement.Size = rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow);
                }
                else // QAT
                    if (IsHostedInQAT)
                {
                    // QAT items show text only when there is no custom image. A tooltip is
                    // generated when none is set or the current one was generated earlier.
                    if (ButtonOffsetX)
                        BuildDefaultLayout();
                    UpdateImages(rs, StyleImagePalette.FormItem);

                    this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);

                    this.Style = ss[XElementStyles.SmallSplit];
                    SplitButtonElement.Style = ss[XElementStyles.SmallSplitButton];
                    this.p_e.Style = ss[XElementStyles.SmallSplitDropDown];
                    _iconElement.Style = ss[p_o ? XQatStyles.QatSmallImageFlip : XQatStyles.QatSmallImage];
                    this.OnSizingChanged();
                    _textElement.Style = ss[XQatStyles.QatText];
                    _textElement.Height = _textElement.Style.InflateHeight(ss.o);
                    _textElement.Visible = !HasCustomImage;
                    _arrowElement.Style = ss[XCommonStyles.DropDownArrow];
                    _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                    _arrowElement.Height = _textElement.Height;

                    if(ShortcutKeys || ToolTip.Length == 0)
                    {
                        ToolTip = RibbonTextHelper.CreateTooltip(Text);
                        ShortcutKeys = true;
                    }
                }
                else
                    if (HasStatusBarChild)
                    {
                        // ButtonOffsetY is set only by BuildStatusBarLayout, so that layout is
                        // built when it isn't current.
                        if (false == this.ButtonOffsetY)
                            BuildStatusBarLayout();
                        UpdateImages(rs, StyleImagePalette.StatusBar);

                        this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarHeight]);

                        this.Style = ss[XStatusBarStyles.StatusSplit];
                        SplitButtonElement.Style = ss[XStatusBarStyles.StatusSplitButton];
                        this.p_e.Style = ss[XStatusBarStyles.StatusSplitDropDown];
                        _iconElement.Style = ss[p_o ? XCommonStyles.SmallImageFlip : XCommonStyles.SmallImage];
                        _textCell.Style = ss[XCommonStyles.SpreadContents];
                        _bottomCell.Style = ss[XCommonStyles.SpreadContents];

                        C1StatusBar sb = this.RibbonItem.RibbonControl as C1StatusBar;
                        // An active status bar gets the text style with hot key display; inactive
                        // bars use the plain outer text style.
                        if (sb != null && sb.IsActive) {
                            _textElement.Style = ss[XCommonStyles.OuterTextWithHotKey];
                        } else {
                            _textElement.Style = ss[XCommonStyles.OuterText];
                        }
                        this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement));
                        
                        _textElement.Height = _textElement.Style.InflateHeight(ss.o);
                        _arrowElement.Style = ss[XCommonStyles.OuterDropDownArrow];
                        _arrowElement.Width = _arrowElement.Style.InflateWidth(rs.GlyphSet.GetSize(StyleGlyph.SmallArrowDown).Width);
                        _arrowElement.Height = _textElement.Height;
                        this.OnSizingChanged();
                    }
            }
        }

		/// <summary>
		/// Runs any pending text reflow first, because it changes the text elements' contents
		/// before they are measured.
		/// </summary>
		public override void Layout(Graphics g)
		{
			if(p_k) {
				p_k = false;
				RibbonTextHelper.m_u(g, _text, _textElement, _text2Element);
			}

			// Only the large menu layout has a description element, so other layouts go straight
			// to the base layout.
			if(!((XRibbonElement)this).ImageCell) {
				base.Layout(g);
				return;
			}

			// If the description's width changes from a non-zero value, for example 120 to 150,
			// the paragraph is marked dirty so it reflows. A first layout from 0 doesn't trigger
			// this.
			int old = _descriptionElement.Width;
			base.Layout(g);
			if(old!=0 && old!=_descriptionElement.Width)
				_descriptionElement.SetDirty();
		}

		/// <summary>
		/// Render also performs a pending reflow, so text is divided before drawing even if no
		/// Layout ran since the flag was set.
		/// </summary>
		public override void Render(Graphics g, Rectangle r)
		{
			if(p_k) {
				p_k = false;
				RibbonTextHelper.m_u(g, _text, _textElement, _text2Element);
			}
			base.Render(g, r);
		}
		/// <summary>
		/// Returns an empty rectangle when the text element is hidden, as in collapsed small or
		/// vertical arrangements.
		/// </summary>
		public override Rectangle GetTextRect(XView xView)
		{
			Rectangle textRect = Rectangle.Empty;
			if(_textElement.Visible){
				textRect = xView.GetBounds(_textElement);
			}
			return textRect;
		}
		/// <summary>
		/// The arrow element serves as the drop-down spot in every layout, because each builder
		/// places it somewhere under p_e.
		/// </summary>
		public override Element GetDropDownSpot()
		{
			return _arrowElement;
		}

		/// <summary>
		/// _imageCell is assigned only by the three menu-style builders, so hot and pressed states
		/// are mirrored into it only while one of those layouts is current.
		/// </summary>
		protected override void ProcessHotChanged()
		{
			if (this.MainButton || ((XRibbonElement)this).ImageCell || this.ButtonOffsetX) {
				_imageCell.IsHot = SplitButtonElement.IsHot;
			}
		}

		protected override void ProcessPressedChanged()
		{
			if (this.MainButton || ((XRibbonElement)this).ImageCell || this.ButtonOffsetX) {
				_imageCell.IsPressed = SplitButtonElement.IsPressed;
			}
		}

		/// <summary>
		/// Any hot-state update reruns the group style pass so group items pick up their new
		/// sizing.
		/// </summary>
		internal override void UpdateHotState()
		{
		    base.UpdateHotState();
			ApplyControlStyleSet();
		}

		/// <summary>
		/// The click is raised before any toggle, so click handlers see the Pressed value from
		/// before this activation; the styles are then reapplied and listeners notified.
		/// </summary>
		internal override void OnActivate()
		{
			this.RaiseClicked();
			if (PressToggles) {
				RibbonSplitButton pc = this.RibbonItem as RibbonSplitButton;
				if (pc != null) {
					pc.Pressed = !pc.Pressed;
				}
			}
			this.ApplyControlStyleSet();
			this.NotifyItemClicked();
		}
		/// <summary>
		/// The main part's hot flag is refreshed before the base update, so the style pass that
		/// follows sees the current hot state.
		/// </summary>
		internal override void OnHotStateUpdated()
		{
			SplitButtonElement.IsHot = RibbonUtil.m_l(SplitButtonElement);
			base.OnHotStateUpdated();
			this.ApplyControlStyleSet();
		}
		/// <summary>
		/// After losing focus the styles are reapplied and any mouse press in progress is released.
		/// </summary>
		internal override void OnLostFocus()
		{
			base.OnLostFocus();
			this.ApplyControlStyleSet();
			HandleMouseRelease();
		}

		/// <summary>
		/// The accessible name is the text formatted as a tooltip, or the base name when the text
		/// is empty.
		/// </summary>
		protected override string AccName
		{
			get
			{
				if (this.Text.Length > 0) { return RibbonTextHelper.CreateTooltip(this.Text); }
				return base.AccName;
			}
		}

		/// <summary>
		/// Notifies the owning RibbonSplitButton through m_b; other item types get no notification.
		/// </summary>
		internal virtual void NotifyItemClicked()
		{
			RibbonSplitButton pc = this.RibbonItem as RibbonSplitButton;
			if (pc != null)
				pc.m_b();
		}

		/// <summary>
		/// Sizing is computed only for items hosted in a group, with the group's effective sizing.
		/// </summary>
		private void ApplyGroupStyle(XStyleSet ss)
		{
			if (this.IsInGroup) {
				ComputeSizing(EffectiveSizing, ss);
			}
		}

		/// <summary>
		/// Detaches every child from all panels and clears the four layout flags. The cells
		/// themselves stay referenced, so a later builder can reuse the elements; null checks cover
		/// cells that no builder has created yet.
		/// </summary>
		private void ClearLayout()
		{
			Children.Clear();
			SplitButtonElement.Children.Clear();
			p_e.Children.Clear();
			_bottomCell.Children.Clear();

			if (_textCell != null) _textCell.Children.Clear();
			if (_dockPanel != null) _dockPanel.Children.Clear();
			if (_buttonDockPanel != null) _buttonDockPanel.Children.Clear();
			if (_imageCell != null) _imageCell.Children.Clear();
			if (_descriptionCell != null) _descriptionCell.Children.Clear();
			if (_arrowCell != null) _arrowCell.Children.Clear();

			ButtonOffsetY = false;
			MainButton = false;
			((XRibbonElement)this).ImageCell = false;
			ButtonOffsetX = false;
		}
		/// <summary>
		/// Default structure: SplitButtonElement holds the icon then the text, and p_e holds
		/// _bottomCell with _text2Element and the arrow. IsStackedLayout depends on these indexes.
		/// No layout flag is set, which is how ApplyStyle2 recognizes this layout.
		/// </summary>
		private void BuildDefaultLayout()
		{
			ClearLayout();
			p_e.Children.Add(_bottomCell);
			SplitButtonElement.Children.Add(_iconElement);
			SplitButtonElement.Children.Add(_textElement);
			Children.Add(SplitButtonElement);
			Children.Add(p_e);

			_bottomCell.Children.Add(_text2Element);
			_bottomCell.Children.Add(_arrowElement);
		}
		/// <summary>
		/// A new text cell wraps _textElement next to the icon in the main part. The icon starts
		/// hidden, and ButtonOffsetY marks this layout as current.
		/// </summary>
		private void BuildStatusBarLayout()
		{
			ClearLayout();
			_textCell = new RowPanel();

			Children.Add(SplitButtonElement);
			Children.Add(p_e);
			p_e.Children.Add(_bottomCell);

			_textCell.Children.Add(_textElement);
			_bottomCell.Children.Add(_text2Element);

			_bottomCell.Children.Add(_arrowElement);

			SplitButtonElement.Children.Add(_iconElement);
			SplitButtonElement.Children.Add(_textCell);

			_iconElement.Visible = false;
			ButtonOffsetY = true;
		}
		/// <summary>
		/// The drop-down part docks right and the main part fills the rest, with the icon and text
		/// in separate cells. Pressed state is copied into the image cell when the item toggles.
		/// </summary>
		private void BuildAppMenuLayout()
		{
			ClearLayout();
			_dockPanel = new DockPanel();
			_imageCell = new RowPanel();
			_textCell = new RowPanel();
			_arrowCell = new RowPanel();
			_imageCell.Children.Add(_iconElement);
			_textCell.Children.Add(_textElement);
			SplitButtonElement.Children.Add(_imageCell);
			SplitButtonElement.Children.Add(_textCell);
			_arrowCell.Children.Add(_arrowElement);
			p_e.Children.Add(_arrowCell);
			Children.Add(_dockPanel);
			_dockPanel.AddChild(p_e, DockStyle.Right);
			_dockPanel.AddChild(SplitButtonElement, DockStyle.Fill);
			_iconElement.Visible = true;
			if (PressToggles || IsToggled)
				_imageCell.IsPressed = this.IsPressed;
			MainButton = true;
		}
		/// <summary>
		/// Inside the main part, _buttonDockPanel places the image cell left, the label on top and
		/// the description filling the rest; ApplyStyle2 may re-dock the label to fill when there
		/// is no description.
		/// </summary>
		private void BuildLargeMenuLayout()
		{
			ClearLayout();
			_dockPanel = new DockPanel();
			_imageCell = new RowPanel();
			_textCell = new RowPanel();
			_arrowCell = new RowPanel();
			_descriptionCell = new RowPanel();
			_descriptionElement = new ParagraphElement();
			_buttonDockPanel = new DockPanel();
			_imageCell.Children.Add(_iconElement);
			_textCell.Children.Add(_textElement);
			_descriptionCell.Children.Add(_descriptionElement);
			_buttonDockPanel.AddChild(_imageCell, DockStyle.Left);
			_buttonDockPanel.AddChild(_textCell, DockStyle.Top);
			_buttonDockPanel.AddChild(_descriptionCell, DockStyle.Fill);
			SplitButtonElement.Children.Add(_buttonDockPanel);
			_arrowCell.Children.Add(_arrowElement);
			p_e.Children.Add(_arrowCell);
			Children.Add(_dockPanel);
			_dockPanel.AddChild(p_e, DockStyle.Right);
			_dockPanel.AddChild(SplitButtonElement, DockStyle.Fill);
			_iconElement.Visible = true;
			if (PressToggles || IsToggled)
				_imageCell.IsPressed = this.IsPressed;
			((XRibbonElement)this).ImageCell = true;
		}
		/// <summary>
		/// Same structure as BuildAppMenuLayout, but it sets ButtonOffsetX instead of MainButton,
		/// so the menu branches and the application menu branch each recognize their own layout.
		/// </summary>
		private void BuildMenuLayout()
		{
			ClearLayout();
			_dockPanel = new DockPanel();
			_imageCell = new RowPanel();
			_textCell = new RowPanel();
			_arrowCell = new RowPanel();
			_imageCell.Children.Add(_iconElement);
			_textCell.Children.Add(_textElement);
			SplitButtonElement.Children.Add(_imageCell);
			SplitButtonElement.Children.Add(_textCell);
			_arrowCell.Children.Add(_arrowElement);
			p_e.Children.Add(_arrowCell);
			Children.Add(_dockPanel);
			_dockPanel.AddChild(p_e, DockStyle.Right);
			_dockPanel.AddChild(SplitButtonElement, DockStyle.Fill);
			_iconElement.Visible = true;
			if (PressToggles || IsToggled)
				_imageCell.IsPressed = this.IsPressed;
			ButtonOffsetX = true;
		}

#region Accessibility
		/// <summary>
		/// Asks the nearest enclosing ScrollablePanel to scroll this item into view.
		/// </summary>
		void C1.Win.Accessibility.Items.BaseInterfaces.IUiaScrollItemProvider.ScrollIntoView()
		{
			this.GetParent<ScrollablePanel>().ScrollIntoView(this);
		}
#endregion
	}
}
