/*
 * Parses column widths: an Int32 count, then for each column a Single width and one byte read as a
 * ByteBool fixed flag.
 */
using System.Collections.Generic;

namespace C1.Ssrs.RplReader.Recs
{
	public class ColumnInfo
	{
		public float Width;
		public ByteBool Fixed;
	}

	public class ColumnsWidths : RplRec
	{
		public ColumnInfo[] Items;

        protected override void Read(RplReader rr)
		{
			int cnt = rr.ReadInt32();
			// Each column takes 5 bytes, so a count of 3 reads 15 bytes; a negative count throws.
			if (cnt < 0)
				throw new RplParsingException();
			List<ColumnInfo> items = new List<ColumnInfo>();
			for (int i = 0; i < cnt; i++)
			{
				ColumnInfo item = new ColumnInfo();
				item.Width = rr.ReadSingle();
				item.Fixed = (ByteBool)rr.ReadByte();
				items.Add(item);
			}
			Items = items.ToArray();
		}
	}
}
