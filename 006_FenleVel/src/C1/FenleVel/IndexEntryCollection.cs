using System;

namespace C1.FenleVel
{
    /// <summary>
    /// Collection of index entries (see <see cref="PreviewDocument"/> and <see cref="PageCollection"/>).
    /// </summary>
    public class IndexEntryCollection : OwnedCollection 
    {
        internal IndexEntryCollection()
        {
        }

        internal IndexEntryCollection(ICollectionOwner owner)
            : base(owner)
        {
        }

        #region implementation
        #region base members

        // Summary:
        //     Performs additional custom processes when setting a value in the System.Collections.IList instance
        //     and after the setting process occurs.
        //
        // Parameters:
        //   index:
        //     The zero-based index at which oldValue can be found.
        //
        //   oldValue:
        //     The value to replace with newValue.
        //
        //   newValue:
        //     The new value of the element at index.
        //
        // Exceptions:
        //   T:System.InvalidCastException:
        //     oldValue or newValue cannot be converted to the type of the collection.
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            // The base step runs first so the new value is already stored in the list when the
            // index examines it.
            base.OnSetComplete(index, oldValue, newValue);
            // Every replaced entry is handed to RenderIndex for checking; a value that is not an
            // IndexEntry throws InvalidCastException here, after it was stored.
            RenderIndex.CheckEntry((IndexEntry)newValue);
        }

        // Summary:
        //     Performs additional custom processes after inserting a new element in the System.Collections.IList
        //     instance using System.Collections.ArrayList.OnInsertComplete(System.Int32,System.Object)(System.Int32,System.Object).
        //
        // Parameters:
        //   index:
        //     The zero-based index at which value should be inserted.
        //
        //   value:
        //     The new value of the element at index.
        //
        // Exceptions:
        //   T:System.InvalidCastException:
        //     Value cannot be converted to the type of the collection.
        protected override void OnInsertComplete(int index, object value)
        {
            // Inserted entries get the same check as replaced ones, so any entry in the collection
            // has passed through CheckEntry once.
            base.OnInsertComplete(index, value);
            // The cast throws InvalidCastException for a non-IndexEntry value, after the base
            // insert has completed.
            RenderIndex.CheckEntry((IndexEntry)value);
        }

        // Summary:
        //     Returns the type of the items in this System.Collections.IList instance.
        //
        // Returns:
        //     The type of the items in this System.Collections.IList instance.
        protected internal override Type GetItemType()
        {
            // Declares IndexEntry as the item type the base collection works with.
            return typeof(IndexEntry);
        }

        #endregion
        #endregion

        #region Project specific members

        // Summary:
        //     Adds an item to the List collection.
        //
        // Parameters:
        //   item:
        //     Item to add to the List.
        //
        // Returns:
        //     The index at which item is added.
        public int Add(IndexEntry item)
        {
            // Adding goes through the base insert path, so OnInsertComplete and its entry check
            // run for each added item.
            return AddInt(item);
        }
        // Summary:
        //     Removes the first occurrence of a item from the List.
        //
        // Parameters:
        //   item:
        //     The item to remove from the List.
        public void Remove(IndexEntry item)
        {
            RemoveInt(item);
        }
        // Summary:
        //     Inserts an item into the List at the specified index.
        //
        // Parameters:
        //   index:
        //     The index at which item should be inserted.
        //
        //   item:
        //     The item to insert into the List.
        public void Insert(int index, IndexEntry item)
        {
            InsertInt(index, item);
        }

        // Summary:
        //     Gets or sets the element at the specified index.
        //
        // Parameters:
        //   index:
        //     The zero-based index of the element to get or set.
        //
        // Returns:
        //     The element at the specified index.
        public IndexEntry this[int index] 
        {
            get
            {
                return (IndexEntry)GetByIndex(index);
            }
            set
            {
                // Setting goes through the base set path, so OnSetComplete checks the new entry.
                SetByIndex(index, value);
            }
        }  
        #endregion
    }
}
