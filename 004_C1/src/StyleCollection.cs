using System.Collections.ObjectModel;
using System.Collections.Generic;
using C1.Excel;

internal class StyleCollection : Collection<XLStyle>
{
    Dictionary<string, int> _names;

    internal StyleCollection()
    {
        _names = new Dictionary<string, int>();
    }
    public int IndexOfName(string name)
    {
        if (_names.ContainsKey(name))
        {
            return _names[name];
        }
        return -1;
    }

    protected override void InsertItem(int index, XLStyle item)
    {
        string name = item.SignatureKey;
        base.InsertItem(index, item);
        if (!_names.ContainsKey(name))
        {
            // On a repeated key the first position is kept; positions are not shifted when an item
            // is inserted ahead of later entries.
            _names.Add(name, index);
        }
    }
    protected override void SetItem(int index, XLStyle item)
    {
        string name = this.Items[index].SignatureKey;
        if (_names.ContainsKey(name))
        {
            _names.Remove(name);
        }
        base.SetItem(index, item);
        // Add throws if another item already holds the new key.
        _names.Add(item.SignatureKey, index);
    }

    protected override void RemoveItem(int index)
    {
        string name = this.Items[index].SignatureKey;
        // Later items move down one position but their recorded positions are not updated.
        base.RemoveItem(index);
        if (_names.ContainsKey(name))
        {
            _names.Remove(name);
        }
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        _names.Clear();
    }
}
