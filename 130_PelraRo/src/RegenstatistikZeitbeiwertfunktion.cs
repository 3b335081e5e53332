/*
 * Derives cumulative depths from a rain yield through the factor φ(D) = 38/(D+9)·(N^−0.25 −
 * constant). The constructor divides dRegenspende by φ at the full duration, and Create multiplies
 * back at each interval end and scales by 0.006·D.
 */
using System;

namespace PelraRo
{
	internal class RegenstatistikZeitbeiwertfunktion: Regenstatistik
	{
		private double m_fR15_1;

		public RegenstatistikZeitbeiwertfunktion( long lRegendauer,
												  double fT, 
												  int lDeltaT,  
												  double dRegenspende) : 
			base( lRegendauer, fT, lDeltaT )
		{
			double TmpN = Math.Pow(m_fN,0.25);
			double TmpNkehrwert = 1/TmpN;
			double TmpNkehrwert2 = 0.368421052631579;
			double Subtrahierer  = TmpNkehrwert-TmpNkehrwert2;
			// At the full duration Create undoes this division and gets dRegenspende back as the
			// yield. A zero factor sets the base to 0, so all depths become 0.
			double Dividierer = (Subtrahierer != 0) ? 38d / (m_fD + 9) * Subtrahierer : 0;
			m_fR15_1 = (Dividierer!= 0)?dRegenspende / Dividierer:0;
		}

		public void Create()
		{
			// Zeitbeiwert
			int k=0;
			int i=this.m_iDeltaT;
			double Wert=0.0;
			double TmpHn=0.0;
			double TmpDividierer=0.0;

			for (;k < m_iIntervalle;k++) 
			{			
				double TmpN = Math.Pow(m_fN,0.25);
				double TmpNkehrwert = 1/TmpN;
				double TmpNkehrwert2 = 0.368421052631579;
				double Subtrahierer  = TmpNkehrwert-TmpNkehrwert2;
				TmpDividierer = 38d / (i + 9) * Subtrahierer;
				TmpHn = this.m_fR15_1 * TmpDividierer;

				Wert = 0.006 * TmpHn * i;
				m_alHn[k]=Wert;

				i = i + m_iDeltaT;
			}  // end of for
		}
	}

}
