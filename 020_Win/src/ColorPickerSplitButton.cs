/*
 * Tints the color bar of a color picker split button's small icon with the picker's DefaultColor
 * once the base images are loaded. It acts only when the small icon is a composite with at least
 * two icons and the second one is a vector icon.
 */
using System;
using System.Drawing;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Localization;
internal class ColorPickerSplitButton :XRibbonSplitButton
{
	internal ColorPickerSplitButton(IRibbonItem item):base(item)
	{ }
	protected override void UpdateImages(RibbonStyle style, StyleImagePalette palette = StyleImagePalette.RibbonItem)
	{ base.UpdateImages(style, palette);
	IconSet cs = this.GetIconSet();
	RibbonColorPicker cp = RibbonItem as RibbonColorPicker;
	if (cp != null && cs != null && cs.Contains(RibbonConst.Ribbon_SmallImageSize))
	{ C1CompositeIcon ic = cs[RibbonConst.Ribbon_SmallImageSize] as C1CompositeIcon;
	if (ic != null && ic.Icons.Count > 1)
	{ C1VectorIcon vi = ic.Icons[1] as C1VectorIcon;
	if (vi != null)
	{ vi.Color = cp.DefaultColor;
	// The default color bar has no view box, so a 24 by 24 view box is set for it; other shapes
	// keep theirs.
	if (IsDefaultColorBar(vi)) { vi.ViewBox = new Rectangle(0, 0, 24, 24); } } } } }
	private bool IsDefaultColorBar(C1VectorIcon icon)
	{ C1PathIcon pi = icon as C1PathIcon;
	if (pi != null)
	{ if (pi.ViewBox.IsEmpty) { return pi.Data == "M-2.7755575615628892e-17,18.89795939167988 h24 v5.142857098579968 h-24 z"; } }
	return false; }
}
