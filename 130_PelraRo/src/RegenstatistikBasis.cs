/*
 * Shared base of the rain statistics. The constructor derives the yearly count N = 1/T and the
 * interval count D / ΔT, and fills the depth list with zeros so subclasses can assign by index.
 * Subclasses store cumulative depths per interval end; DifferenzHnGesamt turns them into
 * per-interval depths, and UmkehrungEuler2 may then reorder them.
 */
using System;
using System.Collections;


namespace PelraRo
{
	internal abstract class Regenstatistik
	{
		protected double m_fN;                     // Anzahl Blockregen/Jahr
		protected double m_fT;                     // Wiederkehrzeit
		protected long m_fD;                       // Regendauer (min)
		protected int  m_iDeltaT;
		protected double[] m_fXFeld;               // Stützstellen x-Feld
		protected double[] m_fYFeld;               // Stützstellen y-Feld
		protected int m_iIntervalle;               // Intervalle in analog Regenreihen
		protected ArrayList m_alHn;                // Arraylist für Niederschlagshöhen

		public Regenstatistik( long fD, double fT, int iDeltaT )
		{
			m_fD=fD;
			m_fT=fT;
			m_iDeltaT = iDeltaT;

			this.Init();
		}
		
		public ArrayList ArrListHn
		{
			get{ return m_alHn; }
		}

		private void Init()
		{
			m_fN = (m_fT != 0)?1/m_fT:0;
			// This is integer division: 60 minutes at ΔT 5 gives 12 intervals, and so does 62. A
			// zero T or ΔT gives 0 instead of failing.
			m_iIntervalle = (m_iDeltaT != 0)?((int)m_fD / m_iDeltaT):0;
			
			m_alHn = new ArrayList(m_iIntervalle);
			for (int i=0; i< m_iIntervalle; i++)
			{
				m_alHn.Add(0.0);
			}
		}

		public virtual void DifferenzHnGesamt()
		{
			int i=0;
			int j=m_iDeltaT;
			double Wert = 0.0;
			ArrayList arrTmp = new ArrayList(m_iIntervalle);

			for (i=0; i< m_iIntervalle; i++)
			{
				arrTmp.Add(0.0F);
			}

			for (i=0; i < arrTmp.Count;i++)
			{
				// j equals ΔT only on the first pass, so the first depth is kept and every later
				// one becomes the difference to its predecessor, each rounded half up to 0.01. For
				// example, 5.0, 8.5, 10.2 become 5.0, 3.5, 1.7.
				if (j == m_iDeltaT)
				{
					Wert = (double)m_alHn[i] * 100;
					Wert = Math.Floor(Wert+0.5);
					arrTmp[i] = Wert/100;
				}
				else
				{
					Wert = ((double)m_alHn[i] - (double)m_alHn[i-1]) * 100;
					Wert = Math.Floor(Wert+0.5);
					arrTmp[i] = Wert/100;
				}
				j = j + m_iDeltaT;
			}

			m_alHn = arrTmp;
		}

		public void UmkehrungEuler2()
		{
			int i=0;
			int anzbloecke=0;
			double dTemp = 0.0;

			// Reverses the first third of the intervals. With 12 intervals anzbloecke = 4, so
			// entries 0↔3 and 1↔2 swap; 3 or 4 intervals swap 0↔1, while 1, 2 or 5 intervals keep
			// their order.
			switch(m_iIntervalle)
			{
				case 3:
				case 4:
					anzbloecke = 2;
					break;
				case 2:
					break;
				case 1:
					break;
				default:
					anzbloecke = m_iIntervalle / 3;
					break;
			}

			for (i=0; i<(anzbloecke / 2); i++)
			{
				dTemp = (double)m_alHn[i];
				m_alHn[i] = m_alHn[anzbloecke -1 - i];
				m_alHn[anzbloecke -1 - i] = dTemp;
			}
		}
	}
}
