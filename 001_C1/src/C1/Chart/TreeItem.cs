using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Represents the core element of <see cref="TreeMap"/>. 
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TreeItem
    {
        /// <summary>
        /// Selection and root index spread down to every descendant when set.
        /// </summary>
        private bool _isSelected;
        private int _rootIndex;

        /// <summary>
        /// Construct an instance of <see cref="TreeItem"/>.
        /// </summary>
        public TreeItem()
        {
            Items = new List<TreeItem>();
            OriginalFlatItems = new List<object>();
        }

        /// <summary>
        /// Gets or sets the string value of column from DataSource.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the double value of ... column from DataSource.
        /// </summary>
        public double Value { get; set; }
        /// <summary>
        /// Gets or sets <see cref="TreeItem"/> collection. Represents the child items.
        /// </summary>
        public List<TreeItem> Items { get; set; }
        /// <summary>
        /// Gets or sets the NameField.
        /// </summary>
        public string NameField { get; set; }
        /// <summary>
        /// Get or sets the value that contains the information
        /// about this child.
        /// </summary>
        public TreeItem ParentItem { get; set; }
        /// <summary>
        /// Gets or sets the first level of <see cref="TreeItem"/>.
        /// </summary>
        public int RootIndex
        {
            get
            {
                return _rootIndex;
            }
            set
            {
                _rootIndex = value;
                // Setting this walks the whole subtree, so every child shares the root index of
                // its top-level ancestor.
                Items.ForEach((val) => { val.RootIndex = _rootIndex; });
            }
        }
        /// <summary>
        /// Gets or sets the index of this item in its
        /// parent child item collection.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Gets a value indicating whether the tile is currently
        /// selected.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            // Selecting cascades to all descendants, but clearing affects only this item.
            set { _isSelected = value; if (_isSelected) { Items.ForEach((val) => { val.IsSelected = true; }); } }
        }
        /// <summary>
        /// Gets a value indicating whether the TreeItem has child items.
        /// </summary>
        public bool HasItems
        {
            // Items is created in the constructor; assigning null to it makes this and the
            // cascading setters throw.
            get { return Items.Any(); }
        }
        /// <summary>
        /// Gets or sets the original item that include all the information, just like Name, Value and some more property related to actual data.
        /// </summary>
        public object OriginalItem { get; set; }
        /// <summary>
        /// Gets or sets the list which include original items in the flat mode.
        /// </summary>
        public List<object> OriginalFlatItems { get; set; }
    }
}
