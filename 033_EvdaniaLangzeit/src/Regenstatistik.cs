/*
 * Base for rain statistics kept as a list of per-interval depths. Init derives the interval count
 * from duration and step and fills m_alHn with zeros. DifferenzHnGesamt treats m_alHn as
 * cumulative values and turns them into per-interval amounts rounded to hundredths.
 * UmkehrungEuler2 reverses the leading part of the list. Both constructors call the virtual Init
 * before any subclass constructor body runs.
 */
using System;
using System.Collections.Generic;


namespace Evdania.Langzeit
{
    internal abstract class Regenstatistik
    {
        protected double m_fN;
        protected double m_fT;
        protected Int64 m_fD;
        protected int m_iDeltaT;
        protected double[] m_werte1a;
        protected double[] m_werte100a;
        protected int m_iIntervalle;
        protected List<double> m_alHn;

        public Regenstatistik(Int64 fD, double fT, int iDeltaT)
        {
            m_fD = fD;
            m_fT = fT;
            m_iDeltaT = iDeltaT;
            Init();
        }

        public Regenstatistik(Int64 fD, double fT, int iDeltaT, double[] daWerte)
        {
            m_fD = fD;
            m_fT = fT;
            m_iDeltaT = iDeltaT;
            Init();

            // The first half of daWerte goes to m_werte1a and the second half to m_werte100a; an
            // odd length leaves the last value unused.
            int maxIndex1a100a = daWerte.Length / 2;
            m_werte1a = new double[maxIndex1a100a];
            m_werte100a = new double[maxIndex1a100a];
            for (Int64 i = 0; i < maxIndex1a100a; i++)
            {
                m_werte1a[i] = daWerte[i];
                m_werte100a[i] = daWerte[i + maxIndex1a100a];
            }
        }

        public virtual void Create()
        {

        }

        public List<double> ArrListHn
        {
            get
            {
                return m_alHn;
            }
        }

        protected virtual void Init()
        {
            // A zero m_fT or step gives 0 instead of dividing by zero. The interval count uses
            // integer division, so a duration of 60 or 62 with step 5 both give 12.
            m_fN = (m_fT != 0) ? (1 / m_fT) : 0;
            m_iIntervalle = (m_iDeltaT != 0) ? (int)m_fD / m_iDeltaT : 0;
            m_alHn = new List<double>(m_iIntervalle);
            for (int i = 0; i < m_iIntervalle; i++)
            {
                m_alHn.Add(0);
            }
        }

        public virtual void DifferenzHnGesamt()
        {
            int i = 0;
            int iDifferenzDeltaT = m_iDeltaT;
            double fResult = 0;
            List<double> alHdiff = new List<double>(m_iIntervalle);
            for (i = 0; i < m_iIntervalle; i++)
            {
                alHdiff.Add(0);
            }
            for (i = 0; i < alHdiff.Count; i++)
            {
                // Only the first pass keeps the value itself, and later passes take the difference
                // to the previous one. For example, cumulative 1.234, 2.0 and 2.5 give 1.23, 0.77
                // and 0.5. Each difference uses the unrounded cumulative values.
                if (iDifferenzDeltaT == m_iDeltaT)
                {
                    fResult = (((double)m_alHn[i])) * 100;
                    fResult = Math.Floor(fResult + 0.5);
                    alHdiff[i] = fResult / 100;
                }
                else
                {
                    fResult = (((double)m_alHn[i] - (double)m_alHn[i - 1])) * 100;
                    fResult = Math.Floor(fResult + 0.5);
                    alHdiff[i] = fResult / 100;
                }
                iDifferenzDeltaT += m_iDeltaT;
            }
            m_alHn = alHdiff;
        }

        public void UmkehrungEuler2()
        {
            double fTemp = 0.0;
            int iUebergaben = 0;
            int i = 0;
            // Two or fewer intervals stay unchanged, and three intervals only swap the first two.
            if (m_iIntervalle <= 2)
            {
                return;
            }
            if (m_iIntervalle == 3)
            {
                fTemp = (double)m_alHn[0];
                m_alHn[0] = m_alHn[1];
                m_alHn[1] = fTemp;
                return;
            }
            // The first halfPosition+1 entries are reversed. For example, a duration of 60 and a
            // step of 5 give 3.6, truncated to 3, so a, b, c, d become d, c, b, a. Reads come from
            // the unchanged m_alHn, so the overlapping writes to daDouble do not interfere.
            int halfPosition = (int)(m_fD * 0.3 / m_iDeltaT);
            iUebergaben = 0;
            double[] daDouble = m_alHn.ToArray();
            for (i = halfPosition; i >= 0; i--)
            {
                fTemp = (double)m_alHn[i];
                daDouble[i] = m_alHn[iUebergaben];
                daDouble[iUebergaben++] = fTemp;
            }
            m_alHn = new List<double>(daDouble);
        }
    }
}
