/*
 * Binding list of business entities that ties list edits to an EvdaniaSystem. Inserted items are
 * passed to an optional initializer and get default values. Removed items are deleted from the
 * system unless a static filter is running, and items created by AddNew are registered with the
 * system. Handlers can veto a removal or run before and after inserts and removals. Sorting uses a
 * DataView-like string that reorders Items in place and raises one Reset event.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Business.Framework
{
    public class AcceptPendingChangeEventArgs : EventArgs
    {
        public AcceptPendingChangeEventArgs(string propName)
        {
            PropertyName = propName;
        }

        public string PropertyName { get; private set; }
        public object NewValue { get; private set; }
        public bool CancelPendingChange { get; set; }
    }

    public class EvdaniaBindingList<T> : EvdaniaBindingListBase<T>
        where T : IBusinessEntity
    {
        /// <summary>
        /// Every handler gets the same cancel flag by reference; if it is true after all of them
        /// have run, the removal is skipped.
        /// </summary>
        public delegate void RemovingItemHandler(object obj, int index, ref bool cancel);
        public RemovingItemHandler? RemovingItem;

        /// <summary>
        /// Dieser Event wird am Ende der Base-Implementierung von 'RemoveItem' getriggert
        /// </summary>
        public EventHandler? AfterRemoveItem;
        /// <summary>
        /// Dieser Event wird am Anfang der Base-Implementierung von 'RemoveItem' getriggert
        /// </summary>
        public EventHandler? BeforeRemoveItem;
        /// <summary>
        /// Dieser Event wird am Ende der Base-Implementierung von 'InsertItem' getriggert
        /// </summary>
        public EventHandler? AfterInsertItem;
        /// <summary>
        /// Dieser Event wird am Anfang der Base-Implementierung von 'InsertItem' getriggert
        /// </summary>
        public EventHandler? BeforeInsertItem;

        /// <summary>
        /// Called on each item before it is inserted; its bool result is ignored.
        /// </summary>
        protected Func<T, bool>? intializerFunc;

        /// <summary>
        /// While true, RemoveItem only drops items from the list and does not delete them from the
        /// system.
        /// </summary>
        bool applyStaticFilter = false;

        public void ApplyStaticFilter(Func<T, bool> func)
        {
            applyStaticFilter = true;

            // Both loops run backwards so that removing an item does not shift the indices still
            // to be visited. For example, with [a, b, c] and b rejected, c is kept, b is removed
            // and a is kept.
            for (int i = OriginalList.Count - 1; i >= 0; i--)
            {
                if (!func(OriginalList[i]))
                    OriginalList.Remove(OriginalList[i]);
            }
            for (int i = Count - 1; i >= 0; i--)
            {
                if (!func(this[i]))
                    Remove(this[i]);
            }

            applyStaticFilter = false;
        }

        public EvdaniaBindingList(IList<T> l, EvdaniaSystem sys)
            : base(l, sys)
        {
        }

        private string sortierung = string.Empty;

        /// <summary>
        /// Sortierung der Liste wie in einer DataView: Eigenschaften mit ASC oder DESC, durch Komma getrennt
        /// ("Beginn DESC, Name"). Das Setzen ordnet die Liste neu; leer lässt die Reihenfolge, wie sie ist.
        /// </summary>
        public string Sortierung
        {
            get { return sortierung; }
            set
            {
                sortierung = value ?? string.Empty;
                var keys = new List<KeyValuePair<System.ComponentModel.PropertyDescriptor, bool>>();
                // Example: "Beginn DESC, Name" gives the keys (Beginn, descending) and (Name,
                // ascending). A part whose property name is not found, ignoring case, is skipped,
                // and any second word other than DESC sorts ascending.
                foreach (string teil in sortierung.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] w = teil.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    var prop = w.Length > 0 ? System.ComponentModel.TypeDescriptor.GetProperties(typeof(T)).Find(w[0], true) : null;
                    if (prop != null)
                    {
                        keys.Add(new KeyValuePair<System.ComponentModel.PropertyDescriptor, bool>(prop,
                            w.Length > 1 && w[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)));
                    }
                }
                if (keys.Count == 0)
                {
                    // The new string is kept even though the order is left unchanged.
                    return;
                }
                var sorted = new List<T>(Items);
                sorted.Sort((a, b) =>
                {
                    foreach (var key in keys)
                    {
                        // Comparer.Default places null before other values and throws when the
                        // values do not implement IComparable.
                        int c = System.Collections.Comparer.Default.Compare(key.Key.GetValue(a), key.Key.GetValue(b));
                        if (c != 0)
                        {
                            return key.Value ? -c : c;
                        }
                    }
                    return 0;
                });
                for (int i = 0; i < sorted.Count; i++)
                {
                    // Writing Items directly bypasses SetItem, so only the single Reset event
                    // below is raised.
                    Items[i] = sorted[i];
                }
                OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.Reset, -1));
            }
        }

        protected override bool SupportsSortingCore => true;

        /// <summary>Sortieren aus der Tabelle: setzt Sortierung auf die Spalte und Richtung.</summary>
        protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor prop, System.ComponentModel.ListSortDirection direction)
        {
            // A column header sort in a bound grid becomes a one-key Sortierung such as "Name
            // ASC".
            Sortierung = prop.Name + (direction == System.ComponentModel.ListSortDirection.Descending ? " DESC" : " ASC");
        }

        public EvdaniaBindingList(IList<T> l, Func<T, bool> initializerFunc, EvdaniaSystem sys)
            : base(l, sys)
        {
             intializerFunc = initializerFunc;
        }

        protected override void InsertItem(int index, T item)
        {
            if (this.BeforeInsertItem != null)
                this.BeforeInsertItem(this, EventArgs.Empty);
            // The initializer runs before the item is in the list; SetDefaultValues runs only
            // after it has been inserted.
            if (intializerFunc!=null) intializerFunc(item);
            base.InsertItem(index, item);
            if (item is BusinessEntity be)
                be.SetDefaultValues();
            if (this.AfterInsertItem != null)
                this.AfterInsertItem(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            bool cancel = false;
            // The item is taken before the handlers run, so the later check can tell whether
            // Delete has already removed it.
            T remItem = this.Items[index];
            if (RemovingItem != null)
                RemovingItem(this, index, ref cancel);
            if (cancel)
                return;

            if (this.BeforeRemoveItem != null)
                this.BeforeRemoveItem(this, EventArgs.Empty);
            if (!applyStaticFilter)
                system.Delete(remItem as BusinessEntity, this);

            // The system's Delete may already have removed the item from this list. The index and
            // the item at it are checked so it is not removed twice.
            if (this.Items.Count > index && EqualityComparer<T>.Default.Equals(this.Items[index], remItem))
                base.RemoveItem(index);
            // Raised whether or not base.RemoveItem ran.
            if (this.AfterRemoveItem != null)
                this.AfterRemoveItem(this, EventArgs.Empty);
        }

        protected override object AddNewCore()
        {
            object newItem = base.AddNewCore();
            // An item that already has a system is returned unchanged; otherwise it is bound to
            // this list's system and added to it.
            if ((newItem as BusinessEntity)!.EvdaniaSystem == null)
            {
                (newItem as BusinessEntity)!.EvdaniaSystem = this.system;
                system.Add(newItem as BusinessEntity);
            }
            return newItem;
        }
    }
}
