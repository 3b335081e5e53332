/*
 * Keeps an editable view collection of table entries in step with a key/value table that is
 * reached only through a getter and a setter delegate. UpdateTabelleView rebuilds the view from
 * the table. Any edit to the view, whether items are added or removed or an item property changes,
 * calls UpdateTabelle, which builds a fresh table from the view and hands it to the setter. A flag
 * stops the view from being rebuilt while that write is in progress.
 */
using System;
using Evdania.Basestructures;
using System.ComponentModel;
using System.Collections.Specialized;

namespace evdania.Gui.Wpf.ViewModels
{
    internal class TabelleViewMediator<TKey, TValue>
    {
        /// <summary>
        /// True only while UpdateTabelle runs the table setter.
        /// </summary>
        private bool _isUpdatingTabelle = false;

        private readonly FullyObservableCollection<EvdaniaTableEntry<TKey, TValue>> _tabelleView;
        private readonly Func<FullyObservableCollection<EvdaniaKeyValuePair<TKey, TValue>>> _tableGetter;
        private readonly Action<FullyObservableCollection<EvdaniaKeyValuePair<TKey, TValue>>> _tableSetter;
        /// <summary>
        /// When true, comments are written back to the table; when false, they are dropped.
        /// </summary>
        private readonly bool _hasComment;

        /// <summary>
        /// Each read calls the getter again, so it always reflects what the owner currently holds.
        /// </summary>
        private FullyObservableCollection<EvdaniaKeyValuePair<TKey, TValue>> Tabelle
        {
            get => _tableGetter();
            set => _tableSetter(value);
        }


        public TabelleViewMediator(Func<FullyObservableCollection<EvdaniaKeyValuePair<TKey, TValue>>> tableGetter,
            Action<FullyObservableCollection<EvdaniaKeyValuePair<TKey, TValue>>> tableSetter,
            FullyObservableCollection<EvdaniaTableEntry<TKey, TValue>> tabelleView,
            bool hasComment = false)
        {
            _tabelleView = tabelleView;
            _tableGetter = tableGetter;
            _tableSetter = tableSetter;
            _hasComment = hasComment;

            // Fills the view before any handler is attached, so this first fill does not write
            // back to the table.
            UpdateTabelleView();

            _tabelleView.ItemPropertyChanged += TabelleView_ItemPropertyChanged;
        }

        public void UpdateTabelleView()
        {
            // Returns at once if this is called from within the setter in UpdateTabelle, so the
            // view the user is editing is not cleared and refilled.
            if (_isUpdatingTabelle)
            {
                return;
            }

            // Detached while clearing and refilling, so that each Clear or Add does not rebuild
            // and write the table.
            _tabelleView.CollectionChanged -= TabelleView_CollectionChanged;

            _tabelleView.Clear();
            // If the table is null, the view is left empty.
            if (Tabelle != null)
            {
                foreach (EvdaniaKeyValuePair<TKey, TValue> row in Tabelle)
                {
                    var rowView = new EvdaniaTableEntry<TKey, TValue>(row.Key, row.Value, null);
                    // The comment is copied only from rows that are table entries; plain key/value
                    // pairs get a null comment.
                    if (row is EvdaniaTableEntry<TKey, TValue> tableEntry)
                    {
                        rowView.Comment = tableEntry.Comment;
                    }
                    _tabelleView.Add(rowView);
                }
            }

            _tabelleView.CollectionChanged += TabelleView_CollectionChanged;
        }

        private void TabelleView_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateTabelle();
        }

        private void TabelleView_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateTabelle();
        }

        /// <summary>
        /// For example, with a view of two entries and hasComment false, the setter receives a new
        /// collection of two plain key/value pairs, and any comments are left out.
        /// </summary>
        public void UpdateTabelle()
        {
            FullyObservableCollection<EvdaniaKeyValuePair<TKey, TValue>> tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<TKey, TValue>>();
            foreach (EvdaniaTableEntry<TKey, TValue> entryView in _tabelleView)
            {
                if (_hasComment)
                {
                    tabelle.Add(new EvdaniaTableEntry<TKey, TValue>(entryView.Key, entryView.Value, entryView.Comment));
                }
                else
                {
                    tabelle.Add(new EvdaniaKeyValuePair<TKey, TValue>(entryView.Key, entryView.Value));
                }
            }

            // The flag is set around the setter only, so that an UpdateTabelleView triggered by
            // this write is skipped.
            _isUpdatingTabelle = true;
            Tabelle = tabelle;
            _isUpdatingTabelle = false;
        }
    }
}
