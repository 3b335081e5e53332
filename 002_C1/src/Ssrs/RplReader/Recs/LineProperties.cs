/*
 * Property record for a line that adds code 24 to the shared report-item codes: the slant, read as
 * an EnumRec of SlantType with LeftBottomToRightTop as the third argument.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class LineProperties : ReportItemProperties
	{
		public const byte c_Slant = 24;
		public static readonly RecTable ChildTable;
		
		static LineProperties()
		{
			ChildTable = new RecTable();
			ChildTable.Add(m_Table);
			ChildTable.Add(c_Slant, () => { return new EnumRec<SlantType>(); }, SlantType.LeftBottomToRightTop);
		}

		protected override ElementProperties CreateSame()
		{
			return new LineProperties();
		}

		protected override RecTable SharedTable
		{
			get { return ChildTable; }
		}
	}
}
