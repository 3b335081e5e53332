using System.Collections.Generic;
using System.Linq;

namespace evdania.Gui.Wpf.Util
{
    /// <summary>
    /// Helfer extension functions for lists.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// Fügt a item der Liste hinzu if it does not already exist.
        /// </summary>
        /// <typeparam name="T"> list item type</typeparam>
        /// <param name="list">Liste, die erweitert werden soll.</param>
        /// <param name="item">Zu fügendes item.</param>
        public static void AddIfNotExists<T>(this IList<T> list, T item)
        {
            // Contains uses the default equality of T and scans linearly, so filling a large list
            // this way is quadratic.
            if (list.Contains(item))
            {
                return;
            }

            list.Add(item);
        }
    }
}
