using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Evdania.Basestructures
{
    /// <summary>
    /// An ObservableCollection that also reports property changes of its items through
    /// ItemPropertyChanged; the sender is the item. Items that do not notify are held as usual.
    /// </summary>
    public class FullyObservableCollection<T> : ObservableCollection<T>
    {
        public event PropertyChangedEventHandler ItemPropertyChanged;

        public FullyObservableCollection()
        {
        }

        /// <summary>Führt die Aktion für jedes Element der Sammlung aus, wie List&lt;T&gt;.ForEach.</summary>
        public void ForEach(System.Action<T> action)
        {
            foreach (T item in Items)
            {
                action(item);
            }
        }

        public FullyObservableCollection(IEnumerable<T> items) : base(items)
        {
            foreach (T item in this)
                Subscribe(item);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (T item in e.OldItems)
                    Unsubscribe(item);
            if (e.NewItems != null)
                foreach (T item in e.NewItems)
                    Subscribe(item);
            base.OnCollectionChanged(e);
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                Unsubscribe(item);
            base.ClearItems();
        }

        private void Subscribe(T item)
        {
            if (item is INotifyPropertyChanged notifying)
                notifying.PropertyChanged += OnItemPropertyChanged;
        }

        private void Unsubscribe(T item)
        {
            if (item is INotifyPropertyChanged notifying)
                notifying.PropertyChanged -= OnItemPropertyChanged;
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemPropertyChanged?.Invoke(sender, e);
        }
    }
}
