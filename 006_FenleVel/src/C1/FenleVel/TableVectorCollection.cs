using System;
using System.Xml.Serialization;

using C1.FenleVel;
using C1.FenleVel.Serialization;
using C1.FenleVel.NativeSerialization;
using System.ComponentModel;
using System.Collections.Generic;

namespace C1.FenleVel
{
	/// <summary>
	/// A base class for a collection of the <see cref="TableVector"/> objects.
	/// </summary>
	[C1ClassSerialization(true)]
	abstract public class TableVectorCollection : C1.FenleVel.Util.FastList
	{
		private RenderTable _owner;
		/// <summary>
		/// A value of -1 means no minimum count is set. Count then comes only from cells, groups
		/// and stored vectors.
		/// </summary>
		private int _vectorCount = -1;

		#region xml abstract methods

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected void DeleteCells(int ordinal, int count);

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected void DeleteUserCellGroups(int ordinal, int count);

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected void InsertCells(int ordinal, int count);

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected void InsertUserCellGroups(int ordinal, int count);

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected int GetMaxCell();

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected int GetMaxUserCellGroup();

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected TableVector CreateVector(int ordinal);

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected internal TableSizingModeEnum GetDefaultSizingMode();

		[EditorBrowsable(EditorBrowsableState.Never)]
		abstract protected internal SplitBehaviorEnum GetDefaultSplitBehavior();

		/// <summary>
		/// Gets a collection that contains explicitly defined groups of vectors.
		/// </summary>
		public abstract TableVectorGroupCollection Groups
		{
			get;
		}

		#endregion

		#region internal

		internal TableVectorCollection()
		{
		}

		internal TableVectorCollection(RenderTable owner)
		{
			_owner = owner;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected TableCellCollection Cells
		{
			get
			{
				return _owner.Cells;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected UserCellGroupCollection UserGroups
		{
			get
			{
				return _owner.UserCellGroups;
			}
		}

		internal TableVector GetOrCreateVector(int ordinal)
		{
			int i;
			// The list holds only vectors that have been touched, sorted by ordinal. On a miss, i
			// is the insertion point that keeps the list sorted.
			if (FindObjectIndex(ordinal, out i))
				return (TableVector)InnerList[i];

			TableVector tv = CreateVector(ordinal);
			// A new vector takes the table-wide split default, not the Never default it would
			// otherwise get from its field.
			tv.SplitBehavior = GetDefaultSplitBehavior();
			InnerList.Insert(i, tv);
			return tv;
		}

		internal int GetNextOrdinal()
		{
			// This returns -1 for an empty list so that the Math.Max calls in Count ignore it.
			if (InnerList.Count == 0)
				return -1;
			return ((TableVector)InnerList[InnerList.Count - 1]).Ordinal + 1;
		}

		internal bool IsSizingAuto(int ordinal)
		{
			TableVector tv = FindVector(ordinal);
			if (tv == null)
				return GetDefaultSizingMode() == TableSizingModeEnum.Auto;
			// An explicit size always wins, so the vector is never auto-sized even when its
			// SizingMode is Auto.
			if (!tv.Size.IsAuto)
				return false;
			TableSizingModeEnum sm = tv.SizingMode;
			// A SizingMode of Default on the vector falls back to the collection default. That is
			// Auto for rows and Fixed for columns unless the table overrides it.
			if (sm == TableSizingModeEnum.Default)
				sm = GetDefaultSizingMode();
			return sm == TableSizingModeEnum.Auto;
		}

		internal int MinimumCount
		{
			get
			{
				return _vectorCount;
			}
			set
			{
				_vectorCount = value;
			}
		}

		#endregion

		#region public

		/// <summary>
		/// Returns the <see cref="TableVector"/> specified by the <i>index</i> parameter if it has
		/// some extended properties. Otherwise, null is returned.
		/// </summary>
		/// <param name="ordinal">The position of the <b>TableVector</b> to return.</param>
		/// <returns>The <b>TableVector</b> at the specified index.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TableVector FindVector(int ordinal)
		{
			int i;
			if (FindObjectIndex(ordinal, out i))
				return (TableVector)InnerList[i];
			return null;
		}

		/// <summary>
		/// Returns a unit of measure for the vector at the specified position.
		/// </summary>
		/// <param name="index">Index of the vector starting from 0.</param>
		/// <returns>Unit of measure for the vector at the specified position, one of the
		/// <see cref="LengthBase"/> values.</returns>
		public LengthBase GetVectorSize(int index)
		{
			TableVector tv = FindVector(index);
			return tv == null ? LengthBase.Auto : tv.Size.AsUnit;
		}

		/// <summary>
		/// Returns a value indicating whether the vector at the specified position may be split when a printed
		/// document is formed.
		/// </summary>
		/// <param name="index">Index of the vector starting from 0.</param>
		/// <returns>True if the vector with the specified index may be split, false otherwise.</returns>
		public bool GetVectorCanSplit(int index)
		{
			TableVector tv = FindVector(index);
			SplitBehaviorEnum canSplit = tv == null ? GetDefaultSplitBehavior() : tv.SplitBehavior;
			return canSplit == SplitBehaviorEnum.SplitIfLarge || canSplit == SplitBehaviorEnum.SplitIfNeeded || canSplit == SplitBehaviorEnum.SplitNewPage;
		}

		/// <summary>
		/// Returns a value indicating whether the vector at the specified position is visible.
		/// </summary>
		/// <param name="index">Index of the vector starting from 0.</param>
		/// <returns>True if the vector with the specified index is visible, false otherwise.</returns>
		public bool GetVectorVisible(int index)
		{
			TableVector tv = FindVector(index);
			return tv == null ? true : tv.Visible;
		}

		/// <summary>
		/// Returns a page break behavior for the vector at the specified position.
		/// </summary>
		/// <param name="index">Index of the vector starting from 0.</param>
		/// <returns>Page break behavior for the vector at the specified position,
		/// one of the <see cref="PageBreakBehaviorEnum"/> values.</returns>
		public PageBreakBehaviorEnum GetVectorPageBreakBehavior(int index)
		{
			TableVector tv = FindVector(index);
			return tv == null ? PageBreakBehaviorEnum.Default : tv.PageBreakBehavior;
		}

		/// <summary>
		/// Returns a sizing mode for the vector at the specified position.
		/// </summary>
		/// <param name="index">Index of the vector starting from 0.</param>
		/// <returns>A sizing mode for the vector at the specified position.</returns>
		public TableSizingModeEnum GetVectorSizingMode(int index)
		{
			TableVector tv = FindVector(index);
			if (tv == null)
				return GetDefaultSizingMode();
			if (tv.SizingMode != TableSizingModeEnum.Default)
				return tv.SizingMode;
			return GetDefaultSizingMode();
		}

		/// <summary>
		/// Copies all properties of the source object into this instance.
		/// </summary>
		/// <param name="source">The <b>TableVectorCollection</b> object to copy properties from.</param>
		/// <remarks>
		/// Use this operation for manipulating with inheritance between <b>TableVectorCollection</b> objects.
		/// When you need to explicitly inherit a particular collection from another collection,
		/// call the AssignFrom method for the target <b>TableVectorCollection</b> object passing
		/// as parameter the <b>TableVectorCollection</b> object to copy properties from.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void AssignFrom(TableVectorCollection source)
		{
			// The vectors are rebuilt through CreateVector so that each copy belongs to this
			// collection and not to the source. Only the source's properties are carried over.
			this.Clear();
			this._vectorCount = source._vectorCount;
			foreach (TableVector sourceTv in source)
			{
				TableVector tv = CreateVector(sourceTv.Ordinal);
				tv.AssignFrom(sourceTv);
				InnerList.Add(tv);
			}
		}

		/// <summary>
		/// Inserts the specified number of the <b>TableVector</b> objects
		/// starting at the specified ordinal within the <see cref="TableVectorCollection"/>.
		/// </summary>
		/// <param name="position">An ordinal number of the first inserted vector.</param>
		/// <param name="count">The number of inserted vectors.</param>
		/// <remarks>
		/// The table structure will be changed after this method, e.g. all the vectors after
		/// the inserted one will be shifted (logically) to the right or down, and
		/// the table size will be increased by specified amount.
		/// </remarks>
		public void Insert(int position, int count)
		{
			int initialVectorCount = Count;
			// Insertion is allowed only inside the current table, so you cannot append at position
			// equal to Count. Count must be raised first to grow the table.
			if (position < 0 || position >= initialVectorCount)
				throw new ArgumentException();

			int i;
			// The result is ignored and only i is used: it is the first stored vector whose
			// ordinal is at least position.
			FindObjectIndex(position, out i);

			// The minimum count grows with the insertion only when one is set. A value of -1 stays
			// unset.
			if (_vectorCount != -1)
				_vectorCount += count;

			// Each stored vector from position onward moves up by count. For example, inserting 2
			// at 3 turns ordinal 3 into 5. Cells, groups and user groups are then shifted by the
			// same amount so they stay in line.
			while (i < InnerList.Count)
				((TableVector)InnerList[i++]).Index += count;
			InsertCells(position, count);
			Groups._Insert(position, count);
			InsertUserCellGroups(position, count);
		}

		/// <summary>
		/// Removes the specified number of the <b>TableVector</b> objects
		///starting at the specified ordinal within the <see cref="TableVectorCollection"/>.
		/// </summary>
		/// <param name="position">An ordinal number of the start of deleting.</param>
		/// <param name="count">The number of the deleted vectors.</param>
		/// <remarks>
		/// The table structure will be changed after this method, e.g. all the vectors after
		/// the inserted one will be shifted (logically) to the left or up, and
		/// the table size will be decreased by the specified amount.
		/// </remarks>
		public void Delete(int position, int count)
		{
			int initialVectorCount = Count;
			// The whole range must lie inside Count. For example, with Count of 10, Delete(8, 3)
			// throws.
			if (position < 0 || position + count > initialVectorCount)
				throw new ArgumentException();

			if (_vectorCount != -1)
				_vectorCount -= count;

		    FindObjectIndex(position, out var i);

			while (i < InnerList.Count)
			{
				// Vectors inside the deleted range are removed and i is not advanced. Vectors
				// after the range move down by count.
				if (((TableVector)InnerList[i]).Ordinal < position + count)
					InnerList.RemoveAt(i);
				else
					((TableVector)InnerList[i++]).Index -= count;
			}
			// Cells, vector groups and user cell groups are trimmed over the same range so that
			// all their ordinals stay aligned with the vectors.
			DeleteCells(position, count);
			Groups._Delete(position, count);
			DeleteUserCellGroups(position, count);
		}

		/// <summary>
		/// Removes a vector from the <see cref="TableVectorCollection"/>.
		/// </summary>
		/// <param name="position">An ordinal number of the deleted vector.</param>
		/// <remarks>
		/// The table structure will be changed after this method, e.g. all the vectors after
		/// the inserted one will be shifted (logically) to the left or up, and
		/// the table size will be decreased by the specified amount.
		/// </remarks>
		public void Delete(int position)
		{
			Delete(position, 1);
		}

		/// <summary>
		/// Inserts a vector into the <see cref="TableVectorCollection"/> at the specified ordinal index.
		/// </summary>
		/// <param name="position">An ordinal number of the first inserted vector.</param>
		/// <remarks>
		/// The table structure will be changed after this method, e.g. all the vectors after
		/// the inserted one will be shifted (logically) to the right or down, and
		/// the table size will be increased by specified amount.
		/// </remarks>
		public void Insert(int position)
		{
			Insert(position, 1);
		}

		/// <summary>
		/// Gets a RenderTable object that contains the <b>TableVectorCollection</b>.
		/// </summary>
		/// <example>
		/// The following sample checks whether the amount of columns or rows less or equal 10.
		/// if (Table.Layout.Columns.Owner.Count &lt;= 10)
		///		return true;
		///	else
		///		return false;
		/// </example>
		public RenderTable Owner
		{
			get
			{
				return _owner;
			}
		}

		/// <summary>
		/// Gets a number of explicitly created vectors within the table.
		/// </summary>
		public int Count
		{
			get
			{
                // Count is the largest extent among user cell groups, vector groups, cells, the
                // minimum count and one past the last stored vector. For example, a cell in row 7
                // alone gives 8 rows.
                int count = GetMaxUserCellGroup();
				count = Math.Max(count, Groups.GetBound());
                count = Math.Max(count, GetMaxCell());
				count = Math.Max(count, _vectorCount);
				count = Math.Max(count, GetNextOrdinal());
				return count;
			}
			set
			{
				// Setting -1 only clears the minimum count and removes nothing.
				if (value == _vectorCount && value == Count)
					return;
				if (value == -1)
				{
					_vectorCount = value;
					return;
				}
				int i;
				// This truncates the table: every stored vector, cell and group at or beyond value
				// is removed. The length int.MaxValue - value reaches the end without overflowing.
				FindObjectIndex(value, out i);
				while (i < InnerList.Count)
					InnerList.RemoveAt(i);
				// The range starts at value and runs to int.MaxValue, which removes everything
				// from value to the end.
				DeleteCells(value, int.MaxValue - value);
				DeleteUserCellGroups(value, int.MaxValue - value);
				Groups._Delete(value, int.MaxValue - value);
				// The new value is stored last, after trimming. Count can still come out smaller
				// than value if nothing lies beyond it.
				_vectorCount = value;
			}
		}

		/// <summary>
		/// Gets a number of <see cref="TableVector"/> objects.
		/// </summary>
		/// <value>
		/// The number of <b>TableVector</b> objects within the collection.
		/// </value>
		public int VectorCount
		{
			get
			{
				return InnerList.Count;
			}
		}

		internal List<int> GetHiddenOrdinals()
		{
			List<int> nums = new List<int>();
			foreach (TableVector u in InnerList)
				if (!u.Visible)
					nums.Add(u.Ordinal);
			return nums;
		}

		internal ChannelState GetStretch(int n)
		{
			TableVector tv = FindVector(n);
			// An ordinal with no stored vector is reported as Default, not as the collection's
			// split or sizing fallback.
			if (tv == null)
				return ChannelState.Default;
			return tv.GetStretch();
		}

		internal SplitBehaviorEnum GetSplitBehavior(int n)
		{
			TableVector tv = FindVector(n);
			if (tv == null)
				return GetDefaultSplitBehavior();
			return tv.SplitBehavior;
		}
		#endregion
	}
}
