/*
 * Takes cumulative depths entered directly, one per interval end, and turns them into per-interval
 * depths without rounding, replacing the base version. No Create step fills m_alHn beforehand.
 */
using System.Collections;

namespace PelraRo
{
	internal class RegenstatistikDirekteingabe : Regenstatistik
	{
		private double[] m_dDirektFeld;

		public RegenstatistikDirekteingabe( long lRegendauer,
											double fT, 
											int lDeltaT, 
											int lAnzInterv,
											double[] dDirektFeld )	: base( lRegendauer,
																				fT, 
																				lDeltaT )
		{
			m_dDirektFeld = dDirektFeld;
		}

		public override void DifferenzHnGesamt()
		{
			int i=0;
			ArrayList arrTmp = new ArrayList(m_iIntervalle);

			// For example, 4, 7, 9 become 4, 3, 2; the array needs at least as many entries as
			// there are intervals.
			for (i=0; i< m_iIntervalle; i++)
			{
				if (i==0)
				{
					arrTmp.Add(m_dDirektFeld[i]);//this should be a direct value
				}
				else
				{
					arrTmp.Add(m_dDirektFeld[i] - m_dDirektFeld[i-1]);
				}
			}
			m_alHn = arrTmp;
		}
	}
}
