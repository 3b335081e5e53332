namespace Thiessen.Utilities {
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Implements list with unique reference values.
    /// </summary>
    public sealed class UniqueValueList<T> : IList<T> where T : class {
        private readonly List<T> m_list = new List<T>();

        /// <summary>
        /// Stores all set of unique objects.
        /// </summary>
        private readonly HashSet<T> m_register = new HashSet<T>();

        /// <summary>
        /// Calculates cyclic list difference.
        /// </summary>
        /// <param name="fromIndex">From index.</param>
        /// <param name="toIndex">To index.</param>
        /// <returns>Difference.</returns>
        public int GetDifferenceAlongCyclic(int fromIndex, int toIndex) {
            // This counts forward steps from fromIndex to toIndex, wrapping past the end. For
            // example, with Count 5, from 3 to 1 gives 5 - 3 + 1 = 3.
            if (toIndex >= fromIndex) {
                return toIndex - fromIndex;
            }

            return this.Count - fromIndex + toIndex;
        }

        /// <summary>
        /// Removes the specified indexed range.
        /// </summary>
        /// <param name="fromIndex">From index of range.</param>
        /// <param name="toIndex">To index of range.</param>
        public void RemoveRange(int fromIndex, int toIndex) {
            this.ValidateCollections();
            for (int index = fromIndex; index <= toIndex; index++) {
                // Each removal shifts the later items down, so fromIndex is read again every time.
                // Both bounds are inclusive.
                T element = this.m_list[fromIndex];
                this.m_list.RemoveAt(fromIndex);
                this.m_register.Remove(element);
            }
        }

        /// <summary>
        /// Removes the items cyclic.
        /// </summary>
        /// <param name="fromIndex">From index.</param>
        /// <param name="toIndex">To index.</param>
        public void RemoveItemsCyclic(int fromIndex, int toIndex) {
            if (fromIndex <= toIndex) {
                this.RemoveRange(fromIndex, toIndex);
                return;
            }

            // For a wrapped range, the tail is removed first so that the indices at the head are
            // still valid when they are removed.
            this.RemoveRange(fromIndex, this.Count - 1);
            this.RemoveRange(0, toIndex);
        }

        /// <summary>
        /// Wrap index to valid cyclic range if needed.
        /// </summary>
        /// <param name="index">Test index.</param>
        /// <returns>Valid index.</returns>
        public int WrapIndexCyclicIfNeed(int index) {
            // Only a single step past either end is handled: any index at or above Count maps to
            // 0, and any negative index maps to the last item.
            if (index >= this.Count) {
                return 0;
            }

            if (index < 0) {
                return this.Count - 1;
            }

            return index;
        }

        #region IList Members

        /// <summary>
        /// Determines the index of a specific item in the list.
        /// </summary>
        /// <param name="item">The object to locate in the list.</param>
        /// <returns>Index of the item if found; otherwise, -1.</returns>
        public int IndexOf(T item) {
            return this.m_list.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item to the list at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert into the list.</param>
        public void Insert(int index, T item) {
            // Duplicate references are ignored silently, so Count grows only for new items.
            if (this.Contains(item) == false) {
                // Add item at the requested position.
                m_list.Insert(index, item);

                // Try to add to the seen registers.            
                this.m_register.Add(item);
                this.ValidateCollections();
            }
        }

        /// <summary>
        /// Removes the item at specified index.
        /// </summary>
        /// <param name="index">Index of element which should be removed.</param>
        public void RemoveAt(int index) {
            this.ValidateCollections();
            T element = this.m_list[index];

            this.m_list.RemoveAt(index);
            this.m_register.Remove(element);
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>Element stored at the given position.</returns>
        public T this[int index] {
            get {
                return this.m_list[index];
            }

            set {
                T exisitingItem = this.m_list[index];

                // A value already held at another position is ignored, as in Insert and Add.
                if (this.Contains(value) && !this.m_register.Comparer.Equals(value, exisitingItem)) {
                    return;
                }

                // Remove previous item info.
                this.m_register.Remove(exisitingItem);

                // Add new item at the requested position; null is stored like any other value.
                this.m_list[index] = value;
                this.m_register.Add(value);

                this.ValidateCollections();
            }
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        /// <param name="item">The object to add into the list.</param>
        public void Add(T item) {
            if (this.Contains(item) == false) {
                // Add to the list and the seen registers.            
                this.m_list.Add(item);
                this.m_register.Add(item);

                this.ValidateCollections();
            }
        }

        /// <summary>
        /// Removes all items from the list.
        /// </summary>
        public void Clear() {
            this.m_register.Clear();
            this.m_list.Clear();
        }

        /// <summary>
        /// Determines whether the list contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the list.</param>
        /// <returns>
        ///   True if the <see cref="T:System.Collections.ICollection"/> contains a specific value; otherwise, false.
        /// </returns>
        public bool Contains(T item) {
            return this.m_register.Contains(item);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">Copied array.</param>
        /// <param name="arrayIndex">Array index.</param>
        public void CopyTo(T[] array, int arrayIndex) {
            this.m_list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of elements contained in the list.
        /// </summary>
        public int Count {
            get { return this.m_list.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the list is read-only.
        /// </summary>
        /// <value><c>true</c> if read-only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly {
            get { return false; }
        }

        /// <summary>
        /// Removes item from list.
        /// </summary>
        /// <param name="item">Removed item.</param>
        /// <returns>Result of this operation.</returns>
        public bool Remove(T item) {
            // Only the first occurrence is removed from the list. The return value reflects the
            // register.
            this.m_list.Remove(item);
            return this.m_register.Remove(item);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>IEnumerator object.</returns>
        public IEnumerator<T> GetEnumerator() {
            return this.m_list.GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>IEnumerator object.</returns>
        IEnumerator IEnumerable.GetEnumerator() {
            return ((IEnumerable)this.m_list).GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Validates the collections on equality.
        /// </summary>
        private void ValidateCollections() {
        }
    }
}
