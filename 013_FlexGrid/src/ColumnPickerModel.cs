/*
 * Mirrors the grid's columns, except the one with index 0, into picker items and the host's list,
 * and filters that list by caption. Refresh creates the Columns and PickerItems lists, so it has
 * to run before FilterColumns or HiddenColumns read them. ToggleVisibility flips the grid column's
 * own Visible flag, separate from the picker items' Visible field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.FlexGrid;
using C1.Win.FlexGrid.ColumnPicker;

internal class ColumnPickerModel
{
    private ColumnPickerHost _form;
    private C1FlexGridBase _owner;

    internal ColumnPickerModel(ColumnPickerHost form, C1FlexGridBase owner)
    {
        _form = form;
        _owner = owner;
    }

    internal void Refresh()
    {
        // A non-None search mode makes the host run its search before the lists are rebuilt.
        if (_owner.ColumnPickerInfo.SearchMode != ColumnPickerSearchMode.None)
            _form.Search();

        Columns = new List<Column>();
        PickerItems = new List<ColumnPickerItemBase>();

        // Count - 1 slots: one for each column after index 0, matching the items added below.
        _form.Reset(_owner.Cols.Count - 1);
        foreach (Column c in _owner.Cols)
        { 
            if (c.Index == 0)
                continue;

            Columns.Add(c);
            PickerItems.Add(new ColumnPickerItem(c));
            _form.SetListItem(c);
        }
    }

    internal void ToggleVisibility(Column column)
    {
        column.Visible = !column.Visible;
    }

    ///<summary>
    /// filter items.
    ///</summary>
    internal void FilterColumns(string text)
    {
        bool select = false;
        foreach (var c in Columns)
        {
            if (!HiddenColumns.Contains(c))
            {
                // Filtering skips hidden items. Empty or blank text passes false to HideItem for
                // every column; otherwise non-matching captions pass true, and the first match is
                // selected.
                if (text.Trim().Length == 0)
                {
                    _form.HideItem(c, false);
                }
                else
                {
                    // Both sides are compared trimmed of outer spaces and ignoring case, so " date
                    // " matches a caption "Order Date".
                    if (c.Caption.IndexOf(text.Trim(), StringComparison.InvariantCultureIgnoreCase) >= 0 )
                    {
                        _form.HideItem(c, false);
                        if (!select)
                        {
                            _form.Select(c);
                            select = true;
                        }
                    }
                    else
                    {
                        _form.HideItem(c, true);
                    }
                }
            }
        }
    }

    internal List<Column> Columns { get; private set; }

    internal List<ColumnPickerItemBase> PickerItems { get; private set; }

    /// <summary>
    /// Columns whose picker item has Visible false; FilterColumns leaves them as they are. Each
    /// item is cast to ColumnPickerItem.
    /// </summary>
    internal IEnumerable<Column> HiddenColumns => PickerItems.Where(x => !x.Visible).Select(x => ((ColumnPickerItem)x).Column);
}
