/*
 * Holds a table's cells, looks them up by row and column, and tracks the largest last row and last
 * column that they cover in maxRow and maxCol. The indexer get_Item creates a missing cell at the
 * position FindObjectIndex reports. FindCell only looks a cell up and never creates one. Copying,
 * clipping, shifting and deserialization each update the stored extents. GetNonOverlappingCells
 * sizes its grid from those extents, so they must already cover every cell before it is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using C1.FenleVel.Serialization;
using C1.FenleVel.Util;

namespace C1.FenleVel
{
	/// <summary>
	/// Represents a collection of <see cref="T:TableCell" />.
	/// </summary>
	[C1ClassSerialization(true)]
	public class TableCellCollection : FastList, IC1SerializableObject
	{
		/// <summary>
		/// Largest LastCol seen; an empty collection yields 0, not -1.
		/// </summary>
		private int maxCol;

		private int maxRow;

		private RenderTable owner;

		internal int CellCount => InnerList.Count;

		[IndexerName("CellAt")]
		internal TableCell this[int index] => (TableCell)InnerList[index];

		internal int MaxColumn
		{
			get
			{
				return maxCol;
			}
			set
			{
				maxCol = value;
			}
		}

		internal int MaxRow
		{
			get
			{
				return maxRow;
			}
			set
			{
				maxRow = value;
			}
		}

		/// <summary>
		/// Find cell in collection by row and column index.
		/// </summary>
		/// <param name="row"><see cref="T:Int32" /> object, value of the row.</param>
		/// <param name="col"><see cref="T:Int32" /> object, value of the column.</param>
		/// <returns></returns>
		public TableCell FindCell(int row, int col)
		{
			// Lookup keys are Points with the column as X and the row as Y.
			int index = IndexOf(new Point(col, row));
			if (index == -1)
			{
				return null;
			}
			return this[index];
		}

		/// <summary>
		/// Get right-bottom bounds in table.
		/// </summary>
		/// <returns></returns>
		public Size GetRightBottomBounds()
		{
			// The call is made only for its side effect: it recomputes maxCol and maxRow from the
			// cells that survive the overlap check. The returned list is discarded. With no cells,
			// the old extents are left unchanged.
			bool[,] array;
			GetNonOverlappingCells(out array);
			return new Size(maxCol + 1, maxRow + 1);
		}

		/// <summary>
		/// Assigns cells from the given collection copying their contents.
		/// Cells from the given collection are assigned to their original initial position in the target collection.
		/// </summary>
		/// <param name="source"></param>
		public void AssignFrom(TableCellCollection source)
		{
			CopyCellsFrom(source, cloneObjectsValues: true, cloneObjects: true, cloneShapes: true, cloneBookmarks: true);
		}

		internal TableCellCollection()
		{
		}

		internal TableCellCollection(RenderTable owner)
		{
			this.owner = owner;
		}

		internal void CopyCellsFrom(TableCellCollection source, bool cloneObjectsValues, bool cloneObjects, bool cloneShapes, bool cloneBookmarks)
		{
			// Existing cells are discarded first, so the result holds only the source's cells at
			// their original Row and Col.
			Clear();
			foreach (TableCell item in source)
			{
				TableCell tableCell = new TableCell(this, item.Row, item.Col);
				tableCell.m_b(item, cloneObjectsValues, cloneObjects, cloneShapes, cloneBookmarks);
				InnerList.Add(tableCell);
			}
			// The extents are copied rather than recomputed, so they are only as accurate as the
			// source's.
			maxCol = source.maxCol;
			maxRow = source.maxRow;
		}

		internal void UpdateMaxExtents()
		{
			maxRow = 0;
			maxCol = 0;
			foreach (TableCell inner in InnerList)
			{
				maxCol = Math.Max(maxCol, inner.LastCol);
				maxRow = Math.Max(maxRow, inner.LastRow);
			}
		}

		internal void ClipCellsToRect(int left, int top, int width, int height)
		{
			int index = 0;
			maxCol = 0;
			maxRow = 0;
			int count = CellCount;
			// The index advances only when a cell is kept; a removed cell shifts the next one into
			// the same slot, and count shrinks to match.
			while (index < count)
			{
				TableCell tableCell = this[index];
				Rectangle rectangle = tableCell.Bounds;
				// When this returns true, the cell takes the adjusted rectangle's left, top, width
				// and height; otherwise the cell's RenderObject is cleared and the cell is
				// dropped.
				if (Utils.m_k(ref rectangle, left, top, width, height))
				{
					tableCell.p_c = rectangle.Left;
					tableCell.p_d = rectangle.Top;
					tableCell.p_e = rectangle.Width;
					tableCell.p_f = rectangle.Height;
					maxCol = Math.Max(maxCol, tableCell.LastCol);
					maxRow = Math.Max(maxRow, tableCell.LastRow);
					index++;
					continue;
				}
				tableCell.RenderObject = null;
				InnerList.RemoveAt(index);
				count--;
			}
		}

		internal void ShiftCells(int col, int colCount, int row, int rowCount)
		{
			foreach (TableCell inner in InnerList)
			{
				// A cell that straddles col grows, and one starting at or after col moves. For
				// example, with col=3 and colCount=2, a cell spanning columns 2 to 4 widens to
				// columns 2 to 6, while one starting at 3 moves to start at 5.
				if (inner.LastCol >= col)
				{
					if (inner.Col < col)
					{
						inner.p_e += colCount;
					}
					else
					{
						inner.p_c += colCount;
					}
					// Extents only grow here, so negative counts can leave them too large.
					maxCol = Math.Max(maxCol, inner.LastCol);
				}
				if (inner.LastRow >= row)
				{
					if (inner.Row < row)
					{
						inner.p_f += rowCount;
					}
					else
					{
						inner.p_d += rowCount;
					}
					maxRow = Math.Max(maxRow, inner.LastRow);
				}
			}
		}

		internal List<TableCell> GetNonOverlappingCells(out bool[,] occupied)
		{
			List<TableCell> list = new List<TableCell>();
			occupied = null;
			if (CellCount == 0)
			{
				return list;
			}
			// This throws if any cell lies beyond the stored extents, so those extents must
			// already include every cell.
			occupied = new bool[maxRow + 1, maxCol + 1];
			// The first cell always wins. For example, if cell 0 spans rows 0 to 1 in column 0, a
			// later cell at row 1, column 0 is skipped.
			TableCell tableCell = this[0];
			list.Add(tableCell);
			maxCol = tableCell.LastCol;
			maxRow = tableCell.LastRow;
			for (int i = tableCell.Row; i <= tableCell.LastRow; i++)
			{
				for (int j = tableCell.Col; j <= tableCell.LastCol; j++)
				{
					occupied[i, j] = true;
				}
			}
			for (int index = 1; index < CellCount; index++)
			{
				tableCell = this[index];
				bool overlaps = false;
				for (int row = tableCell.Row; row <= tableCell.LastRow && !overlaps; row++)
				{
					for (int col = tableCell.Col; col <= tableCell.LastCol; col++)
					{
						if (occupied[row, col])
						{
							overlaps = true;
							break;
						}
					}
				}
				if (overlaps)
				{
					continue;
				}
				list.Add(tableCell);
				maxCol = Math.Max(maxCol, tableCell.LastCol);
				maxRow = Math.Max(maxRow, tableCell.LastRow);
				for (int k = tableCell.Row; k <= tableCell.LastRow; k++)
				{
					for (int l = tableCell.Col; l <= tableCell.LastCol; l++)
					{
						occupied[k, l] = true;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// <see cref="P:TableCellCollection.Owner" />.<see cref="T:RenderTable" /> object.
		/// </summary>
		public RenderTable Owner => owner;

		/// <summary>
		/// Gets the <see cref="T:TableCell" /> at the specified row and column, creating it if it does not exist.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <returns><see cref="T:TableCell" /> object.</returns>
		[SpecialName]
		public TableCell get_Item(int row, int col)
		{
			// On a miss, index is still used as the insert position for the new cell.
			if (FindObjectIndex(new Point(col, row), out var index))
			{
				return this[index];
			}
			TableCell tableCell = new TableCell(this, row, col);
			InnerList.Insert(index, tableCell);
			return tableCell;
		}

		void IC1SerializableObject.SetParent(object parent)
		{
		}

		void IC1SerializableObject.AfterDeserialization(SerializerBase owner)
		{
			// The extents are not serialized directly, so they are rebuilt from the loaded cells.
			UpdateMaxExtents();
		}

		string IC1SerializableObject.Text
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
	}
}
