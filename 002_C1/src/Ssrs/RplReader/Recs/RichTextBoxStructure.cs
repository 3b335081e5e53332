/*
 * Reads a rich text box layout: an Int64 offset, an Int32 count of Int64 paragraph content
 * offsets, then a required 255 byte; a negative count or a missing terminator throws.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace C1.Ssrs.RplReader.Recs
{
	public class RichTextBoxStructure : RplRec
	{
		public long Offset;
		public long[] OffsetsParagraphContent;

        protected override void Read(RplReader rr)
		{
			Offset = rr.ReadInt64();
			int len = rr.ReadInt32();
			if (len < 0)
				throw new RplParsingException();
			List<long> offsets = new List<long>();
			for (int i = 0; i < len; i++)
			{
				offsets.Add(rr.ReadInt64());
			}
			OffsetsParagraphContent = offsets.ToArray();

			if (rr.ReadByte() != 255)
				throw new RplParsingException();
		}
	}
}
