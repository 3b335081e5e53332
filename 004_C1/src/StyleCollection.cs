/*
 * Keeps a list of XLStyle items alongside a map from each item's SignatureKey to the position of
 * its first occurrence, so IndexOfName finds a style by key without scanning. The Collection
 * overrides keep that map in step on every insert, replace, removal or clear, rebuilding it
 * whenever positions shift.
 */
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
    /// <summary>
    /// Returns -1 for a key that is not present.
    /// </summary>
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
        // An insert before the end moves later items up, so the whole map is rebuilt. An append
        // only needs its own entry.
        if (index < this.Count - 1)
        {
            Reindex();
        }
        else if (!_names.ContainsKey(name))
        {
            // On a repeated key the first position is kept.
            _names.Add(name, index);
        }
    }

    private void Reindex()
    {
        _names.Clear();
        // Scanning upward from position 0 means the lowest position of each key is the one
        // recorded.
        for (int i = 0; i < this.Items.Count; i++)
        {
            if (!_names.ContainsKey(this.Items[i].SignatureKey))
            {
                _names.Add(this.Items[i].SignatureKey, i);
            }
        }
    }
    protected override void SetItem(int index, XLStyle item)
    {
        // The old key is read before base.SetItem replaces the item.
        string name = this.Items[index].SignatureKey;
        if (_names.ContainsKey(name))
        {
            _names.Remove(name);
        }
        base.SetItem(index, item);
        // On a repeated key the first position is kept.
        Reindex();
    }

    protected override void RemoveItem(int index)
    {
        string name = this.Items[index].SignatureKey;
        // Later items move down one position, so recorded positions are rebuilt.
        base.RemoveItem(index);
        if (_names.ContainsKey(name))
        {
            _names.Remove(name);
        }
        Reindex();
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        _names.Clear();
    }
}
