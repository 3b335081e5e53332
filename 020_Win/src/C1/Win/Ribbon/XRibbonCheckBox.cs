/*
 * Adapts a ribbon toggle button into a check box. It keeps the ribbon item's Checked value in step
 * with the inner check button, picks styles for each host (toolbar, menu, group, QAT) and colors
 * the check box glyph by state. ComputeSizing can hide the label when a group shrinks and offer
 * the text as a tooltip instead. ApplyStyle2 assigns named styles to the check image, text and
 * icon elements. UpdateStyle later fills in each named style's colors, borders and brushes and
 * lets UpdatingItemStyle handlers override the text colors.
 */
using System.ComponentModel;
using C1.Framework;
using C1.Win.Ribbon.Localization;
namespace C1.Win.Ribbon
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XRibbonCheckBox :XRibbonToggleButton
	{
		internal XRibbonCheckBox(IRibbonItem item):base(item)
		{ base.CheckButton.CheckBoxIndex = 1; }
		internal override bool IsCustomDrawn()
		{ return false; }
		internal override bool SupportsDropTarget { get { return true; } }
		/// <summary>
		/// Pushes the new state to the item only when it is a RibbonCheckBox; other item types are
		/// left alone.
		/// </summary>
		internal override void OnCheckedChanged()
		{ base.OnCheckedChanged();
		
		RibbonCheckBox checkBox = this.RibbonItem as RibbonCheckBox;
		if (checkBox != null)
		{ checkBox.Checked = CheckButton.Checked; } }
		/// <summary>
		/// ShortcutKeys serves here as a marker that the current tooltip was generated by this
		/// method. Each pass first drops a generated tooltip, while a tooltip set elsewhere
		/// survives.
		/// </summary>
		internal override bool ComputeSizing(GroupSizing sizing, XStyleSet styleSet)
		{ if (ShortcutKeys) { ToolTip = string.Empty;
		ShortcutKeys = false; }
		
		// The label is hidden only when sizing includes SmallToCG, CloseButton is true and the
		// sizing mode is Wrap; any other combination shows it.
		if (((sizing & GroupSizing.SmallToCG) == 0) || !CloseButton || this.SizingSupport != _GroupResizingBehavior.Wrap) { this._textElement.Visible = true; }
		else { this._textElement.Visible = false;
		// A generated tooltip is added only when none exists, and the marker is set so the next
		// pass removes it.
		if (this.ToolTip.Length == 0) { this.ToolTip = RibbonTextHelper.CreateTooltip(Text);
		ShortcutKeys = true; } }
		
		// Always reports true, whatever the sizing.
		return true; }
		protected override bool UpdateStyle(DynamicStyle ds, Element te)
		{ UpdatingItemStyleEventArgs e = new UpdatingItemStyleEventArgs(RibbonItem as RibbonItem);
		e.IsEnabled = IsEnabled;
		
		RibbonStyle rs = ((XStyleSet)ds.Owner).p_b;
		StyleColorSet cs = rs.ColorSet;
		
		// Returns true for each style name handled here and false for any other name.
		switch (ds.Name)
		{ case "ButtonImage":
		case "ButtonImageFlip":
		case "InnerButtonImage":
		case "InnerButtonImageFlip":
		ds.ForeColor = cs[StyleColor.Text];
		return true;
		case "QatButtonImage":
		case "QatButtonImageFlip":
		if (IsInTopToolBarOrBelow) { ds.ForeColor = cs[StyleColor.FormActiveTitleText]; }
		else { ds.ForeColor = cs[IsInSpecialPanel ? (StyleColor.SmallQatItemText) : (StyleColor.QatItemText)]; }
		return true;
		case "CheckBoxImage":
		// One logical unit of border, scaled for DPI by the ribbon item.
		ds.Border = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(1);
		// State order is disabled, then pressed, then hot, then normal, and the pressed look drops
		// the border entirely. The check mark glyph is colored for that state only when
		// ContentElement is true.
		if (!IsEnabled)
		{ ds.BorderBrush = cs.GetBrush(StyleColor.CheckBoxDisabledBorder);
		ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.CheckBoxDisabled);
		if (ContentElement) { ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.CheckMark, cs[StyleColor.CheckMarkDisabled]); } }
		else { if (base.IsPressed)
		{ ds.Border = Thickness.Empty;
		ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.CheckBoxPressed);
		if (ContentElement) { ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.CheckMark, cs[StyleColor.CheckMarkPressed]); } }
		else { if (base.IsHot)
		{ ds.BorderBrush = cs.GetBrush(StyleColor.CheckBoxHotBorder);
		ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.CheckBoxHot);
		if (ContentElement) { ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.CheckMark, cs[StyleColor.CheckMarkHot]); } }
		else { ds.BorderBrush = cs.GetBrush(StyleColor.CheckBoxBorder);
		ds.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.CheckBox);
		if (ContentElement) { ds.BackImage = rs.GlyphSet.GetColored(StyleGlyph.CheckMark, cs[StyleColor.CheckMark]); } } } }
		return true;
		case "SmallButton":
		return true;
		
		// The text color is proposed in the event args, UpdatingItemStyle handlers may change
		// e.ForeColor, and the style receives whatever results.
		case "NormalText":
		if (!IsEnabled)
		{ e.ForeColor = cs[StyleColor.DisabledText]; }
		else { e.ForeColor = cs[StyleColor.Text]; }
		this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
		ds.ForeColor = e.ForeColor;
		return true;
		case "ConfigText":
		e.ForeColor = cs[IsEnabled ? (StyleColor.SmallConfigText) : (StyleColor.SmallConfigTextDisabled)];
		this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
		ds.ForeColor = e.ForeColor;
		return true;
		case "QatText":
		// QAT text color depends first on the special panel, then on the top toolbar or below,
		// each with a disabled variant.
		if (IsInSpecialPanel) { e.ForeColor = cs[IsEnabled ? (StyleColor.SmallQatItemText) : (StyleColor.SmallQatItemTextDisabled)]; }
		else { if (IsInTopToolBarOrBelow) { e.ForeColor = cs[IsEnabled ? (StyleColor.FormActiveTitleText) : (StyleColor.FormInactiveTitleText)]; }
		else { e.ForeColor = cs[IsEnabled ? (StyleColor.QatItemText) : (StyleColor.QatItemTextDisabled)]; } }
		this.RibbonItem.RibbonControl.RaiseUpdatingItemStyle(e);
		ds.ForeColor = e.ForeColor;
		return true; }
		
		return false; }
		internal override void ApplyStyle2(XStyleSet styleSet)
		{ RibbonStyle rs = styleSet.p_b;
		_button.Style = styleSet[XCommonStyles.SpreadContents];
		_button.IsPressed = false;
		
		Element e = CheckButton.CheckboxImageElement;
		e.Style = styleSet[XElementStyles.CheckBoxImage];
		// Size is the DPI-scaled CheckBoxSize plus the style margins; for example, a device size
		// of 16 with margins of 2 on each side gives 20.
		e.Width = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.CheckBoxSize]) + e.Style.Margins.Width;
		e.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.CheckBoxSize]) + e.Style.Margins.Height;
		
		AutoWidth = true;
		// Hidden in backstage and not collapsed: the check box takes no width and no further
		// styling runs.
		if (IsHiddenInBackstageLayout && !IsCollapsed) { Width = 0; return; }
		// Branches are tried in order and each one returns, so a check box in a top or bottom
		// toolbar never reaches the menu or group styling.
		if (IsInTopOrBottomToolBar)
		{ UpdateImages(rs, StyleImagePalette.FormItem);
		_iconElement.Style = styleSet[p_o ? (XQatStyles.QatButtonImageFlip) : (XQatStyles.QatButtonImage)];
		_textElement.Style = styleSet[XQatStyles.QatText];
		RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = true });
		_textElement.Height = _textElement.Style.InflateHeight(styleSet.o);
		Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
		MainButton.Style = styleSet[XElementStyles.SmallButton];
		OnSizingChanged(); return; }
		
		if (IsInsideMenu)
		{ UpdateImages(rs, StyleImagePalette.RibbonItem);
		_textElement.Style = styleSet[XCommonStyles.NormalText];
		RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement) { IsHostedInGroup = true });
		_iconElement.Style = styleSet[p_o ? (XCommonStyles.ButtonImageFlip) : (XCommonStyles.ButtonImage)];
		Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
		_textElement.Height = _textElement.Style.InflateHeight(styleSet.o);
		MainButton.Style = styleSet[XElementStyles.SmallButton];
		OnSizingChanged(); return; }
		
		// The not-collapsed backstage case already returned, so this branch runs only for a
		// collapsed check box. It takes its height from styleSet.u and calls ApplyMediumIconSize
		// instead of OnSizingChanged.
		if (IsInGroup || IsInToolBar)
		{ if (!IsInConfigToolBar && IsHiddenInBackstageLayout)
		{ UpdateImages(rs, StyleImagePalette.RibbonItem);
		_textElement.Style = styleSet[XCommonStyles.NormalText];
		RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement) { IsHostedInGroup = IsInGroup, IsHostedInToolBar = IsInToolBar });
		_iconElement.Style = styleSet[p_o ? (XCommonStyles.ButtonImageFlip) : (XCommonStyles.ButtonImage)];
		Height = styleSet.u;
		_textElement.Height = _textElement.Style.InflateHeight(styleSet.o);
		MainButton.Style = styleSet[XElementStyles.SmallButton];
		ApplyMediumIconSize(); return; }
		}
		
		// A config toolbar uses form-item images and ConfigText; any other group or toolbar uses
		// ribbon-item images and NormalText.
		if (IsInGroup || IsInToolBar)
		{ if (IsInConfigToolBar)
		{ UpdateImages(rs, StyleImagePalette.FormItem);
		_textElement.Style = styleSet[XCommonStyles.ConfigText]; }
		else { UpdateImages(rs, StyleImagePalette.RibbonItem);
		_textElement.Style = styleSet[XCommonStyles.NormalText]; }
		RibbonItem.RibbonControl.RaiseUpdatingItemFont(new UpdatingItemFontEventArgs(RibbonItem as RibbonItem, _textElement) { IsHostedInToolBar = IsInToolBar, IsHostedInGroup = IsInGroup });
		_iconElement.Style = styleSet[p_o ? (XCommonStyles.ButtonImageFlip) : (XCommonStyles.ButtonImage)];
		Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.SmallItemHeight]);
		_textElement.Height = _textElement.Style.InflateHeight(styleSet.o);
		MainButton.Style = styleSet[XElementStyles.SmallButton];
		OnSizingChanged(); return; }
		
		// The QAT path hides the icon and, unlike the other paths, raises no font event and skips
		// OnSizingChanged. A check box that matches no branch keeps only the check image styling
		// and AutoWidth.
		if (IsHostedInQAT)
		{ _iconElement.Visible = false;
		_textElement.Style = styleSet[XQatStyles.QatText];
		_textElement.Height = _textElement.Style.InflateHeight(styleSet.o);
		Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.QatItemHeight]);
		MainButton.Style = styleSet[XElementStyles.SmallButton];
		return; } }
	}
}
