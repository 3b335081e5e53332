/*
 * Rectangle property record that adds code 43, a link-to-child string, to the shared report-item
 * codes. Its Read only delegates to the base, so Name, ID and the other cached fields are filled
 * as usual.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class RectangleProperties : ReportItemProperties
	{
		public const byte c_LinkToChild = 43;
		public static readonly RecTable ChildTable;
		
		static RectangleProperties()
		{
			ChildTable = new RecTable();
			ChildTable.Add(m_Table);
			ChildTable.Add(c_LinkToChild, () => { return new StringRec(); });
		}

		protected override ElementProperties CreateSame()
		{
			return new RectangleProperties();
		}

		protected override RecTable SharedTable
		{
			get { return ChildTable; }
		}

        protected override void Read(RplReader rr)
        {
            base.Read(rr);
        }
    }
}
