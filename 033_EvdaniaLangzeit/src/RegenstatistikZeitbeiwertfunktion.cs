/*
 * Builds rainfall heights from the time-factor formula R(D, n) = 38/(D + 9)·(n^(−1/4) − c). The
 * curve is scaled so that it passes through a given rain yield at the base duration m_fD. Create
 * then evaluates it for each duration step.
 */
using System;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Zeitbeiwertfunktion:
    /// R(D, n) = 38 / (D + 9) * (n ^ (-1/4) - 0.368421052631579)
    /// </summary>
	internal sealed class RegenstatistikZeitbeiwertfunktion : Regenstatistik
    {
        private readonly double m_fR15_1;

        public RegenstatistikZeitbeiwertfunktion(long lRegendauer,
            double fT, int lDeltaT, double dRegenspende)
            : base(lRegendauer, fT, lDeltaT)
        {
            double fArg = Math.Pow(m_fN, 0.25);
            double fArg2 = 1.0 / fArg;
            const double fArg3 = 0.368421052631579;
            double fArg4 = fArg2 - fArg3;
            // A zero bracket makes the factor 0, and the scale then also becomes 0, so every
            // height is 0.
            double fRBeki1 = fArg4 != 0 ? 38.0 / (m_fD + 9) * fArg4 : 0.0;

            // Regenspende aus der Jahrestabelle, um Grenzen und Einschraenkungen ergaenzt
            m_fR15_1 = fRBeki1 != 0 ? dRegenspende / fRBeki1 : 0.0;
        }

        public override void Create()
        {
            int i = 0;
            int j = m_iDeltaT;

            double fHn = 0.0;
            double R_D = 0.0;
            double R_15_1 = 0.0;

            // Berechnung der Wiederkehrzeiten
            i = 0;

            while (i < m_iIntervalle)
            {
                double fArg = Math.Pow(m_fN, 0.25);
                double fArg2 = 1.0 / fArg;
                const double fArg3 = 0.368421052631579;
                double fArg4 = fArg2 - fArg3;

                // j is the duration of step i, in multiples of m_iDeltaT.
                R_D = 38.0 / (j + 9) * fArg4;
                R_15_1 = m_fR15_1 * R_D;
                // Height for duration j: 0.006 · yield · j.
                fHn = 0.006 * R_15_1 * j;

                m_alHn[i] = fHn;

                j = j + m_iDeltaT;
                i = i + 1;
            }
        }
    }
}
