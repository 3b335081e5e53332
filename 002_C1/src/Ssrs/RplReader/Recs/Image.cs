/*
 * Image report item whose child code 15 yields ImageProperties, added after ReportItem's shared
 * m_Table.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class Image : ReportItem
	{
		public static readonly RecTable ChildTable;

		static Image()
		{
			ChildTable = new RecTable();
			ChildTable.Add(m_Table);
			ChildTable.Add(c_ElementProperties, () => { return new ImageProperties(); });
		}

		protected override RecTable Table
		{
			get { return ChildTable; }
		}
	}
}
