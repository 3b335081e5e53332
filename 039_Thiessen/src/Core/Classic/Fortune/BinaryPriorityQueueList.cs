/*
 * A List<T> that backs BinaryPriorityQueue, adding an index swap and an index-based comparison
 * through the settable non-generic ListComparer, which the heap's sift loops use.
 */
using System.Collections;
using System.Collections.Generic;

namespace Thiessen.Core.Classic.Fortune
{
    internal sealed class BinaryPriorityQueueList<T> : List<T> where T : class
    {
        public BinaryPriorityQueueList()
            : this(Comparer.Default)
        {
        }

        public BinaryPriorityQueueList(IComparer comparer)
        {
            ListComparer = comparer;
        }

        public BinaryPriorityQueueList(int capacity)
            : this(Comparer.Default, capacity)
        {
        }

        BinaryPriorityQueueList(IComparer comparer, int capacity)
        {
            ListComparer = comparer;
            Capacity = capacity;
        }

        public IComparer ListComparer { get;  set; }

        public void SwitchElements(int i, int j)
        {
            var h = this[i];
            this[i] = this[j];
            this[j] = h;
        }

        /// <summary>
        /// A negative result means element i ranks before element j. ListComparer must be non-null,
        /// and every constructor sets it.
        /// </summary>
        public int OnCompare(int i, int j)
        {
            return ListComparer.Compare(this[i], this[j]);
        }
    }
}
