using System;
using System.Collections;

namespace C1.Win.TrueDBGrid
{
    /// <summary>
    /// A collection of ValueItem objects.
    /// </summary>
	public class ValueItemCollection : CollectionBase
	{
		internal ValueItems Owner;

        /// <summary>
        /// Initializes a new instance of the ValueItemCollection class.
        /// </summary>
		public ValueItemCollection()
		{
		}

		internal ValueItemCollection(ValueItems owner)
		{
			this.Owner = owner;
		}

		internal void SetOwner(ValueItems owner)
		{
			// Set before the loop so every item already held is linked to the new owner.
			this.Owner = owner;

			foreach(ValueItem vi in this)
			{
				vi.m_b(this.Owner);
			}
		}

        /// <summary>
		/// Gets or sets an individual valueItem in the ValueItems collection (read/write).
		/// </summary>
        public ValueItem this[int index] 
		{
			get
			{
				// Out-of-range reads return null instead of throwing. With 3 items, indexes 0 to 2
				// hit and 3 returns null; on an empty list Count - 1 is -1, so every index misses.
				if((index < 0) || (index > InnerList.Count - 1))
				{
					return null;
				}

				return (ValueItem)InnerList[index];
			}
			set
			{
				// The setter has no range check, so an invalid index throws from the inner list.
				this.InnerList[index] = value;
			}
		}
		/// <summary>
		/// Adds a ValueItem to the list.
		/// </summary>
		/// <param name="vi">A valid ValueItem object.</param>
		/// <returns>Integer index of the valueItem.</returns>
		public int Add(ValueItem vi)
		{
			// Linked before storing, so a null item fails here and the list stays unchanged.
			vi.a = this.Owner;
			return InnerList.Add(vi);
		}

		/// <summary>
		/// Called before an item is inserted into the ValueItems collection.
		/// </summary>
		/// <param name="index">The zero-based index at which to insert value.</param>
		/// <param name="value">The new value of the element at index.</param>
		protected override void OnInsert (int index, object value)
		{
			((ValueItem)value).a = this.Owner;
		}

		/// <summary>
		/// Inserts a ValueItem into the list at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which to insert the item.</param>
		/// <param name="vi">A valid ValueItem object.</param>
		public void Insert(int index, ValueItem vi)
		{
			List.Insert(index, vi);
		}

		/// <summary>
		/// Returns the index of valueItem in the collection
		/// </summary>
		/// <param name="vi">ValueItem to get the index of.</param>
		/// <returns>Index of valueItem in the collection</returns>
		public int IndexOf(ValueItem vi)
		{
			return InnerList.IndexOf(vi);
		}
	}
}
