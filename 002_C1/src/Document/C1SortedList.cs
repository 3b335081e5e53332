/*
 * Keeps values ordered by key in two parallel lists, _keys and _list, which must stay aligned
 * index for index. _Find binary-searches _keys, and Add and TryGetValue insert at or read from the
 * index it reports. Enumeration yields only the values, in ascending key order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Document
{
    public class C1SortedList<TKey, TValue> : System.Collections.Generic.IEnumerable<TValue> where TKey : System.IComparable<TKey>
    {
        private List<TKey> _keys = new List<TKey>();
        private List<TValue> _list = new List<TValue>();

        /// <summary>
        /// Binary search that returns true with index at the match, or false with index at the slot
        /// that keeps _keys sorted. Example: for keys 2,5,9 and key 7, index 1 (5&lt;7) sets min 2,
        /// index 2 (9&gt;7) sets max 1, the loop ends, and index becomes 2.
        /// </summary>
        private bool _Find(TKey key, out int index)
        {
            if (_keys.Count <= 0)
            {
                index = 0;
                return false;
            }
            int min = 0;
            int max = _keys.Count - 1;

            do
            {
                index = ((max - min) / 2) + min;
                int comparison = _keys[index].CompareTo(key);

                if (comparison == 0)
                {
                    return true;
                }
                else if (comparison < 0)
                {
                    min = index + 1;
                }
                else
                {
                    max = index - 1;
                }

            } while (min <= max);
            index = min;

            return false;
        }

        /// <summary>
        /// A duplicate key throws. Otherwise the key and value go in at the same index, keeping
        /// both lists aligned, and that index is returned.
        /// </summary>
        public int Add(TKey key, TValue value)
        {
            int insertIndex;
            if (_Find(key, out insertIndex))
            {
                throw new Exception(string.Format("Value with key [{0}] already exists.", key));
            }
            _keys.Insert(insertIndex, key);
            _list.Insert(insertIndex, value);
            return insertIndex;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            int index;
            if (_Find(key, out index))
            {
                value = _list[index];
                return true;
            }

            value = default(TValue);
            return false;
        }

        public void Clear()
        {
            _keys.Clear();
            _list.Clear();
        }

        public int Count
        {
            get { return _keys.Count; }
        }

        IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
