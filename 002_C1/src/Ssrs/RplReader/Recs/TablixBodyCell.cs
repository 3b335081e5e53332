/*
 * Tablix body cell record parsed through TablixCellBase's shared s_Table codes.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class TablixBodyCell : TablixCellBase
	{
		protected override RecTable Table
		{
			get { return s_Table; }
		}
	}
}
