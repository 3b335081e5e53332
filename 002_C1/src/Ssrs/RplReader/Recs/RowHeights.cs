/*
 * Parses row heights: an Int32 count, then for each row a Single height and a RowFlags byte, 5
 * bytes per row; a negative count throws.
 */
using System.Collections.Generic;

namespace C1.Ssrs.RplReader.Recs
{
	public class RowInfo
	{
		public float Height;
		public RowFlags Flags;
	}


    public class RowHeights : RplRec
	{
		public RowInfo[] Items;

        protected override void Read(RplReader rr)
		{
			int cnt = rr.ReadInt32();
			if (cnt < 0)
				throw new RplParsingException();
			List<RowInfo> items = new List<RowInfo>();
			for (int i=0; i < cnt; i++)
			{
				RowInfo item = new RowInfo();
				item.Height = rr.ReadSingle();
				item.Flags = (RowFlags)rr.ReadByte();
				items.Add(item);
			}
			Items = items.ToArray();
		}
	}
}
