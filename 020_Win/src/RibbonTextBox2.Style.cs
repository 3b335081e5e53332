/*
 * Styles the text box element for each place it can appear. UpdateStyle answers the style engine
 * for each named style. It picks colors from the ribbon color set by enabled, focused and hot
 * state. For text styles it lets the ribbon control's UpdatingItemStyle handlers replace the color
 * before storing it. ApplyStyle2 chooses a layout by placement, adds or removes the image wrapper
 * to match, and sets images, styles and heights in device units. The other members report label
 * and text bounds, react to hot and DPI changes, and supply an accessible name.
 */
using System.Drawing;
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Ribbon;

internal partial class RibbonTextBox2 : RibbonElementBase2, IMnemonicElement, RibbonItemInfo, IRibbonComboHost
{
	/// <summary>
	/// Returns true for the style names handled here and false for any other name. One event args
	/// object is built first and reused by whichever text case runs.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element element)
	{
		UpdatingItemStyleEventArgs e = new UpdatingItemStyleEventArgs(RibbonItem as RibbonItem);
		e.IsEnabled = IsEnabled;

		var ribbonStyle = ((XStyleSet)style.Owner).RibbonStyle;
		var colors = ribbonStyle.ColorSet;

		switch (style.Name)
		{
			case "ButtonImage":
			case "ButtonImageFlip":
			case "InnerButtonImage":
			case "InnerButtonImageFlip":
				style.ForeColor = colors[StyleColor.Text];
				return true;
			case "QatButtonImage":
			case "QatButtonImageFlip":
				// The top toolbar test comes first, so an element that is also in a special panel
				// still gets FormActiveTitleText.
				if (IsInTopToolBarOrBelow)
				{
					style.ForeColor = colors[StyleColor.FormActiveTitleText];
				}
				else if (IsInSpecialPanel)
				{
					style.ForeColor = colors[StyleColor.FormMenuText];
				}
				else
				{
					style.ForeColor = colors[StyleColor.FormItemText];
				}
				return true;
			case "OuterButtonImage":
			case "OuterButtonImageFlip":
				style.ForeColor = colors[StyleColor.StatusBarText];
				return true;
			case "ComboPanel":
			case "TextBoxPanel":
				style.Border = (Thickness)((ISupportDpi)RibbonItem).LogicalToDeviceUnits(1);
				// Disabled takes precedence over focus and hot. The bool read through
				// XRibbonElement.TextImageRelation2 is the focused flag, which TextBox_GotFocus
				// sets and TextBox_LostFocus clears.
				if (!IsEnabled)
				{
					style.BorderBrush = colors.GetBrush(StyleColor.BoxDisabledBorder);
					style.BackBrushProvider = colors.CreateProvider(StyleColor.BoxDisabledBackground);
				}
				else if (((XRibbonElement)this).TextImageRelation2)
				{
					// While focused, the border is 2 scaled units when the BoxBoldBorder flag is
					// set and 1 otherwise.
					style.Border = (Thickness)((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.FlagSet[StyleFlag.BoxBoldBorder] ? 2 : 1);
					style.BorderBrush = colors.GetBrush(StyleColor.BoxFocusedBorder);
					style.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
				}
				else if (IsHot)
				{
					style.BorderBrush = colors.GetBrush(StyleColor.BoxHotBorder);
					style.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
				}
				else
				{
					style.BorderBrush = colors.GetBrush(StyleColor.BoxBorder);
					style.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
				}
				return true;
			case "BoxText":
				if (!IsEnabled)
				{
					e.ForeColorEditor = colors[StyleColor.BoxDisabledText];
					style.BackBrushProvider = colors.CreateProvider(StyleColor.BoxDisabledBackground);
				}
				else
				{
					e.ForeColorEditor = colors[StyleColor.BoxText];
					style.BackBrushProvider = colors.CreateProvider(StyleColor.BoxBackground);
				}
				// Handlers may change ForeColorEditor, and the style takes whatever value the
				// event leaves. Custom colors therefore override the color set.
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);

				style.ForeColor = e.ForeColorEditor;
				return true;
			case "OuterText":
			case "OuterTextWithHotKey":
				if (!IsEnabled)
				{
					e.ForeColor = colors[StyleColor.StatusBarDisabledText];
				}
				else
				{
					e.ForeColor = colors[StyleColor.StatusBarText];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);

				style.ForeColor = e.ForeColor;
				return true;
			case "NormalText":
				if (!IsEnabled)
					e.ForeColor = colors[StyleColor.DisabledText];
				else
					e.ForeColor = colors[StyleColor.Text];
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);

				style.ForeColor = e.ForeColor;
				return true;
			case "ConfigText":
				if(!IsEnabled)
				{
					e.ForeColor = colors[StyleColor.ToolBarDisabledText];
				}
				else
				{
					e.ForeColor = colors[StyleColor.ToolBarText];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);

				style.ForeColor = e.ForeColor;
				return true;
			case "QatText":
				// In the top toolbar the title text colors apply, with the enabled state choosing
				// between them. Elsewhere the disabled check comes before the normal item color.
				if (IsInTopToolBarOrBelow)
				{
					e.ForeColor = colors[IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormActiveTitleDisabledText];
				}
				else if (!IsEnabled)
				{
					e.ForeColor = colors[StyleColor.FormItemDisabledText];
				}
				else
				{
					e.ForeColor = colors[StyleColor.FormItemText];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);

				style.ForeColor = e.ForeColor;
				return true;
			default:
				return false;
		}
	}

	/// <summary>
	/// Only the first matching branch runs. If none matches, only the box style and AutoWidth are
	/// set.
	/// </summary>
	internal override void ApplyStyle2(XStyleSet styles)
	{
		var ribbStyle = styles.RibbonStyle;
		Style boxStyle = styles[XComboEditStyles.BoxText];
		// Left alignment uses the shared BoxText style as is. Center and right clone it first, so
		// the style held by the set is not changed.
		if (_horzAlign == System.Windows.Forms.HorizontalAlignment.Center)
		{
			boxStyle = boxStyle.Clone();
			boxStyle.HorizontalAlignment = Alignment.MiddleCenter;
		}
		else if (_horzAlign == System.Windows.Forms.HorizontalAlignment.Right)
		{
			boxStyle = boxStyle.Clone();
			boxStyle.HorizontalAlignment = Alignment.MiddleRight;
		}
		_box.Style = boxStyle;

		// IsInGroup decides whether the two group or toolbar branches clone the panel style and
		// recompute sizing.
		bool fullClear = IsInGroup;

		AutoWidth = true;

		// When hidden in backstage layout and not collapsed, the element gets zero width and drops
		// any image wrapper.
		if (IsHiddenInBackstageLayout && !IsCollapsed)
		{
			if (base.ButtonOffsetX)
			{
				RemoveWrapperPanel();
			}
			Width = 0;
		}
		else if (IsInTopOrBottomToolBar)
		{
			if (base.ButtonOffsetX)
			{
				RemoveWrapperPanel();
			}

			UpdateImages(ribbStyle, StyleImagePalette.FormItem);

			// The outer height and the wrapper height both come from QatItemHeight in device
			// units. The label height is derived from its style.
			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.QatItemHeight]);
			_label.Style = styles[XQatStyles.QatText];
			_label.Height = _label.Style.InflateHeight(styles.m_styles);

			base.Style = styles[XComboEditStyles.ComboEdit];

			base.TextImageRelation2.Style = styles[IsFirstInGroup ? XQatStyles.QatGroupImageFirst : XQatStyles.QatGroupImageShift];

			_wrapper.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.QatItemHeight]);
			_wrapper.Style = styles[XComboEditStyles.TextBoxPanel];

			OnSizingChanged();
		}
		else if (IsInsideMenu)
		{
			// Only the menu layout uses the image wrapper. AddWrapperPanel must run here, because
			// ImageWrapper is read below.
			if (!base.ButtonOffsetX)
			{
				AddWrapperPanel();
			}

			UpdateImages(ribbStyle, StyleImagePalette.RibbonItem);

			_label.Style = styles[XCommonStyles.NormalText];

			// The image cell is a 16-unit logical icon, inflated by the MenuImageCell style.
			int imgSize = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(16);

			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.SmallItemHeight]);
			_wrapper.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.SmallItemHeight]);

			_label.Height = _label.Style.InflateHeight(styles.m_styles);

			base.Style = styles[XComboEditStyles.MorePaneComboBox];
			// Adds the MorePaneComboBox padding and margins to the small item height. It must
			// follow the base.Style assignment above, because it reads that style.
			Height = Height + base.Style.Padding.Height + base.Style.Margins.Height;

			ImageWrapper.Visible = true;
			ImageWrapper.Style = styles[XMenuStyles.MenuImageCell];
			ImageWrapper.Size = ImageWrapper.Style.Inflate(imgSize, imgSize);

			base.TextImageRelation2.Style = styles[IsFirstInGroup ? XCommonStyles.GroupImageFirst : XCommonStyles.GroupImageShift];

			boxStyle = styles[XComboEditStyles.TextBoxPanel];

			_wrapper.Style = boxStyle;

			OnSizingChanged();
		}
		else if ((fullClear || IsInToolBar) && !IsInConfigToolBar && IsHiddenInBackstageLayout)
		{
			if (base.ButtonOffsetX)
			{
				RemoveWrapperPanel();
			}

			UpdateImages(ribbStyle, StyleImagePalette.RibbonItem);

			_label.Style = styles[XCommonStyles.NormalText];

			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.MediumItemHeight]);
			_wrapper.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.MediumItemHeight]);
			// The wrapper ends up shorter than the medium item height by twice the scaled
			// SimplifiedEditPadding.
			if (IsHiddenInBackstageLayout)
				_wrapper.Height -= 2 * ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.SimplifiedEditPadding]);

			_label.Height = _label.Style.InflateHeight(styles.m_styles);
			base.Style = styles[XComboEditStyles.ComboEdit];

			base.TextImageRelation2.Style = styles[IsFirstInGroup ? XCommonStyles.GroupImageFirst : XCommonStyles.GroupImageShift];

			boxStyle = styles[XComboEditStyles.TextBoxPanel];

			// Inside a group the panel style is cloned, because ComputeSizing writes margins into
			// _wrapper.Style and must not alter the shared TextBoxPanel style.
			if (fullClear) boxStyle = boxStyle.Clone();
			_wrapper.Style = boxStyle;

			if (fullClear) ComputeSizing(EffectiveSizing, styles);
			// This layout ends with ApplyLargeIconSize instead of OnSizingChanged.
			ApplyLargeIconSize();
		}
		else if (fullClear || IsInToolBar)
		{
			if (base.ButtonOffsetX)
			{
				RemoveWrapperPanel();
			}

			// The config toolbar uses form item images and ConfigText. Other groups and toolbars
			// use ribbon item images and NormalText.
			if (IsInConfigToolBar)
			{
				UpdateImages(ribbStyle, StyleImagePalette.FormItem);
				_label.Style = styles[XCommonStyles.ConfigText];
			}
			else
			{
				UpdateImages(ribbStyle, StyleImagePalette.RibbonItem);
				_label.Style = styles[XCommonStyles.NormalText];
			}

			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.SmallItemHeight]);
			_wrapper.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.SmallItemHeight]);

			_label.Height = _label.Style.InflateHeight(styles.m_styles);

			base.Style = styles[XComboEditStyles.ComboEdit];

			base.TextImageRelation2.Style = styles[IsFirstInGroup ? XCommonStyles.GroupImageFirst : XCommonStyles.GroupImageShift];

			boxStyle = styles[XComboEditStyles.TextBoxPanel];

			if (fullClear) boxStyle = boxStyle.Clone();
			_wrapper.Style = boxStyle;

			if (fullClear) ComputeSizing(EffectiveSizing, styles);
			OnSizingChanged();
		}
		else if (HasStatusBarChild)
		{
			if (base.ButtonOffsetX)
			{
				RemoveWrapperPanel();
			}

			UpdateImages(ribbStyle, StyleImagePalette.StatusBar);

			Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.StatusBarHeight]);

			// OuterTextWithHotKey is used only when the owning control is a C1StatusBar that is
			// active.
			var ssb = RibbonItem.RibbonControl as C1StatusBar;
			if (ssb != null && ssb.IsActive)
			{
				_label.Style = styles[XCommonStyles.OuterTextWithHotKey];
			}
			else
			{
				_label.Style = styles[XCommonStyles.OuterText];
			}

			_label.Height = _label.Style.InflateHeight(styles.m_styles);

			base.Style = styles[XComboEditStyles.ComboEdit];

			base.TextImageRelation2.Style = styles[IsFirstInGroup ? XCommonStyles.OuterImageFirst : XCommonStyles.OuterImageShift];

			_wrapper.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbStyle.ConstSet[StyleConst.StatusBarHeight]);
			_wrapper.Style = styles[XComboEditStyles.TextBoxPanel];

			OnSizingChanged();
		}
	}

	/// <summary>
	/// Returns Rectangle.Empty while the label is hidden, which happens with no Label text or when
	/// ComputeSizing dropped it.
	/// </summary>
	public override Rectangle GetLabelRect(XView host)
	{
		if (!_label.Visible)
			return Rectangle.Empty;
		return host.GetBounds(_label);
	}

	public override Rectangle GetTextRect(XView host)
	{
		return host.GetBounds(_box);
	}

	/// <summary>
	/// Calls UpdateHotState only when the Hot bit actually flipped, comparing IsHot with the old
	/// flags.
	/// </summary>
	protected override void OnStateChanged(Element.ElementFlags oldFlags)
	{
		base.OnStateChanged(oldFlags);
		if (IsHot != ((oldFlags & Element.ElementFlags.Hot) == Element.ElementFlags.Hot))
			UpdateHotState();
	}

	/// <summary>
	/// Disabled elements are left alone. Clearing base.ShortcutText keeps TextBox_MouseUp from
	/// selecting the text again.
	/// </summary>
	internal override void ClearSelection()
	{
		if (IsEnabled)
		{
			CloseButton.Focus();
			base.ShortcutText = false;
			CloseButton.SelectAll();
		}
	}

	/// <summary>
	/// ButtonOffsetX is -1 while the label auto-sizes, so only a fixed width is rescaled from the
	/// logical _labelWidth.
	/// </summary>
	protected override void RescaleConstantsForDpi(int oldDpi, int newDpi)
	{
		base.RescaleConstantsForDpi(oldDpi, newDpi);

		// scale label width:
		if (ButtonOffsetX > -1)
			_label.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(_labelWidth);
	}

	/// <summary>
	/// Uses tooltip text built from the label when one exists, otherwise the fixed name.
	/// </summary>
	protected override string AccName
	{
		get
		{
			if (Label.Length > 0)
				return RibbonTextHelper.CreateTooltip(Label);
			return "RibbonTextBox";
		}
	}
}
