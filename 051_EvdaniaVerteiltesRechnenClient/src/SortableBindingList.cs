using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evdania.VerteiltesRechnen.Client
{
    /// <summary>
    /// Compares two items by the value of one property, read by name through reflection on the
    /// runtime type of each item.
    /// </summary>
    public class PropertyComparer<T>: Comparer<T>
    {
        private ListSortDirection sortDirection;
        private System.ComponentModel.PropertyDescriptor sortProperty;

        public PropertyComparer(PropertyDescriptor prop,
                                ListSortDirection direction)
        {
            this.sortDirection = direction;
            this.sortProperty = prop;
        }

        public bool Descending
        {
            get { return sortDirection == ListSortDirection.Descending; }
        }

        public PropertyDescriptor Property
        {
            get { return sortProperty; }
        }

        private object GetPropertyValue(T value, string property)
        {
            // The property is looked up on the runtime type of the item, so items of a derived
            // type work as well. A null item throws.
            return value.GetType().GetProperty(property).GetValue(value, null);
        }

        public override int Compare(T x, T y)
        {
            // Get property values
            object xValue = GetPropertyValue(x, sortProperty.Name);
            object yValue = GetPropertyValue(y, sortProperty.Name);

            if (this.sortDirection == ListSortDirection.Ascending)
            {
                return CompareAscending(xValue, yValue);
            }
            else
            {
                return CompareDescending(xValue, yValue);
            }
        }
        /// <summary>
        /// Vergleich von zwei Objekten auf Gleichheit.
        /// </summary>
        /// <param name="x">Objekt 1</param>
        /// <param name="y">Objekt 2</param>
        /// <returns></returns>
        public bool Equals(T x, T y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// Hilfsfunktion, welche einen HashCode des Objektes zurück gibt.
        /// </summary>
        /// <param name="obj">Objekt, auf der die Funktion angewendet wird</param>
        /// <returns></returns>
        public int GetHashCode(T obj)
        {
            return obj.GetHashCode();
        }

        /// <summary>
        /// Vergleich zweier Objekte aufsteigend nach Ihren Werten.
        /// </summary>
        /// <param name="x">Objekt 1</param>
        /// <param name="y">Objekt 2</param>
        /// <returns>int: Vergleichswert</returns>
        private int CompareAscending(object x, object y)
        {
            int result;

            // If values implement IComparer
            if (x is IComparable)
            {
                result = ((IComparable)x).CompareTo(y);
            }
            else
            {
                if (x == null)
                {
                    x = "";
                }
                if (y == null)
                {
                    y = "";
                }
                // If values don't implement IComparer but are equivalent
                if (x.Equals(y))
                {
                    result = 0;
                }
                else
                {
                    // Values that are not comparable are ordered by their text, so 10 sorts before
                    // 9.
                    result = x.ToString().CompareTo(y.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Vergleich zweier Objekte absteigend nach Ihren Werten.
        /// </summary>
        /// <param name="x">Objekt 1</param>
        /// <param name="y">Objekt 2</param>
        /// <returns>int: Vergleichswert</returns>
        private int CompareDescending(object x, object y)
        {
            // Return result adjusted for ascending or descending sort order ie
            // multiplied by 1 for ascending or -1 for descending
            return CompareAscending(x, y) * -1;
        }
    }

    /// <summary>
    /// IComparer implementation which provides complex (including multi-property)
    /// sorting.
    /// </summary>
    public class PropertyComparerCollection<T> : IComparer<T>
    {
        /// <summary>An array comparers for sub-sorting.</summary>
        private readonly PropertyComparer<T>[] comparers;

        /// <summary>The complete descriptions for the sort.</summary>
        private readonly ListSortDescriptionCollection sorts;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyComparerCollection{T}" /> class
        /// which will use the specified collection of PropertyDescriptors for
        /// sorting.
        /// </summary>
        /// <param name="sorts">
        /// A collection of <see cref="ListSortDescription" /> defining the
        /// properties, and directions, to sort and sub-sort on.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// If the param parameter is a null reference (Nothing in Visual Basic).
        /// </exception>
        public PropertyComparerCollection(ListSortDescriptionCollection sorts)
        {
            if (sorts == null)
            {
                throw new ArgumentNullException("sorts");
            }

            this.sorts = sorts;

            List<PropertyComparer<T>> array = new List<PropertyComparer<T>>();
            foreach (ListSortDescription sort in sorts)
            {
                array.Add(new PropertyComparer<T>(sort.PropertyDescriptor, sort.SortDirection));
            }
            this.comparers = array.ToArray();
        }

        /// <summary>
        /// Gets the collection of sorts describing the sorting performed
        /// as well as any sub-sorting.
        /// </summary>
        public ListSortDescriptionCollection Sorts
        {
            get { return this.sorts; }
        }

        /// <summary>
        /// Gets the primary property by which rows are sorted.
        /// </summary>
        public PropertyDescriptor PrimaryProperty
        {
            get
            {
                // An empty sort collection has no primary property, so this returns null.
                return (this.comparers.Length > 0) ? this.comparers[0].Property : null;
            }
        }

        /// <summary>
        /// Gets the primary direction by which rows are sorted.
        /// </summary>
        public ListSortDirection PrimaryDirection
        {
            get
            {
                return (this.comparers.Length > 0) ? (this.comparers[0].Descending ? ListSortDirection.Descending : ListSortDirection.Ascending) : ListSortDirection.Ascending;
            }
           
        }

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is
        /// less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">The first <see cref="Object"/> to compare.</param>
        /// <param name="y">The second <see cref="Object"/> to compare.</param>
        /// <returns>
        /// <para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>Return Value</term>
        ///         <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///         <term><c>-1</c></term>
        ///         <description><paramref name="x" /> is less than
        ///             <paramref name="y" />.</description>
        ///     </item>
        ///     <item>
        ///         <term><c>0</c></term>
        ///         <description><paramref name="x" /> equals
        ///             <paramref name="y" />.</description>
        ///     </item>
        ///     <item>
        ///         <term><c>1</c></term>
        ///         <description><paramref name="x" /> is greater than
        ///             <paramref name="y" />.</description>
        ///     </item>
        /// </list>
        /// </para>
        /// </returns>
        int IComparer<T>.Compare(T x, T y)
        {
            // Stays 0 when there are no comparers, so every item counts as equal and the order is
            // left to the sort algorithm.
            int result = 0;
            foreach (PropertyComparer<T> comparer in comparers)
            {
                result = comparer.Compare(x, y);
                if (result != 0)
                {
                    break;
                }
            }
            return result;
        }
    }
}
