/*
 * Reads a tablix body row: an Int32 row index, then cells each introduced by type 13, until a 255
 * byte or the end of input. RecOffset is one byte before the reader's position on entry.
 */
using System.Collections.Generic;

namespace C1.Ssrs.RplReader.Recs
{
	public class TablixBodyRow : RplRec
	{
		public static byte c_TablixBodyCell = 13;
		public long RecOffset;
		public int RowIndex;
		public List<TablixBodyCell> Cells = new List<TablixBodyCell>();
		
		protected override void Read(RplReader rr)
		{
			RecOffset = rr.Offset - 1;
			RowIndex = rr.ReadInt32();

			while(!rr.Eof)
            {
				byte  type = rr.ReadByte();
				if (type == 255)
					break;
				// Any byte other than 13 or 255 throws.
				if (type != c_TablixBodyCell)
					throw new RplParsingException();

				TablixBodyCell item = new TablixBodyCell { RecType = c_TablixBodyCell };
				item.ReadRec(rr);
				Cells.Add(item);
            }
		}
    }
}
