/*
 * Keeps items in a list sorted ascending by each item's key, with at most one item per key, so key
 * lookups use binary search instead of a scan. Every key-based operation (Add, IndexOf,
 * TryGetValue, Contains, Remove) goes through FindKey, which returns either the index of the match
 * or the slot where that key would be inserted. Positional insert and indexed set throw, because
 * they could break the order, while removal by index keeps it. Enumeration and CopyTo therefore
 * yield items in key order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Document
{
    /// <summary>
    /// 键列表
    /// </summary>
    /// <typeparam name="TKey">键的类型</typeparam>
    /// <typeparam name="TItem">列表项的类型</typeparam>
    public class C1KeyedList<TKey, TItem> : IList<TItem>
        where TKey : IComparable<TKey>
        where TItem : IC1KeyedItem<TKey>
    {
        /// <summary>
        /// Sorted by key and free of duplicate keys. Only Add inserts, and it does so at the
        /// position FindKey reports, which preserves the order.
        /// </summary>
        private List<TItem> m_items = new List<TItem>();

        // Returns index of the found key or create position (binary search).
        private bool FindKey(TKey key, out int found)
        {
            // Check for empty list.
            if (m_items.Count <= 0)
            {
                // An empty list has no match, and 0 is the only valid insert position.
                found = 0;
                return false;
            }

            // Binary search.
            int first = 0;
            int last = m_items.Count - 1;
            do
            {
                // The midpoint is written as an offset from first rather than (first + last) / 2,
                // so the sum cannot overflow int.
                found = (last - first) / 2 + first;
                int comp = m_items[found].GetKey().CompareTo(key);
                if (comp == 0)     // found
                    return true;
                else if (comp < 0) // key > item key
                    first = found + 1;
                else               // key < item key
                    last = found - 1;
            } while (first <= last);

            // Not found, index points to the insert position.
            found = first;
            // Here first is the insert slot. For keys 10, 20, 30 and key 25: found=1 (20<25) moves
            // first to 2, found=2 (30>25) moves last to 1, the loop ends, and 2 is returned.
            return false;
        }

        /// <summary>
        /// 通过索引检索
        /// </summary>
        /// <param name="index">索引值</param>
        /// <returns>列表项</returns>
        public TItem GetByIndex(int index)
        {
            return m_items[index];
        }

        // Returns the index of the item with specified key or -1.
        /// <summary>
        /// 索引值
        /// </summary>
        /// <param name="item">列表项</param>
        /// <returns>索引值</returns>
        public int IndexOf(TItem item)
        {
            int found;
            // Matches by key, not by reference, so a different item carrying an equal key yields
            // the index of the stored item.
            if (FindKey(item.GetKey(), out found))
                return found;

            // Not found.
            return -1;
        }

        /// <summary>
        /// 新增列表项
        /// </summary>
        /// <param name="item">列表项</param>
        /// <returns>列表索引值</returns>
        public int Add(TItem item)
        {
            int index;
            // Inserting at the found index keeps the sort. A key already present throws instead of
            // adding a second entry, so the returned index is the new item's position.
            if (FindKey(item.GetKey(), out index))
                throw new Exception(String.Format("Value with key [{0}] already exists.", item.GetKey()));
            m_items.Insert(index, item);
            return index;
        }

        /// <summary>
        /// 清除列表
        /// </summary>
        public void Clear()
        {
            m_items.Clear();
        }

        /// <summary>
        /// 是否存在指定项
        /// </summary>
        /// <param name="key">键值</param>
        /// <param name="item">列表项</param>
        /// <returns>如果存在 返回真，否则返回假</returns>
        public bool TryGetValue(TKey key, out TItem item)
        {
            // Find key.
            int found;
            if (FindKey(key, out found))
            {
                item = m_items[found];
                return true;
            }
            item = default(TItem);
            return false;
        }

        /// <summary>
        /// 通过索引值移除
        /// </summary>
        /// <param name="index">索引值</param>
        public void RemoveAt(int index)
        {
            m_items.RemoveAt(index);
        }
        /// <summary>
        /// 统计列表中的数量
        /// </summary>
        public int Count
        {
            get { return m_items.Count; }
        }

        #region IList<TItem>, ICollection<TItem>, IEnumerable<TItem>

        int IList<TItem>.IndexOf(TItem item)
        {
            return IndexOf(item);
        }

        void IList<TItem>.Insert(int index, TItem item)
        {
            // Rejected because an arbitrary position could put the item out of key order.
            throw new NotSupportedException();
        }

        void IList<TItem>.RemoveAt(int index)
        {
            RemoveAt(index);
        }

        TItem IList<TItem>.this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                // Replacing an item could change the key at that slot and break the sort, so the
                // indexer is read-only.
                throw new NotSupportedException();
            }
        }

        void ICollection<TItem>.Add(TItem item)
        {
            Add(item);
        }

        void ICollection<TItem>.Clear()
        {
            Clear();
        }

        bool ICollection<TItem>.Contains(TItem item)
        {
            int index;
            return FindKey(item.GetKey(), out index);
        }

        void ICollection<TItem>.CopyTo(TItem[] array, int arrayIndex)
        {
            m_items.CopyTo(array, arrayIndex);
        }

        int ICollection<TItem>.Count
        {
            get { return m_items.Count; }
        }

        bool ICollection<TItem>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<TItem>.Remove(TItem item)
        {
            int index;
            // Like IndexOf, this removes whichever stored item has the same key, even if it is a
            // different object.
            if (FindKey(item.GetKey(), out index))
            {
                RemoveAt(index);
                return true;
            }
            return false;
        }

        IEnumerator<TItem> IEnumerable<TItem>.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
        #endregion
    }
}
