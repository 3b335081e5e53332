using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.FenleVel.Util
{
    /// <summary>
    /// List of objects kept sorted, where objects are found by binary search.
    /// 
    /// It is neccessary that all objects added to list implements IComparable interface.
    /// IndexOf method is valid only while objects are added and removed by Add and Remove.
    /// </summary>
    public class FastList : IList
    {
        List<object> m_innerList = new List<object>();

        /// <summary>
        /// Returns true when object have found by comparing result.
        /// Returns false when object can't find. In this case index contains correct position to insert object.
        /// </summary>
        /// <param name="obj">Object to find.</param>
        /// <param name="index">When function return true this variable contains founded position, in other case contains position to insert new object.</param>
        protected bool FindObjectIndex(object obj, out Int32 index)
        {
            if (m_innerList.Count == 0)
            {
                index = 0;
                return (false);
            }

            Int32 start = 0;
            Int32 end = m_innerList.Count - 1;

            do
            {
                index = (end - start) / 2 + start;
                Int32 comp_res = ((IComparable)m_innerList[index]).CompareTo(obj);

                if (comp_res == 0)
                {
                    return (true);
                }
                else if (comp_res < 0)
                {
                    start = index + 1;
                }
                else
                {
                    end = index - 1;
                }
            }
            while (start <= end);

            index = start;
            return (false);
        }

        /// <summary>
        /// Add new Comparabale object to list.
        /// </summary>
        protected Int32 Add(System.IComparable obj)
        {
            Int32 index;

            if (FindObjectIndex(obj, out index))
            {
                throw new Exception("Same object already exists.");
            }
            else
            {
                Insert(index, obj);
                return (index);
            }
        }

        /// <summary>
        /// Remove Comparabale object from list.
        /// </summary>
        protected void Remove(object obj)
        {
            Int32 index;

            if (FindObjectIndex(obj, out index))
            {
                RemoveAt(index);
            }
        }

        /// <summary>
        /// Insert object at index.
        /// May be overriden.
        /// </summary>
        protected virtual void Insert(Int32 index, object obj)
        {
            m_innerList.Insert(index, obj);
        }

        /// <summary>
        /// Remove object at index.
        /// May be overriden.
        /// </summary>
        protected virtual void RemoveAt(Int32 index)
        {
            m_innerList.RemoveAt(index);
        }

        /// <summary>
        /// Gets the inner list of objects.
        /// </summary>
        protected List<object> InnerList
        {
            get { return m_innerList; }
        }

        internal void AddUnsorted(object a)
        {
            InnerList.Add(a);
        }


        #region IList interface implementation
        /// <summary>
        /// Clear list.
        /// May be overriden.
        /// </summary>
        public virtual void Clear()
        {
            m_innerList.Clear();
        }

        /// <summary>
        /// Gets index of object.
        /// Only valid after Add Remove method called.
        /// </summary>
        /// <returns>Index of object or -1 when object can't be found.</returns>
        public Int32 IndexOf(object obj)
        {
            Int32 index;

            if (FindObjectIndex(obj, out index))
            {
                return (index);
            }
            else
            {
                return (-1);
            }
        }
        #endregion // IList


        #region IEnumerable interface implementation
        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)m_innerList.GetEnumerator();
        }

        #endregion // IEnumerable

        #region ICollection interface implementation
        void ICollection.CopyTo(Array array, Int32 index)
        {
            m_innerList.CopyTo((object[])array, index);
        }

        int ICollection.Count
        {
            get { return m_innerList.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return ((ICollection)InnerList).IsSynchronized; }
        }

        object ICollection.SyncRoot
        {
            get { return ((ICollection)InnerList).SyncRoot; }
        }
        #endregion // ICollection

        #region IList interface implementation
        int IList.Add(object value)
        {
            return (Add((System.IComparable)value));
        }

        void IList.Clear()
        {
            Clear();
        }

        bool IList.Contains(object value)
        {
            return (m_innerList.Contains(value));
        }

        int IList.IndexOf(object value)
        {
            return (IndexOf(value));
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        bool IList.IsFixedSize
        {
            get { return (false); }
        }

        bool IList.IsReadOnly
        {
            get { return (false); }
        }

        void IList.Remove(object value)
        {
            Remove(value);
        }

        void IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }

        object IList.this[int index]
        {
            get { return (m_innerList[index]); }
            set { throw new NotSupportedException(); }
        }
        #endregion IList
    }
}
