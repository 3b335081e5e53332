// The user-interface strings of a holder or docking tab, which no file of the part declares, written
// from their callers: keys added in order with a default text, read by key,
// copied by position, replaced as a whole by the designer's Content array, and reset to the defaults.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Win.Command
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class UIStrings
    {
        private readonly List<object> _keys = new List<object>();
        private readonly List<string> _defaults = new List<string>();
        private readonly List<string> _values = new List<string>();

        public event EventHandler CollectionChanged;

        internal void AddInOrder(object key, string value, string description)
        {
            _keys.Add(key);
            _defaults.Add(value);
            _values.Add(value);
        }

        public int Count => _values.Count;

        /// <summary>The text of a key; null for a key that was never added.</summary>
        public string this[object key]
        {
            get
            {
                int i = _keys.IndexOf(key);
                return i < 0 ? null : _values[i];
            }
            set
            {
                int i = _keys.IndexOf(key);
                if (i >= 0)
                    SetValueAt(i, value);
            }
        }

        public string GetValueAt(int index) => _values[index];

        public void SetValueAt(int index, string value)
        {
            if (_values[index] == value)
                return;
            _values[index] = value;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>All texts in key order, as the designer stores them; a shorter array sets the first ones.</summary>
        [Browsable(false)]
        public string[] Content
        {
            get { return _values.ToArray(); }
            set
            {
                if (value == null)
                    return;
                for (int i = 0; i < value.Length && i < _values.Count; i++)
                    _values[i] = value[i];
                CollectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal bool ShouldSerialize()
        {
            for (int i = 0; i < _values.Count; i++)
                if (_values[i] != _defaults[i])
                    return true;
            return false;
        }

        internal void Reset()
        {
            for (int i = 0; i < _values.Count; i++)
                _values[i] = _defaults[i];
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

// Namespaces the part's files import; no class of theirs is in the tree or called.
namespace C1.Win.Command.Docking.Events { }
