/*
 * Property record for a text run, with codes numbered independently of ReportItemProperties: 0 to
 * 3 for the content box as floats, 4 to 6 for unique name, ID and style, and 7 to 13 for markup,
 * label, tooltip, value, action block, formula and error flag.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class TextRunProperties : ElementProperties
	{
		public const byte c_UniqueName = 4;
		public const byte c_ID = 5;
		public const byte c_Style = 6;
		public const byte c_Markup = 7;
		public const byte c_Label = 8;
		public const byte c_ToolTip = 9;
		public const byte c_Value = 10;
		public const byte c_ActionInfo = 11;
		public const byte c_Formula = 12;
		public const byte c_ProcessedWithError = 13;
		public const byte c_ContentTop = 0;
		public const byte c_ContentLeft = 1;
		public const byte c_ContentWidth = 2;
		public const byte c_ContentHeight = 3;
		public static readonly RecTable ChildTable;
		static TextRunProperties()
		{
			ChildTable = new RecTable();
			ChildTable.Add(c_UniqueName,		() => { return new StringRec(); });
			ChildTable.Add(c_ID,				() => { return new StringRec(); });
			ChildTable.Add(c_Style, 			() => { return new ElementStyle(); });
			// Markup is an EnumRec of MarkupType registered with MarkupType.None; the error flag
			// likewise uses ByteBool.False.
			ChildTable.Add(c_Markup,			() => { return new EnumRec<MarkupType>(); }, MarkupType.None);
			ChildTable.Add(c_Label,				() => { return new StringRec(); });
			ChildTable.Add(c_ToolTip,			() => { return new StringRec(); });
			ChildTable.Add(c_Value,				() => { return new StringRec(); });
			// Code 11 holds an ActionInfo container, the same action block that rich text box and
			// image properties keep under code 7.
			ChildTable.Add(c_ActionInfo,		() => { return new ActionInfo(); });
			ChildTable.Add(c_Formula,			() => { return new StringRec(); });
			ChildTable.Add(c_ProcessedWithError, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);
			ChildTable.Add(c_ContentTop,		() => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_ContentLeft,		() => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_ContentWidth,		() => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_ContentHeight,		() => { return new FloatRec(); }, 0f);
		}

		protected override ElementProperties CreateSame()
		{
			return new TextRunProperties();
		}

		protected override RecTable SharedTable
		{
			get { return ChildTable; }
		}
	}
}
