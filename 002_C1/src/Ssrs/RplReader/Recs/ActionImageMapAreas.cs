/*
 * Reads a counted list of image-map action records: an Int32 count, then for each entry a type
 * byte that must equal 7 followed by an ActionInfoWithMaps record, all collected into Items.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace C1.Ssrs.RplReader.Recs
{
	public class ActionImageMapAreas : RplRec
	{
		public const byte c_ActionInfoWithMaps = 7;
		public ActionInfoWithMaps[] Items;

        protected override void Read(RplReader rr)
		{
			int cnt = rr.ReadInt32();
			// A negative count throws; a count of zero yields an empty Items array.
			if (cnt < 0)
				throw new RplParsingException(Strings.RplReaderInvalidRplRecord, this.GetType().Name);
			List<ActionInfoWithMaps> items = new List<ActionInfoWithMaps>();
			for (int i = 0; i < cnt; i++)
			{
				if (rr.ReadByte() != c_ActionInfoWithMaps)
				{
					throw new RplParsingException(Strings.RplReaderInvalidRplRecord, this.GetType().Name);
				}
				ActionInfoWithMaps item = new ActionInfoWithMaps();
				item.ReadRec(rr);
				items.Add(item);
			}
			Items = items.ToArray();
		}
	}
}
