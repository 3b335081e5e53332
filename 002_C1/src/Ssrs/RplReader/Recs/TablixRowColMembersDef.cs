/*
 * Reads tablix row or column member definitions: an Int32 count, then for each entry a type byte
 * that must be 16 and a TablixMemberDef, tagged with that type before it is read.
 */
using System.Collections.Generic;

namespace C1.Ssrs.RplReader.Recs
{
	public class TablixRowColMembersDef : RplRec
	{
		public const byte c_TablixMemberDef = 16;
		public TablixMemberDef[] Items;
		protected override void Read(RplReader rr)
		{
			int cnt = rr.ReadInt32();
			if (cnt < 0)
				throw new RplParsingException();
			List<TablixMemberDef> items = new List<TablixMemberDef>();
			for (int i=0; i < cnt; i++)
			{
				byte type = rr.ReadByte();
				if (type != c_TablixMemberDef)
					throw new RplParsingException(Strings.RplReaderInvalidChildRecord, type);

				TablixMemberDef item = new TablixMemberDef { RecType = type };
				item.ReadRec(rr);
				items.Add(item);
			}
			Items = items.ToArray();
		}
	}
}
