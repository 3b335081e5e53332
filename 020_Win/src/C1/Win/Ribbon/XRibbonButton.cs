/*
 * Builds, styles and sizes the element tree of one ribbon button, and serves as its UI Automation
 * provider. The inner ButtonElement (_button) holds the icon, the text and a second text line by
 * default. ApplyStyle2 checks the host in a fixed order (backstage, menu, group, toolbars,
 * application menu, QAT, status bar, combo box, list item) and rebuilds the children through one
 * of the Setup…Mode methods when the base mode flags do not match. It then assigns styles, heights
 * and icon sizes, and in a group it hands over to ComputeSizing to choose a large, small or medium
 * shape. UpdateStyle supplies state-dependent colors and brushes for each named style, and text
 * colors pass through the UpdatingItemStyle event. Layout and Render split the text into two lines
 * only when NeedsTextSplit is set, and when ItemKey is set they hand measuring and drawing to the
 * RibbonButton's MeasureItem and DrawItem events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using C1.Framework;

namespace C1.Win.Ribbon
{
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class XRibbonButton : XRibbonElement, IMnemonicElement, RibbonItemInfo, DropDownItem, Accessibility.Items.IUiaButton, Accessibility.Items.BaseInterfaces.IUiaInvokeProvider, Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider, Accessibility.Items.BaseInterfaces.IUiaScrollItemProvider
	{
		#region Internal Elements
		/// <summary>
		/// Layout-mode containers. They are created only by the Setup…Mode methods and stay null
		/// until a mode that needs them has been built, which is why ClearLayoutModes reaches them
		/// through null-conditional calls.
		/// </summary>
		private protected RowPanel _imagePanel;
		private protected RowPanel _imageCell;
		private protected RowPanel _textCell;
		private protected RowPanel _descriptionCell;
		private protected ParagraphElement _descriptionElement;
		private protected RowPanel _rightPanel;
		private protected RowPanel _shortcutCell;
		private protected TextElement _shortcutElement;
		private protected RowPanel _arrowCell;
		private protected DockPanel _dockPanel;
		/// <summary>
		/// _button, _iconElement, _textElement and _text2Element are created in Initialize and are
		/// reused by every layout mode. Only their parent containers change.
		/// </summary>
		private protected ButtonElement _button;
		private protected IconElementWithStates _iconElement;
		private protected RibbonTextElement _textElement;
		/// <summary>
		/// Holds the second line when SplitText divides m_text for the stacked large layout. It is
		/// otherwise empty or hidden.
		/// </summary>
		private protected TextElement _text2Element;
		/// <summary>
		/// The border element and its panel exist only after SetupAppMenuItemMode has run.
		/// ApplyStyle2 styles them or hides the panel for the application menu and backstage.
		/// </summary>
		Element _borderElement;
		RowPanel _borderPanel;
		#endregion

		#region Private fields
		TextImageRelation _TextImageRelation;
		/// <summary>
		/// Backing flag for IsStackedLayout. It is only set to true when the setter finds the item
		/// in a group and not initializing.
		/// </summary>
		bool _wrapText;
		Keys m_ShortcutKey;
		/// <summary>
		/// Written through DropDownItem.Checked. UpdateStyle also reads it to give checked
		/// backstage menu items the pressed brush.
		/// </summary>
		bool _isChecked;
		/// <summary>
		/// Set only by SetupComboBoxOptionMode and cleared by ClearLayoutModes. ApplyStyle2 uses it
		/// to avoid rebuilding the combo layout, and RaiseClicked uses it to spot combo options.
		/// </summary>
		bool _isInComboOption;
		/// <summary>
		/// Backing field for TextImageRelation2. ComputeSizing resets it to false on each pass and
		/// sets it to true only in the backstage-hidden and large branches.
		/// </summary>
		bool _textImageRelation2;
		/// <summary>
		/// Owner-drawn switch read by Layout and Render. SetNeedsMeasure changes it and invalidates
		/// the element.
		/// </summary>
		bool _itemKey;
		#endregion

		#region Internal fields
		/// <summary>
		/// Last AccessKey text written into the description paragraph. The paragraph is rebuilt
		/// only when AccessKey differs from it.
		/// </summary>
		private protected string _lastDescription = string.Empty;
		/// <summary>
		/// Full, unsplit caption. SplitText and UnwrapText always start from this value, never from
		/// the text elements.
		/// </summary>
		string m_text = string.Empty;
		/// <summary>
		/// Returned both by ContentElement and by GetNameText.
		/// </summary>
		string m_symbolStyle = string.Empty;
		/// <summary>
		/// Explicit shortcut caption. When it is non-empty, UpdateShortcut shows it instead of text
		/// formatted from m_ShortcutKey.
		/// </summary>
		string m_StringForOverwrittingKeyMapping = string.Empty;
		#endregion

		#region Ctor and Init
		internal XRibbonButton(IRibbonItem ribbonItem)
			: base(ribbonItem)
		{
			this.ProcessChildrenEvents = true; //ensure XRibbonButton receive children events
			// The button takes keyboard focus and draws a focus rectangle. It starts collapsed
			// until the ribbon shows it.
			base.Focusable = true;
			base.ShowFocusRectangle = true;
			this.SetCollapsed(true, false);
		}

		/// <summary>
		/// Builds the default layout: icon, first text line and second text line inside _button, in
		/// the same order SetupDefaultMode uses. The icon and second line start hidden, and
		/// ComputeSizing or ShowHideIconElement make them visible.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			_button = CreateButton();

			_iconElement = new IconElementWithStates(this.RibbonItem);
			_iconElement.Visible = false;
			_textElement = new RibbonTextElement(null);
			_text2Element = new TextElement();
			_text2Element.Visible = false;

			_button.Children.Add(_iconElement);
			_button.Children.Add(_textElement);
			_button.Children.Add(_text2Element);
			this.Children.Add(_button);

		}

		internal override void Dispose()
		{
			base.Dispose();
		}

		#endregion

		#region Public API

		/// <summary>
		/// Items inside a combo box and custom QAT buttons cannot be added to the QAT.
		/// </summary>
		public override bool CanBeAddedToQat
		{
			get
			{
				return !IsInComboBox && !IsCustomQatButton;
			}
		}

		internal override bool SupportsDropTarget
		{
			get
			{
				return true;
			}
		}

		public override bool SupportsImageProperty()
		{
			return true;
		}

		internal override bool IsCustomDrawn()
		{
			return true;
		}

		internal override bool IsPartOfHitChain()
		{
			return true;
		}

		#endregion

		#region IMnemonicElement Members

		/// <summary>
		/// A mnemonic key press acts as a click on the inner button, and returning true reports the
		/// key as handled.
		/// </summary>
		bool IMnemonicElement.HandleMnemonic()
		{
			MainButton.PerformClick();
			return true;
		}

		#endregion

		#region RibbonItemInfo Members

		string RibbonItemInfo.GetSymbolStyle()
		{
			return GetToolTipText();
		}

		Point RibbonItemInfo.CalcImageBounds(Size imageSize, Rectangle textBounds)
		{
			return GetAnchorPoint(imageSize, textBounds);
		}

		/// <summary>
		/// After clicking, if the parent is a ListItemContainer whose popup is a DropDownNavigator,
		/// the navigator's current element moves to that container. Keyboard navigation then
		/// continues from the clicked item. Always returns null, so no drop-down result is
		/// reported.
		/// </summary>
		DropDownResult RibbonItemInfo.PerformClick()
		{
			MainButton.PerformClick();
			ListItemContainer container = base.Parent as ListItemContainer;
			if (container != null && (object)container.PopupScopeNode is DropDownNavigator)
				((DropDownNavigator)(object)container.PopupScopeNode).CurrentElement = container;
			return null;
		}
		#endregion

		internal string ContentElement
		{
			get
			{
				return this.m_symbolStyle;
			}
			set
			{
				this.m_symbolStyle = value;
			}
		}

		/// <summary>
		/// Returns the same value as ContentElement, not the caption. GetCaptionText returns the
		/// caption.
		/// </summary>
		internal override string GetNameText()
		{
			return this.m_symbolStyle;
		}

		internal override string GetCaptionText()
		{
			return Text;
		}

		#region DropDownItem Members

		/// <summary>
		/// A set to the current value does nothing. ItemSelected fires only on the change to true,
		/// and every change invalidates so the checked brush of backstage menu items repaints.
		/// </summary>
		bool DropDownItem.Checked
		{
			get
			{
				return _isChecked;
			}
			set
			{
				if (this._isChecked != value)
				{
					this._isChecked = value;
					if (this._isChecked)
					{
						this.OnItemSelected();
					}

					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Always false regardless of Checked, and AutoCheck is also always false, so this item
		/// never checks itself.
		/// </summary>
		bool DropDownItem.IsChecked
		{
			get { return false; }
		}

		bool DropDownItem.AutoCheck
		{
			get { return false; }
		}

		void DropDownItem.UpdateCheckedForOwner()
		{
		}

		#endregion

		#region ISelectableInGroup Members

		public event EventHandler ItemSelected;

		/// <summary>
		/// Raises ItemSelected with empty arguments if any handler is attached.
		/// </summary>
		void OnItemSelected()
		{
			if (this.ItemSelected != null)
				ItemSelected(this, EventArgs.Empty);
		}


		#endregion

		#region Properties accroding to IconElement
		/// <summary>
		/// Only ComputeSizing writes this flag, through the private setter.
		/// </summary>
		internal bool TextImageRelation2
		{
			get
			{
				return _textImageRelation2;
			}
			private set
			{
				_textImageRelation2 = value;
			}
		}

		internal bool ItemKey
		{
			get
			{
				return _itemKey;
			}
			set
			{
				_itemKey = value;
			}
		}

		/// <summary>
		/// True whenever the icon element holds a non-default image. ComputeSizing,
		/// ShowHideIconElement and the QAT branch treat it as "the button has an image".
		/// </summary>
		internal bool CloseButton
		{
			get
			{
				return (!_iconElement.IsDefaultImage);
			}
		}

		internal ButtonElement MainButton
		{
			get
			{
				return this._button;
			}
		}

		internal RowPanel ImageCell
		{
			get { return _imageCell; }
		}

		/// <summary>
		/// Setting this forwards the value to RepeatDelay, and ButtonOffsetY forwards to
		/// RepeatInterval. Both take effect only when _button is an AutoRepeatButton, which the
		/// default CreateButton returns; otherwise the value is dropped.
		/// </summary>
		internal int ButtonOffsetX
		{
			set
			{
				AutoRepeatButton b = _button as AutoRepeatButton;
				if (b != null)
					b.RepeatDelay = value;
			}
		}

		internal int ButtonOffsetY
		{
			set
			{
				AutoRepeatButton b = _button as AutoRepeatButton;
				if (b != null)
					b.RepeatInterval = value;
			}
		}

		/// <summary>
		/// Setting this refreshes the shortcut element at once. Before the menu layout has created
		/// that element the call does nothing, and SetupMenuItemMode applies the stored value
		/// later.
		/// </summary>
		internal string ShortcutText
		{
			get
			{
				return m_StringForOverwrittingKeyMapping;
			}
			set
			{
				this.m_StringForOverwrittingKeyMapping = value;
				UpdateShortcut();
			}
		}

		internal Keys ShortcutKeys
		{
			get
			{
				return this.m_ShortcutKey;
			}
			set
			{
				this.m_ShortcutKey = value;
				UpdateShortcut();
			}
		}
		#endregion

		#region Text and Text image relation
		/// <summary>
		/// A changed caption is put whole into the first line and the second line is cleared.
		/// RewrapText then asks for a new split if the layout is stacked, so the next Layout or
		/// Render redistributes the words.
		/// </summary>
		internal string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				if (m_text != value)
				{
					m_text = value;
					_textElement.Text = value;
					_text2Element.Text = string.Empty;
					this.RewrapText();
					this.RefreshIfVisible();
				}
			}
		}

		/// <summary>
		/// The new relation only re-runs group sizing and refreshes when the button sits in a
		/// group. Elsewhere it is stored for the next ApplyStyle2.
		/// </summary>
		internal override TextImageRelation TextImageRelation
		{
			get
			{
				return _TextImageRelation;
			}
			set
			{
				if (_TextImageRelation != value)
				{
					_TextImageRelation = value;

					if (IsInGroup)
					{
						this.CanLayoutGroup(EffectiveSizing);
						this.RefreshIfVisible();
					}
				}
			}
		}

		/// <summary>
		/// Turning stacking off unwraps the text and makes the button horizontal at once. Turning
		/// it on takes effect only when the item is not initializing and is in a group; otherwise
		/// _wrapText stays false and the request is dropped. For example, a true set during
		/// initialization leaves the button unstacked until ComputeSizing sets it again.
		/// </summary>
		internal override bool IsStackedLayout
		{
			get
			{
				return _wrapText;
			}
			set
			{
				if (IsStackedLayout != value)
				{
					if (!value)
					{
						UnwrapText();
						_button.Orientation = Orientation.Horizontal;
						_wrapText = false;
						return;
					}
					if (!this.RibbonItem.Initializing && IsInGroup)
					{
						base.NeedsTextSplit = true;
						_button.Orientation = Orientation.Vertical;
						_wrapText = true;
					}
				}
			}
		}
		#endregion

		#region Parent-child elements

		/// <summary>
		/// The popup scope node is marked selected while the hot state changes, then its previous
		/// Selected value is restored. check true makes the button hot; false clears both pressed
		/// and hot.
		/// </summary>
		internal void SetButtonPressed(bool check)
		{
			bool tempSelected = false;
			if (this.PopupScopeNode != null)
			{
				tempSelected = this.PopupScopeNode.Selected;
				this.PopupScopeNode.Selected = true;
			}
			if (check)
				XRibbonElement.SetHotWithoutEvents(_button, true);
			else
			{
				_button.IsPressed = false;
				XRibbonElement.SetHotWithoutEvents(_button, false);
			}
			if (this.PopupScopeNode != null)
			{
				this.PopupScopeNode.Selected = tempSelected;
			}
		}

		/// <summary>
		/// Changes ItemKey and invalidates only when the value actually differs.
		/// </summary>
		internal void SetNeedsMeasure(bool check)
		{
			if (this.ItemKey != check)
			{
				this.ItemKey = check;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Only marks the text for splitting. The split happens at the next Layout(Graphics) or
		/// Render, where a Graphics is available.
		/// </summary>
		public void RewrapText()
		{
			if (this.IsStackedLayout)
				base.NeedsTextSplit = true;
		}


		/// <summary>
		/// If a split is still pending, cancelling it is all that happens and the text elements are
		/// left as they are. Otherwise the full caption goes back into the first line and the
		/// second line is emptied.
		/// </summary>
		public void UnwrapText()
		{
			if (base.NeedsTextSplit)
			{
				base.NeedsTextSplit = false;
				return;
			}
			_textElement.Text = this.m_text;
			_text2Element.Text = string.Empty;
		}


		/// <summary>
		/// Factory hook for the inner button. The default AutoRepeatButton is what ButtonOffsetX
		/// and ButtonOffsetY act on.
		/// </summary>
		protected virtual ButtonElement CreateButton()
		{
			return new AutoRepeatButton();
		}

		/// <summary>
		/// The three base flags are set by the app-menu, app-submenu and menu-item modes, which all
		/// create _imageCell. In those modes the cell mirrors the button's hot state. Combo option
		/// mode sets none of these flags, so its image cell is not updated here.
		/// </summary>
		protected virtual void ProcessHotChanged()
		{
			if (base.MainButton || base.ImageCell || base.ButtonOffsetX)
			{
				this._imageCell.IsHot = this.IsHot;
			}
		}

		internal virtual void OnPressedChanged()
		{
			ProcessPressedChanged();
		}

		/// <summary>
		/// Same mode check as ProcessHotChanged, mirroring the pressed state into the image cell.
		/// </summary>
		protected virtual void ProcessPressedChanged()
		{
			if (base.MainButton || base.ImageCell || base.ButtonOffsetX)
			{
				this._imageCell.IsPressed = this.IsPressed;
			}
		}

		/// <summary>
		/// The icon shows when there is an image, or in a combo box or the application menu. Inside
		/// a menu or split it is then hidden again unless there is an image. For example, a combo
		/// item without an image keeps an empty icon slot, while a menu item without one has no
		/// icon.
		/// </summary>
		private void ShowHideIconElement()
		{
			_iconElement.Visible = (CloseButton || IsInComboBox || IsInApplicationMenu);
			if (IsInMenuOrSplit && !CloseButton)
				_iconElement.Visible = false;
		}

		/// <summary>
		/// Small icon: 16 logical units converted to device pixels. At a 1.5 scale, for example,
		/// the icon becomes 24×24.
		/// </summary>
		internal override void OnSizingChanged()
		{
			int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
			_iconElement.ResizeIcon(new Size(iconSize, iconSize));

			ShowHideIconElement();
		}

		/// <summary>
		/// Medium icon of 20 logical units, e.g. 30×30 at a 1.5 scale.
		/// </summary>
		internal virtual void ApplyMediumIconSize()
		{
			int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(20);
			_iconElement.ResizeIcon(new Size(iconSize, iconSize));

			ShowHideIconElement();
		}

		/// <summary>
		/// Large icon of 32 logical units, e.g. 48×48 at a 1.5 scale.
		/// </summary>
		internal virtual void ApplyLargeIconSize()
		{
			int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
			_iconElement.ResizeIcon(new Size(iconSize, iconSize));

			ShowHideIconElement();
		}


		/// <summary>
		/// Picks the button's shape inside a group from the sizing request and the available
		/// images. The checks run in order: backstage-hidden gives a medium row; an image under a
		/// non-overlay relation gives an overlay layout unless the group shrinks to small with a
		/// small image under default sizing; a large image gives a stacked large button; anything
		/// else gives a small button. It always returns true.
		/// </summary>
		internal override bool ComputeSizing(GroupSizing gs, XStyleSet xs)
		{
			// The MediumToCG bit of the group sizing. It keeps a button that has both large and
			// small images out of the large branch.
			bool isLargeButtonDragging = (gs & GroupSizing.MediumToCG) != 0;
			bool hasLargeImage = false;
			// With LargeImageOnly support the sizing bit is ignored. A large image is assumed when
			// the icon's normal-state maximum size reaches the scaled large image size in both
			// width and height. Otherwise HasLargeImage decides below.
			if (SizingSupport == SupportedGroupSizing.LargeImageOnly)
			{
				isLargeButtonDragging = false;
				Size maxSize = _iconElement.GetMaxSize(IconVisualState.Normal);
				Size largeSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(RibbonConst.Ribbon_LargeImageSize);
				hasLargeImage = maxSize.Width >= largeSize.Width && maxSize.Height >= largeSize.Height;
			}
			// The base ShortcutKeys flag marks a tooltip generated from Text. It is dropped here
			// so it is only regenerated in a branch that hides the text again; tooltips set
			// elsewhere have non-zero length and are never overwritten.
			if (base.ShortcutKeys)
			{
				this.ToolTip = string.Empty;
				base.ShortcutKeys = false;
			}
			if (!hasLargeImage)
				hasLargeImage = _iconElement.HasLargeImage(IconVisualState.Normal);
			bool hasSmallImage = _iconElement.HasSmallImage(IconVisualState.Normal);
			TextImageRelation2 = false;

			// Backstage-hidden buttons get a medium-height horizontal row, never stacked, and
			// TextImageRelation2 is set.
			if (this.IsHiddenInBackstageLayout)
			{
				TextImageRelation2 = true;
				this.IsStackedLayout = false;

				this.Height = xs.MediumItemHeight;
				MainButton.Style = xs[XElementStyles.MediumButton];
				MainButton.Orientation = Orientation.Horizontal;
				// Text stays visible unless the group shrinks to small, the button has an image
				// and sizing is default. In that case the text is hidden and, if no tooltip
				// exists, the caption becomes the tooltip.
				if ((gs & GroupSizing.SmallToCG) == 0 || !this.CloseButton || SizingSupport != SupportedGroupSizing.Default)
				{
					//normal item
					_textElement.Style = xs[XCommonStyles.NormalText];
					_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
					_textElement.Visible = true;
				}
				else
				{
					_textElement.Visible = false;
					if (ToolTip.Length == 0)
					{
						ToolTip = RibbonTextHelper.CreateTooltip(Text);
						base.ShortcutKeys = true;
					}
				}
				_text2Element.Visible = false;
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XCommonStyles.ImageFlip : XCommonStyles.Image];
				ApplyMediumIconSize();
			}
			else if (this.TextImageRelation != TextImageRelation.Overlay && CloseButton
				&& (!hasSmallImage || (gs & GroupSizing.SmallToCG) == 0 || SizingSupport != SupportedGroupSizing.Default))
			{
				// Reached for a button with an image whose relation is not Overlay, unless it is
				// shrinking to small under default sizing while having a small image. The icon is
				// drawn in overlay mode and the element is marked dirty so it is laid out again.
				this.IsStackedLayout = false;
				base.SetFlags(ElementFlags.IconElementWithStatesOverlayMode, true, false);
				base.SetDirty(true, true);

				// ImageBeforeText gives a horizontal small-button row; every other relation stacks
				// icon over text vertically.
				if (this.TextImageRelation == TextImageRelation.ImageBeforeText)
				{
					MainButton.Orientation = Orientation.Horizontal;
					MainButton.Style = xs[XElementStyles.SmallButton];
				}
				else
				{
					MainButton.Orientation = Orientation.Vertical;
					MainButton.Style = xs[XElementStyles.VerticalButton];
				}
				_textElement.Style = xs[XCommonStyles.NormalText];
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_textElement.Visible = true;
				_text2Element.Visible = false;
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XCommonStyles.InnerImageFlip : XCommonStyles.InnerImage];
				if (CloseButton || !(isLargeButtonDragging))
				{
					ApplyLargeIconSize();
				}
				else
				{
					OnSizingChanged();
				}
			}
			else if (hasLargeImage && (!hasSmallImage || !(isLargeButtonDragging)))
			{
				// Large stacked button: LargeItemHeight tall, with two centered text lines so a
				// long caption can wrap onto _text2Element. Setting IsStackedLayout to true
				// requests that split.
				TextImageRelation2 = true;
				this.IsStackedLayout = true;

				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(xs.RibbonStyle.ConstSet[StyleConst.LargeItemHeight]);
				MainButton.Style = xs[XElementStyles.LargeButton];
				_textElement.Style = xs[XCommonStyles.CenteredText];
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_text2Element.Style = xs[XCommonStyles.CenteredText];
				_text2Element.Height = _text2Element.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_textElement.Visible = true;
				_text2Element.Visible = true;
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XCommonStyles.ImageFlip : XCommonStyles.Image];
				ApplyLargeIconSize();
			}
			else
			{
				// small button
				this.IsStackedLayout = false;

				// SmallItemHeight scaled to device pixels, with a single horizontal row and the
				// 16-unit icon.
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(xs.RibbonStyle.ConstSet[StyleConst.SmallItemHeight]);
				MainButton.Style = xs[XElementStyles.SmallButton];
				MainButton.Orientation = Orientation.Horizontal;
				if ((gs & GroupSizing.SmallToCG) == 0 || !this.CloseButton || SizingSupport != SupportedGroupSizing.Default)
				{
					//normal item
					_textElement.Style = xs[XCommonStyles.NormalText];
					_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
					_textElement.Visible = true;
				}
				else
				{
					_textElement.Visible = false;
					if (ToolTip.Length == 0)
					{
						ToolTip = RibbonTextHelper.CreateTooltip(Text);
						base.ShortcutKeys = true;
					}
				}
				_text2Element.Visible = false;
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XCommonStyles.ImageFlip : XCommonStyles.Image];
				OnSizingChanged();
			}

			// Each visible, styled text element is offered to UpdatingItemFont handlers, with the
			// second line first, after all sizing changes are done.
			if (_text2Element.Visible && _text2Element.Style != null)
				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _text2Element) { IsHostedInGroup = true });

			if (_textElement.Visible && _textElement.Style != null)
				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInGroup = true });


			return true;
		}

		/// <summary>
		/// Fills in the dynamic style named ds.Name from the button's state and the current color
		/// and brush sets. It returns true for every name it knows and false otherwise. Image
		/// styles set ForeColor directly. Text styles put their color into e and raise
		/// UpdatingItemStyle, then copy e.ForeColor back, so a handler can replace the color.
		/// </summary>
		protected override bool UpdateStyle(DynamicStyle ds, Element te)
		{
			UpdatingItemStyleEventArgs e = new UpdatingItemStyleEventArgs(this.RibbonItem as RibbonItem) { IsEnabled = this.IsEnabled, IsHot = this.IsHot, IsPressed = this.IsPressed };
			RibbonStyle rs = ((XStyleSet)ds.Owner).RibbonStyle;
			StyleColorSet cs = rs.ColorSet;
			switch (ds.Name)
			{
				//image
				case "TabBorder":
					// The hot border brush is applied only while hot; otherwise the style keeps
					// what it already had.
					if (this.IsHot)
						ds.BackBrushProvider = cs.CreateProvider(StyleColor.TabCaptionHotBorder);
					return true;
				case "ButtonImage":
				case "ButtonImageFlip":
				case "InnerButtonImage":
				case "InnerButtonImageFlip":
					// Special panels use drop-down text, buttons in or under the top toolbar use
					// the active title text, and all others use the normal text color.
					if (this.IsInSpecialPanel)
						ds.ForeColor = cs[StyleColor.DropDownText];
					else if (this.IsInTopToolBarOrBelow)
						ds.ForeColor = cs[StyleColor.FormActiveTitleText];
					else
						ds.ForeColor = cs[StyleColor.Text];
					return true;
				case "MenuButtonImage":
				case "MenuButtonImageFlip":
					// Backstage uses the application-menu text color; all other menus use the
					// drop-down text color.
					if (this.IsInBackstage)
						ds.ForeColor = cs[StyleColor.AppMenuItemText];
					else
						ds.ForeColor = cs[StyleColor.DropDownText];
					return true;
				case "AppSubButtonImage":
				case "AppSubButtonImageFlip":
					ds.ForeColor = cs[StyleColor.MenuBoldText];
					return true;
				case "ConfigButtonImage":
				case "ConfigButtonImageFlip":
					if (this.IsInTopToolBarOrBelow)
						ds.ForeColor = cs[StyleColor.FormActiveTitleText];
					else
						ds.ForeColor = cs[StyleColor.ToolBarText];
					return true;
				case "QatButtonImage":
				case "QatButtonImageFlip":
					if (this.IsInSpecialPanel)
						ds.ForeColor = cs[StyleColor.DropDownText];
					else if (this.IsInTopToolBarOrBelow)
						ds.ForeColor = cs[StyleColor.FormActiveTitleText];
					else
						ds.ForeColor = cs[StyleColor.FormItemText];
					return true;
				case "OuterButtonImage":
				case "OuterButtonImageFlip":
					ds.ForeColor = cs[StyleColor.StatusBarText];
					return true;
				//border
				case "LargeButton":
				case "SmallButton":
				case "VerticalButton":
				case "MediumButton":
					// In or below the top toolbar, outside special panels, form brushes are used.
					// There the hot brush also depends on IsAllowedInForm. Pressed takes priority
					// over hot, and a neutral button gets no back brush.
					if (this.IsInTopToolBarOrBelow && !this.IsInSpecialPanel)
					{
						if (this.IsPressed)
							ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.FormPressedButton);
						else if (this.IsHot)
							ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(this.IsAllowedInForm ? StyleBrush.FormHotButton : StyleBrush.FormHotFrame);
					}
					else
					{
						if (this.IsPressed)
							ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.Pressed);
						else if (this.IsHot)
							ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.Hot);
					}
					return true;
				case "ToolBarButton":
					if (this.IsPressed)
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ToolBarPressed);
					else if (this.IsHot)
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.ToolBarHot);
					return true;
				case "BottomButton":
					// The border is always one logical unit. Its color follows the state: pressed,
					// then hot, then enabled or disabled.
					ds.Border = (Thickness)((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1);
					if (this.IsPressed)
					{
						ds.BorderBrush = cs.GetBrush(StyleColor.ButtonBoxPressedBorder);
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.Pressed);
					}
					else if (this.IsHot)
					{
						ds.BorderBrush = cs.GetBrush(StyleColor.ButtonBoxHotBorder);
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.Hot);
					}
					else
						ds.BorderBrush = cs.GetBrush(this.IsEnabled ? StyleColor.ButtonBoxBorder : StyleColor.DropDownDisabledBorder);
					return true;
				case "ComboItem":
					// When the drop-down pane forces scroll bars, a one-unit right border is added
					// to each combo item.
					if (((ComboBoxElement)this.RibbonItem.Owner.ThisElement).DropDownPane.ScrollPanel.ForceScrollBars)
					{
						ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(0, 0, 1, 0);
					}
					if (this.IsHot)
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.DropDownHotItem);
					return true;
				case "ListItemButton":
					// Pressed and hot brushes apply only when the ListItemButton flag is set on
					// this element.
					if (this.GetFlags(ElementFlags.ListItemButton))
					{
						if (this.IsPressed)
							ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.DropDownPressedItem);
						else if (this.IsHot)
							ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.DropDownHotItem);
					}
					return true;
				case "MenuItem":
					// Hot wins. A checked item in backstage that is not hot keeps the pressed
					// application-menu brush.
					if (this.IsHot)
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(this.IsInBackstage ? StyleBrush.AppMenuHotItem : StyleBrush.DropDownHotFrame);
					else if (this._isChecked && this.IsInBackstage)
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.AppMenuPressedItem);
					return true;
				case "StatusButton":
					if (this.IsPressed)
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.StatusBarPressedItem);
					else if (this.IsHot)
						ds.BackBrushProvider = rs.BrushSet.GetBrushProvider(StyleBrush.StatusBarHotItem);
					return true;
				//text
				case "BoldText":
					// Precedence: disabled, then hot, then the bold menu color. Pressed is not
					// considered.
					if (!this.IsEnabled)
						e.ForeColor = cs[StyleColor.DropDownDisabledText];
					else if (this.IsHot)
						e.ForeColor = cs[StyleColor.DropDownHotText];
					else
						e.ForeColor = cs[StyleColor.MenuBoldText];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
					ds.ForeColor = e.ForeColor;
					return true;
				case "LabelText":
				case "DescriptionElement":
				case "ComboItemText":
				case "MenuText":
					// In backstage only enabled or disabled matters and hot is ignored. Elsewhere
					// the order is disabled, hot, normal.
					if (this.IsInBackstage)
					{
						if (!this.IsEnabled)
							e.ForeColor = cs[StyleColor.AppMenuItemDisabledText];
						else
							e.ForeColor = cs[StyleColor.AppMenuItemText];
					}
					else
					{
						if (!this.IsEnabled)
							e.ForeColor = cs[StyleColor.DropDownDisabledText];
						else if (this.IsHot)
							e.ForeColor = cs[StyleColor.DropDownHotText];
						else
							e.ForeColor = cs[StyleColor.DropDownText];
					}
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
					ds.ForeColor = e.ForeColor;
					return true;
				case "CenteredText":
				case "NormalText":
					// Precedence: disabled, pressed, hot, normal. For example, a disabled button
					// that is also hot still gets DisabledText.
					if (!this.IsEnabled)
						e.ForeColor = cs[StyleColor.DisabledText];
					else if (this.IsPressed)
						e.ForeColor = cs[StyleColor.PressedText];
					else if (this.IsHot)
						e.ForeColor = cs[StyleColor.HotText];
					else
						e.ForeColor = cs[StyleColor.Text];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
					ds.ForeColor = e.ForeColor;
					return true;
				case "ConfigText":
					// In or below the top toolbar only enabled or disabled matters. Elsewhere the
					// toolbar colors follow disabled, pressed, hot, normal.
					if (this.IsInTopToolBarOrBelow)
						e.ForeColor = cs[this.IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormDisabledText];
					else if (!this.IsEnabled)
						e.ForeColor = cs[StyleColor.ToolBarDisabledText];
					else if (this.IsPressed)
						e.ForeColor = cs[StyleColor.ToolBarPressedText];
					else if (this.IsHot)
						e.ForeColor = cs[StyleColor.ToolBarHotText];
					else
						e.ForeColor = cs[StyleColor.ToolBarText];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
					ds.ForeColor = e.ForeColor;
					return true;
				case "QatText":
					// There are three palettes, chosen by location: special panel, in or below the
					// top toolbar, or the form's QAT area. Each is ordered by state.
					if (this.IsInSpecialPanel)
					{
						if (!this.IsEnabled)
							e.ForeColor = cs[StyleColor.DropDownDisabledText];
						else if (this.IsPressed)
							e.ForeColor = cs[StyleColor.PressedText];
						else if (this.IsHot)
							e.ForeColor = cs[StyleColor.HotText];
						else
							e.ForeColor = cs[StyleColor.DropDownText];
					}
					else if (this.IsInTopToolBarOrBelow)
					{
						if (this.IsEnabled)
							e.ForeColor = cs[StyleColor.FormActiveTitleText];
						else
							e.ForeColor = cs[StyleColor.FormDisabledGlyph];
					}
					else if (!this.IsEnabled)
						e.ForeColor = cs[StyleColor.FormItemDisabledText];
					else if (this.IsPressed)
						e.ForeColor = cs[StyleColor.PressedText];
					else if (this.IsHot)
						e.ForeColor = cs[StyleColor.HotText];
					else
						e.ForeColor = cs[StyleColor.FormItemText];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
					ds.ForeColor = e.ForeColor;
					return true;
				case "OuterText":
				case "OuterTextWithHotKey":
					if (!this.IsEnabled)
						e.ForeColor = cs[StyleColor.StatusBarDisabledText];
					else if (this.IsPressed)
						e.ForeColor = cs[StyleColor.StatusBarPressedText];
					else if (this.IsHot)
						e.ForeColor = cs[StyleColor.StatusBarHotText];
					else
						e.ForeColor = cs[StyleColor.StatusBarText];
					this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
					ds.ForeColor = e.ForeColor;
					return true;
			}
			// Unknown style names are left untouched for the caller.
			return false;
		}

		/// <summary>
		/// QAT icons are always drawn monochrome. Elsewhere the icon's fore color is first reset to
		/// transparent, then replaced by the palette color only if that color has non-zero alpha. A
		/// null style or a transparent palette entry therefore leaves no color from an earlier
		/// palette behind. The icon set is reapplied when one exists.
		/// </summary>
		internal virtual void UpdateImages(RibbonStyle rs, StyleImagePalette palette = StyleImagePalette.RibbonItem)
		{
			if (this.IsHostedInQAT)
			{
				this._iconElement.ShowAsMonochrome = ShowAsMonochrome.On;
			}
			else
			{
				Color foreColor = Color.Transparent;
				this._iconElement.Style.ForeColor = foreColor;
				if (rs != null)
					foreColor = rs.GetColor(palette);
				if (foreColor.A != 0)
				{
					this._iconElement.Style.ForeColor = foreColor;
				}
				this._iconElement.ShowAsMonochrome = ShowAsMonochrome.Selective;
			}

			IconSet set = this.GetIconSet();
			if (set != null)
			{
				this._iconElement.SetIconSet(IconVisualState.Normal, set);
				ShowHideIconElement();
			}
			this._iconElement.AllowImageScaling = this.IsAutoScalingTransparentImage;
		}


		/// <summary>
		/// Applies styles for the first host branch that matches, in this order. Each branch first
		/// makes sure the right layout mode is built, checking the base mode flags, then updates
		/// the images with its palette, styles and sizes the elements, and returns. If no branch
		/// matches, only the spread style and AutoWidth are applied.
		/// </summary>
		internal override void ApplyStyle2(XStyleSet xs)
		{
			RibbonStyle rs = xs.RibbonStyle;
			this.Style = xs[XCommonStyles.SpreadContents];
			AutoWidth = true;

			// A backstage-hidden button that is not collapsed gets zero width. Leftover menu
			// layout is replaced by the default one first.
			if (IsHiddenInBackstageLayout && !IsCollapsed)
			{
				// This flag is set only by SetupMenuItemMode. A menu layout must be torn down
				// before the default children are used again.
				if (base.ButtonOffsetX)
				{
					SetupDefaultMode();
				}

				this.Width = 0;
				return;
			}

			// Inside a menu the menu-item layout is built once and then restyled on each call.
			if (IsInsideMenu)
			{
				if (!base.ButtonOffsetX)
				{
					SetupMenuItemMode();
				}

				UpdateImages(rs, StyleImagePalette.DropDown);
				MainButton.Style = xs[XMenuStyles.MenuItem];
				_dockPanel.Style = xs[XCommonStyles.SpreadContents];
				_rightPanel.Style = xs[XCommonStyles.SpreadContents];

				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(xs.RibbonStyle.ConstSet[StyleConst.MoreMenuItemHeight]);
				// The row height is the scaled menu-item height plus the outer style's padding and
				// margins. For example, 22 pixels with 2+2 padding and no margins gives 26.
				this.Height += (this.Style.Padding.Height + this.Style.Margins.Height);

				_imageCell.Style = xs[XMenuStyles.MenuImageCell];
				int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
				_imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);

				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XMenuStyles.MenuImageFlip : XMenuStyles.MenuImage];
				OnSizingChanged();
				_textCell.Style = xs[XMenuStyles.MenuLabelCell];
				_textElement.Style = xs[XMenuStyles.LabelText];
				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInGroup = true });
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_shortcutCell.Style = xs[XMenuStyles.MenuShortcutCell];
				_shortcutElement.Style = xs[XMenuStyles.MenuText];
				_shortcutElement.Height = _shortcutElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_arrowCell.Style = xs[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));
				return;
			}

			// The second-line style is set before ComputeSizing because the large branch may show
			// that line. ComputeSizing then sets everything else.
			if (IsInGroup)
			{
				if (base.ButtonOffsetX)
				{
					SetupDefaultMode();
				}

				UpdateImages(rs, StyleImagePalette.RibbonItem);
				_text2Element.Style = xs[XCommonStyles.CenteredText];
				_text2Element.Height = _text2Element.Style.InflateHeight(xs.FontHeightContrainInPixel);
				ComputeSizing(EffectiveSizing, xs);
				return;
			}

			if (IsInTopOrBottomToolBar)
			{
				if (base.ButtonOffsetX)
				{
					SetupDefaultMode();
				}

				UpdateImages(rs, StyleImagePalette.FormItem);

				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);

				// Toolbar-like hosts use the toolbar button and config styles; the rest of this
				// area uses the QAT styles. Both use the QAT item height.
				if (IsInToolBarLike)
				{
					MainButton.Style = xs[XElementStyles.ToolBarButton];
					_textElement.Style = xs[XCommonStyles.ConfigText];
					_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XCommonStyles.ConfigImageFlip : XCommonStyles.ConfigImage];
				}
				else
				{
					MainButton.Style = xs[XElementStyles.SmallButton];
					_textElement.Style = xs[XQatStyles.QatText];
					_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XQatStyles.QatImageFlip : XQatStyles.QatImage];
				}
				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = true });
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);

				OnSizingChanged();
				return;
			}

			// A backstage-hidden button in a plain toolbar, one that is not the config toolbar,
			// gets a medium row with a 20-unit icon.
			if (IsInToolBar && !IsInConfigToolBar && IsHiddenInBackstageLayout)
			{
				if (base.ButtonOffsetX)
				{
					SetupDefaultMode();
				}

				UpdateImages(rs, StyleImagePalette.RibbonItem);
				_textElement.Style = xs[XCommonStyles.NormalText];
				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = true });
				MainButton.Style = xs[XElementStyles.MediumButton];
				this.Height = IsHiddenInBackstageLayout ? xs.MediumItemHeight : ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.MediumItemHeight]);
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XCommonStyles.ImageFlip : XCommonStyles.Image];
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				ApplyMediumIconSize();
				return;
			}

			if (IsInToolBar)
			{
				if (base.ButtonOffsetX)
				{
					SetupDefaultMode();
				}

				// The config toolbar uses the form palette and config text. Other toolbars use the
				// ribbon palette and the small-button style.
				if (IsInConfigToolBar)
				{
					UpdateImages(rs, StyleImagePalette.FormItem);
					_textElement.Style = xs[XCommonStyles.ConfigText];
					MainButton.Style = xs[XElementStyles.ToolBarButton];
				}
				else
				{
					UpdateImages(rs, StyleImagePalette.RibbonItem);
					_textElement.Style = xs[XCommonStyles.NormalText];
					MainButton.Style = xs[XElementStyles.SmallButton];
				}
				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = true });
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XCommonStyles.ImageFlip : XCommonStyles.Image];
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);

				OnSizingChanged();
				return;
			}

			if (IsInApplicationMenu)
			{
				// This flag is set only by SetupAppMenuItemMode, so the application-menu layout is
				// built once.
				if (!base.MainButton)
				{
					SetupAppMenuItemMode();
				}

				UpdateImages(rs, StyleImagePalette.DropDown);
				_iconElement.SetFlags(ElementFlags.IconElementWithStatesImageFlip, true, false);
				_iconElement.SetFlags(ElementFlags.IconElementWithStatesOverlayMode, true, false);
				MainButton.Style = xs[XMenuStyles.MenuItem];
				_dockPanel.Style = xs[XCommonStyles.SpreadContents];
				_imageCell.Style = xs[XMenuStyles.MenuImageCell];
				// Application-menu entries use 32-unit icons. For example, at a 1.5 scale the
				// image cell is inflated around a 48×48 icon.
				int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
				_imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);

				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XMenuStyles.MenuImageFlip : XMenuStyles.MenuImage];
				_iconElement.Size = _iconElement.Style.Inflate(iconSize, iconSize);
				_textCell.Style = xs[XMenuStyles.MenuLabelCell];
				_textElement.Style = xs[XMenuStyles.LabelText];
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_arrowCell.Style = xs[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));

				// When the style enables backstage element borders, the border is styled with the
				// tab line width and the icon element's height. Otherwise the panel is hidden.
				if (rs.FlagSet[StyleFlag.BackstageElementBorder])
				{
					_borderPanel.Style = xs[XBackStageViewStyles.TabBorderPanel];
					_borderElement.Style = xs[XBackStageViewStyles.TabBorder];
					_borderElement.Width = rs.ConstSet[StyleConst.TabLineHeight];
					_borderElement.Height = this._iconElement.Size.Height;
				}
				else
				{
					_borderPanel.Visible = false;
				}
				return;
			}

			if (IsInBackstage)
			{
				if (!base.MainButton)
				{
					SetupAppMenuItemMode();
				}

				UpdateImages(rs, StyleImagePalette.DropDown);
				_iconElement.SetFlags(ElementFlags.IconElementWithStatesImageFlip, true, false);
				_iconElement.SetFlags(ElementFlags.IconElementWithStatesOverlayMode, true, false);
				MainButton.Style = xs[XMenuStyles.MenuItem];
				_dockPanel.Style = xs[XCommonStyles.SpreadContents];
				_imageCell.Style = xs[XMenuStyles.MenuImageCell];
				int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
				_imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);

				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XMenuStyles.MenuImageFlip : XMenuStyles.MenuImage];
				_iconElement.Size = _iconElement.Style.Inflate(iconSize, iconSize);
				_textCell.Style = xs[XMenuStyles.MenuLabelCell];
				_textElement.Style = xs[XMenuStyles.LabelText];
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_arrowCell.Style = xs[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));

				if (rs.FlagSet[StyleFlag.BackstageElementBorder])
				{
					_borderPanel.Style = xs[XBackStageViewStyles.TabBorderPanel];
					_borderElement.Style = xs[XBackStageViewStyles.TabBorder];
					_borderElement.Width = rs.ConstSet[StyleConst.TabLineHeight];
					_borderElement.Height = this._iconElement.Size.Height;
				}
				else
				{
					_borderPanel.Visible = false;
				}

				// Unlike the application-menu branch, backstage also resizes the icon to the large
				// 32-unit size.
				ApplyLargeIconSize();
				return;
			}

			if (this.IsLargeInGroup)
			{
				// This flag is set only by SetupAppSubMenuItemMode, which builds the image, title,
				// description and arrow layout.
				if (!base.ImageCell)
				{
					SetupAppSubMenuItemMode();
				}

				UpdateImages(rs, StyleImagePalette.DropDown);
				_iconElement.SetFlags(ElementFlags.IconElementWithStatesImageFlip, true, false);
				_iconElement.SetFlags(ElementFlags.IconElementWithStatesOverlayMode, true, false);
				// AccessKey supplies the description paragraph, which is rebuilt only when its
				// text changed. With no description the title fills the item; otherwise it docks
				// at the top above the description.
				if (AccessKey != _lastDescription)
				{
					_descriptionElement.Children.Clear();
					_descriptionElement.AddText(AccessKey);
					_lastDescription = AccessKey;
				}
				_dockPanel.SetDock(_textCell, string.IsNullOrEmpty(AccessKey) ? DockStyle.Fill : DockStyle.Top);
				MainButton.Style = xs[XMenuStyles.MenuItem];

				LargeDropDownOwner group = this.RibbonItem.Owner as LargeDropDownOwner;
				// A drop-down narrower than 100 logical units counts as narrow, and the button is
				// then not stretched to its column. For example, at scale 1 a width of 90 keeps
				// the button's own width, while 150 makes it as wide as the parent ColumnPanel.
				bool isNarrow = group != null && group.LargeItemDropDownWidth < ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(100);
				if (Parent is ColumnPanel && !isNarrow)
					MainButton.Width = Parent.Width;

				_dockPanel.Style = xs[XCommonStyles.SpreadContents];
				_imagePanel.Style = xs[XMenuStyles.LargeImagePanel];
				_imageCell.Style = xs[XMenuStyles.MenuImageCell];
				int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
				_imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);

				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XMenuStyles.LargeImageFlip : XMenuStyles.LargeImage];
				_iconElement.Size = _iconElement.Style.Inflate(iconSize, iconSize);
				_textCell.Style = xs[XMenuStyles.LargeLabelCell];
				_textElement.Style = xs[XMenuStyles.BoldText];
				_textElement.Height = _textElement.Style.InflateHeight(xs.LargeFontHeightConstrainInPixel);
				_descriptionCell.Style = xs[XMenuStyles.DescriptionCell];
				_descriptionElement.Style = xs[XMenuStyles.DescriptionElement];
				_arrowCell.Style = xs[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));
				ApplyLargeIconSize();
				return;
			}

			if (IsInMenuOrSplit)
			{
				// Menus and split buttons reuse the menu-item layout with a 16-unit icon and a
				// shortcut column.
				if (!base.ButtonOffsetX)
				{
					SetupMenuItemMode();
				}

				UpdateImages(rs, StyleImagePalette.DropDown);
				MainButton.Style = xs[XMenuStyles.MenuItem];
				_dockPanel.Style = xs[XCommonStyles.SpreadContents];
				_rightPanel.Style = xs[XCommonStyles.SpreadContents];

				_imageCell.Style = xs[XMenuStyles.MenuImageCell];
				int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
				_imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XMenuStyles.MenuImageFlip : XMenuStyles.MenuImage];
				OnSizingChanged();
				_textCell.Style = xs[XMenuStyles.MenuLabelCell];
				_textElement.Style = xs[XMenuStyles.LabelText];
				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInMenu = true });
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_shortcutCell.Style = xs[XMenuStyles.MenuShortcutCell];
				_shortcutElement.Style = xs[XMenuStyles.MenuText];
				_shortcutElement.Height = _shortcutElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_arrowCell.Style = xs[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));
				return;
			}

			if (this.IsHostedInQAT)
			{
				if (base.ButtonOffsetX)
				{
					SetupDefaultMode();
				}

				UpdateImages(rs, StyleImagePalette.FormItem);
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
				MainButton.Style = xs[XElementStyles.SmallButton];
				OnSizingChanged();
				// A QAT button with an image shows only the icon; one without an image shows its
				// text.
				if (this.CloseButton)
				{
					_textElement.Visible = false;
					_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XQatStyles.QatImageFlip : XQatStyles.QatImage];
				}
				else
				{
					_textElement.Style = xs[XQatStyles.QatText];
					_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
					_textElement.Visible = true;
				}
				// The tooltip is regenerated from Text when it was generated before or is empty,
				// so it follows caption changes. For example, an untitled tooltip with the caption
				// "Paste" becomes CreateTooltip("Paste"), and the flag marks it as generated.
				if (base.ShortcutKeys || ToolTip.Length == 0)
				{
					ToolTip = RibbonTextHelper.CreateTooltip(Text);
					base.ShortcutKeys = true;
				}
				return;
			}

			if (HasStatusBarChild)
			{
				// This flag is set only by SetupStatusBarItemMode.
				if (!base.ButtonOffsetY)
				{
					SetupStatusBarItemMode();
				}

				UpdateImages(rs, StyleImagePalette.StatusBar);
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarHeight]);
				MainButton.Style = xs[XStatusBarStyles.StatusButton];
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XCommonStyles.OuterImageFlip : XCommonStyles.OuterImage];
				_textCell.Style = xs[XCommonStyles.SpreadContents];
				C1StatusBar c1StatusBar = this.RibbonItem.RibbonControl as C1StatusBar;
				// An active status bar uses the text style that shows hot keys.
				if (c1StatusBar != null && c1StatusBar.IsActive)
				{
					_textElement.Style = xs[XCommonStyles.OuterTextWithHotKey];
				}
				else
				{
					_textElement.Style = xs[XCommonStyles.OuterText];
				}

				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement));
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				OnSizingChanged();
				return;
			}

			if (IsInComboBox)
			{
				// The combo-option layout is built once per mode, tracked by _isInComboOption.
				if (!_isInComboOption)
				{
					SetupComboBoxOptionMode();
				}

				UpdateImages(rs, StyleImagePalette.DropDown);
				_textElement.Style = xs[XDropDownStyles.ComboItemText];
				this.RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement) { IsHostedInComboBox = true });
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);

				MainButton.Style = xs[XDropDownStyles.ComboItem];
				_dockPanel.Style = xs[XCommonStyles.SpreadContents];
				// The image column is shown only when the owning combo box has at least one item
				// with an image, so options without images line up with those that have them.
				if (!((ComboBoxElement)RibbonItem.Owner.ThisElement).HasImageItem)
				{
					_textCell.Style = xs[XDropDownStyles.ComboLabelCell];
					_imageCell.Visible = false;
				}
				else
				{
					_textCell.Style = xs[XDropDownStyles.ComboLabel2Cell];
					_imageCell.Style = xs[XDropDownStyles.OptionalImageCell];
					int iconSize = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
					_imageCell.Size = _imageCell.Style.Inflate(iconSize, iconSize);
					_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XMenuStyles.MenuImageFlip : XMenuStyles.MenuImage];
					_imageCell.Visible = true;
					OnSizingChanged();
				}
				return;
			}

			if (IsInApplicationMenuExtra)
			{
				if (base.ButtonOffsetX)
				{
					SetupDefaultMode();
				}

				UpdateImages(rs, StyleImagePalette.DropDown);
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
				// Extra application-menu buttons are small-height bottom buttons with menu text
				// and icon.
				MainButton.Style = xs[XAppMenuStyles.BottomButton];
				_textElement.Style = xs[XMenuStyles.LabelText];
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XMenuStyles.MenuImageFlip : XMenuStyles.MenuImage];
				OnSizingChanged();
				return;
			}

			if (IsInListItem)
			{
				if (base.ButtonOffsetX)
				{
					SetupDefaultMode();
				}

				UpdateImages(rs, StyleImagePalette.DropDown);
				// List items reuse the default layout with the list-item button style and menu
				// text.
				MainButton.Style = xs[XAppMenuStyles.ListItemButton];
				_iconElement.Style = xs[IsHostedInRightToLeftGroup ? XMenuStyles.MenuImageFlip : XMenuStyles.MenuImage];
				OnSizingChanged();
				_textElement.Style = xs[XMenuStyles.LabelText];
				_textElement.Height = _textElement.Style.InflateHeight(xs.FontHeightContrainInPixel);
				return;
			}
		}

		#endregion

		#region Layout and rendering

		/// <summary>
		/// Raises MeasureItem with the current size as a starting point and applies only the
		/// dimensions the handler changed.
		/// </summary>
		private void MeasureOwnerDrawnItem(Graphics g)
		{
			Size size = base.Size;
			RibbonButton button = this.RibbonItem as RibbonButton;
			MeasureItemEventArgs args = new MeasureItemEventArgs(g, button, size.Height, size.Width);
			button.RaiseMeasureItem(args);
			if (size.Height != args.ItemHeight)
				this.Height = args.ItemHeight;
			if (size.Width != args.ItemWidth)
				this.Width = args.ItemWidth;
		}

		/// <summary>
		/// Owner-drawn items are measured with a Graphics created from the host control and
		/// disposed right after. No base layout runs in that case.
		/// </summary>
		public override void Layout()
		{
			if (ItemKey)
			{
				using (Graphics g = base.HostControl.CreateGraphics())
				{
					MeasureOwnerDrawnItem(g);
				}
				return;
			}
			base.Layout();
		}

		/// <summary>
		/// A pending split runs first so layout measures the two final lines. Owner-drawn items are
		/// measured here and then still get the base layout. In the app-submenu layout, a
		/// description whose width changed from a non-zero value is marked dirty so the paragraph
		/// re-wraps.
		/// </summary>
		public override void Layout(Graphics g)
		{
			if (base.NeedsTextSplit)
			{
				base.NeedsTextSplit = false;
				RibbonTextHelper.SplitText(g, this.m_text, _textElement, _text2Element);
			}
			if (ItemKey)
				MeasureOwnerDrawnItem(g);
			if (!base.ImageCell)
			{
				base.Layout(g);
				return;
			}
			int descriptionWidth = _descriptionElement.Width;
			base.Layout(g);
			if (descriptionWidth != 0 && descriptionWidth != _descriptionElement.Width)
				_descriptionElement.SetDirty();
		}

		/// <summary>
		/// Owner-drawn items skip base rendering. The DrawItem handler gets the text element's font
		/// and color, with HotLight for hot and Selected for pressed. Otherwise any pending split
		/// is done before drawing.
		/// </summary>
		public override void Render(Graphics g, Rectangle r)
		{
			if (ItemKey)
			{
				RibbonButton button = this.RibbonItem as RibbonButton;
				DrawItemState state = DrawItemState.None;
				if (this.IsHot)
					state |= DrawItemState.HotLight;
				if (this.IsPressed)
					state |= DrawItemState.Selected;
				Font font = Element.GetFont(_textElement);
				Color foreColor = Element.GetForeColor(_textElement, false);
				DrawItemEventArgs args = new DrawItemEventArgs(g, r, font, foreColor, button, state);
				button.RaiseDrawItem(args);
				return;
			}
			if (base.NeedsTextSplit)
			{
				base.NeedsTextSplit = false;
				RibbonTextHelper.SplitText(g, this.m_text, _textElement, _text2Element);
			}
			base.Render(g, r);
		}

		/// <summary>
		/// Returns an empty rectangle when the first text line is hidden, for example for an
		/// icon-only small or QAT button.
		/// </summary>
		public override Rectangle GetTextRect(XView xView)
		{
			if (!_textElement.Visible)
				return Rectangle.Empty;
			return xView.GetBounds(_textElement);
		}

		#endregion

		#region Events

		/// <summary>
		/// Activation raises Clicked first, then performs the item's click.
		/// </summary>
		internal override void OnActivate()
		{
			RaiseClicked();
			ClickItem();
		}

		internal override void RaiseClicked()
		{
			// Clicked is suppressed only for combo options whose owning combo box is ReadOnly.
			if (!_isInComboOption || !((RibbonComboBox)this.RibbonItem.Owner).ReadOnly)
				base.RaiseClicked();
		}

		internal override void OnLayoutChanged()
		{
			base.OnLayoutChanged();
			// Every layout change after the base handling calls DoubleClickItem.
			DoubleClickItem();
		}

		public override void OnGotFocus(EventArgs e)
		{
			// Inside a list item only the GotFocus event is raised, without the base focus
			// handling.
			if (!IsInListItem)
			{
				base.OnGotFocus(e);
				return;
			}
			base.RaiseGotFocus(e);
		}

		internal override void UpdateHotState()
		{
			// The image cell is updated before the base hot-state handling.
			ProcessHotChanged();
			base.UpdateHotState();
		}

		internal override Image GetImage2()
		{
			return _iconElement.RenderContentToImage();
		}

		#endregion

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string UiaName
		{
			get
			{
				// Falls back to the base name when AccName is null or empty.
				if (string.IsNullOrEmpty(AccName))
					return base.UiaName;
				return AccName;
			}
		}

		#region Layout modes

		/// <summary>
		/// Detaches every child from the button and each existing container, and clears all mode
		/// flags. The containers themselves remain, but each Setup…Mode method allocates new ones.
		/// </summary>
		private void ClearLayoutModes()
		{
			_button.Children.Clear();
			_borderPanel?.Children.Clear();
			_dockPanel?.Children.Clear();
			_descriptionCell?.Children.Clear();
			_imageCell?.Children.Clear();
			_textCell?.Children.Clear();
			_shortcutCell?.Children.Clear();
			_rightPanel?.Children.Clear();
			base.ButtonOffsetY = false;
			base.MainButton = false;
			base.ImageCell = false;
			_isInComboOption = false;
			base.ButtonOffsetX = false;
		}

		/// <summary>
		/// Restores the same three-child layout that Initialize builds.
		/// </summary>
		protected void SetupDefaultMode()
		{
			ClearLayoutModes();
			_button.Children.Add(_iconElement);
			_button.Children.Add(_textElement);
			_button.Children.Add(_text2Element);
		}

		/// <summary>
		/// The icon sits beside a row panel that holds the text. The base ButtonOffsetY flag
		/// records this mode.
		/// </summary>
		protected void SetupStatusBarItemMode()
		{
			ClearLayoutModes();
			_textCell = new RowPanel();
			_button.Children.Add(_iconElement);
			_button.Children.Add(_textCell);
			_textCell.Children.Add(_textElement);
			base.ButtonOffsetY = true;
		}

		/// <summary>
		/// The dock panel holds the border and image on the left, the arrow on the right and the
		/// text as fill. The new image cell copies the current pressed state, and the icon is
		/// always shown.
		/// </summary>
		protected void SetupAppMenuItemMode()
		{
			ClearLayoutModes();
			_dockPanel = new DockPanel();
			_imageCell = new RowPanel();
			_textCell = new RowPanel();
			_arrowCell = new RowPanel();
			_borderElement = new Element();
			_borderPanel = new RowPanel();
			_borderPanel.Children.Add(_borderElement);
			MainButton.Children.Add(_dockPanel);
			_dockPanel.AddChild(_borderPanel, DockStyle.Left);
			_dockPanel.AddChild(_imageCell, DockStyle.Left);
			_dockPanel.AddChild(_arrowCell, DockStyle.Right);
			_dockPanel.AddChild(_textCell, DockStyle.Fill);
			_imageCell.Children.Add(_iconElement);
			_textCell.Children.Add(_textElement);
			base.MainButton = true;
			_imageCell.IsPressed = this.IsPressed;
			_iconElement.Visible = true;
		}

		/// <summary>
		/// An image panel sits on the left, the arrow on the right, the title at the top and the
		/// description paragraph filling the rest. The base ImageCell flag records this mode.
		/// </summary>
		protected void SetupAppSubMenuItemMode()
		{
			ClearLayoutModes();
			_dockPanel = new DockPanel();
			_imagePanel = new RowPanel();
			_imageCell = new RowPanel();
			_textCell = new RowPanel();
			_descriptionCell = new RowPanel();
			_descriptionElement = new ParagraphElement();
			_arrowCell = new RowPanel();
			MainButton.Children.Add(_dockPanel);
			_dockPanel.AddChild(_imagePanel, DockStyle.Left);
			_dockPanel.AddChild(_arrowCell, DockStyle.Right);
			_dockPanel.AddChild(_textCell, DockStyle.Top);
			_dockPanel.AddChild(_descriptionCell, DockStyle.Fill);
			_imagePanel.Children.Add(_imageCell);
			_imageCell.Children.Add(_iconElement);
			_textCell.Children.Add(_textElement);
			_descriptionCell.Children.Add(_descriptionElement);
			base.ImageCell = true;
			_imageCell.IsPressed = this.IsPressed;
			_iconElement.Visible = true;
		}

		/// <summary>
		/// Image and text only. _isInComboOption is the only marker of this mode.
		/// </summary>
		protected void SetupComboBoxOptionMode()
		{
			ClearLayoutModes();
			_dockPanel = new DockPanel();
			_imageCell = new RowPanel();
			_textCell = new RowPanel();
			MainButton.Children.Add(_dockPanel);
			_dockPanel.AddChild(_imageCell, DockStyle.Left);
			_dockPanel.AddChild(_textCell, DockStyle.Fill);
			_imageCell.Children.Add(_iconElement);
			_textCell.Children.Add(_textElement);
			_iconElement.Visible = true;
			_isInComboOption = true;
		}

		/// <summary>
		/// The right panel holds the shortcut and arrow cells. UpdateShortcut runs at the end
		/// because the shortcut element has only just been created.
		/// </summary>
		protected void SetupMenuItemMode()
		{
			ClearLayoutModes();
			_dockPanel = new DockPanel();
			_rightPanel = new RowPanel();
			_imageCell = new RowPanel();
			_textCell = new RowPanel();
			_shortcutCell = new RowPanel();
			_shortcutElement = new TextElement();
			_arrowCell = new RowPanel();
			MainButton.Children.Add(_dockPanel);
			_dockPanel.AddChild(_imageCell, DockStyle.Left);
			_dockPanel.AddChild(_rightPanel, DockStyle.Right);
			_dockPanel.AddChild(_textCell, DockStyle.Fill);
			_imageCell.Children.Add(_iconElement);
			_textCell.Children.Add(_textElement);
			_rightPanel.Children.Add(_shortcutCell);
			_rightPanel.Children.Add(_arrowCell);
			_shortcutCell.Children.Add(_shortcutElement);
			base.ButtonOffsetX = true;
			_imageCell.IsPressed = this.IsPressed;
			_iconElement.Visible = true;
			UpdateShortcut();
		}

		#endregion

		#region Clicks

		/// <summary>
		/// A list item that is not selectable forwards the click to its parent instead. Without a
		/// popup, or when not selectable, the click is performed directly. Otherwise the popup's
		/// KeepOpen is held true during the click so it stays open, then set back to false.
		/// </summary>
		internal virtual void ClickItem()
		{
			RibbonButton button = this.RibbonItem as RibbonButton;
			if (button != null)
			{
				if (IsInListItem && !button.SelectableInListItem)
				{
					base.Parent.OnClick(EventArgs.Empty);
					return;
				}
				DropDownPopupBase popup = PopupScopeNode;
				if (!button.SelectableInListItem || popup == null)
				{
					button.PerformClick();
					return;
				}
				popup.KeepOpen = true;
				button.PerformClick();
				popup.KeepOpen = false;
			}
		}

		/// <summary>
		/// Uses the same list-item forwarding rule as ClickItem, but for double clicks.
		/// </summary>
		internal virtual void DoubleClickItem()
		{
			RibbonButton button = this.RibbonItem as RibbonButton;
			if (button != null)
			{
				if (IsInListItem && !button.SelectableInListItem)
				{
					base.Parent.OnDoubleClick(EventArgs.Empty);
					return;
				}
				button.PerformDoubleClick();
			}
		}

		#endregion

		/// <summary>
		/// Order of precedence: explicit shortcut text, then text formatted from the shortcut keys,
		/// then empty. Nothing happens until the menu layout has created the shortcut element.
		/// </summary>
		private void UpdateShortcut()
		{
			if (_shortcutElement != null)
			{
				if (this.m_StringForOverwrittingKeyMapping.Length > 0)
				{
					_shortcutElement.Text = this.m_StringForOverwrittingKeyMapping;
					return;
				}
				if (this.m_ShortcutKey != Keys.None)
				{
					_shortcutElement.Text = RibbonTextHelper.GetShortcutText(this.m_ShortcutKey);
					return;
				}
				_shortcutElement.Text = string.Empty;
			}
		}

		#region Accessibility

		/// <summary>
		/// Casts the owner to RibbonItem; used by the UIA selection members.
		/// </summary>
		private RibbonItem ButtonRibbonItem
		{
			get
			{
				return (RibbonItem)this.RibbonItem;
			}
		}

		protected override string AccName
		{
			get
			{
				// A non-empty caption is passed through CreateTooltip for the accessible name;
				// otherwise the base name is used.
				if (string.IsNullOrEmpty(Text))
					return base.AccName;
				return RibbonTextHelper.CreateTooltip(Text);
			}
		}

		string Accessibility.Items.IUiaButton.AcceleratorKey
		{
			get
			{
				// The button's KeyTip is reported as the accelerator key, or an empty string when
				// the owner is not a RibbonButton.
				RibbonButton button = this.RibbonItem as RibbonButton;
				if (button == null)
					return string.Empty;
				return button.KeyTip;
			}
		}

		void Accessibility.Items.BaseInterfaces.IUiaInvokeProvider.Invoke()
		{
			// Invoke performs the click through ClickItem without raising Clicked first, unlike
			// OnActivate.
			ClickItem();
		}

		bool Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.IsSelected
		{
			get
			{
				// Selected only when the parent is a RibbonComboBox whose SelectedItem is this
				// button.
				RibbonComboBox comboBox = ButtonRibbonItem.Parent as RibbonComboBox;
				return comboBox != null && (RibbonItem)comboBox.SelectedItem == ButtonRibbonItem;
			}
		}

		IRawElementProviderSimple Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.SelectionContainer
		{
			get
			{
				RibbonComboBox comboBox = ButtonRibbonItem.Parent as RibbonComboBox;
				if (comboBox == null)
					return null;
				// The container is the cached provider of the owning combo box, or null outside a
				// combo box.
				return RibbonRootItem.FindCachedItem(ButtonRibbonItem, comboBox);
			}
		}

		void Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.AddToSelection()
		{
			// Adding to the selection replaces the combo box's selected item, the same as Select.
			RibbonComboBox comboBox = ButtonRibbonItem.Parent as RibbonComboBox;
			if (comboBox != null)
				comboBox.SelectedItem = (RibbonButton)this.RibbonItem;
		}

		void Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.RemoveFromSelection()
		{
			// Sets SelectedIndex to -1, which clears the combo box's selection even when another
			// item is selected.
			RibbonComboBox comboBox = ButtonRibbonItem.Parent as RibbonComboBox;
			if (comboBox != null)
				comboBox.SelectedIndex = -1;
		}

		void Accessibility.Items.BaseInterfaces.IUiaSelectionItemProvider.Select()
		{
			RibbonComboBox comboBox = ButtonRibbonItem.Parent as RibbonComboBox;
			if (comboBox != null)
				comboBox.SelectedItem = (RibbonButton)this.RibbonItem;
		}

		void Accessibility.Items.BaseInterfaces.IUiaScrollItemProvider.ScrollIntoView()
		{
			// Scrolls the nearest ScrollablePanel ancestor so this element comes into view.
			base.GetParent<ScrollablePanel>().ScrollIntoView(this);
		}

		#endregion
	}
}
