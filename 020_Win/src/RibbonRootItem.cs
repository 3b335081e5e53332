/*
 * Exposes a C1Ribbon to UI Automation as a pane-type root element and builds a flat list of
 * automation wrappers for ribbon items. The root reports the ribbon's screen bounds, acts as its
 * own fragment root and gives UI Automation a host provider taken from the ribbon's window handle.
 * CreateUiaItems walks ribbon items, recursing through containers into the same list, and picks
 * one wrapper type per item by a chain of type checks. Most wrappers are kept only when the item
 * is visible in the current view. The two collection helpers adapt other item sources to that
 * walk, and GetOwnerUiaItem finds the automation object that owns an item, trying a ribbon's
 * provider before a status bar's accessibility pane.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Automation;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility;
using System.Windows.Automation.Provider;

using C1.Win.Ribbon;


/// <summary>
/// The automation members read the wrapped control on each call, so bounds and host provider follow
/// the ribbon's current size and handle.
/// </summary>
internal class RibbonRootItem : UiaItem
{
    /// <summary>
    /// The same ribbon given to the base constructor, kept typed as C1Ribbon for its client
    /// rectangle, handle and disposal state.
    /// </summary>
    private C1Ribbon _r;
    protected override int UiaControlType
    {
        get
        {
            return ControlType.Pane.Id;
        }
    }

    internal RibbonRootItem(C1Ribbon ribbon)
        : base(ribbon, null, ribbon, ribbon)
    {
        this._r = ribbon;
    }

    /// <summary>
    /// For a ribbon whose client area is 800 by 150 and whose top-left corner sits at screen point
    /// (100, 200), the result is a rectangle at (100, 200) sized 800 by 150. With no root control,
    /// Rect.Empty is returned, so clients see no area.
    /// </summary>
    public override System.Windows.Rect BoundingRectangle
    {
        get
        {
            if (RootControl == null) return System.Windows.Rect.Empty;
            // The client rectangle is in the ribbon's own coordinates; RectangleToScreen converts
            // it to screen coordinates as UI Automation expects.
            return _r.RectangleToScreen(_r.ClientRectangle).ToRect();
        }
    }

    /// <summary>
    /// This element is the top of its own fragment tree, so it reports itself as the root.
    /// </summary>
    public override IRawElementProviderFragmentRoot FragmentRoot
    {
        get
        {
            return this;
        }
    }

    public override IRawElementProviderSimple HostRawElementProvider
    {
        get
        {
            // The null and disposed checks come first because reading Handle on a disposed control
            // throws ObjectDisposedException.
            if (_r == null || _r.IsDisposed) return null;
            return AutomationInteropProvider.HostProviderFromHandle(_r.Handle);
        }
    }

    /// <summary>
    /// Only the item-type property is answered here; every other property id goes to the base
    /// implementation.
    /// </summary>
    public override object GetPropertyValue(int propID)
    {
        if (propID == AutomationElementIdentifiers.ItemTypeProperty.Id)
        {
            return ControlType.TabItem.Id;
        }

        return base.GetPropertyValue(propID);
    }

    /// <summary>
    /// The id is a fixed one-element array that does not depend on which ribbon is wrapped.
    /// </summary>
    public override int[] GetRuntimeId()
    {
        return new int[] { 3 };
    }

    /// <summary>
    /// Appends wrappers to lst, or to a new list when lst is null, and returns that same list, so
    /// recursive calls and both collection helpers fill one list. Container items add only their
    /// children, never a wrapper of their own. An item whose type matches none of the checks adds
    /// nothing.
    /// </summary>
    internal static List<UiaItem> CreateUiaItems(UiaItem pane, IEnumerable<RibbonItem> items, List<UiaItem> lst = null)
    {
        if (lst == null)
        {
            lst = new List<UiaItem>();
        }

        foreach (RibbonItem ri in items)
        {
            RibbonItemContainer contItem = ri as RibbonItemContainer;
            if (contItem != null)
            {
                // Recursion passes the same pane and lst, so nested items are flattened into one
                // list under the same pane. The continue also keeps the container itself out of
                // the visibility filter.
                CreateUiaItemsFromCollection(pane, contItem.Items, lst);
                continue;
            }

            UiaItem item = null;

            // The type checks run in this fixed order and the first match wins. An item whose type
            // would satisfy several checks gets the wrapper of the earliest one, so reordering the
            // chain can change which automation control an item exposes.
            RibbonComboBox combo = ri as RibbonComboBox;
            if (combo != null)
            {
                item = new UiaComboBox(combo.ComboBoxElement, combo, combo, pane, combo, null, null, null, combo);
            }
            else
            {
                RibbonTimePicker dtp = ri as RibbonTimePicker;
                if (dtp != null)
                {
                    item = new UiaGroup(dtp.XRibbonElement, dtp, pane, null, null, null, dtp);
                }
                else
                {
                    RibbonTrackBar tb = ri as RibbonTrackBar;
                    if (tb != null)
                    {
                        item = new UiaSlider(tb.TrackBarElement, tb, null, null, tb, pane, null, null, null, tb);
                    }
                    else
                    {
                        RibbonControlHost chItem = ri as RibbonControlHost;
                        if (chItem != null)
                        {
                            item = new UiaPane(chItem.HostElement, null, pane, null, null, null, null, null, null, chItem);
                        }
                        else
                        {
                            RibbonTextBox tb2 = ri as RibbonTextBox;
                            if (tb2 != null)
                            {
                                // Text boxes, menus and list items are added to lst right here and
                                // leave item null. They therefore skip the Visible and view-mode
                                // filter below and are listed even when hidden.
                                lst.Add(new UiaGroup(tb2.XRibbonElement, tb2, pane, null, null, null, tb2));
                            }
                            else
                            {
                                RibbonMenu menu = ri as RibbonMenu;
                                if (menu != null)
                                {
                                    lst.Add(new UiaMenuItem(menu.XRibbonMenu, pane, null, menu, menu, null, null, null, null, null, null, menu));
                                }
                                else
                                {
                                    RibbonListItem li = ri as RibbonListItem;
                                    if (li != null)
                                    {
                                        lst.Add(new UiaListItem(li.ListItemElement, li, pane, li, null, null, li, null, null, li));
                                    }
                                    else
                                    {
                                        BackstageViewTab bsTab = ri as BackstageViewTab;
                                        if (bsTab != null)
                                        {
                                            item = new UiaToggleButton(bsTab.TabElement, bsTab, pane, null, null, null, bsTab);
                                        }
                                        else
                                        {
                                            RibbonGallery gall = ri as RibbonGallery;
                                            if (gall != null)
                                            {
                                                item = new UiaGroup(gall.XRibbonGallery, gall, pane, null, null, null, gall);
                                            }
                                            else
                                            {
                                                RibbonGalleryItem gallItem = ri as RibbonGalleryItem;
                                                if (gallItem != null)
                                                {
                                                    item = new UiaListItem(gallItem.NativeItem, gallItem, pane, null, null, gallItem, gallItem, null, null, gallItem);
                                                }
                                                else
                                                {
                                                    RibbonDatePicker dp = ri as RibbonDatePicker;
                                                    if (dp != null)
                                                    {
                                                        // A date picker whose Name is null or empty is given
                                                        // the fallback name "Calendar".
                                                        item = new UiaComboBox(dp.ElementCore, dp, dp, pane, dp, !string.IsNullOrEmpty(dp.Name) ? dp.Name : "Calendar", null, null, dp);
                                                    }
                                                    else
                                                    {
                                                        RibbonLabel lbl = ri as RibbonLabel;
                                                        if (lbl != null)
                                                        {
                                                            item = new UiaText(lbl.XRibbonElement, pane, null, null, null, lbl);
                                                        }
                                                        else
                                                        {
                                                            RibbonNumericBox nb = ri as RibbonNumericBox;
                                                            if (nb != null)
                                                            {
                                                                // A numeric box is named by its Label, or by its
                                                                // Name when the label is null or empty.
                                                                item = new UiaSpinner((ISupportUia)nb.XRibbonElement, nb, nb, pane, null, string.IsNullOrEmpty(nb.Label) ? nb.Name : nb.Label, null, nb);
                                                            }
                                                            else
                                                            {
                                                                RibbonSplitButton splitB = ri as RibbonSplitButton;
                                                                if (splitB != null)
                                                                {
                                                                    item = new UiaSplitButton(splitB.XRibbonSplitButton, splitB, splitB, pane, null, null, null, splitB);
                                                                }
                                                                else
                                                                {
                                                                    RibbonToggleButton tb3 = ri as RibbonToggleButton;
                                                                    if (tb3 != null)
                                                                    {
                                                                        item = new UiaToggleButton(tb3.ToggleElement, tb3, pane, null, null, null, tb3);
                                                                    }
                                                                    else
                                                                    {
                                                                        RibbonCheckBox chkBox = ri as RibbonCheckBox;
                                                                        if (chkBox != null)
                                                                        {
                                                                            item = new UiaCheckBox(chkBox.XRibbonElement, chkBox, pane, null, null, null, chkBox);
                                                                        }
                                                                        else
                                                                        {
                                                                            RibbonButton btn = ri as RibbonButton;
                                                                            if (btn != null)
                                                                            {
                                                                                item = new UiaButton(btn.XRibbonButton, btn, pane, null, null, null, btn);
                                                                            }
                                                                            else
                                                                            {
                                                                                RibbonQatGroupButton qatBtn = ri as RibbonQatGroupButton;
                                                                                if (qatBtn != null)
                                                                                {
                                                                                    item = new UiaButton(qatBtn.XRibbonQatGroupButton, qatBtn, pane, null, null, null, qatBtn, qatBtn);
                                                                                }
                                                                                else
                                                                                {
                                                                                    RibbonProgressBar pb = ri as RibbonProgressBar;
                                                                                    if (pb != null)
                                                                                    {
                                                                                        item = new UiaProgressBar(pb.ProgressBarElement, pb, null, pane, null, "ProgressBar", null, pb);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Only wrappers stored in item reach this filter, and only items whose Visible is true
            // pass it.
            if (item != null && ri.Visible)
            {
                // An item with no owning ribbon is kept once it is visible, with no view-mode
                // test.
                if (ri.Ribbon == null)
                {
                    lst.Add(item);
                }
                // only those controls that are really visible
                else if (ri.Ribbon.ViewMode == RibbonViewMode.Maximized
                    || (ri.Ribbon.RibbonRoot.IsCustomQatButton
                        && ((ri.XRibbonElement.IsHiddenInBackstageLayout && ri.XRibbonElement.IsCollapsed)
                            || ri.Ribbon.SelectedTab.XRibbonTab.MainButton.IsDroppedDown)))
                {
                    // Otherwise an item is kept when the ribbon is maximized. With a custom QAT
                    // button, it is also kept when its element is both hidden in backstage layout
                    // and collapsed, or when the selected tab's main button is dropped down. In
                    // any other view state the item is dropped.
                    lst.Add(item);
                }
            }
        }
        return lst;
    }

    /// <summary>
    /// Each entry is cast to RibbonItem as the walk enumerates it, so a collection holding anything
    /// else throws InvalidCastException partway through and leaves lst partly filled.
    /// </summary>
    internal static List<UiaItem> CreateUiaItemsFromCollection(UiaItem pane, RibbonItemCollectionBase items, List<UiaItem> lst = null)
    {
        return CreateUiaItems(pane, items.Cast<RibbonItem>(), lst);
    }

    /// <summary>
    /// Each ArrayList entry must be an XRibbonElement, and its RibbonItem is cast to RibbonItem; a
    /// mismatch at either step throws InvalidCastException during the walk. An element whose
    /// RibbonItem is null matches no check and adds nothing.
    /// </summary>
    internal static List<UiaItem> CreateUiaItemsFromArrayList(UiaItem pane, ArrayList xItems, List<UiaItem> lst = null)
    {
        return CreateUiaItems(pane, xItems.Cast<XRibbonElement>().Select(x => (RibbonItem)x.RibbonItem), lst);
    }

    /// <summary>
    /// Returns null when either argument is null. Otherwise the shared UiaItem cache is searched by
    /// uiaObj alone, and item takes part only in the null check.
    /// </summary>
    internal static UiaItem FindCachedItem(IRibbonItem item, object uiaObj)
    {
        if (item == null || uiaObj == null) return null;
        return UiaItem.FindUiaItemInCache(uiaObj);
    }

    /// <summary>
    /// Search order: the item itself when it is a C1Ribbon, otherwise its RibbonControl as a
    /// C1Ribbon, using that ribbon's UiaProvider when it is set. Failing that, the
    /// AccessibilityPane of a C1StatusBar owner is used; otherwise the result is null.
    /// </summary>
    internal static UiaItem GetOwnerUiaItem(IRibbonItem item)
    {
        if (item == null) return null;
        var control = item as C1Ribbon ?? item.RibbonControl as C1Ribbon;
        if (control != null && control.UiaProvider != null) return control.UiaProvider;

        if (item.RibbonControl != null)
        {
            var sb = item.RibbonControl as C1StatusBar;
            if (sb != null && sb.AccessibilityPane != null) return sb.AccessibilityPane;
        }
        return null;
    }
}
