using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using C1.FenleVel.Design;

namespace C1.FenleVel
{
	/// <summary>
	/// Provides a strongly typed collection of <see cref="PageColumnDef"/> objects.
	/// </summary>
	[Serializable()]
	[Editor(typeof(PageColumnDefCollectionEditor), typeof(UITypeEditor))]
	public class PageColumnDefCollection : CollectionBase
	{
		/// <summary>
		/// Initialize with default values.
		/// </summary>
		internal PageColumnDefCollection() : base()
		{
		}

		/// <summary>
		/// Adds a <see cref="PageColumnDef"/> with the specified values to the collection.
		/// </summary>
		/// <param name="pageColumnDef"><see cref="PageColumnDef"/> with specified values to add.</param>
		/// <returns>The index at which the new element was inserted.</returns>
		public int Add(PageColumnDef pageColumnDef)
		{
			// Writes to InnerList directly, so CollectionBase's OnInsert and OnInsertComplete
			// hooks do not run here, and null or duplicate entries are accepted.
			InnerList.Add(pageColumnDef);
			// The index is Count - 1, valid only because Add always appends at the end.
			return (InnerList.Count - 1);
		}

		/// <summary>
		/// Adds a <see cref="PageColumnDef"/> with the specified values to the collection.
		/// </summary>
		/// <param name="columnWidth">Width of column.</param>
		/// <param name="columnSpacing">Spacing between columns.</param>
		/// <returns>The index at which the new element was inserted.</returns>
		public int Add(Unit columnWidth, Unit columnSpacing)
		{
			return Add(new PageColumnDef(columnWidth, columnSpacing));
		}

		/// <summary>
		/// Adds the <see cref="PageColumnDef"/> with default values.
		/// </summary>
		/// <returns>The index at which the new element was inserted.</returns>
		public int Add()
		{
			return Add(new PageColumnDef());
		}

		/// <summary>
		/// Inserts <see cref="PageColumnDef"/> into the collection.
		/// </summary>
		/// <param name="index">Position for <b>page column def</b> object.</param>
		/// <param name="pageColumnDef"><see cref="PageColumnDef"/> to inser.</param>
		public void Insert(int index, PageColumnDef pageColumnDef)
		{
			// Any index from 0 to Count is accepted; outside that range InnerList throws
			// ArgumentOutOfRangeException.
			InnerList.Insert(index, pageColumnDef);
		}

		/// <summary>
		/// Removes <see cref="PageColumnDef"/> from collection.
		/// </summary>
		/// <param name="pageColumnDef"><see cref="PageColumnDef"/> to remove.</param>
		public void Remove(PageColumnDef pageColumnDef)
		{
			// Removing an item not in the list does nothing and raises no error.
			InnerList.Remove(pageColumnDef);
		}

		/// <summary>
		/// Determines the index of a specified <see cref="PageColumnDef"/> in the <b>page column def</b>.
		/// </summary>
		/// <param name="pageColumnDef">Required for index into the `<b>page column def</b>.</param>
		/// <returns>The index of value if found in the list; otherwise, -1.</returns>
		public int IndexOf(PageColumnDef pageColumnDef)
		{
			// Matches with Equals, so it finds the same instance unless PageColumnDef overrides
			// equality.
			return InnerList.IndexOf(pageColumnDef);
		}

		/// <summary>
		/// Compares this collection with another one item by item.
		/// </summary>
		/// <param name="other">The collection to compare with.</param>
		/// <returns>True if both collections hold equal items.</returns>
		public bool Compare(PageColumnDefCollection other)
		{
			// A null other throws NullReferenceException here.
			if (Count != other.Count)
				return false;

			for (int i = 0; i < Count; i++)
			{
				// Order matters: the same items in a different order compare unequal.
				if (!this[i].Compare(other[i]))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Gets or sets the <see cref="PageColumnDef"/> object at the specified index.
		/// </summary>
		public PageColumnDef this[int index]
		{
			get
			{
				// The cast relies on every entry being a PageColumnDef, which the typed Add and
				// Insert enforce.
				return (PageColumnDef)InnerList[index];
			}
			set
			{
				// The setter also skips CollectionBase's OnSet validation and accepts null.
				InnerList[index] = value;
			}
		}
	}
}
