/*
 * Base for report items. As each child is read, ChildReaded stores any ReportItemProperties child
 * in Properties, so when there are several such children the last one wins.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public abstract class ReportItem : ReportElementBase
	{
		public const byte c_ElementProperties = 15;
		protected static readonly RecTable m_Table;
		public ReportItemProperties Properties;

		static ReportItem()
		{
			m_Table = new RecTable();
		}

        protected override void ChildReaded(RplReader rr, RplRec child)
		{
			base.ChildReaded(rr, child);
			if (child is ReportItemProperties)
				Properties = (ReportItemProperties)child;
		}

		protected override void Read(RplReader rr)
		{
			base.Read(rr);
		}
	}
}
