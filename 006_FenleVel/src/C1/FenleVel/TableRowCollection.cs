using System.Xml.Serialization;

using C1.FenleVel;
using C1.FenleVel.Serialization;
using C1.FenleVel.NativeSerialization;
using System.ComponentModel;

namespace C1.FenleVel
{
	/// <summary>
	/// Contains settings for all the table rows.
	/// </summary>
	public class TableRowCollection : TableVectorCollection
	{
		#region internal

		internal TableRowCollection()
		{
		}

		internal TableRowCollection(RenderTable owner)
			: base(owner)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void DeleteCells(int ordinal, int count)
		{
			// Row deletion clips only along rows. Zero for the column start and column count
			// leaves columns alone.
			Cells.ClipCellsToRect(0, 0, ordinal, count);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void DeleteUserCellGroups(int ordinal, int count)
		{
			// This uses the same row-only layout as DeleteCells: column start 0, column count 0,
			// then the row range.
			UserGroups.DeleteCellGroups(0, 0, ordinal, count);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetMaxCell()
		{
			// The Height of the lower-right bound of the cells is the number of rows that cells
			// occupy, and it feeds into Count.
			return Cells.GetRightBottomBounds().Height;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override int GetMaxUserCellGroup()
		{
			return UserGroups.GetRightBottomBounds().Height;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override TableVector CreateVector(int ordinal)
		{
			return new TableRow(this, ordinal);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void InsertCells(int ordinal, int count)
		{
			// This shifts cells down by count from row ordinal. A zero column range means no
			// horizontal shift.
			Cells.ShiftCells(0, 0, ordinal, count);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void InsertUserCellGroups(int ordinal, int count)
		{
			UserGroups.InsertCellGroups(0, 0, ordinal, count);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override TableSizingModeEnum GetDefaultSizingMode()
		{
			// The table-level RowSizingMode overrides the default, and rows otherwise fall back to
			// Auto.
			if (Owner.RowSizingMode != TableSizingModeEnum.Default)
				return Owner.RowSizingMode;
			return TableSizingModeEnum.Auto;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override SplitBehaviorEnum GetDefaultSplitBehavior()
		{
			// This default applies to rows with no stored vector and is copied into every row
			// created by GetOrCreateVector.
			return Owner.RowsSplitBehavior;
		}

		#endregion

		#region public

		/// <summary>
		/// Returns the <see cref="TableRow"/> specified by the <i>index</i> parameter if it has
		/// some extended properties. Otherwise, null is returned.
		/// </summary>
		/// <param name="index">The position of the <b>TableRow</b> to return.</param>
		/// <returns>The <b>TableRow</b> at the specified index.</returns>
		public TableRow FindRow(int index)
		{
			// This returns null for a row that was never touched. The indexer creates the row
			// instead.
			return (TableRow)FindVector(index);
		}

		/// <summary>
		/// Gets a <see cref="TableRowGroupCollection"/> that contains explicitly defined table rows groups.
		/// </summary>
		/// <value>
		/// The <see cref="TableRowGroupCollection"/> recently defined for this table.
		/// </value>
		public override TableVectorGroupCollection Groups
		{
			get
			{
				return Owner.RowGroups;
			}
		}

		/// <summary>
		/// Gets a <see cref="TableRow"/> object that represents a table row located at the specified position.
		/// </summary>
		/// <value>
		/// The <see cref="TableRow"/> object located at the specified position.
		/// </value>
		public TableRow this[int index]
		{
			get
			{
				// Reading this indexer adds a TableRow to the collection when none exists, which
				// raises Count to at least index plus one.
				return (TableRow)GetOrCreateVector(index);
			}
		}
		#endregion
	}
}
