using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Design;
using System.ComponentModel;
using System;
using System.Linq;

namespace C1.Win.Command
{
    #region RadialMenuItemCollection
    /// <summary>
    /// Collection of <see cref="RadialMenuItemBase" />.
    /// </summary>
    [Editor("C1.Win.Command.Design.RadialMenuItemCollectionEditor", typeof(UITypeEditor))]
    public class RadialMenuItemCollection : IList<RadialMenuItemBase>, IList
    {
        private List<RadialMenuItemBase> _items = new List<RadialMenuItemBase>();
        internal event NotifyCollectionChangedEventHandler ItemsChanged;
        /// <summary>
        /// Returns the index of the specified <see cref="RadialMenuItemBase" /> instance in the collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(RadialMenuItemBase item)
        {
            return _items.IndexOf(item);
        }
        /// <summary>
        /// Inserts the specified <see cref="RadialMenuItemBase" /> instance at the specified location in the collection.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Insert(int index, RadialMenuItemBase item)
        {
            _items.Insert(index, item);
            // The event carries the insertion index so listeners can place the new item.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }
        /// <summary>
        /// Removes the <see cref="RadialMenuItemBase" /> instance at the specified location from the collection.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            // The item is read before removal so the event can carry it along with its former
            // index.
            var item = _items[index];
            _items.RemoveAt(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }
        /// <summary>
        /// Gets the <see cref="RadialMenuItemBase" /> instance at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public RadialMenuItemBase this[int index]
        {
            get
            {
                // Only the upper bound is checked here, with a control-specific message.
                if (index < _items.Count)
                    return _items[index];
                throw new ArgumentOutOfRangeException("C1RadialMenu: item index out of range.");
            }
            set
            {
                var oldItem = _items[index];
                _items[index] = value;
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldItem, index));
            }
        }
        /// <summary>
        /// Adds a <see cref="RadialMenuItemBase" /> instance to the collection.
        /// </summary>
        /// <param name="item"></param>
        public void Add(RadialMenuItemBase item)
        {
            _items.Add(item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }
        /// <summary>
        /// Removes all the <see cref="RadialMenuItemBase" /> instances from the collection.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
            // Reset carries no items, so listeners must rebuild from the collection.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
        /// <summary>
        /// Determines whether the collection contains a <see cref="RadialMenuItemBase" /> object.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(RadialMenuItemBase item)
        {
            return _items.Contains(item);
        }
        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular array index.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        public void CopyTo(RadialMenuItemBase[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// Gets the number of elements actually contained in the collection.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }
        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Removes the first occurrence of a specific <see cref="RadialMenuItemBase" />instance from the collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Remove(RadialMenuItemBase item)
        {
            var removed = _items.Remove(item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
            return removed;
        }
        /// <summary>
        /// Returns an enumerator capbale of iterating the instances of the collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<RadialMenuItemBase> GetEnumerator()
        {
            return _items.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        // handle change in collection items
        /// <summary>
        /// If overriden handle change in collection items.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The handler is optional, and changes made with no subscriber are not reported.
            if (ItemsChanged != null)
            {
                ItemsChanged(this, e);
            }
        }

        internal RadialMenuItemBase TryGetItem(int index)
        {
            // Out-of-range indexes return null instead of throwing.
            if (_items == null || index < 0 || index >= _items.Count)
                return null;
            return _items[index];
        }

        /// <summary>
        /// Maps a slice of the circle to the item drawn there, or null for an empty slice. Items
        /// with a Sector value of zero or more are placed items and keep that slice. Unplaced items
        /// fill gaps in list order, and reserved slots stay empty. For example, with A at sector 2,
        /// unplaced B, and reserveSectors 4, the circle is [B, null, A]. Index 1 gives null, and
        /// index 3 gives null because it lies past sector 2.
        /// </summary>
        internal IRadialMenuItem GetSectorItem(int index, int reserveSectors = 0)
        {
            // The valid slice range is the larger of the item count and reserveSectors.
            int numSeg = _items.Count;
            if (reserveSectors > numSeg)
                numSeg = reserveSectors;
            if (_items == null || index < 0 || index >= numSeg)
                return null;
            var itemsOnCircle = new List<RadialMenuItemBase>();
            // This is a deferred query, so it is evaluated again on each use below against the
            // current items.
            IEnumerable<RadialMenuItemBase> itemsWithSector = _items.Where(x => x.Sector >= 0);
            List<RadialMenuItemBase> itemsNoSector = _items.Where(x => x.Sector < 0).ToList();
            // Only slices beyond the item count count as reserve, so reserveSectors at or below
            // Count leaves no empty slots.
            int reserve = Math.Max(0, reserveSectors - _items.Count);
            // The value -1 means nothing is placed. The loop is then skipped, and the circle is
            // just the unplaced items in list order.
            int maxSector = itemsWithSector.Count()!=0? itemsWithSector.Max(x => x.Sector):-1;

            // When placed items exist, no slice past the highest placed sector is reported.
            if (index > maxSector && maxSector != -1)
                return null;

            for (int sector = 0; sector <= maxSector; sector++)
            {
                IEnumerable<RadialMenuItemBase> itemsOnSector = itemsWithSector.Where(x => x.Sector == sector);
                // Several items sharing one sector are all added here, which moves every later
                // slice along by the extra count.
                if (itemsOnSector.Any())
                    itemsOnCircle.AddRange(itemsOnSector);
                else if (itemsNoSector.Any())
                {
                    itemsOnCircle.Add(itemsNoSector[0]);
                    itemsNoSector.RemoveAt(0);
                }
                    
                else if (reserve > 0)
                {
                    itemsOnCircle.Add(null);
                    reserve--;
                }
                
            }
            // Unplaced items not needed for gaps follow the highest placed sector.
            if (itemsNoSector.Any())
                itemsOnCircle.AddRange(itemsNoSector);

            return index < itemsOnCircle.Count ? itemsOnCircle[index] : null;
        }

        // help
        private void OnCollectionChanged(NotifyCollectionChangedAction action, object item)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, item));
        }
        private void OnCollectionChanged(NotifyCollectionChangedAction action, object item, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, item, index));
        }
        private void OnCollectionChanged(NotifyCollectionChangedAction action)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action));
        }

        #region IList Members
        public int Add(object value)
        {
            if (value is RadialMenuItemBase)
            {
                Add((RadialMenuItemBase)value);
                // The item was appended, so its index is the last one.
                return Count - 1;
            }
            // Values that are not RadialMenuItemBase are ignored, and -1 reports that nothing was
            // added.
            return -1;
        }

        public bool Contains(object value)
        {
            // A value of another type becomes null before the lookup.
            return Contains(value as RadialMenuItemBase);
        }

        public int IndexOf(object value)
        {
            return IndexOf(value as RadialMenuItemBase);
        }

        public void Insert(int index, object value)
        {
            Insert(index, value as RadialMenuItemBase);
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            Remove(value as RadialMenuItemBase);
        }

        object IList.this[int index]
        {
            get
            {
                return _items[index];
            }
            set
            {
                RadialMenuItemBase rmib = value as RadialMenuItemBase;
                // Only RadialMenuItemBase values are accepted, unlike Insert, which passes the
                // converted value on.
                if (rmib == null)
                    throw new ArgumentException(Localization.Strings.Errors.NotRadialMenuItemBase);
                this[index] = rmib;
            }
        }

        public void CopyTo(Array array, int index)
        {
            foreach (var item in _items)
            {
                // Items are copied in list order into consecutive slots starting at index.
                array.SetValue(item, index++);
            }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            // The inner list serves as the lock object for callers that synchronize.
            get { return _items; }
        }
        #endregion
    }
    #endregion
}
