using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using C1.Win.TreeView.Localization;

namespace C1.Win.TreeView
{
    /// <summary>
    /// Represents an item in the <see cref="C1CheckList"/> control.
    /// </summary>
    public class C1CheckListItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Every piece of item state lives in this node, and the item is only a view over it.
        /// Several item instances can therefore share one node and always agree.
        /// </summary>
        private readonly C1TreeNode _node;
        #region ** ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1CheckListItem"/> class.
        /// </summary>
        public C1CheckListItem()
        {
            // A detached item owns a fresh node until it is added to a collection.
            _node = new C1TreeNode();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1CheckListItem"/> class with the specified value.
        /// </summary>
        /// <param name="value">The value that becomes the <see cref="Value"/> of the <see cref="C1CheckListItem"/>.</param>
        public C1CheckListItem(object value)
        {
            _node = new C1TreeNode(value);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="C1CheckListItem"/> class with the specified node.
        /// </summary>
        /// <param name="node">The node for which the <see cref="C1CheckListItem"/> is created.</param>
        internal C1CheckListItem(C1TreeNode node)
        {
            // Wraps an existing node without creating a new one. The collection uses this when it
            // mirrors nodes that already sit in the tree.
            _node = node;
        }
        #endregion

        #region ** properties
        /// <summary>
        /// Gets or sets a value indicating whether this item is enabled.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CheckListItem.Enabled", "Gets or sets a value indicating whether this item is enabled.")]
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return _node.Enabled; }
            set
            {
                // The change check keeps PropertyChanged from firing when the same value is
                // assigned again.
                if(_node.Enabled != value)
                {
                    _node.Enabled = value;
                    // CallerMemberName supplies "Enabled" as the property name.
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is in the selected state.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [C1Description("C1CheckListItem.Selected", "Gets or sets a value indicating whether the item is in the selected state.")]
        public bool Selected
        {
            // Selection is the node's checked state; there is no separate selected flag.
            get { return _node.Checked; }
            set
            {
                if (_node.Checked != value)
                {
                    _node.Checked = value;
                    // Raises the event with the name "Selected".
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the item.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("C1CheckListItem.Value", "Gets or sets the value of the item.")]
        [DefaultValue(null)]
        [TypeConverter(typeof(StringConverter))]
        public object Value
        {
            get
            {
                // Once the node belongs to a collection, its data is read per column: Value comes
                // from column 1 and DisplayText from column 0. A detached node has a single
                // default value.
                if (_node.ParentCollection != null)
                    return _node.GetValue(1);
                else
                    return _node.GetValue();
            }
            set
            {
                if (_node.ParentCollection != null)
                {
                    // If column 1 cannot be written, the value is written to column 0 instead.
                    if (!_node.IsReadOnly(1))
                        _node.SetValue(value, 1);
                    else
                        _node.SetValue(value, 0);
                }
                else
                    _node.SetValue(value);
            }
        }

        /// <summary>
        /// Gets the text that is going to be displayed for the item.
        /// </summary>
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                // A null value yields an empty string, never null.
                return _node.ParentCollection != null
                    ? _node.GetValue(0)?.ToString() ?? string.Empty
                    : _node.GetValue()?.ToString() ?? string.Empty;
            }
        }

        internal C1TreeNode Node { get { return _node; } }
        #endregion

        #region ** methods
        /// <summary>
        /// Reset styles of the item to their default values.
        /// </summary>
        public void ResetStyles()
        {
            _node.ResetStyles();
        }

        /// <summary>
        /// Determines if the specified object equals to this instance.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if obj is the same as this instance, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Equality and the hash follow the node, not the wrapper. The collection stores its
            // own wrappers for the nodes it is given, so a caller's item and the stored one
            // compare equal.
            var temp = obj as C1CheckListItem;
            return temp != null && _node.Equals(temp._node);
        }

        /// <summary>
        /// Gets a hash code. 
        /// </summary>
        /// <returns>A hash code.</returns>
        public override int GetHashCode()
        {
            return _node.GetHashCode();
        }
        #endregion

        #region ** implements INotifyPropertyChanged
        /// <summary>
        /// Indicates an occurrence when a <see cref="Selected"/> state changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event with provided arguments.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }   

    /// <summary>
    /// Represents a collection of check list items.
    /// </summary>
    public class C1CheckListItemCollection : IEnumerable<C1CheckListItem>, IList, INotifyCollectionChanged
    {
        /// <summary>
        /// The node collection is the source of truth: all writes go to it, and Count reads it. The
        /// wrapper list changes only in ApplyCollectionChange, so the indexer and enumeration
        /// reflect a change only after it has been applied there.
        /// </summary>
        private readonly C1TreeNodeCollection _treeNodeCollection;
        private readonly List<C1CheckListItem> _checkListItemsCollection;

        internal C1CheckListItemCollection(C1CheckList parent)
        {
            _treeNodeCollection = parent._tree.Nodes;
            _checkListItemsCollection = new List<C1CheckListItem>();
        }

        #region ** properties
        /// <summary>
        /// Gets the number of items contained in the <see cref="C1CheckListItemCollection"/> instance.
        /// </summary>
        [C1Description("C1CheckListItemCollection.Count", "Gets the number of items contained in the C1CheckListItemCollection instance.")]
        public int Count
        {
            get { return _treeNodeCollection.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="C1CheckListItemCollection"/> instance is fixed size.
        /// </summary>
        [C1Description("C1CheckListItemCollection.IsFixedSize", "Gets a value indicating whether the C1CheckListItemCollection instance is fixed size.")]
        public bool IsFixedSize
        {
            get { return ((IList)_treeNodeCollection).IsFixedSize; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="C1CheckListItemCollection"/> instance is read-only.
        /// </summary>
        [C1Description("C1CheckListItemCollection.IsReadOnly", "Gets a value indicating whether the C1CheckListItemCollection instance is read-only.")]
        public bool IsReadOnly
        {
            get { return ((IList)_treeNodeCollection).IsReadOnly; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="C1CheckListItemCollection"/> instance is synchronized.
        /// </summary>
        [C1Description("C1CheckListItemCollection.IsSynchronized", "Gets a value indicating whether the C1CheckListItemCollection instance is synchronized.")]
        public bool IsSynchronized
        {
            get { return ((ICollection)_treeNodeCollection).IsSynchronized; }
        }

        /// <summary>
        /// Gets the synchronize root.
        /// </summary>
        [C1Description("C1CheckListItemCollection.SyncRoot", "Gets the synchronize root.")]
        public object SyncRoot
        {
            get { return ((ICollection)_treeNodeCollection).SyncRoot; }
        }

        /// <summary>
        /// Gets or sets the C1CheckListItem at the specified index.
        /// </summary>
        public C1CheckListItem this[int index]
        {
            // Returns the wrapper held in the list, which can be a different instance from the one
            // that was added.
            get { return _checkListItemsCollection[index]; }
            set { ((IList)_treeNodeCollection)[index] = value?.Node; }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = value as C1CheckListItem; }
        }
        #endregion

        #region ** methods
        /// <summary>
        /// Adds the C1CheckListItem to the end of the <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        /// <param name="item">The C1CheckListItem to be added to the end of the <see cref="C1CheckListItemCollection"/>.</param>
        public void Add(C1CheckListItem item)
        {
            _treeNodeCollection.Add(item.Node);
        }

        /// <summary>
        /// Adds an item to the <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="C1CheckListItem"/> or some object to add to the <see cref="C1CheckListItemCollection"/>.</param>
        /// <returns>The position into which the new element was inserted.</returns>
        public int Add(object value)
        {
            // A plain object is wrapped in a new item that takes the object as its value.
            var item = value as C1CheckListItem;
            if(item == null)
                item = new C1CheckListItem(value);

            Add(item);
            // The index is found through the node, so it is right even though the list holds a
            // different wrapper for the same node.
            return IndexOf(item);
        }

        /// <summary>
        /// Copies the <see cref="C1CheckListItem"/> elements from the specific collection.
        /// </summary>
        /// <param name="collection">The collection whose elements should be added to the end of the <see cref="C1CheckListItemCollection"/>.</param>
        public void AddRange(IEnumerable<C1CheckListItem> collection)
        {
            // The nodes are collected into a list first, so the source is enumerated once before
            // the node collection changes.
            _treeNodeCollection.AddRange(collection.Select(x => x.Node).ToList());
        }

        /// <summary>
        /// Copies the <see cref="C1CheckListItem"/> elements from the specific collection.
        /// </summary>
        /// <param name="collection">The collection whose elements should be added to the end of the <see cref="C1CheckListItemCollection"/>.</param>
        public void AddRange(IEnumerable collection)
        {
            var nodes = new List<C1CheckListItem>();
            // Mixed input is allowed: items are kept as they are, and any other element is wrapped
            // in a new item with that element as its value.
            foreach (object item in collection)
            {
                var node = item as C1CheckListItem;
                if (node != null)
                    nodes.Add(node);
                else
                    nodes.Add(new C1CheckListItem(item));
            }

            _treeNodeCollection.AddRange(nodes.Select(x => x.Node).ToList());
        }

        /// <summary>
        /// Removes all elements from the <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        public void Clear()
        {
            _treeNodeCollection.Clear();
        }

        /// <summary>
        /// Determines whether an item is in the <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        /// <param name="item">The <see cref="C1CheckListItem"/> to locate in the <see cref="C1CheckListItemCollection"/>.</param>
        /// <returns>
        ///   <c>true</c> if item is found in the <see cref="C1CheckListItemCollection"/>; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(C1CheckListItem item)
        {
            return _treeNodeCollection.Contains(item.Node);
        }

        /// <summary>
        /// Determines whether an item is in the <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="C1CheckListItem"/> or some object to locate in the <see cref="C1CheckListItemCollection"/>.</param>
        /// <returns>
        ///   <c>true</c> if value is found in the <see cref="C1CheckListItemCollection"/>; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(object value)
        {
            // Matches either an item, by its node, or a plain value, exactly as IndexOf does.
            return IndexOf(value) != -1;
        }

        /// <summary>
        /// Copies the elements of the <see cref="C1CheckListItemCollection"/> collection to an <see cref="Array"/>, starting at a particular index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the elements copied from C1CheckListItemCollection. The <see cref="Array"/> must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        public void CopyTo(C1CheckListItem[] array, int arrayIndex)
        {
            // Copies from the wrapper list. The array needs room for every element from arrayIndex
            // onward, or the index runs past its end.
            foreach (var item in _checkListItemsCollection)
            {
                array[arrayIndex++] = item;
            }
        }

        /// <summary>
        /// Copies the items to an one-dimensional <see cref="Array"/> instance at the specified index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the elements copied from
        /// <see cref="C1CheckListItemCollection"/>. The zero-based indexing <see cref="Array"/> must be used.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(Array array, int index)
        {
            var arr = array as object[];
            foreach (var item in _checkListItemsCollection)
            {
                arr[index++] = item;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.</returns>
        public IEnumerator<C1CheckListItem> GetEnumerator()
        {
            return _checkListItemsCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Searches for the specified item and returns the index of the first occurrence
        /// within the entire <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        /// <param name="item">The <see cref="C1CheckListItem"/> to locate in the <see cref="C1CheckListItemCollection"/>.</param>
        /// <returns>The zero-based index of the first occurrence of item within the entire <see cref="C1CheckListItemCollection"/>, if found;
        /// otherwise, –1.</returns>
        public int IndexOf(C1CheckListItem item)
        {
            return _treeNodeCollection.IndexOf(item.Node);
        }

        /// <summary>
        /// Searches for the specified item or some object and returns the index of the first occurrence
        /// within the entire <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="C1CheckListItem"/> or some object to locate in the <see cref="C1CheckListItemCollection"/>.</param>
        /// <returns>The zero-based index of the first occurrence of item within the entire <see cref="C1CheckListItemCollection"/>, if found;
        /// otherwise, –1.</returns>
        public int IndexOf(object value)
        {
            var item = value as C1CheckListItem;
            if(item != null)
                return IndexOf(item);

            // A non-item value is compared with each item's Value through object.Equals, and the
            // first match wins. A null value matches the first item whose Value is null. The scan
            // is linear in Count.
            for (int i = 0; i < Count; i++)
            {
                if(Equals(this[i].Value, value))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Inserts an item to the <see cref="C1CheckListItemCollection"/> at the specified index.
        /// </summary>
        /// <param name="index">Zero-based index at which <paramref name="item"/> should be inserted.</param>
        /// <param name="item">The <see cref="C1CheckListItem"/> to insert into the <see cref="C1CheckListItemCollection"/>.</param>
        public void Insert(int index, C1CheckListItem item)
        {
            _treeNodeCollection.Insert(index, item.Node);
        }

        /// <summary>
        /// Inserts an item to the <see cref="C1CheckListItemCollection"/> at the specified index.
        /// </summary>
        /// <param name="index">Zero-based index at which <paramref name="value"/> should be inserted.</param>
        /// <param name="value">The <see cref="C1CheckListItem"/> or some object to insert into the <see cref="C1CheckListItemCollection"/>.</param>
        public void Insert(int index, object value)
        {
            var item = value as C1CheckListItem;
            if (item == null)
                item = new C1CheckListItem(value);

            Insert(index, item);
        }

        /// <summary>
        /// Removes the first occurrence of a specific <see cref="C1CheckListItem"/> from the <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        /// <param name="item">The <see cref="C1CheckListItem"/> to remove from the <see cref="C1CheckListItemCollection"/>.</param>
        public bool Remove(C1CheckListItem item)
        {
            // Removes at the index IndexOf returns, so at most one occurrence goes.
            var index = IndexOf(item);
            if (index > -1)
            {
                _treeNodeCollection.RemoveAt(index);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the first occurrence of a specific <see cref="C1CheckListItem"/> or some object from the <see cref="C1CheckListItemCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="C1CheckListItem"/> or some object to remove from the <see cref="C1CheckListItemCollection"/>.</param>
        public void Remove(object value)
        {
            var item = value as C1CheckListItem;
            if (item != null)
            {
                Remove(item);
                return;
            }

            var index = IndexOf(value);
            if (index > -1)
                RemoveAt(index);
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">Zero-based index of the C1CheckListItem to remove.</param>
        public void RemoveAt(int index)
        {
            _treeNodeCollection.RemoveAt(index);
        }
        #endregion

        #region ** implementation INotifyCollectionChanged
        /// <summary>
        /// Occurs when the <see cref="C1CheckListItemCollection"/> changes, either by adding or removing an item.
        /// </summary>
        [C1Description("C1CheckListItemCollection.CollectionChanged", "Occurs when the C1CheckListItemCollection changes, either by adding or removing an item.")]
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Raises a <see cref="CollectionChanged"/> event.
        /// </summary>
        /// <param name="args">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            CollectionChanged?.Invoke(this, args);
        }

        internal void ApplyCollectionChange(NotifyCollectionChangedEventArgs e)
        {
            // Each branch brings the wrapper list in line with the node change, then re-raises the
            // event with wrappers in place of nodes.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // New wrappers are created for the incoming nodes and inserted at the same
                    // index, so the list order keeps matching the node order.
                    var items = e.NewItems.Cast<C1TreeNode>().Select(x => new C1CheckListItem(x)).ToList();
                    _checkListItemsCollection.InsertRange(e.NewStartingIndex, items);
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(e.Action, items, e.NewStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    var oldNodes = e.OldItems.Cast<C1TreeNode>().ToList();
                    // Removed wrappers are found by node rather than by index. The list is
                    // therefore updated whatever OldStartingIndex holds, and the event still
                    // reports that index.
                    var oldItems = _checkListItemsCollection.Where(x => oldNodes.Contains(x.Node)).ToList();
                    foreach (var item in oldItems)
                        _checkListItemsCollection.Remove(item);
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(e.Action, oldItems, e.OldStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Only the first old node and the first new node are handled, so a Replace
                    // updates a single slot.
                    var oldNode = e.OldItems.Cast<C1TreeNode>().FirstOrDefault();
                    var oldItem = _checkListItemsCollection.FirstOrDefault(x => oldNode == x.Node);
                    var index = _checkListItemsCollection.IndexOf(oldItem);
                    _checkListItemsCollection[index] = new C1CheckListItem(e.NewItems.Cast<C1TreeNode>().FirstOrDefault());
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(e.Action, _checkListItemsCollection[index], oldItem, index));
                    break;
                case NotifyCollectionChangedAction.Move:
                    // Only the first moved node is handled. Because the item is removed before it
                    // is inserted, NewStartingIndex is applied to the list without it. For
                    // example, moving index 0 to 2 in a list of four puts the item at position 2
                    // of the final list.
                    var movedNode = e.NewItems.Cast<C1TreeNode>().FirstOrDefault();
                    var movedItem = _checkListItemsCollection.FirstOrDefault(x => movedNode == x.Node);
                    _checkListItemsCollection.Remove(movedItem);
                    _checkListItemsCollection.Insert(e.NewStartingIndex, movedItem);
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(e.Action, movedItem, e.NewStartingIndex, e.OldStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // A Reset is applied only when the node collection is empty, as after Clear. A
                    // Reset while nodes remain leaves the list untouched and raises nothing.
                    if (_treeNodeCollection.Count == 0)
                    {
                        _checkListItemsCollection.Clear();
                        OnCollectionChanged(new NotifyCollectionChangedEventArgs(e.Action));
                    }
                    break;
                default:
                    // Any other action is ignored, and no event is raised.
                    return;
            }
        }
        #endregion // end of ** implementation INotifyCollectionChanged
    }
}
