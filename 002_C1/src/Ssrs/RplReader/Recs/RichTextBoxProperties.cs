/*
 * Property record for a rich text box that extends the shared report-item codes with its action
 * block, value, formatting and interaction flags.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class RichTextBoxProperties : ReportItemProperties
	{
		public const byte c_ActionInfo = 7;

		public const byte c_Value = 27;
		public const byte c_ToggleState = 28;
		public const byte c_SortState = 30;
		public const byte c_IsToggleParent = 32;
		public const byte c_ContentHeight = 36;
		public const byte c_ContentOffset = 37;
		public const byte c_ProcessedWithError = 46;
		public const byte c_TypeCode = 33;
		public const byte c_OriginalValue = 34;
		public const byte c_CanGrow = 25;
		public const byte c_CanShrink = 26;
		public const byte c_CanSort = 29;
		public const byte c_Formula = 31;
		public const byte c_IsSimple = 35;

        public const byte c_FormattedValueExpressionBased = 45;
		public static readonly RecTable ChildTable;
		
		static RichTextBoxProperties()
		{
			ChildTable = new RecTable();
			ChildTable.Add(m_Table);
			// Code 7 holds an ActionInfo container; the base codes stop at 8 but skip 7, so it
			// does not collide with them.
			ChildTable.Add(c_ActionInfo, () => { return new ActionInfo(); });
			
			// The displayed value is a plain string, while code 34 keeps the original value as a
			// ValueRec and code 33 its TypeCode, registered with TypeCode.String.
			ChildTable.Add(c_Value, () => { return new StringRec(); });
			// The flags are ByteBool enum records, each registered with ByteBool.False as the
			// third argument; SortState uses SortType.None, and the content height and offset
			// under 36 and 37 are floats registered with 0f.
			ChildTable.Add(c_ToggleState, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);
			ChildTable.Add(c_SortState, () => { return new EnumRec<SortType>(); }, SortType.None);
			ChildTable.Add(c_IsToggleParent, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);
			ChildTable.Add(c_ContentHeight, () => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_ContentOffset, () => { return new FloatRec(); }, 0f);
			ChildTable.Add(c_ProcessedWithError, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);
			ChildTable.Add(c_TypeCode, () => { return new EnumRec<TypeCode>(); }, TypeCode.String);
			ChildTable.Add(c_OriginalValue, () => { return new ValueRec(); });
			ChildTable.Add(c_CanGrow, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);
			ChildTable.Add(c_CanShrink, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);
			ChildTable.Add(c_CanSort, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);
			ChildTable.Add(c_Formula, () => { return new StringRec(); });
			ChildTable.Add(c_IsSimple, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);

            // Code 45 is read like the other ByteBool flags, even though its number sits apart
            // from theirs.
            ChildTable.Add(c_FormattedValueExpressionBased, () => { return new EnumRec<ByteBool>(); }, ByteBool.False);
		}

		protected override ElementProperties CreateSame()
		{
			return new RichTextBoxProperties();
		}

		protected override RecTable SharedTable
		{
			get { return ChildTable; }
		}
	}
}
