namespace C1.Document
{
    using System;

    /// <summary>
    /// A lightweight hash table optimized for storing a variable number of properties with ordinary primitive-
    /// typed values.
    /// </summary>
    /// <remarks>
    /// Only supports integer keys and can store values of primitive types and simple structures.
    /// </remarks>
    /// <typeparam name="T">Type of property values.</typeparam>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PropsHashTable<T>
    {
        private const int c_flagsSizeBits = 32;
        private const int c_flagsSizeCount = 96;
        private uint[] _flags;
        private int[] _keys;
        private T[] _values;

        private bool HasFlag(int pos)
        {
            if (_flags == null)
                return false;
            // Flags span three 32-bit words, covering keys 0 to 95. For example, key 40 maps to
            // word 1 (40 / 32) and bit 8 (40 % 32).
            return (_flags[pos / c_flagsSizeBits] & ((uint)1 << (pos % c_flagsSizeBits))) != 0;
        }

        private void SetFlag(int pos, bool set)
        {
            if (set)
            {
                // The flag words are allocated on the first set, so an empty table carries no
                // array at all.
                if (_flags == null)
                    _flags = new uint[c_flagsSizeCount / c_flagsSizeBits];
                _flags[pos / c_flagsSizeBits] |= ((uint)1 << (pos % c_flagsSizeBits));
            }
            else
            {
                // With no flag array there is no bit to clear.
                if (_flags == null) return;
                _flags[pos / c_flagsSizeBits] &= ~((uint)1 << (pos % c_flagsSizeBits));
            }
        }

        /// <summary>
        /// Empty hash table.
        /// </summary>
        public void Clear()
        {
            _flags = null;
            _keys = null;
            _values = null;
        }

        /// <summary>
        /// Returns a prop's index by its hash table key.
        /// </summary>
        /// <param name="propKey">Prop key for search.</param>
        /// <returns>A zero-base index of a prop in the hash table. -1 if the prop not found.</returns>
        public int GetPropIndex(int propKey)
        {
            if (_keys == null)
                return -1;

            // The bit test rejects absent keys cheaply, so the sorted search runs only when the
            // key's flag is set.
            if (HasFlag(propKey) && Utils.FastFind(_keys, propKey, out int index))
                return index;

            return -1;
        }

        /// <summary>
        /// Sets a property value by its hash table key.
        /// </summary>
        /// <remarks>
        /// If prop doesn't exists, creates a new one.
        /// </remarks>
        /// <param name="propKey">Prop key.</param>
        /// <param name="value">Prop value.</param>
        public void SetPropValue(int propKey, T value)
        {
            // The flag is set before the arrays change, so a later lookup's bit test passes for
            // this key.
            SetFlag(propKey, true);

            if (_keys == null)
            { // create new prop
                _keys = new int[1] { propKey };
                _values = new T[1] { value };
            }
            else
            {
                // When the key is missing, pos is used as the slot where it is inserted, which
                // keeps _keys sorted ascending. FastFind depends on that order.
                if (Utils.FastFind(_keys, propKey, out int pos))
                { // existing prop
                    _values[pos] = value;
                }
                else
                { // create new prop
                    // merge-sort arrays based on the knowledge, that input arrays is sorted
                    int[] srcKeys = _keys;
                    T[] srcValues = _values;
                    // Each insert allocates arrays one element longer. Every growth step copies
                    // the whole table, which keeps storage exact for small property sets.
                    _keys = new int[_keys.Length + 1];
                    _values = new T[_values.Length + 1];
                    if (pos > 0)
                    {
                        Array.Copy(srcKeys, _keys, pos);
                        Array.Copy(srcValues, _values, pos);
                    }
                    _keys[pos] = propKey;
                    _values[pos] = value;
                    // Entries from pos onward shift one slot right. When pos equals the old
                    // length, the new key goes at the end and nothing is shifted.
                    if (pos < _keys.Length - 1)
                    {
                        Array.Copy(srcKeys, pos, _keys, pos + 1, srcKeys.Length - pos);
                        Array.Copy(srcValues, pos, _values, pos + 1, srcValues.Length - pos);
                    }
                }
            }
        }

        /// <summary>
        /// Delete hash table record by its key.
        /// </summary>
        /// <param name="propKey">Prop key to delete.</param>
        public virtual void DeletePropValue(int propKey)
        {
            // The lookup must run before the flag is cleared, because GetPropIndex checks the flag
            // first.
            int pos = GetPropIndex(propKey);
            if (pos == -1) return;

            // Removing the last entry drops the arrays and the flags together, returning the table
            // to the null state that Clear produces.
            if (_keys.Length == 1)
            {
                Clear();
                return;
            }

            SetFlag(propKey, false);
            // purge prop from arrays
            int[] srcKeys = _keys;
            T[] srcValues = _values;
            _keys = new int[_keys.Length - 1];
            _values = new T[_values.Length - 1];
            if (pos > 0)
            {
                Array.Copy(srcKeys, _keys, pos);
                Array.Copy(srcValues, _values, pos);
            }
            // Entries after pos shift one slot left. For example, deleting index 1 of 4 copies 2
            // elements.
            if (pos < srcKeys.Length - 1)
            {
                Array.Copy(srcKeys, pos + 1, _keys, pos, srcKeys.Length - pos - 1);
                Array.Copy(srcValues, pos + 1, _values, pos, srcValues.Length - pos - 1);
            }
        }

        /// <summary>
        /// Determines whether if hash table is empty.
        /// </summary>
        /// <returns>True if hash table is empty.</returns>
        public bool IsEmpty()
        {
            // A zero-length array is treated as empty, the same as a null one.
            return _keys == null || _keys.Length == 0;
        }

        /// <summary>
        /// Determines whether hash table contains a property with the specified key.
        /// </summary>
        /// <param name="propKey">Prop key to locate in the hash table.</param>
        /// <returns>True if hash table contains an element with the specified key otherwise, false.</returns>
        public bool IsPropExists(int propKey)
        {
            // This answer comes from the flag alone, with no search. It relies on the flags
            // staying in step with _keys.
            return HasFlag(propKey);
        }

        /// <summary>
        /// Gets a count of elements in hash table.
        /// </summary>
        public int Count
        {
            get
            {
                if (_keys != null)
                    return _keys.Length;
                return 0;
            }
        }

        /// <summary>
        /// Gets internal flags array.
        /// </summary>
        [CLSCompliant(false)]
        public uint[] Flags
        {
            // The raw arrays are exposed directly, and the internal setters replace them without
            // any checks. Callers must keep the flags, the sorted keys and the matching values
            // consistent.
            get { return _flags; }
            internal set { _flags = value; }
        }

        /// <summary>
        /// Gets internal keys array.
        /// </summary>
        public int[] Keys
        {
            get { return _keys; }
            internal set { _keys = value; }
        }

        /// <summary>
        /// Gets internal values array.
        /// </summary>
        public T[] Values
        {
            get { return _values; }
            internal set { _values = value; }
        }
    }
}
