/*
 * Implements an array-backed binary min-heap: the element the comparer ranks lowest sits at index
 * 0, and each parent, stored at (p - 1) / 2, ranks no higher than its children. Push sifts a new
 * element up, and Pop moves the last element to the root and sifts it down. Update repairs the
 * order after the element at a known index changes. Through IList<T>, Add is Push and the indexer
 * setter calls Update, while Remove, IndexOf, Insert and RemoveAt throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace Thiessen.Core.Classic.Fortune
{
    internal class BinaryPriorityQueue<T> : IPriorityQueue<T>, IList<T> where T : class
    {
        /// <summary>
        /// Comparer.Default is the non-generic comparer, so elements must implement IComparable
        /// unless another comparer is supplied.
        /// </summary>
        public BinaryPriorityQueue() : this(Comparer.Default)
        {
        }

        readonly BinaryPriorityQueueList<T> m_innerList = new BinaryPriorityQueueList<T>();

        public BinaryPriorityQueue(IComparer comparer)
        {
            m_innerList.ListComparer = comparer;
        }

        public BinaryPriorityQueue(int capacity)
            : this(Comparer.Default, capacity)
        {
        }

        BinaryPriorityQueue(IComparer comparer, int capacity)
        {
            m_innerList.ListComparer = comparer;
            m_innerList.Capacity = capacity;
        }

        /// <summary>
        /// Returns the element's final index. For example, pushing into a heap of 5 starts at p = 5
        /// and compares with the parent at (5 - 1) / 2 = 2. It keeps swapping while the new element
        /// ranks strictly lower, and stops at index 0 or at a parent that ranks equal or lower.
        /// </summary>
        public int Push(T obj)
        {
            int p = m_innerList.Count;
            m_innerList.Add(obj);
            while (true)
            {
                if (p == 0)
                    break;

                int p2 = (p - 1) / 2;
                if (m_innerList.OnCompare(p, p2) < 0)
                {
                    m_innerList.SwitchElements(p, p2);
                    p = p2;
                }
                else
                {
                    break;
                }
            }

            return p;
        }

        /// <summary>
        /// On an empty queue the list indexer throws ArgumentOutOfRangeException, so check Peek or
        /// IsNotEmpty first.
        /// </summary>
        public T Pop()
        {
            T result = m_innerList[0];
            ReorderQueueOnPop();
            return result;
        }

        void ReorderQueueOnPop()
        {
            ReorderQueueOnPop(m_innerList);
        }

        /// <summary>
        /// With one element, the root overwrites itself and is then removed, leaving an empty list
        /// and no loop work. Otherwise the moved element swaps with the lower-ranked of its
        /// children until neither child ranks below it.
        /// </summary>
        static void ReorderQueueOnPop(BinaryPriorityQueueList<T> innerList)
        {
            int p = 0;
            innerList[0] = innerList[innerList.Count - 1];
            innerList.RemoveAt(innerList.Count - 1);

            while (true)
            {
                int pc = p;
                int left = 2 * p + 1;
                int right = 2 * p + 2;

                if ((innerList.Count > left) && innerList.OnCompare(p, left) > 0)
                    p = left;
                if ((innerList.Count > right) && innerList.OnCompare(p, right) > 0)
                    p = right;

                if (p != pc)
                {
                    innerList.SwitchElements(p, pc);
                }
                else break;
            }
        }

        /// <summary>
        /// Sifts up first, and sifts down only if the element did not move up, so a value that
        /// became either smaller or larger is repositioned.
        /// </summary>
        public void Update(int index)
        {
            int p = index;
            while (true)
            {
                if (p == 0)
                    break;

                int p2 = (p - 1) / 2;
                if (m_innerList.OnCompare(p, p2) < 0)
                {
                    m_innerList.SwitchElements(p, p2);
                    p = p2;
                }
                else
                {
                    break;
                }
            }

            // The element swapped down into the old position was the former parent, which already
            // ranked no higher than that subtree, so nothing below needs checking.
            if (p < index)
                //  item has been moved to the top, no need to check other items
                return;


            while (true)
            {
                int pc = p;
                int left = 2 * p + 1;
                int right = 2 * p + 2;

                if ((m_innerList.Count > left) && m_innerList.OnCompare(p, left) > 0)
                    p = left;
                if ((m_innerList.Count > right) && m_innerList.OnCompare(p, right) > 0)
                    p = right;

                if (p != pc)
                {
                    m_innerList.SwitchElements(p, pc);
                }
                else break;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the queue is empty, which the constraint T : class
        /// permits.
        /// </summary>
        public T Peek()
        {
            if (m_innerList.Count > 0)
                return m_innerList[0];

            return null;
        }

        /// <summary>
        /// This is a linear search over the heap array.
        /// </summary>
        public bool Contains(T value)
        {
            return m_innerList.Contains(value);
        }

        public void Clear()
        {
            m_innerList.Clear();
        }


        public int Count => m_innerList.Count;


        public bool IsNotEmpty => (m_innerList.Count > 0);


        #region IEnumerable<T> members

        /// <summary>
        /// Enumeration follows the heap array order, not priority order.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return m_innerList.GetEnumerator();
        }

        #endregion

        #region IEnumerable members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_innerList.GetEnumerator();
        }

        #endregion

        #region ICollection members

        public void CopyTo(T[] array, int index)
        {
            m_innerList.CopyTo(array, index);
        }

        public object SyncRoot => this;

        #endregion

        #region IList<T> members
        public void Add(T item)
        {
            Push(item);
        }

        bool ICollection<T>.IsReadOnly => false;


        public bool Remove(T item)
        {
            throw new NotSupportedException();
        }

        public int IndexOf(T item)
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        void IList<T>.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Setting through the indexer replaces the element and then calls Update, so the heap
        /// order holds again.
        /// </summary>
        T IList<T>.this[int index]
        {
            get
            {
                return m_innerList[index];
            }
            set
            {
                m_innerList[index] = value;
                Update(index);
            }
        }

        #endregion
    }
}
