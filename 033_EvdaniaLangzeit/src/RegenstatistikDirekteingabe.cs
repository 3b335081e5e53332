/*
 * Rain statistic whose depths come from a directly given array of cumulative values;
 * DifferenzHnGesamt turns them into per-interval differences without rounding.
 */
using System;
using System.Collections.Generic;



namespace Evdania.Langzeit 
{
    internal class RegenstatistikDirekteingabe : Regenstatistik
    {
        private double[] m_dDirektFeld = null;

        public RegenstatistikDirekteingabe(Int64 lRegendauer, double fT, int lDeltaT, double[] dDirektFeld)
            : base(lRegendauer, fT, lDeltaT)
        {
            m_dDirektFeld = dDirektFeld;
        }

        public override void DifferenzHnGesamt()
        {
            int i = 0;

            List<double> differenzWertListe = new List<double>(m_iIntervalle);

            // An empty array leaves m_alHn empty whatever m_iIntervalle is. Otherwise the array
            // needs at least m_iIntervalle values; for example, 1, 3, 4 becomes 1, 2, 1.
            if (m_dDirektFeld.Length != 0)
            {
                for (i = 0; i < m_iIntervalle; i++)
                {
                    if (i == 0)
                    {
                        differenzWertListe.Add(m_dDirektFeld[i]);

                    }
                    else
                    {
                        differenzWertListe.Add(m_dDirektFeld[i] - m_dDirektFeld[i - 1]);
                    }
                }
            }

            m_alHn = differenzWertListe;
        }
    }
}
