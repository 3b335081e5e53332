/*
 * Reads an Int64 parent offset and an Int32 count, then that many Measurement records; a negative
 * count leaves Items empty.
 */
using System.Collections.Generic;

namespace C1.Ssrs.RplReader.Recs
{
	public class Measurements : RplRec
	{
		public long ParentOffset;
		public List<Measurement> Items = new List<Measurement>();
		protected override void Read(RplReader rr)
		{
			ParentOffset = rr.ReadInt64();
			int cnt = rr.ReadInt32();
			for (int i = 0; i < cnt; i++)
			{
				Measurement m = new Measurement();
				m.ReadRec(rr);
				Items.Add(m);
			}
		}
	}
}
