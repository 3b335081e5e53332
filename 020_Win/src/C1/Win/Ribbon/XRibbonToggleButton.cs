/*
 * Draws and drives a ribbon toggle button whose checked state is held by a check-button element,
 * and chooses its layout, colors, brushes and borders from where the item is hosted. ApplyStyle2
 * picks one layout by testing placement flags in a fixed order and assigns named styles to the
 * inner cells. UpdateStyle later fills those named styles with colors and brushes that depend on
 * the enabled, hot, pressed and checked states. The bool ContentElement is the shared state:
 * activation, the UI Automation toggle and the icon sizing methods all read or write it, and its
 * setter keeps the icon's Pressed or Normal state in step. Text colors pass through the ribbon
 * control's UpdatingItemStyle event, so handlers can replace the chosen fore color before it is
 * applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using System.ComponentModel;

namespace C1.Win.Ribbon
{
	/// <summary>
	/// Toggle variant of XRibbonButton that also answers UI Automation toggle requests.
	/// EditorBrowsableState.Never hides it from IntelliSense, although it stays public.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XRibbonToggleButton : XRibbonButton, C1.Win.Accessibility.Items.IUiaToggleButton,
		C1.Win.Accessibility.Items.BaseInterfaces.IUiaToggleProvider
	{
		internal XRibbonToggleButton(IRibbonItem a) : base(a)
		{
		}

		internal override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// Typed view of the base's _button field. The cast throws InvalidCastException if _button
		/// is not a CheckButtonElement.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CheckButtonElement CheckButton
		{
			get
			{
				return (CheckButtonElement)_button;
			}
		}

		/// <summary>
		/// Checked state of the button. The getter counts only CheckState.Checked as true, so an
		/// indeterminate check state reads as false.
		/// </summary>
		internal bool ContentElement
		{
			get
			{
				return CheckButton.CheckState == CheckState.Checked;
			}
			set
			{
				// Writes happen only on a real change, so the icon state is not reset needlessly.
				// The icon switches to its Pressed image while checked and back to Normal when
				// cleared.
				if (CheckButton.Checked != value)
				{
					CheckButton.Checked = value;
					_iconElement.State = value ? IconVisualState.Pressed : IconVisualState.Normal;
				}
			}
		}

		/// <summary>
		/// Supplies the toggle-capable element the base class uses as its button.
		/// </summary>
		protected override ButtonElement CreateButton()
		{
			return new ToggleButtonElement();
		}

		/// <summary>
		/// Fills the dynamic style named ds.Name for the current state. It returns true when the
		/// name is one of the cases below and false for any other name, which leaves that style
		/// untouched. The event args are built up front but raised only by the text cases.
		/// </summary>
		protected override bool UpdateStyle(DynamicStyle ds, Element te)
		{
			UpdatingItemStyleEventArgs portUpdItemStyleArgs = new UpdatingItemStyleEventArgs(this.RibbonItem as
				RibbonItem);
			portUpdItemStyleArgs.IsEnabled = IsEnabled;
			portUpdItemStyleArgs.IsHot = IsHot;
			portUpdItemStyleArgs.IsPressed = IsPressed;
			// The color set and the style come from the XStyleSet that owns ds, so the colors
			// follow whichever style set is applying.
			RibbonStyle style = ((XStyleSet)ds.Owner).p_b;
			StyleColorSet csl = style.ColorSet;
			switch (ds.Name)
			{
				// Glyph fore colors are picked by placement alone: a special panel takes priority
				// over the top toolbar, and the plain text color is the fallback.
				case "ButtonImage":
				case "ButtonImageFlip":
				case "InnerButtonImage":
				case "InnerButtonImageFlip":
					if (IsInSpecialPanel)
					{
						ds.ForeColor = csl[StyleColor.DropDownText];
					}
					else if (IsInTopToolBarOrBelow)
					{
						ds.ForeColor = csl[StyleColor.FormActiveTitleText];
					}
					else
					{
						ds.ForeColor = csl[StyleColor.Text];
					}
					return true;
				case "MenuButtonImage":
				case "MenuButtonImageFlip":
					// In the backstage the state order is disabled, then pressed, then hot, so a
					// disabled item never shows the pressed color. Outside the backstage only the
					// drop-down text color is used.
					if (IsInBackstage)
					{
						if (!IsEnabled)
						{
							ds.ForeColor = csl[StyleColor.AppMenuItemDisabledText];
						}
						else if (IsPressed)
						{
							ds.ForeColor = csl[StyleColor.AppMenuItemPressedText];
						}
						else if (IsHot)
						{
							ds.ForeColor = csl[StyleColor.AppMenuItemHotText];
						}
						else
						{
							ds.ForeColor = csl[StyleColor.AppMenuItemText];
						}
					}
					else
					{
						ds.ForeColor = csl[StyleColor.DropDownText];
					}
					return true;
				case "AppSubButtonImage":
				case "AppSubButtonImageFlip":
					ds.ForeColor = csl[StyleColor.MenuBoldText];
					return true;
				case "ConfigButtonImage":
				case "ConfigButtonImageFlip":
					if (IsInTopToolBarOrBelow)
					{
						ds.ForeColor = csl[StyleColor.FormActiveTitleText];
					}
					else
					{
						ds.ForeColor = csl[StyleColor.ToolBarText];
					}
					return true;
				case "QatButtonImage":
				case "QatButtonImageFlip":
					if (IsInSpecialPanel)
					{
						ds.ForeColor = csl[StyleColor.DropDownText];
					}
					else if (IsInTopToolBarOrBelow)
					{
						ds.ForeColor = csl[StyleColor.FormActiveTitleText];
					}
					else
					{
						ds.ForeColor = csl[StyleColor.FormItemText];
					}
					return true;
				case "OuterButtonImage":
				case "OuterButtonImageFlip":
					ds.ForeColor = csl[StyleColor.StatusBarText];
					return true;
				case "LargeButton":
				case "SmallButton":
				case "VerticalButton":
				case "MediumButton":
					// Buttons in the top toolbar, or below it, but not in a special panel use the
					// Form brushes. Everywhere else the generic Toggled, Pressed and Hot brushes
					// are used.
					if (IsInTopToolBarOrBelow && !IsInSpecialPanel)
					{
						// While checked, a border sized from the ElementBorder constant and the
						// toggled brush are set first. Pressed then replaces the border brush and
						// the fill. Hot replaces them with a 1 logical-unit border, so a checked
						// button under the mouse shows a thinner outline than a resting checked
						// one.
						if (ContentElement)
						{
							ds.Border = ScaleToDeviceDPI(style.ConstSet[StyleConst.ElementBorder]);
							ds.BorderBrush = csl.GetBrush(StyleColor.ToggledBorder);
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.FormPressedButton);
							if (IsPressed)
							{
								ds.BorderBrush = csl.GetBrush(StyleColor.PressedToggledBorder);
								ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.FormPressedButton);
							}
							else if (IsHot)
							{
								ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1);
								ds.BorderBrush = csl.GetBrush(StyleColor.FormInactiveGlyph);
								// IsAllowedInForm makes hover reuse the pressed brush instead of
								// the hot brush.
								ds.BackBrushProvider = style.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormPressedButton : StyleBrush.FormHotButton);
							}
						}
						else if (IsPressed)
						{
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.FormPressedButton);
						}
						else if (IsHot)
						{
							ds.BackBrushProvider = style.BrushSet.m_b(IsAllowedInForm ? StyleBrush.FormPressedButton : StyleBrush.FormHotButton);
						}
					}
					else if (ContentElement)
					{
						ds.Border = ScaleToDeviceDPI(style.ConstSet[StyleConst.ElementBorder]);
						ds.BorderBrush = csl.GetBrush(StyleColor.ToggledBorder);
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.Toggled);
						if (IsPressed)
						{
							ds.BorderBrush = csl.GetBrush(StyleColor.PressedToggledBorder);
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.Pressed);
						}
						else if (IsHot)
						{
							ds.Border = ScaleToDeviceDPI(1);
							ds.BorderBrush = csl.GetBrush(StyleColor.HotToggledBorder);
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.Hot);
						}
					}
					else if (IsPressed)
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.Pressed);
					}
					else if (IsHot)
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.Hot);
					}
					return true;
				case "ToolBarButton":
					// Toolbar variant of the same checked, pressed and hot layering, using the
					// ToolBar brushes and toggled-border colors.
					if (ContentElement)
					{
						ds.Border = ds.Border = ScaleToDeviceDPI(style.ConstSet[StyleConst.ElementBorder]);
						ds.BorderBrush = csl.GetBrush(StyleColor.ToolBarToggledBorder);
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarToggled);
						if (IsPressed)
						{
							ds.BorderBrush = csl.GetBrush(StyleColor.ToolBarPressedToggledBorder);
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarPressed);
						}
						else if (IsHot)
						{
							ds.Border = ScaleToDeviceDPI(1);
							ds.BorderBrush = csl.GetBrush(StyleColor.ToolBarHotToggledBorder);
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarHot);
						}
					}
					else if (IsPressed)
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarPressed);
					}
					else if (IsHot)
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarHot);
					}
					return true;
				case "ConfigToolBarButton":
					// Config toolbar buttons always get a border. When unchecked they rest on the
					// TabBackground2 brush rather than showing no fill.
					ds.Border = ScaleToDeviceDPI(style.ConstSet[StyleConst.ElementBorder]);
					ds.BorderBrush = csl.GetBrush(StyleColor.ConfigToolBarElementBorder);
					if (ContentElement)
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarToggled);
						if (IsPressed)
						{
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarPressed);
						}
						else if (IsHot)
						{
							ds.Border = ScaleToDeviceDPI(1);
							ds.BorderBrush = csl.GetBrush(StyleColor.ConfigToolBarHotToggledBorder);
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarHot);
						}
					}
					else
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.TabBackground2);
						if (IsPressed)
						{
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarPressed);
						}
						else if (IsHot)
						{
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.ToolBarHot);
						}
					}
					return true;
				case "ListItemButton":
					// Nothing changes unless the MouseOver flag is set, so a list item that is hot
					// but not under the mouse keeps its plain look. The hot border is added only
					// when the item is checked.
					if (GetFlags(Element.ElementFlags.MouseOver))
					{
						if (IsPressed)
						{
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.DropDownPressedItem);
						}
						else if (IsHot)
						{
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.DropDownHotItem);
							if (ContentElement)
							{
								ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1);
								ds.BorderBrush = csl.GetBrush(StyleColor.HotToggledBorder);
							}
						}
					}
					return true;
				case "MenuItem":
					if (IsHot)
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.DropDownHotItem);
					}
					return true;
				case "MenuToggleImageCell":
					// The check cell is painted while the item is checked or pressed. When
					// CloseButton is false, the menu check mark glyph is drawn, and pd decides
					// whether a box is drawn around it as well.
					if (ContentElement || IsPressed)
					{
						bool pd = true;
						if (!CloseButton)
						{
							ds.BackImage = style.GlyphSet.GetColored(StyleGlyph.MenuCheckMark, csl[StyleColor.MenuCheckMark], false);
							RibbonToggleButton pt = this.RibbonItem as RibbonToggleButton;
							// Because && binds tighter than ||, pd becomes false when the item is
							// not a RibbonToggleButton, or when it has no toggle group and its
							// shared header is empty. Only then is the check mark drawn without a
							// box. With CloseButton set, pd stays true and the box is drawn with
							// no glyph.
							if (pt == null || pt.FindToggleGroup() == null && pt.SharedToggleItem.Header.Length == 0) pd = false;
						}
						if (pd)
						{
							ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1);
							ds.BorderBrush = csl.GetBrush(StyleColor.MenuCheckBoxBorder);
							ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.MenuCheckBox);
						}
					}
					return true;
				case "StatusButton":
					// Status bar buttons treat checked like pressed, so a checked status item
					// keeps the pressed fill whether hovered or not.
					if (IsPressed || ContentElement)
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.StatusBarPressedItem);
					}
					else if (IsHot)
					{
						ds.BackBrushProvider = style.BrushSet.m_b(StyleBrush.StatusBarHotItem);
					}
					return true;
				case "BoldText":
					// For BoldText, and for the text cases that follow, the color chosen here only
					// seeds the event args. RaiseUpdatingItemStyle may change it, and ds takes
					// whatever value the args hold afterwards.
					if (!IsEnabled)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownDisabledText];
					}
					else if (IsHot)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownHotText];
					}
					else
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.MenuBoldText];
					}
					RibbonItem.RibbonControl.RaiseUpdatingItemStyle(portUpdItemStyleArgs);
					ds.ForeColor = portUpdItemStyleArgs.ForeColor;
					return true;
				case "DescriptionElement":
				case "MenuText":
				case "LabelText":
					if (!IsEnabled)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownDisabledText];
					}
					else if (IsHot)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownHotText];
					}
					else
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownText];
					}
					RibbonItem.RibbonControl.RaiseUpdatingItemStyle(portUpdItemStyleArgs);
					ds.ForeColor = portUpdItemStyleArgs.ForeColor;
					return true;
				case "CenteredText":
				case "NormalText":
					// Priority is disabled, pressed, hot, checked, then normal. For example, an
					// enabled, checked button under the mouse that is not pressed gets HotText,
					// not ToggledText, because the IsHot test comes first.
					if (!IsEnabled)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.DisabledText];
					}
					else if (IsPressed)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.PressedText];
					}
					else if (IsHot)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.HotText];
					}
					else if (ContentElement)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.ToggledText];
					}
					else
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.Text];
					}
					RibbonItem.RibbonControl.RaiseUpdatingItemStyle(portUpdItemStyleArgs);
					ds.ForeColor = portUpdItemStyleArgs.ForeColor;
					return true;
				case "ConfigText":
					// In the top toolbar area only enabled versus disabled matters. Pressed, hot
					// and checked states are ignored there.
					if (IsInTopToolBarOrBelow)
					{
						portUpdItemStyleArgs.ForeColor = csl[IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormDisabledText];
					}
					else if (!IsEnabled)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.ToolBarDisabledText];
					}
					else if (IsPressed)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.ToolBarPressedText];
					}
					else if (IsHot)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.ToolBarHotText];
					}
					else if (ContentElement)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.ToolBarToggledText];
					}
					else
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.ToolBarText];
					}
					RibbonItem.RibbonControl.RaiseUpdatingItemStyle(portUpdItemStyleArgs);
					ds.ForeColor = portUpdItemStyleArgs.ForeColor;
					return true;
				case "QatText":
					// Quick access text has three palettes: the drop-down colors inside a special
					// panel, the form title colors in or below the top toolbar, and the regular
					// text colors elsewhere. The top-toolbar palette ignores pressed, hot and
					// checked.
					if (IsInSpecialPanel)
					{
						if (!IsEnabled)
						{
							portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownDisabledText];
						}
						else if (IsPressed)
						{
							portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownPressedText];
						}
						else if (IsHot)
						{
							portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownHotText];
						}
						else if (ContentElement)
						{
							portUpdItemStyleArgs.ForeColor = csl[StyleColor.ToggledText];
						}
						else
						{
							portUpdItemStyleArgs.ForeColor = csl[StyleColor.DropDownText];
						}
					}
					else if (IsInTopToolBarOrBelow)
					{
						if (!IsEnabled)
						{
							portUpdItemStyleArgs.ForeColor = csl[StyleColor.FormDisabledGlyph];
						}
						else
						{
							portUpdItemStyleArgs.ForeColor = csl[StyleColor.FormActiveTitleText];
						}
					}
					else if (!IsEnabled)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.DisabledText];
					}
					else if (IsPressed)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.PressedText];
					}
					else if (IsHot)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.HotText];
					}
					else if (ContentElement)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.ToggledText];
					}
					else
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.FormItemText];
					}
					RibbonItem.RibbonControl.RaiseUpdatingItemStyle(portUpdItemStyleArgs);
					ds.ForeColor = portUpdItemStyleArgs.ForeColor;
					return true;
				case "OuterTextWithHotKey":
				case "OuterText":
					// Outer text follows the status bar palette, and a checked item uses the
					// pressed color just as StatusButton does.
					if (IsInTopToolBarOrBelow)
					{
						portUpdItemStyleArgs.ForeColor = csl[IsEnabled ? StyleColor.FormActiveTitleText : StyleColor.FormDisabledText];
					}
					else if (!IsEnabled)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.StatusBarDisabledText];
					}
					else if (IsPressed || ContentElement)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.StatusBarPressedText];
					}
					else if (IsHot)
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.StatusBarHotText];
					}
					else
					{
						portUpdItemStyleArgs.ForeColor = csl[StyleColor.StatusBarText];
					}
					RibbonItem.RibbonControl.RaiseUpdatingItemStyle(portUpdItemStyleArgs);
					ds.ForeColor = portUpdItemStyleArgs.ForeColor;
					return true;

				// Any other style name is declined so the style keeps its defaults.
				default:
					return false;

			}
		}

		/// <summary>
		/// Rebuilds the element tree's styles and sizes for the current placement. The branches are
		/// tested in order and only the first match runs, so an item satisfying several placement
		/// tests is styled by the earliest one. The pressed flag is cleared, and the base style and
		/// auto-width are reset before any branch runs.
		/// </summary>
		internal override void ApplyStyle2(XStyleSet a)
		{
			RibbonStyle rs = a.p_b;
			_button.IsPressed = false;
			Style = a[XCommonStyles.SpreadContents];
			AutoWidth = true;
			// An item hidden by the backstage layout and not collapsed is given zero width and no
			// other styling.
			if (IsHiddenInBackstageLayout && !IsCollapsed)
			{
				// ButtonOffsetX is tested with opposite senses before SetupDefaultMode and
				// SetupMenuItemMode, so each setup runs only when the flag is not already in the
				// state that setup expects.
				if (((XRibbonElement)this).ButtonOffsetX) SetupDefaultMode();
				Width = 0;
			}
			else if (IsInsideMenu)
			{
				if (!((XRibbonElement)this).ButtonOffsetX) SetupMenuItemMode();
				UpdateImages(rs, StyleImagePalette.DropDown);
				MainButton.Style = a[XMenuStyles.MenuItem];
				_dockPanel.Style = a[XCommonStyles.SpreadContents];
				_rightPanel.Style = a[XCommonStyles.SpreadContents];
				// Menu item height is the MoreMenuItemHeight constant in device units plus the
				// style's padding and margins. For example, a device height of 33 with a padding
				// height of 4 and a margin height of 2 gives 39.
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(a.p_b.ConstSet[StyleConst.MoreMenuItemHeight]);
				this.Height = this.Height + (this.Style.Padding.Height + this.Style.Margins.Height);
				_imageCell.Style = a[XMenuStyles.MenuToggleImageCell];
				// The image cell is a 16 logical-unit square grown by its style's insets. The
				// application menu and large items below use 32.
				int m = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
				_imageCell.Size = _imageCell.Style.Inflate(m, m);
				_iconElement.Style = a[p_o ? XMenuStyles.QatDropDownFlipToggleButtonIcon : XMenuStyles.QatDropDownToggleButtonIcon];
				OnSizingChanged();
				_textCell.Style = a[XMenuStyles.MenuLabelCell];
				_textElement.Style = a[XMenuStyles.LabelText];
				// Font handlers run after the label style is set and before the height is
				// measured, so a font they change is included in the text height.
				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement)
				{
					IsHostedInGroup = true
				});
				// Text height is derived from the style by InflateHeight, so font, style and
				// height must be set in this order.
				_textElement.Height = _textElement.Style.InflateHeight(a.o);
				_shortcutCell.Style = a[XMenuStyles.MenuShortcutCell];
				_shortcutElement.Style = a[XMenuStyles.MenuText];
				_shortcutElement.Height = _shortcutElement.Style.InflateHeight(a.o);
				_arrowCell.Style = a[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));
			}
			else if (IsInGroup)
			{
				if (((XRibbonElement)this).ButtonOffsetX) SetupDefaultMode();
				UpdateImages(rs, StyleImagePalette.RibbonItem);
				_text2Element.Style = a[XCommonStyles.CenteredText];
				_text2Element.Height = _text2Element.Style.InflateHeight(a.o);
				ComputeSizing(EffectiveSizing, a);
			}
			else if (IsInTopOrBottomToolBar)
			{
				if (((XRibbonElement)this).ButtonOffsetX) SetupDefaultMode();
				UpdateImages(rs, StyleImagePalette.FormItem);
				// Top and bottom toolbar items take the fixed quick access item height. The
				// ToolBarLike case switches to the config-toolbar button, text and icon styles.
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
				if (IsInToolBarLike)
				{
					MainButton.Style = a[XElementStyles.ToolBarButton];
					_textElement.Style = a[XCommonStyles.ConfigText];
					_iconElement.Style = a[p_o ? XCommonStyles.ConfigButtonFlipIcon : XCommonStyles.ConfigButtonIcon];
				}
				else
				{
					MainButton.Style = a[XElementStyles.SmallButton];
					_textElement.Style = a[XQatStyles.QatText];
					_iconElement.Style = a[p_o ? XQatStyles.QatButtonFlipIcon : XQatStyles.QatButtonIcon];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement)
				{
					IsHostedInToolBar = true
				});
				_textElement.Height = _textElement.Style.InflateHeight(a.o);
				OnSizingChanged();
			}
			else if (IsInToolBar && !IsInConfigToolBar && IsHiddenInBackstageLayout)
			{
				if (((XRibbonElement)this).ButtonOffsetX) SetupDefaultMode();
				UpdateImages(rs, StyleImagePalette.RibbonItem);
				_textElement.Style = a[XCommonStyles.NormalText];
				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement)
				{
					IsHostedInToolBar = true
				});
				MainButton.Style = a[XElementStyles.MediumButton];
				this.Height = a.u;
				_iconElement.Style = a[p_o ? XCommonStyles.QatDocButtonFlipIcon : XCommonStyles.QatDocButtonIcon];
				_textElement.Height = _textElement.Style.InflateHeight(a.o);
				ApplyMediumIconSize();
			}
			else if (IsInToolBar)
			{
				if (((XRibbonElement)this).ButtonOffsetX) SetupDefaultMode();
				if (IsInConfigToolBar)
				{
					UpdateImages(rs, StyleImagePalette.FormItem);
					_textElement.Style = a[XCommonStyles.ConfigText];
					MainButton.Style = a[XElementStyles.ConfigToolBarButton];
				}
				else
				{
					UpdateImages(rs, StyleImagePalette.RibbonItem);
					_textElement.Style = a[XCommonStyles.NormalText];
					MainButton.Style = a[XElementStyles.SmallButton];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement)
				{
					IsHostedInToolBar = true
				});
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
				_iconElement.Style = a[p_o ? XCommonStyles.QatDocButtonFlipIcon : XCommonStyles.QatDocButtonIcon];
				_textElement.Height = _textElement.Style.InflateHeight(a.o);
				OnSizingChanged();
			}
			else if (IsInApplicationMenu)
			{
				// The MainButton flag is tested before switching to application menu item mode, in
				// the same way ButtonOffsetX guards the other modes.
				if (!((XRibbonElement)this).MainButton) SetupAppMenuItemMode();
				UpdateImages(rs, StyleImagePalette.DropDown);
				// The icon is made mouse transparent and without mouse children, so hover and
				// clicks over the large icon reach the menu item itself.
				_iconElement.SetFlags(Element.ElementFlags.NoMouseChild, true, false);
				_iconElement.SetFlags(Element.ElementFlags.MouseTransparent, true, false);
				MainButton.Style = a[XMenuStyles.MenuItem];
				_dockPanel.Style = a[XCommonStyles.SpreadContents];
				_imageCell.Style = a[XMenuStyles.MenuToggleImageCell];
				int m = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
				_imageCell.Size = _imageCell.Style.Inflate(m, m);
				_iconElement.Style = a[p_o ? XMenuStyles.QatDropDownFlipToggleButtonIcon : XMenuStyles.QatDropDownToggleButtonIcon];
				_iconElement.Size = _iconElement.Style.Inflate(m, m);
				_textCell.Style = a[XMenuStyles.MenuLabelCell];
				_textElement.Style = a[XMenuStyles.LabelText];
				_textElement.Height = _textElement.Style.InflateHeight(a.o);
				_arrowCell.Style = a[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));
			}
			else if (IsLargeInGroup)
			{
				if (!((XRibbonElement)this).ImageCell) SetupAppSubMenuItemMode();
				UpdateImages(rs, StyleImagePalette.DropDown);
				_iconElement.SetFlags(Element.ElementFlags.NoMouseChild, true, false);
				_iconElement.SetFlags(Element.ElementFlags.MouseTransparent, true, false);
				// The description text comes from AccessKey and is rebuilt only when it differs
				// from the last value shown, which avoids clearing and re-adding children on every
				// style pass.
				if (!string.Equals(AccessKey, _lastDescription))
				{
					_descriptionElement.Children.Clear();
					_descriptionElement.AddText(AccessKey);
					_lastDescription = AccessKey;
				}
				// With no description, the label fills the dock panel. Otherwise it docks to the
				// top and leaves room for the description below it.
				_dockPanel.SetDock(_textCell, string.IsNullOrEmpty(AccessKey) ?
					System.Windows.Forms.DockStyle.Fill : System.Windows.Forms.DockStyle.Top);
				MainButton.Style = a[XMenuStyles.MenuItem];
				LargeDropDownOwner ps = this.RibbonItem.Owner as LargeDropDownOwner;
				// The button is stretched to its ColumnPanel parent's width unless the owner's
				// LargeItemDropDownWidth is below 100 logical units.
				bool pp = ps != null && ps.LargeItemDropDownWidth < ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(100);
				if (this.Parent is C1.Framework.ColumnPanel && !pp)
				{
					MainButton.Width = this.Parent.Width;
				}
				_dockPanel.Style = a[XCommonStyles.SpreadContents];
				_imagePanel.Style = a[XMenuStyles.LargeImagePanel];
				_imageCell.Style = a[XMenuStyles.MenuToggleImageCell];
				int m = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(32);
				_imageCell.Size = _imageCell.Style.Inflate(m, m);
				_iconElement.Style = a[p_o ? XMenuStyles.QatFlipAppMenuToggleButtonIcon : XMenuStyles.QatAppMenuToggleButtonIcon];
				_iconElement.Size = _iconElement.Style.Inflate(m, m);
				_textCell.Style = a[XMenuStyles.LargeLabelCell];
				_textElement.Style = a[XMenuStyles.BoldText];
				// Bold label height is measured with a.q, unlike the other label heights in this
				// method, which use a.o.
				_textElement.Height = _textElement.Style.InflateHeight(a.q);
				_descriptionCell.Style = a[XMenuStyles.DescriptionCell];
				_descriptionElement.Style = a[XMenuStyles.DescriptionElement];
				_arrowCell.Style = a[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));
				ApplyLargeIconSize();
			}
			else if (IsInMenuOrSplit)
			{
				if (!((XRibbonElement)this).ButtonOffsetX) SetupMenuItemMode();
				UpdateImages(rs, StyleImagePalette.DropDown);
				MainButton.Style = a[XMenuStyles.MenuItem];
				_dockPanel.Style = a[XCommonStyles.SpreadContents];
				_rightPanel.Style = a[XCommonStyles.SpreadContents];
				_imageCell.Style = a[XMenuStyles.MenuToggleImageCell];
				int m = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(16);
				_imageCell.Size = _imageCell.Style.Inflate(m, m);
				_iconElement.Style = a[p_o ? XMenuStyles.QatDropDownFlipToggleButtonIcon : XMenuStyles.QatDropDownToggleButtonIcon];
				OnSizingChanged();
				_textCell.Style = a[XMenuStyles.MenuLabelCell];
				_textElement.Style = a[XMenuStyles.LabelText];
				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement)
				{
					IsHostedInMenu = true
				});
				_textElement.Height = _textElement.Style.InflateHeight(a.o);
				_shortcutCell.Style = a[XMenuStyles.MenuShortcutCell];
				_shortcutElement.Style = a[XMenuStyles.MenuText];
				_shortcutElement.Height = _shortcutElement.Style.InflateHeight(a.o);
				_arrowCell.Style = a[XMenuStyles.SubmenuArrowCell];
				_arrowCell.Size = _arrowCell.Style.Inflate(rs.GlyphSet.GetSize(StyleGlyph.SubmenuArrow));
			}
			else if (this.IsHostedInQAT)
			{
				if (((XRibbonElement)this).ButtonOffsetX) SetupDefaultMode();
				UpdateImages(rs, StyleImagePalette.FormItem);
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
				MainButton.Style = a[XElementStyles.SmallButton];
				OnSizingChanged();
				// With CloseButton set, the quick access item shows only its icon and hides the
				// text. Otherwise the text is styled and shown.
				if (CloseButton)
				{
					_iconElement.Style = a[p_o ? XQatStyles.QatButtonFlipIcon : XQatStyles.QatButtonIcon];
					_textElement.Visible = false;
				}
				else
				{
					_textElement.Style = a[XQatStyles.QatText];
					_textElement.Height = _textElement.Style.InflateHeight(a.o);
					_textElement.Visible = true;
				}
				// The tooltip is generated from Text when it is empty or was generated before, and
				// the ShortcutKeys flag records that. Once set, later passes keep regenerating it,
				// so it follows changes to Text, while a tooltip that was set to a non-empty value
				// beforehand is left alone.
				if (((XRibbonElement)this).ShortcutKeys || this.ToolTip.Length == 0)
				{
					this.ToolTip = RibbonTextHelper.CreateTooltip(this.Text);
					((XRibbonElement)this).ShortcutKeys = true;
				}
			}
			else if (HasStatusBarChild)
			{
				if (!((XRibbonElement)this).ButtonOffsetY)
					SetupStatusBarItemMode();
				UpdateImages(rs, StyleImagePalette.StatusBar);
				this.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.StatusBarHeight]);
				MainButton.Style = a[XStatusBarStyles.StatusButton];
				_iconElement.Style = a[p_o ? XCommonStyles.QatButtonFlipIcon : XCommonStyles.QatButtonIcon];
				_textCell.Style = a[XCommonStyles.SpreadContents];
				// An active C1StatusBar gets the OuterTextWithHotKey style. Any other host, or an
				// inactive status bar, gets plain OuterText.
				if (RibbonItem.RibbonControl is C1StatusBar sb && sb.IsActive)
				{
					_textElement.Style = a[XCommonStyles.OuterTextWithHotKey];
				}
				else
				{
					_textElement.Style = a[XCommonStyles.OuterText];
				}
				RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(this.RibbonItem as RibbonItem, _textElement));
				_textElement.Height = _textElement.Style.InflateHeight(a.o);
				OnSizingChanged();
			}
			else if (IsInListItem)
			{
				if (((XRibbonElement)this).ButtonOffsetX) SetupDefaultMode();
				UpdateImages(rs, StyleImagePalette.DropDown);
				MainButton.Style = a[XAppMenuStyles.ListItemButton];
				_iconElement.Style = a[p_o ? XMenuStyles.QatDropDownFlipToggleButtonIcon : XMenuStyles.QatDropDownToggleButtonIcon];
				_textElement.Style = a[XMenuStyles.LabelText];
				_textElement.Height = _textElement.Style.InflateHeight(a.o);
				OnSizingChanged();
			}
		}

		/// <summary>
		/// Handles a user activation. Clicked is raised before the state changes, and ClickItem
		/// runs after it.
		/// </summary>
		internal override void OnActivate()
		{
			RaiseClicked();
			RibbonToggleButton rtb = this.RibbonItem as RibbonToggleButton;
			// Without a RibbonToggleButton behind the element, the local checked state is flipped
			// directly.
			if (rtb == null)
			{
				ContentElement = !ContentElement;
			}
			else
			{
				// A pressed RibbonToggleButton can be released only when CanDepress is true, so
				// with CanDepress false a second click leaves it pressed.
				if (!rtb.Pressed || rtb.CanDepress)
				{
					rtb.Pressed = !rtb.Pressed;
				}
			}
			ClickItem();
		}

		/// <summary>
		/// Repaints so the new checked look, chosen in UpdateStyle, becomes visible.
		/// </summary>
		internal virtual void OnCheckedChanged()
		{
			this.Invalidate();
		}

		/// <summary>
		/// When the item's shared item is a SharedIconItem with a non-null p_d, that set is passed
		/// to the icon element for the Pressed state before the base loads the other images.
		/// </summary>
		internal override void UpdateImages(RibbonStyle a, StyleImagePalette b = StyleImagePalette.RibbonItem)
		{
			SharedIconItem shared = null;
			if (this.RibbonItem is RibbonItem )
			{
				shared = ((RibbonItem)this.RibbonItem).SharedItem as SharedIconItem;
			}
			if (shared != null)
			{
				var iconSet = shared.p_d;
				if (iconSet != null)
				{
					_iconElement.m_a(IconVisualState.Pressed, iconSet);
				}
			}

			base.UpdateImages(a, b);
		}

		internal override void OnSizingChanged()
		{
			// The icon state is reset from the checked state before the base resizes it, so the
			// element shows the Pressed image whenever the button is checked. The two overrides
			// below do the same before applying the medium and large sizes.
			_iconElement.State = ContentElement ? IconVisualState.Pressed : IconVisualState.Normal;
			base.OnSizingChanged();
		}

		internal override void ApplyMediumIconSize()
		{
			_iconElement.State = ContentElement ? IconVisualState.Pressed : IconVisualState.Normal;
			base.ApplyMediumIconSize();
		}

		internal override void ApplyLargeIconSize()
		{
			_iconElement.State = ContentElement ? IconVisualState.Pressed : IconVisualState.Normal;
			base.ApplyLargeIconSize();
		}

		/// <summary>
		/// Reports only On or Off. Indeterminate is never returned because ContentElement is a
		/// bool.
		/// </summary>
		System.Windows.Automation.ToggleState
			C1.Win.Accessibility.Items.BaseInterfaces.IUiaToggleProvider.ToggleState
		{
			get
			{
				return (ContentElement) ? System.Windows.Automation.ToggleState.On : System.Windows.Automation.ToggleState.Off;
			}
		}

		/// <summary>
		/// Flips ContentElement directly instead of going through OnActivate. Clicked and ClickItem
		/// are not raised, and a RibbonToggleButton's Pressed property and its CanDepress rule are
		/// not consulted.
		/// </summary>
		void C1.Win.Accessibility.Items.BaseInterfaces.IUiaToggleProvider.Toggle()
		{
			ContentElement = !ContentElement;
		}

		/// <summary>
		/// Returns the base class's ContentElement member rather than this class's bool property of
		/// the same name.
		/// </summary>
		string C1.Win.Accessibility.Items.IUiaToggleButton.AcceleratorKey
		{
			get
			{
				return base.ContentElement;
			}
		}
	}
}
