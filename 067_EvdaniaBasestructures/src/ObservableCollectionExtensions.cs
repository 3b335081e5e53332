/*
 * Reverses a collection in place by moving the last item into each front position in turn.
 */
using System.Collections.ObjectModel;

namespace Evdania.Basestructures
{
    public static class ObservableCollectionExtensions
    {
        public static void ReverseInPlace<T>(this ObservableCollection<T> collection)
        {
            for (int i = 0; i < collection.Count-1; i++)
            {
                collection.Move(collection.Count-1, i);
            }
        }
    }
}
