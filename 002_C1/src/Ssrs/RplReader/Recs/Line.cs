/*
 * Line report item whose code 15 yields LineProperties, registered after ReportItem's shared
 * m_Table entries.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class Line : ReportItem
	{
		public static readonly RecTable ChildTable;

		static Line()
		{
			ChildTable = new RecTable();
			ChildTable.Add(m_Table);
			ChildTable.Add(ReportItem.c_ElementProperties, () => { return new LineProperties(); });
		}

		protected override RecTable Table
		{
			get { return ChildTable; }
		}
	}
}
