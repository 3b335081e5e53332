/*
 * Base for tablix cells, sharing one table of cell codes built in the static constructor: item
 * offset, spans, column index, item state and the content box.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public abstract class TablixCellBase : RplContainerRec
	{
		public const byte c_CellItemOffset = 4;
		public const byte c_ColSpan = 5;
		public const byte c_RowSpan = 6;
		public const byte c_ColumnIndex = 8;
		public const byte c_CellItemState = 13;

		public const byte c_ContentTop = 0;
		public const byte c_ContentLeft = 1;
		public const byte c_ContentWidth = 2;
		public const byte c_ContentHeight = 3;

		protected static readonly RecTable s_Table;
		static TablixCellBase()
		{
			s_Table = new RecTable();
			// The third arguments are -1L for the item offset, 1 for each span, -1 for the column
			// index, ItemState.None for the state and 0f for each content coordinate.
			s_Table.Add(c_CellItemOffset, () => { return new Int64Rec(); }, -1L);
			s_Table.Add(c_ColSpan, () => { return new Int32Rec(); }, 1);
			s_Table.Add(c_RowSpan, () => { return new Int32Rec(); }, 1);
			s_Table.Add(c_ColumnIndex, () => { return new Int32Rec(); }, -1);
			s_Table.Add(c_CellItemState, () => { return new EnumRec<ItemState>(); }, ItemState.None);

			s_Table.Add(c_ContentTop, () => { return new FloatRec(); }, 0f);
			s_Table.Add(c_ContentLeft, () => { return new FloatRec(); }, 0f);
			s_Table.Add(c_ContentWidth, () => { return new FloatRec(); }, 0f);
			s_Table.Add(c_ContentHeight, () => { return new FloatRec(); }, 0f);
		}
	}
}
