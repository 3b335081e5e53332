/*
 * Keeps fonts in list order and maps each font's CacheKey to the index it was inserted at, so
 * IndexOfKey finds an equivalent existing font without a scan.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using C1.Excel;

/// <summary>
/// Collection of fonts.
/// </summary>
internal class FontKeyedCollection : Collection<XLFont>
{
    private Dictionary<string, int> m_index;

    internal FontKeyedCollection()
        : base()
    {
        m_index = new Dictionary<string, int>();
    }

    public int IndexOfKey(string key)
    {
        if (m_index.ContainsKey(key))
            return m_index[key];
        return -1;
    }

    protected override void InsertItem(int index, XLFont item)
    {
        string key = item.CacheKey;
        base.InsertItem(index, item);
        // With duplicate keys, the first inserted index stays mapped.
        if (!m_index.ContainsKey(key))
        {
            m_index.Add(key, index);
        }
    }

    protected override void SetItem(int index, XLFont item)
    {
        string key = this.Items[index].CacheKey;
        if (m_index.ContainsKey(key))
        {
            m_index.Remove(key);
        }
        base.SetItem(index, item);
        // Dictionary.Add throws if another item already owns the new key.
        m_index.Add(item.CacheKey, index);
    }

    protected override void RemoveItem(int index)
    {
        string key = this.Items[index].CacheKey;
        base.RemoveItem(index);
        if (m_index.ContainsKey(key))
        {
            m_index.Remove(key);
        }
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        m_index.Clear();
    }
}
