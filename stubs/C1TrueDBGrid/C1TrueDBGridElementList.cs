// Stand-in for the ComponentOne TrueDBGrid (not served), continued: the columns and values of a bound list come from
// the list's element type, as the grid and .NET's binding (ListBindingHelper: the list's typed indexer) take them.
// Mono's binding takes them from the first item's class, whose property accessors then fail on the items of a sibling
// class (a list of elements whose first is a pipe: "Property accessor 'Typ' on object 'RohrDO' ...").
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.TrueDBGrid
{
    public partial class C1TrueDBGrid
    {
        private object _dataSource;

        /// <summary>The bound source as the program set it; the grid reads it through its element type's columns.</summary>
        public new object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                ElementList typed = ElementList.Of(value);
                base.DataSource = (object)typed ?? value;
                // The grid's rows move on a list of its own: its current row and the binding source's stay one.
                if (typed != null && value is BindingSource source && BindingContext?[typed] is CurrencyManager rows)
                {
                    rows.PositionChanged += (s, e) => source.Position = rows.Position;
                    source.PositionChanged += (s, e) => rows.Position = source.Position;
                }
            }
        }
    }

    /// <summary>A bound list (a binding source or binding list) whose items are of more than one class, with the
    /// properties of its element type as its columns (ITypedList); items, changes and edits are the list's.</summary>
    internal sealed class ElementList : IBindingList, ITypedList, ICancelAddNew
    {
        private readonly IBindingList _list;
        private readonly PropertyDescriptorCollection _properties;

        private ElementList(IBindingList list, Type elementType)
        {
            _list = list;
            _properties = TypeDescriptor.GetProperties(elementType);
        }

        /// <summary>The list read by its element type, or null where the first item's class serves as well.</summary>
        internal static ElementList Of(object source)
        {
            IList items = source is BindingSource bindingSource ? bindingSource.List : source as IList;
            Type elementType = items is ITypedList ? null : items?.GetType().GetProperty("Item", new[] { typeof(int) })?.PropertyType;
            return source is IBindingList list && elementType != null && elementType != typeof(object) && items.Cast<object>().Any(o => o != null && o.GetType() != elementType)
                ? new ElementList(list, elementType) : null;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => _properties;
        public string GetListName(PropertyDescriptor[] listAccessors) => string.Empty;

        public object this[int index] { get => _list[index]; set => _list[index] = value; }
        public bool IsReadOnly => _list.IsReadOnly;
        public bool IsFixedSize => _list.IsFixedSize;
        public int Count => _list.Count;
        public object SyncRoot => _list.SyncRoot;
        public bool IsSynchronized => _list.IsSynchronized;
        public int Add(object value) => _list.Add(value);
        public void Clear() => _list.Clear();
        public bool Contains(object value) => _list.Contains(value);
        public int IndexOf(object value) => _list.IndexOf(value);
        public void Insert(int index, object value) => _list.Insert(index, value);
        public void Remove(object value) => _list.Remove(value);
        public void RemoveAt(int index) => _list.RemoveAt(index);
        public void CopyTo(Array array, int index) => _list.CopyTo(array, index);
        public IEnumerator GetEnumerator() => _list.GetEnumerator();

        public bool AllowNew => _list.AllowNew;
        public bool AllowEdit => _list.AllowEdit;
        public bool AllowRemove => _list.AllowRemove;
        public bool SupportsChangeNotification => _list.SupportsChangeNotification;
        public bool SupportsSearching => _list.SupportsSearching;
        public bool SupportsSorting => _list.SupportsSorting;
        public bool IsSorted => _list.IsSorted;
        public PropertyDescriptor SortProperty => _list.SortProperty;
        public ListSortDirection SortDirection => _list.SortDirection;
        public event ListChangedEventHandler ListChanged { add => _list.ListChanged += value; remove => _list.ListChanged -= value; }
        public object AddNew() => _list.AddNew();
        public void AddIndex(PropertyDescriptor property) => _list.AddIndex(property);
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) => _list.ApplySort(property, direction);
        public int Find(PropertyDescriptor property, object key) => _list.Find(property, key);
        public void RemoveIndex(PropertyDescriptor property) => _list.RemoveIndex(property);
        public void RemoveSort() => _list.RemoveSort();
        public void CancelNew(int itemIndex) => (_list as ICancelAddNew)?.CancelNew(itemIndex);
        public void EndNew(int itemIndex) => (_list as ICancelAddNew)?.EndNew(itemIndex);
    }
}
