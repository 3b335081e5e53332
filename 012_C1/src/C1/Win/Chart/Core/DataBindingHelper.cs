// Written from its callers: reads a series' bound values from its data source, which no part
// holds. The binding names the y values, and more comma-separated names give more dimensions;
// dimension 0 is the first of them, dimension 1 the x binding, dimension 2 on the others.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Chart;

namespace C1.Win.Chart
{
    internal class DataBindingHelper
    {
        readonly string[] _names;
        readonly string _bindingX;
        readonly object _itemsSource;
        List<object> _items;
        double[][] _values;

        public DataBindingHelper(string binding, string bindingX, object itemsSource)
        {
            _names = DataUtils.SplitBindings(binding);
            _bindingX = string.IsNullOrEmpty(bindingX) ? null : bindingX.Trim();
            _itemsSource = itemsSource;
        }

        public int GetDimension()
        {
            return _names.Length + 1;
        }

        /// <summary>
        /// The name bound to a dimension, or null; the x dimension gives null when unbound.
        /// </summary>
        public string ActualBinding(int dim, bool nameOnly)
        {
            if (dim == 1)
                return _bindingX;
            int i = dim == 0 ? 0 : dim - 1;
            return i >= 0 && i < _names.Length ? _names[i] : null;
        }

        public string[] GetBoundItems(bool nameOnly)
        {
            var list = new List<string>();
            for (int dim = 0; dim < GetDimension(); dim++)
                list.Add(ActualBinding(dim, nameOnly));
            return list.ToArray();
        }

        List<object> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<object>();
                    object src = _itemsSource is IListSource ? ((IListSource)_itemsSource).GetList() : _itemsSource;
                    var e = src as IEnumerable;
                    if (e != null && !(src is string))
                        foreach (var item in e)
                            _items.Add(item);
                }
                return _items;
            }
        }

        public int GetCount()
        {
            return Items.Count;
        }

        /// <summary>
        /// The type of the first non-empty value of a dimension.
        /// </summary>
        public Type ActualType(int dim)
        {
            string name = ActualBinding(dim, true);
            if (name == null)
                return null;
            foreach (var item in Items)
            {
                var v = DataUtils.GetValue(item, name);
                if (v != null && !(v is DBNull))
                    return v.GetType();
            }
            return null;
        }

        /// <summary>
        /// The values of a dimension as numbers (dates as OLE automation dates); null for an
        /// unbound dimension or an x dimension whose values are not numbers (categories).
        /// </summary>
        public double[] GetRowDataValues(int dim)
        {
            if (_values == null)
                Update_newFunction();
            return dim >= 0 && dim < _values.Length ? _values[dim] : null;
        }

        public void Update_newFunction()
        {
            _items = null;
            var values = new double[GetDimension()][];
            for (int dim = 0; dim < values.Length; dim++)
            {
                string name = ActualBinding(dim, true);
                if (name == null)
                    continue;
                var col = new double[Items.Count];
                bool numeric = true;
                for (int i = 0; i < col.Length; i++)
                {
                    var v = DataUtils.GetValue(Items[i], name);
                    if (dim == 1 && v is string)
                        numeric = false;
                    col[i] = DataUtils.ToDouble(v);
                }
                values[dim] = numeric ? col : null;
            }
            _values = values;
        }
    }
}
