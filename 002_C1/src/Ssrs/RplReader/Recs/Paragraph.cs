/*
 * Parses a rich-text paragraph. Paragraph expects a type byte 15, reads a ParagraphProperties
 * record, then an Int32 count of Int64 offsets, and finally requires a 255 terminator.
 * ParagraphProperties supplies the property code table and typed lookups of the style stored under
 * code 6, in shared and non-shared form.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace C1.Ssrs.RplReader.Recs
{
	/// <summary>
	/// Codes here are numbered independently of ReportItemProperties: 0 to 3 hold the content box
	/// as floats, 12 and 13 hold spacing as sizes, and 4 to 8, 14 and 15 hold the identity, style
	/// and list settings.
	/// </summary>
	public class ParagraphProperties : ElementProperties
	{
		public const byte c_UniqueName = 4;
		public const byte c_ID = 5;
		public const byte c_Style = 6;
		public const byte c_ListStyle = 7;
		public const byte c_ListLevel = 8;
		public const byte c_ParagraphNumber = 14;
		public const byte c_FirstLine = 15;
		public const byte c_ContentTop = 0;
		public const byte c_ContentLeft = 1;
		public const byte c_ContentWidth = 2;
		public const byte c_ContentHeight = 3;
		public const byte c_SpaceBefore = 12;
		public const byte c_SpaceAfter = 13;
		public static readonly RecTable ChildTable;
		
		static ParagraphProperties()
		{
			ChildTable = new RecTable();
			ChildTable.Add(c_UniqueName,	() => { return new StringRec(); });
			ChildTable.Add(c_ID,			() => { return new StringRec(); });
			ChildTable.Add(c_Style,			() => { return new ElementStyle(); });
			ChildTable.Add(c_ListStyle,		() => { return new EnumRec<ListType>(); }, ListType.None);
			ChildTable.Add(c_ListLevel,		() => { return new Int32Rec(); }, 0);
			ChildTable.Add(c_ParagraphNumber, () => { return new Int32Rec(); }, 0);
			ChildTable.Add(c_FirstLine,		() => { return new EnumRec<ByteBool>(); }, ByteBool.False);
			ChildTable.Add(c_ContentTop,	() => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_ContentLeft,	() => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_ContentWidth,	() => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_ContentHeight, () => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_SpaceBefore,	() => { return new RplSizeRec(); });
			ChildTable.Add(c_SpaceAfter,	() => { return new RplSizeRec(); });
		}

		protected override ElementProperties CreateSame()
		{
			return new ParagraphProperties();
		}

		protected override RecTable SharedTable
		{
			get { return ChildTable; }
		}

		public ElementStyle GetSharedStyle()
		{
			return GetSharedStyle<ElementStyle>(c_Style);
		}

		public ElementStyle GetNonSharedStyle()
		{
			return GetNonSharedStyle<ElementStyle>(c_Style);
		}
	}

	public class Paragraph : RplRec
	{
		public ParagraphProperties Properties;
		public long[] Offsets;
		protected override void Read(RplReader rr)
		{
			byte type;
			// Any other leading byte throws with 15 in the message, before any property is read.
			type = rr.ReadByte(); if (type != 15)
				throw new RplParsingException(Strings.RplReaderInvalidChildRecord, 15);
			Properties = new ParagraphProperties();
			Properties.ReadRec(rr);

			// Each offset is 8 bytes, so a count of 2 consumes 16 bytes; a negative count throws.
			int cnt = rr.ReadInt32();
			if (cnt < 0)
				throw new RplParsingException();
			List<long> offsets = new List<long>();
			for (int i = 0; i < cnt; i++)
			{
				offsets.Add(rr.ReadInt64());
			}
			Offsets = offsets.ToArray();

			// The closing 255 must directly follow the offsets, or parsing fails.
			type = rr.ReadByte(); if (type != 255)
				throw new RplParsingException();
		}
	}

}
