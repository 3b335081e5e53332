/*
 * Builds a ribbon radio-button item by putting a round mark, an inner element inside a row panel,
 * in front of the inherited check button's content. ComputeSizing decides whether the caption is
 * shown and manages a tooltip it generates when the caption is hidden. UpdateStyle answers
 * per-name style requests with colors and brushes chosen from the enabled, pressed, hot and
 * checked states. ApplyStyle2 styles and sizes the mark first, then picks text, icon and height
 * settings from where the item is hosted, taking the first matching host branch.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;

using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Localization;
using C1.Win.UIAHelpers;
using C1.Win.Accessibility.Enums.Common;
using C1.Win.Accessibility.Enums.Ribbon;
using C1.Win.Accessibility.Items.ContainerItems;
using C1.Win.Accessibility.Items.BaseInterfaces;

/// <summary>
/// Represents a button that can be grouped together with other buttons
/// in combination with which only one button can be selected at a given time.
/// </summary>
internal class RadioButtonItem : XRibbonToggleButton
{
	/// <summary>
	/// Outer square frame of the mark, styled as RadioButtonImage and sized from the CheckBoxSize
	/// constant.
	/// </summary>
	private RowPanel radiopanel;
	/// <summary>
	/// Inner dot of the mark, styled as RadioInnerImage; it is filled only while the button is
	/// checked.
	/// </summary>
	private Element radio;

    /// <summary>
    /// Create a new instance of the RadioButtonItem class.
    /// </summary>
    /// <param name="host">The IRibbon that will be hosting this item.</param>
    internal RadioButtonItem(IRibbonItem host) : base(host)
    {
        radiopanel = new RowPanel();
        radio = new Element();
        
        radiopanel.Children.Add(radio);
        // Inserting at index 0 puts the mark ahead of the check button's existing children, so it
        // appears before the icon and text.
        CheckButton.Children.Insert(0, radiopanel);
    }

	internal override bool IsCustomDrawn()
	{
		return false;
	}

    internal override bool SupportsDropTarget => true;

    internal override bool ComputeSizing(GroupSizing sizing, XStyleSet styleset)
	{
		// The flag marks a tooltip that this method generated earlier. Clearing both first means
		// an auto tooltip never survives a sizing pass in which the text becomes visible again. A
		// tooltip set elsewhere is kept, because the flag is false for it.
		if(((XRibbonElement)this).ShortcutKeys)
		{
			ToolTip = string.Empty;
			((XRibbonElement)this).ShortcutKeys = false;
		}

		// The caption is hidden only when all three hold: the SmallToCG bit is set in sizing,
		// CloseButton is true, and SizingSupport is Large. If any one fails, the text stays
		// visible.
		if ((sizing & GroupSizing.SmallToCG) == GroupSizing.Zero || !CloseButton || SizingSupport != XButtonSize.Large)
		{
			_textElement.Visible = true;
		}
		else
		{
			_textElement.Visible = false;
			// A tooltip is generated only when none exists, so a non-empty tooltip is never
			// overwritten. The flag is set so that the next pass can remove the generated one.
			if (ToolTip.Length == 0)
			{
				ToolTip = RibbonTextHelper.CreateTooltip(Text);
				((XRibbonElement)this).ShortcutKeys = true;
			}
		}
		return true;
	}

	/// <summary>
	/// The return value reports whether the style name was handled here. Names not listed return
	/// false.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element target)
	{
		// The args are created for every call but are only used by the three text cases. Those
		// cases pick a default ForeColor, raise UpdatingItemStyle so handlers can replace it, and
		// then copy the result into the style.
		UpdatingItemStyleEventArgs args = new UpdatingItemStyleEventArgs(RibbonItem as RibbonItem);
		args.IsEnabled = IsEnabled;
		RibbonStyle RibbonStyle = (style.Owner as XStyleSet).RibbonStyle;
		StyleColorSet ColorSet = RibbonStyle.ColorSet;

		switch (style.Name)
		{
			case "ButtonImage":
			case "ButtonImageFlip":
			case "InnerButtonImage":
			case "InnerButtonImageFlip":
				style.ForeColor = ColorSet[StyleColor.Text];
				return true;
			// Checks run in a fixed priority: disabled, then pressed, then hot, then normal. While
			// the button is unchecked, no brush is assigned, so the dot keeps whatever
			// BackBrushProvider the style already had.
			case "RadioInnerImage":
				if (CheckButton.Checked)
				{
					if (!CheckButton.IsEnabled)
					{
						style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.RadioMarkDisabled);
					}
					else if (CheckButton.IsPressed)
					{
						style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.RadioMarkPressed);
					}
					else if (CheckButton.IsHot)
					{
						style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.RadioMarkHot);
					}
					else
					{
						style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.RadioMark);
					}
				}
				return true;
			case "QatButtonImage":
			case "QatButtonImageFlip":
				if (IsInTopToolBarOrBelow)
				{
					style.ForeColor = ColorSet[StyleColor.FormActiveTitleText];
				}
				else
				{
					style.ForeColor = ColorSet[(IsInSpecialPanel) ? StyleColor.DropDownContainerText : StyleColor.QuickAccessToolBarContainerText];
				}
				return true;
			// This uses the item's own state, not CheckButton's, and the check box colors and
			// brushes. For example, a hot item that is also pressed gets the pressed brush with
			// the hot border.
			case "RadioButtonImage":
				style.Border = RibbonItem.LogicalToDeviceUnits(1);
				if (!IsEnabled)
				{
					style.BorderBrush = ColorSet.GetBrush(StyleColor.CheckBoxDisabledBorder);
					style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.CheckBoxDisabled);
				}
				else if (IsPressed)
				{
					style.BorderBrush = ColorSet.GetBrush(StyleColor.CheckBoxHotBorder);
					style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.CheckBoxPressed);
				}
				else if (IsHot)
				{
					style.BorderBrush = ColorSet.GetBrush(StyleColor.CheckBoxHotBorder);
					style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.CheckBoxHot);
				}
				else
				{
					style.BorderBrush = ColorSet.GetBrush(StyleColor.CheckBoxBorder);
					style.BackBrushProvider = RibbonStyle.BrushSet.GetBrushProvider(StyleBrush.CheckBox);
				}
				return true;
			// Handled with no changes, so the request is reported as handled while the style keeps
			// its current values.
			case "SmallButton":
				return true;
			case "NormalText":
				if (!IsEnabled)
				{
					args.ForeColor = ColorSet[StyleColor.DisabledText];
				}
				else
				{
					args.ForeColor = ColorSet[StyleColor.Text];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
				style.ForeColor = args.ForeColor;
				return true;
			case "ConfigText":
				args.ForeColor = ColorSet[(IsEnabled) ? StyleColor.StatusForeground : StyleColor.StatusDisabledForeground];
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
				style.ForeColor = args.ForeColor;
				return true;
			case "QatText":
				if (IsInSpecialPanel)
				{
					args.ForeColor = ColorSet[(IsEnabled) ? StyleColor.DropDownContainerText : StyleColor.DropDownContainerDisabled];
				}
				else if (IsInTopToolBarOrBelow)
				{
					args.ForeColor = ColorSet[(IsEnabled) ? StyleColor.ChipForeground : StyleColor.ChipDisabledForeground];
				}
				else
				{
					args.ForeColor = ColorSet[(IsEnabled) ? StyleColor.QuickAccessToolBarContainerText : StyleColor.QuickAccessToolBarContainerDisabled];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemStyle(args);
				style.ForeColor = args.ForeColor;
				return true;
			default:
				return false;
		}
	}

	internal override void ApplyStyle2(XStyleSet styleset)
	{
		RibbonStyle RibbonStyle = styleset.RibbonStyle;

		// The mark is styled and sized before any early return, so it is ready even when the item
		// is later given zero width.
		Style = styleset[XCommonStyles.SpreadContents];
		_button.IsPressed = false;
		radiopanel.Style = styleset[XElementStyles.RadioButtonImage];
		// The size is the scaled CheckBoxSize plus unscaled margins. For example, if CheckBoxSize
		// scales to 20 device units and the margins add 4, the width is 24.
		radiopanel.Width = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.CheckBoxSize]) + radiopanel.Style.Margins.Width;
		radiopanel.Height = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.CheckBoxSize]) + radiopanel.Style.Margins.Height;

		radio.Style = styleset[XElementStyles.RadioInnerImage];

		radio.Width = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.RadioMarkSize]) + radio.Style.Margins.Width;
		radio.Height = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.RadioMarkSize]) + radio.Style.Margins.Height;

		AutoWidth = true;
		// A backstage-hidden item that is not collapsed gets zero width and skips all text and
		// icon setup.
		if (IsHiddenInBackstageLayout && !IsCollapsed)
		{
			Width = 0;
			return;
		}
		// Quick access and form toolbar placement is tested first, so it wins over the menu and
		// group branches below.
		if (IsInTopOrBottomToolBar)
		{
			UpdateImages(RibbonStyle, StyleImagePalette.FormItem);
			_iconElement.Style = styleset[(_imageBeforeText) ? XQatStyles.QatButtonImageFlip : XQatStyles.QatButtonImage];
			_textElement.Style = styleset[XQatStyles.QatText];

			RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = true });

			_textElement.Height = _textElement.Style.InflateHeight(styleset.FontHeight);

			Height = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.QatItemHeight]);

			MainButton.Style = styleset[XElementStyles.SmallButton];

			OnSizingChanged();
			return;
		}

		if (IsInsideMenu)
		{
			UpdateImages(RibbonStyle, StyleImagePalette.RibbonItem);
			_textElement.Style = styleset[XCommonStyles.NormalText];

			RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement) { IsHostedInGroup = true });

			_iconElement.Style = styleset[(_imageBeforeText) ? XCommonStyles.InnerButtonImageFlip : XCommonStyles.InnerButtonImage];

			Height = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.SmallItemHeight]);
			_textElement.Height = _textElement.Style.InflateHeight(styleset.FontHeight);

			MainButton.Style = styleset[XElementStyles.SmallButton];
			OnSizingChanged();
			return;
		}
		if (IsInGroup || IsInToolBar)
		{
			// This branch is reached only for collapsed items, since hidden, non-collapsed ones
			// already returned. It uses the style set's LayoutSize as its height and calls
			// ApplyMediumIconSize instead of OnSizingChanged.
			if (!IsInConfigToolBar && IsHiddenInBackstageLayout)
			{
				UpdateImages(RibbonStyle, StyleImagePalette.RibbonItem);
				_textElement.Style = styleset[XCommonStyles.NormalText];

				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement) { IsHostedInGroup = IsInGroup, IsHostedInToolBar = IsInToolBar });

				_iconElement.Style = styleset[(_imageBeforeText) ? XCommonStyles.InnerButtonImageFlip : XCommonStyles.InnerButtonImage];

				Height = styleset.LayoutSize;
				_textElement.Height = _textElement.Style.InflateHeight(styleset.FontHeight);

				MainButton.Style = styleset[XElementStyles.SmallButton];
				ApplyMediumIconSize();
				return;
			}
		}

		if (IsInGroup || IsInToolBar)
		{
			// Config toolbars use the form image palette and ConfigText, whose colors come from
			// the status foreground colors in UpdateStyle.
			if (IsInConfigToolBar)
			{
				UpdateImages(RibbonStyle, StyleImagePalette.FormItem);
				_textElement.Style = styleset[XCommonStyles.ConfigText];
			}
			else
			{
				UpdateImages(RibbonStyle, StyleImagePalette.RibbonItem);
				_textElement.Style = styleset[XCommonStyles.NormalText];
			}

			RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = IsInToolBar, IsHostedInGroup = IsInGroup });

			_iconElement.Style = styleset[(_imageBeforeText) ? XCommonStyles.InnerButtonImageFlip : XCommonStyles.InnerButtonImage];

			Height = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.SmallItemHeight]);
			_textElement.Height = _textElement.Style.InflateHeight(styleset.FontHeight);

			MainButton.Style = styleset[XElementStyles.SmallButton];
			OnSizingChanged();
			return;
		}

		// This is the last host case. It hides the icon and does not call OnSizingChanged. If no
		// branch matches, only the mark and the outer style have been set.
		if (IsHostedInQAT)
		{
			_iconElement.Visible = false;
			_textElement.Style = styleset[XQatStyles.QatText];
			_textElement.Height = _textElement.Style.InflateHeight(styleset.FontHeight);

			Height = RibbonItem.LogicalToDeviceUnits(RibbonStyle.ConstSet[StyleConst.QatItemHeight]);

			MainButton.Style = styleset[XElementStyles.SmallButton];   
			return;
		}
	}
}
