using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using C1.Win.TreeView.Localization;

namespace C1.Win.TreeView
{
	/// <summary>
	/// Represents the collection of <see cref="C1CheckListItem">C1CheckListItems</see> selected in <see cref="C1CheckList"/>.
	/// </summary>
	public class C1CheckListSelectedItemCollection : IEnumerable<C1CheckListItem>, IList, INotifyCollectionChanged
	{
		/// <summary>
		/// Holds the selected items in the order they were selected, with each item at most once.
		/// </summary>
		readonly List<C1CheckListItem> _selectedItems = new List<C1CheckListItem>();
		readonly C1CheckListItemCollection _itemCollection;
		readonly C1CheckList _checkList;

		internal C1CheckListSelectedItemCollection(C1CheckList checkList)
		{
			_checkList = checkList;
			// The item collection is captured once at construction, and membership checks in Add
			// always use this instance.
			_itemCollection = checkList.Items;
		}

		/// <summary>
		/// Gets the number of items contained in the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		[C1Description("C1CheckListSelectedItemCollection.Count", "Gets the number of items contained in the C1CheckListSelectedItemCollection instance.")]
		public int Count
		{
			get { return _selectedItems.Count; }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="C1CheckListSelectedItemCollection"/> instance is fixed size.
		/// </summary>
		[C1Description("C1CheckListSelectedItemCollection.IsFixedSize", "Gets a value indicating whether the C1CheckListSelectedItemCollection instance is fixed size.")]
		public bool IsFixedSize
		{
			get { return ((IList)_selectedItems).IsFixedSize; }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="C1CheckListSelectedItemCollection"/> instance is read-only.
		/// </summary>
		[C1Description("C1CheckListSelectedItemCollection.IsReadOnly", "Gets a value indicating whether the C1CheckListSelectedItemCollection instance is read-only.")]
		public bool IsReadOnly
		{
			get { return ((IList)_selectedItems).IsReadOnly; }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="C1CheckListSelectedItemCollection"/> instance is synchronized.
		/// </summary>
		[C1Description("C1CheckListSelectedItemCollection.IsSynchronized", "Gets a value indicating whether the C1CheckListSelectedItemCollection instance is synchronized.")]
		public bool IsSynchronized
		{
			get { return ((ICollection)_selectedItems).IsSynchronized; }
		}

		/// <summary>
		/// Gets the synchronize root.
		/// </summary>
		[C1Description("C1CheckListSelectedItemCollection.SyncRoot", "Gets the synchronize root.")]
		public object SyncRoot
		{
			get { return ((ICollection)_selectedItems).SyncRoot; }
		}

		/// <summary>
		/// Gets or sets the <see cref="C1CheckListItem"/> at the specified index.
		/// </summary>
		/// <param name="index">A <see cref="System.Int32"/> that represents the index of the <see cref="C1CheckListSelectedItemCollection"/> instance containing the <see cref="C1CheckListItem"/> collection element to access.</param>
		public C1CheckListItem this[int index]
		{
			get { return _selectedItems[index]; }
			// Positions follow selection order, so assigning by index is refused.
			set { throw new NotSupportedException(); }
		}

		object IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = (value as C1CheckListItem); }
		}

		/// <summary>
		/// Adds the specified item to the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		/// <param name="item">The <see cref="C1CheckListItem"/> to add to the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		public void Add(C1CheckListItem item)
		{
			// Only items that belong to the check list's item collection and are not yet selected
			// are added. Anything else is ignored without raising an event.
			if (_itemCollection.Contains(item) && !_selectedItems.Contains(item))
			{
			    _selectedItems.Add(item);
			    item.Selected = true;

				// IndexOf is called after the append, so the reported index is always Count - 1.
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Add,
					item,
					IndexOf(item)));
			}
		}

		/// <summary>
		/// Adds the specified value to the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		/// <param name="value">The value to add to the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		/// <returns>The <see cref="System.Int32"/> of index where the <see cref="C1CheckListItem"/> item is placed in the <see cref="C1CheckListSelectedItemCollection"/></returns>
		public int Add(object value)
		{
			C1CheckListItem item = value as C1CheckListItem;
			// A value that is not an item is resolved to the item at its index in the check list's
			// item collection.
			if (item == null)
				item = _itemCollection[_itemCollection.IndexOf(value)];
			
			Add(item);

			// Returns -1 when the item was not added because it is not in the check list's item
			// collection.
			return IndexOf(item);
		}

		/// <summary>
		/// Adds the specified range of item to the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		/// <param name="collection">The collection of <see cref="C1CheckListItem"/> to add to the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		public void AddRange(IEnumerable<C1CheckListItem> collection)
		{
			// New items are always appended, so the first one lands at the old Count. For example,
			// with 3 selected and 2 new items, the event reports them starting at index 3.
			var startIndex = _selectedItems.Count;

			var insertedElements = new List<C1CheckListItem>();

			// Selected flags change between SuspendUpdate and ResumeUpdate. The collection event
			// is raised only after ResumeUpdate, as one Add notification for the whole batch, and
			// only if something was new.
			_checkList.Raises.SuspendUpdate();
			foreach (var item in collection)
			{
				if (!_selectedItems.Contains(item))
				{
					insertedElements.Add(item);
					_selectedItems.Add(item);
				}
				// Selected is set to true for every item in the input, including ones already in
				// the list. Only the new ones are appended and reported.
				item.Selected = true;
			}
			_checkList.Raises.ResumeUpdate();
			if (insertedElements.Count > 0)
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Add,
					insertedElements,
					startIndex));
		}

		/// <summary>
		/// Adds the specified range of item to the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		/// <param name="collection">The collection of <see cref="System.Object"/> to add to the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		public void AddRange(IEnumerable collection)
		{
			var list = new List<C1CheckListItem>();

			foreach (object item in collection)
			{
				var newItem = item as C1CheckListItem;
				if (newItem == null)
					newItem = _itemCollection[_itemCollection.IndexOf(item)];

				list.Add(newItem);
			}

			AddRange(list);
		}

		/// <summary>
		/// Clears the entire <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		public void Clear()
		{
			_checkList.Raises.SuspendUpdate();
			// The list is copied before it is cleared, so every former item can still be
			// deselected. Anything reacting to a Selected change already sees an empty collection.
			C1CheckListItem[] items = _selectedItems.ToArray();
			_selectedItems.Clear();
			foreach (C1CheckListItem item in items)
			{
				item.Selected = false;
			}
			_checkList.Raises.ResumeUpdate();
			// Reset is raised even when the collection was already empty.
			OnCollectionReset();
		}

		/// <summary>
		/// Determines whether the <see cref="C1CheckListSelectedItemCollection"/> instance contains a specific <see cref="C1CheckListItem"/>.
		/// </summary>
		/// <param name="item">An object to locate in the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		/// <returns>If item is found in <see cref="C1CheckListSelectedItemCollection"/>, true; otherwise, false.</returns>
		public bool Contains(C1CheckListItem item)
		{
			return _selectedItems.Contains(item);
		}

		/// <summary>
		/// Determines whether the <see cref="C1CheckListSelectedItemCollection"/> instance contains a specific <see cref="C1CheckListItem"/>.
		/// </summary>
		/// <param name="value">An object to locate in the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		/// <returns>If item is found in <see cref="C1CheckListSelectedItemCollection"/>, true; otherwise, false.</returns>
		public bool Contains(object value)
		{
			// Matches either the item itself or, for other values, an item whose Value is that
			// same reference.
			return IndexOf(value) != -1;
		}

		/// <summary>
		/// Copies the elements of the <see cref="C1CheckListSelectedItemCollection"/> instance to an array of <see cref="C1CheckListItem"/> starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The array that is the destination of the elements copied from <see cref="C1CheckListSelectedItemCollection"/>.</param>
		/// <param name="arrayIndex">A 32-bit integer that represents the index in array at which copying begins.</param>
		public void CopyTo(C1CheckListItem[] array, int arrayIndex)
		{
			foreach (C1CheckListItem item in _selectedItems)
			{
				// Writes Count elements starting at arrayIndex, in selection order.
				array[arrayIndex++] = item;
			}
		}

		/// <summary>
		/// Copies the elements of the <see cref="C1CheckListSelectedItemCollection"/> instance to an array of <see cref="C1CheckListItem"/> starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The array that is the destination of the elements copied from <see cref="C1CheckListSelectedItemCollection"/>.</param>
		/// <param name="index">A 32-bit integer that represents the index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			var targetArray = array as object[];
			foreach (C1CheckListItem item in _selectedItems)
			{
				targetArray[index++] = item;
			}
		}

		/// <summary>
		/// Retrieves an enumerator that iterates through the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		public IEnumerator<C1CheckListItem> GetEnumerator()
		{
			return _selectedItems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Retrieves the zero-based index based on the given <see cref="C1CheckListItem"/> instance to retrieve associated <see cref="C1CheckListItem"/> from the <see cref="C1CheckListSelectedItemCollection"/>.
		/// </summary>
		/// <param name="item">A <see cref="C1CheckListItem"/> instance to retrieves index from the collection</param>
		/// <returns>The zero-based index of item value in the <see cref="C1CheckListSelectedItemCollection"/>.</returns>
		public int IndexOf(C1CheckListItem item)
		{
			return _selectedItems.IndexOf(item);
		}

		/// <summary>
		/// Retrieves the zero-based index based on the given object value to retrieve associated <see cref="C1CheckListItem"/> from the <see cref="C1CheckListSelectedItemCollection"/>.
		/// </summary>
		/// <param name="value">A <see cref="System.Object"/> that represents the <see cref="C1CheckListItem"/>.Value to retrieves index from the collection</param>
		/// <returns>The zero-based index of value in the <see cref="C1CheckListSelectedItemCollection"/>.</returns>
		public int IndexOf(object value)
		{
			C1CheckListItem item = value as C1CheckListItem;
			if (item != null)
				return IndexOf(item);

			for (int i = 0; i < Count; i++)
			{
				// Values are compared with the object == operator, so a value matches only when it
				// is the same reference as an item's Value. The first match in selection order
				// wins.
				if (this[i].Value == value)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Inserts an item to the <see cref="C1CheckListSelectedItemCollection"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="item">The <see cref="C1CheckListItem"/> to insert into the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		public void Insert(int index, C1CheckListItem item)
		{
			// Positions follow selection order, so inserting at an index is refused. Use Add
			// instead.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Inserts an item to the <see cref="C1CheckListSelectedItemCollection"/> instance at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">The <see cref="System.Object"/> to insert into the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		public void Insert(int index, object value)
		{
			Insert(index, value as C1CheckListItem);
		}

		/// <summary>
		/// Removes the specified object from the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		/// <param name="item">The <see cref="C1CheckListItem"/> to remove from the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		public bool Remove(C1CheckListItem item)
		{
			if (_selectedItems.Contains(item))
			{
				// The index is taken before removal, because afterwards the item is no longer
				// found. The event needs the position it had.
				var removedIndex = _selectedItems.IndexOf(item);
				_selectedItems.Remove(item);
			    item.Selected = false;

				OnCollectionChanged(new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Remove,
					item,
					removedIndex));
				return true;
			}
            else
                return false;
		}

		/// <summary>
		/// Removes the specified range of <see cref="C1CheckListItem"/> from the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		/// <param name="items">The <see cref="C1CheckListItem"/> collection to remove from the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		internal void RemoveRange(IEnumerable<C1CheckListItem> items)
		{
			var removed = false;
			foreach (var item in items)
			{
				if (_selectedItems.Contains(item))
				{
					_selectedItems.Remove(item);
				    item.Selected = false;
					removed = true;
				}
			}

			// One Remove event without an index covers the whole batch. It carries the items as
			// given and is raised only if at least one was actually removed.
			if (removed)
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(
					NotifyCollectionChangedAction.Remove,
					items.ToList()));
		}

		/// <summary>
		/// Removes the specified object from the <see cref="C1CheckListSelectedItemCollection"/> instance.
		/// </summary>
		/// <param name="value">The <see cref="System.Object"/> to remove from the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		public void Remove(object value)
		{
			var item = value as C1CheckListItem;
			if (item != null)
			{
				Remove(item);
				return;
			}
			
			// When no selected item has this Value, the collection stays unchanged.
			var index = IndexOf(value);
			if (index > -1)
				RemoveAt(index);
		}

		/// <summary>
		/// Removes the specified object from the <see cref="C1CheckListSelectedItemCollection"/> instance at the specified <see cref="System.Int32"/>.
		/// </summary>
		/// <param name="index">The <see cref="System.Int32"/> of the element to remove from the <see cref="C1CheckListSelectedItemCollection"/>.</param>
		public void RemoveAt(int index)
		{
			// Goes through Remove so the item's flag and the change event are handled in one
			// place.
			Remove(this[index]);
		}

		/// <summary>
		/// Issues an <see cref="CollectionChanged"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			CollectionChanged?.Invoke(this, e);
		}

		void OnCollectionReset()
		{
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		#region INotifyCollectionChanged

		/// <summary>
		/// Occurs when the <see cref="C1CheckListSelectedItemCollection"/> changes, either by adding or removing an item.
		/// </summary>
		[C1Description("C1CheckListItemCollection.CollectionChanged", "Occurs when the C1CheckListSelectedItemCollection changes, either by adding or removing an item.")]
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		#endregion
	}
}
