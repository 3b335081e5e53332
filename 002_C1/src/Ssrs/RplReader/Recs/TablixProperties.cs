/*
 * Tablix properties use only the shared report-item codes and add none of their own.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class TablixProperties : ReportItemProperties
	{
		protected override ElementProperties CreateSame()
		{
			return new TablixProperties();
		}

		protected override RecTable SharedTable
		{
			get { return (RecTable)m_Table; }
		}
	}
}
