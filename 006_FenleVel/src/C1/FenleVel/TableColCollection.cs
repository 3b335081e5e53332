using System.Xml.Serialization;

using C1.FenleVel;
using C1.FenleVel.Serialization;
using C1.FenleVel.NativeSerialization;
using System.ComponentModel;

namespace C1.FenleVel
{
	/// <summary>
	/// Contains settings for all the table columns.
	/// </summary>
	public class TableColCollection : TableVectorCollection
	{
		#region internal

		internal TableColCollection()
		{
		}

		internal TableColCollection(RenderTable owner)
			: base(owner)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void DeleteCells(int ordinal, int count)
		{
			// Column deletion clips only along columns. The trailing zeros leave the rows alone.
			Cells.ClipCellsToRect(ordinal, count, 0, 0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void DeleteUserCellGroups(int ordinal, int count)
		{
			// This uses the same column-only layout as DeleteCells: the column range, then row
			// start 0 and row count 0.
			UserGroups.DeleteCellGroups(ordinal, count, 0, 0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetMaxCell()
		{
			// The Width of the lower-right bound of the cells is the number of columns that cells
			// occupy, and it feeds into Count.
			return Cells.GetRightBottomBounds().Width;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetMaxUserCellGroup()
		{
			return UserGroups.GetRightBottomBounds().Width;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override TableVector CreateVector(int ordinal)
		{
			return new TableCol(this, ordinal);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void InsertCells(int ordinal, int count)
		{
			// This shifts cells right by count from column ordinal. A zero row range means no
			// vertical shift.
			Cells.ShiftCells(ordinal, count, 0, 0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void InsertUserCellGroups(int ordinal, int count)
		{
			UserGroups.InsertCellGroups(ordinal, count, 0, 0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override TableSizingModeEnum GetDefaultSizingMode()
		{
			if (Owner.ColumnSizingMode != TableSizingModeEnum.Default)
				return Owner.ColumnSizingMode;
			// Unlike rows, columns default to Fixed unless the table sets ColumnSizingMode.
			return TableSizingModeEnum.Fixed;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override SplitBehaviorEnum GetDefaultSplitBehavior()
		{
			// This default applies to columns with no stored vector and is copied into every
			// column created by GetOrCreateVector.
			return Owner.ColsSplitBehavior;
		}

		#endregion

		#region public

		/// <summary>
		/// Returns the <see cref="TableCol"/> at the position specified by the <i>index</i> parameter if it has
		/// some extended properties. Otherwise, null is returned.
		/// </summary>
		/// <param name="index">The position of the <b>TableCol</b> to return.</param>
		/// <returns>The <b>TableCol</b> at the specified index.</returns>
		public TableCol FindCol(int index)
		{
			// This returns null for a column that was never touched. The indexer creates the
			// column instead.
			return (TableCol)FindVector(index);
		}

		/// <summary>
		/// Gets a <see cref="TableColGroupCollection"/> that contains explicitly defined table columns groups.
		/// </summary>
		/// <value>
		/// The <see cref="TableColGroupCollection"/> recently defined for this table.
		/// </value>
		public override TableVectorGroupCollection Groups
		{
			get
			{
				return Owner.ColGroups;
			}
		}

		/// <summary>
		/// Gets a <see cref="TableCol"/> object that represents a table column located at the specified position.
		/// </summary>
		/// <value>
		/// The <see cref="TableCol"/> object located at the specified position.
		/// </value>
		public TableCol this[int index]
		{
			get
			{
				// Reading this indexer adds a TableCol to the collection when none exists, which
				// raises Count to at least index plus one.
				return (TableCol)GetOrCreateVector(index);
			}
		}
		#endregion
	}
}
