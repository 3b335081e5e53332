using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Defines a generic collection of business objects that support duplicates.
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    public class EntityList<T> : IEntityList<T>, INotifyCollectionChanged
    {
        /// <summary>
        /// Maps each element to how many times it was added. Keys hold the distinct elements, and
        /// the number is the count of duplicates.
        /// </summary>
        private readonly Dictionary<T, int> m_elements;

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityList{T}" /> class.
        /// </summary>
        public EntityList()
        {
            m_elements = new Dictionary<T, int>();
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="EntityList{T}"/> class.
        /// </summary>
        ~EntityList()
        {
            m_elements.Clear();
        }

        /// <summary>
        /// Adds the specified entity to the collection.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <exception cref="System.ArgumentNullException">The entity cannot be null.</exception>
        public void Add(T entity)
        {
            // Only Add and Remove take this lock. Clear, the readers and the enumerators do not,
            // so using the list from several threads at the same time is not covered.
            lock (m_elements)
            {
                if (entity == null)
                    throw new ArgumentNullException("entity cannot be null");
                // Adding again only raises the counter, and no event is raised then.
                if (m_elements.ContainsKey(entity))
                {
                    m_elements[entity]++;
                    return;
                }
                else
                    m_elements[entity] = 1;
                // The event is raised while the lock is held, and through the dispatcher when the
                // call comes from another thread.
                RunInDispatcherIfRequired(delegate
                {
                    if (CollectionChanged != null)
                        CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, entity));
                });
            }
        }

        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        public void Clear()
        {
            // Removes all elements, including their duplicate counts.
            m_elements.Clear();
            RunInDispatcherIfRequired(delegate
            {
                if (CollectionChanged != null)
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            });
        }

        /// <summary>
        /// Copies the elements of the collection to an array, starting at a particular array index.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        /// <exception cref="System.ArgumentNullException">The array cannot be null.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">The starting array index cannot be negative.</exception>
        /// <exception cref="System.ArgumentException">The destination array has fewer elements than the collection.</exception>
        public void CopyTo(T[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException("The array cannot be null.");
            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException("The starting array index cannot be negative.");
            // Count is the number of distinct elements. The array needs room for each element
            // once, not for every duplicate.
            if (Count > array.Length - arrayIndex)
                throw new ArgumentException("The destination array has fewer elements than the collection.");
            foreach (T key in m_elements.Keys)
                array[arrayIndex++] = key;
        }

        /// <summary>
        /// Removes the specified entity from the collection.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        /// true if item is successfully removed; otherwise, false. This method also returns false if item was not found in the collection.
        /// </returns>
        public bool Remove(T entity)
        {
            lock (m_elements)
            {
                if (entity == null || !m_elements.ContainsKey(entity))
                    return false;
                // Each Remove takes away one duplicate. The element only leaves the list when its
                // counter falls below 1.
                m_elements[entity]--;
                if (m_elements[entity] < 1)
                {
                    m_elements.Remove(entity);
                    // The event is raised only when the element is really gone, and it is a Reset,
                    // not a Remove.
                    RunInDispatcherIfRequired(delegate
                    {
                        if (CollectionChanged != null)
                            CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    });
                }
                // Returns true even when only the counter went down and the element is still in
                // the list.
                return true;
            }
        }

        /// <summary>
        /// Gets the count of elements in the collection.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            // Duplicates are not counted. An element added three times counts as 1.
            get { return m_elements.Count; }
        }


        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Performs the specified action on each element of the current generic list.
        /// </summary>
        /// <param name="action">The action delegate to perform on each element of the list.</param>
        /// <exception cref="System.ArgumentNullException">Action must not be null.</exception>
        public void ForEach(Action<T> action)
        {
            if (action == null)
                throw new ArgumentNullException();
            // Each distinct element is visited once, whatever its count.
            foreach (var element in m_elements.Keys)
                action(element);
        }

        /// <summary>
        /// Retrieves all the elements that match the conditions defined by the specified predicate.
        /// </summary>
        /// <param name="match">The predicate delegate.</param>
        /// <returns>A <see cref="List{T}"/> containing all the elements that match the conditions definied by the specified predicate.</returns>
        /// <exception cref="System.ArgumentNullException">Predicate must not be null.</exception>
        public List<T> FindAll(Predicate<T> match)
        {
            if (match == null)
                throw new ArgumentNullException();
            List<T> list = new List<T>();
            foreach (var element in m_elements.Keys)
                if (match(element))
                    list.Add(element);
            return list;
        }

        /// <summary>
        /// Retrieves all the elements that match the conditions of a predicate 
        /// and are of a certain type.
        /// </summary>
        /// <param name="match">An optional filter predicate.</param>
        /// <returns>A <see cref="List{T}"/> containing all the elements that match the conditions
        /// defined by the specified predicate (if any) and the specified type.</returns>
        public List<U> FindAllOfType<U>(Predicate<U>? match = null)
            where U : T
        {
            List<U> list = new List<U>();

            foreach (var element in m_elements.Keys)
                if (element is U)
                {
                    var tElement = (U)element;
                    if (match == null || match(tElement))
                        list.Add(tElement);
                }
            return list;
        }

        /// <summary>
        /// Searches for an element that matches the conditions defined by the specified predicate, 
        /// and returns the first occurrence within the entire collection.
        /// </summary>
        /// <param name="match">The predicate delegate.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">Predicate must not be null.</exception>
        public T? Find(Predicate<T> match)
        {
            if (match == null)
                throw new ArgumentNullException();
#pragma warning disable CS8603
            // Returns default(T) when nothing matches, which is null for reference types.
            return m_elements.Keys.FirstOrDefault(e => match(e));
#pragma warning restore CS8603
        }

        /// <summary>
        /// Determines whether the collection contains a specific entity.
        /// </summary>
        /// <param name="entity">The entity to locate in the collection.</param>
        /// <returns>
        ///   <c>true</c> if item is found in the collection; otherwise, false.
        /// </returns>
        public bool Contains(T entity)
        {
            return m_elements.ContainsKey(entity);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Enumerates distinct elements in dictionary order, not in the order they were added.
            return m_elements.Keys.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_elements.Keys.GetEnumerator();
        }

        public bool Any(Predicate<T> match)
        {
            if (match == null)
                throw new ArgumentNullException();
            return m_elements.Keys.Any(e => match(e));
        }

        public int GetCount(Predicate<T> match)
        {
            if (match == null)
                throw new ArgumentNullException();
            return m_elements.Keys.Count(e => match(e));
        }

        public List<U> FindAllOfType<U>() where U : T
        {
            return FindAllOfType<U>(null);
        }

        public event NotifyCollectionChangedEventHandler? CollectionChanged;

        /// <summary>
        /// Runs the action directly when the current thread may use the dispatcher. Otherwise it
        /// hands the action to the dispatcher, so the handlers for CollectionChanged run later.
        /// </summary>
        protected void RunInDispatcherIfRequired(System.Action action)
        {
            if (Dispatcher.Current.CheckAccess())
            {
                action();
            }
            else
            {
                Dispatcher.Current.BeginInvoke(action);
            }
        }
    }
}
