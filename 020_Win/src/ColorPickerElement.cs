/*
 * Hosts a single ColorPickerGrid, starting with the Highlight palette, and exposes the grid's
 * filled cells to UI Automation as list items. Refreshing and resetting colors are handed to the
 * owning RibbonColorPickerItem when there is one.
 */
using System.Collections.Generic;
using C1.Win.Ribbon;
using C1.Framework;
using C1.Win.Ribbon.Localization;
using C1.Win.Accessibility.Items.BaseInterfaces;
internal class ColorPickerElement :XRibbonElement, C1.Win.Accessibility.ISupportUiaContainer
{
	
	internal ColorPickerElement(IRibbonItem item):base(item)
	{ grid = new ColorPickerGrid(this);
	ContentElement.p_c = RibbonColorPalette.GetColorPalette(OfficeColorPalette.Highlight);
	Children.Add(ContentElement); }
	private readonly ColorPickerGrid grid;
	internal ColorPickerGrid ContentElement { get { return this.grid; } }
	internal override void ApplyStyle2(XStyleSet styleSet)
	{ ContentElement.m_c(styleSet.p_b);
	base.ApplyStyle2(styleSet); }
	/// <summary>
	/// Any palette other than None is announced as theme colors.
	/// </summary>
	public override string UiaName { get { if (((RibbonColorPickerItem)RibbonItem).OfficeColorPalette != OfficeColorPalette.None) { return C1.Win.Ribbon.Localization.Strings.ColorPickerStrings.ThemeColors; }
	return C1.Win.Ribbon.Localization.Strings.ColorPickerStrings.StandardColors; } }
	/// <summary>
	/// Raises Clicked first, then calls the item's m_a only when the item is a
	/// RibbonColorPickerItem.
	/// </summary>
	internal void RefreshColors()
	{ RaiseClicked();
	RibbonColorPickerItem cp = RibbonItem as RibbonColorPickerItem;
	if (cp != null) { cp.m_a(); } }
	internal void ResetColors()
	{ RibbonColorPickerItem cp = RibbonItem as RibbonColorPickerItem;
	if (cp != null) { cp.m_c(); } }
	IEnumerable<C1.Win.Accessibility.UiaItem> C1.Win.Accessibility.ISupportUiaContainer.GetInnerItems(C1.Win.Accessibility.UiaItem parent)
	{ List<C1.Win.Accessibility.UiaItem> uiaItems = new List<C1.Win.Accessibility.UiaItem>();
	
	// Cells are walked row by row, and cells without an element or without children are skipped.
	// The first child of each remaining cell becomes a list item and also serves as its selection
	// and invoke provider.
	for (int i = 0; i < ContentElement.Rows.Count; i++)
	{ for (int j = 0; j < ContentElement.Columns.Count; j++)
	{ Element child = ContentElement[i, j].Element;
	if (child != null && child.HasChildren)
	{ Element element = child.Children[0];
	uiaItems.Add(
	new C1.Win.Accessibility.Items.UiaListItem((C1.Win.Accessibility.ISupportUia)element, (IUiaSelectionItemProvider)(object)element, parent, (C1.Win.Accessibility.ISupportUiaContainer)null, (System.Windows.Forms.Control)null, (IUiaScrollItemProvider)null, (IUiaInvokeProvider)(object)element));
	} } }
	return uiaItems; }
}
