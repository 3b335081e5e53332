using System.Collections.Generic;
using System.ComponentModel;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Bindungsliste der Objekte eines Typs aus einem EvdaniaSystem; OriginalList hält alle Objekte der Liste,
    /// auch die, die ein Filter aus der Anzeige nimmt.
    /// </summary>
    public class EvdaniaBindingListBase<T> : BindingList<T>
        where T : IBusinessEntity
    {
        protected readonly EvdaniaSystem system;

        public EvdaniaBindingListBase(IList<T> l, EvdaniaSystem sys)
            : base(new List<T>(l))
        {
            system = sys;
            OriginalList = new List<T>(l);
        }

        public List<T> OriginalList { get; }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (!OriginalList.Contains(item))
            {
                OriginalList.Add(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            OriginalList.Remove(this[index]);
            base.RemoveItem(index);
        }
    }
}
