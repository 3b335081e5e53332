/*
 * Computes cumulative rain depths at each interval end from six x and six y KOSTRA-DWD support
 * values, taken at the durations 15, 60, 720, 1440, 2880 and 4320 minutes. U takes the x values as
 * the lower and upper bounds of five duration ranges, and W derives matching w values.
 * Parameterausgleich fits curves through the first two ranges, and Create evaluates them for the
 * return period. Create must run before DifferenzHnGesamt, since the base constructor leaves only
 * zeros.
 */
using System;

namespace PelraRo
{
	internal class RegenstatistikDWDKostra : Regenstatistik
	{
		private double m_fU;
		private double m_fW;

		/// <summary>
		/// Index r covers range r: Unten holds the value at the range's shorter duration and Oben
		/// the value at its longer one.
		/// </summary>
		private double[] m_fUUnten = new double[5];
		private double[] m_fUOben	= new double[5];
		private double[] m_fWUnten = new double[5];
		private double[] m_fWOben = new double[5];

		/// <summary>
		/// Fit coefficients: index 0 for 15–60 min, index 1 for 60–720 min.
		/// </summary>
		private double[] m_fBu	= new double[3];
		private double[] m_fAu = new double[3];
		private double[] m_fBw = new double[3];
		private double[] m_fAw = new double[3];

		public RegenstatistikDWDKostra( long lRegendauer,
										double fT, 
										int lDeltaT, 
										int lAnzInterv, 
										double[] dXFeld, 
										double[] dYFeld ) : base( lRegendauer, fT, lDeltaT )
		{
			m_fXFeld = dXFeld;
			m_fYFeld = dYFeld;
		}

		public void Create()
		{
			int i=0;
			int k=0;

			double lnkd=0.0;
			double lnt=0.0;
			double Niederschlag=0.0;
			double Tmp=0.0;
			double Tmp2=0.0;

			U();
			W();
			this.Parameterausgleich();

			k=0;
			i=m_iDeltaT;
			for (;k < m_iIntervalle;k++)
			{
				// i is the duration in minutes up to the end of interval k: ΔT, 2ΔT and so on.
				lnkd = (i > 0)?Math.Log(i)	:0;
				lnt = Math.Log(m_fT);
				// Up to 60 min, u = a·D/(D+b) and w = exp(a + b·ln D)·ln T.
				if (i >= 5 && i <=60)  
				{
					m_fU = m_fAu[0] * i / (i + m_fBu[0]); 
					m_fW = Math.Exp(m_fAw[0] + m_fBw[0] * lnkd) * lnt;
					Niederschlag = m_fU + m_fW;
					m_alHn[k]=Niederschlag;
				}
				else if (i > 60 && i <= 720) 
				{
					// Between 60 and 720 min, both u and w are straight lines in log-log scale; a
					// non-positive logarithm gives 0.
					Niederschlag = m_fAu[1] + m_fBu[1] * lnkd;
					m_fU = (Niederschlag>0)?Math.Exp(Niederschlag):0;
					Niederschlag = m_fAw[1] + m_fBw[1] * lnkd;
					m_fW = (Niederschlag>0)?Math.Exp(Niederschlag):0;
					Niederschlag = (m_fT > 0)?m_fU + m_fW * lnt:0;
					m_alHn[k]=Niederschlag;		
				}
				else 
				{
					double  TmpWert = 0.0;
					// Beyond 720 min the depth is interpolated linearly between the range's two
					// bounds, each evaluated at return period T. Above 4320 min no branch matches,
					// so the entry keeps its zero.
					if (i <= 1440) 
					{
						Tmp = m_fUUnten[2] + m_fWUnten[2] * lnt;
						Tmp2 = m_fUOben[2] + m_fWOben[2] * lnt;
						TmpWert = (i - 720) * (Tmp2 - Tmp) / 720 + Tmp;
						m_alHn[k]=TmpWert;
					}
					else if (i <= 2880) 
					{
						Tmp = m_fUUnten[3] + m_fWUnten[3] * lnt;
						Tmp2 = m_fUOben[3] + m_fWOben[3] * lnt;
						TmpWert = (i - 1440) * (Tmp2 - Tmp) / 1440 + Tmp;
						m_alHn[k]=TmpWert;
					}
					else if (i <= 4320) 
					{
						Tmp = m_fUUnten[4] + m_fWUnten[4] * lnt;
						Tmp2 = m_fUOben[4] + m_fWOben[4] * lnt;
						TmpWert = (i - 2880) * (Tmp2 - Tmp) / 1440 + Tmp;
						m_alHn[k]=TmpWert;					
					}
				}

				i = i + m_iDeltaT;
			}  // end of for
		}

		private void U()
		{	
			m_fUUnten[0] = m_fXFeld[0];
			m_fUOben [0] = m_fXFeld[1];
			m_fUUnten [1] = m_fXFeld[1];
			m_fUOben  [1] = m_fXFeld[2];
			m_fUUnten [2] = m_fXFeld[2];
			m_fUOben  [2] = m_fXFeld[3];
			m_fUUnten [3] = m_fXFeld[3];
			m_fUOben  [3] = m_fXFeld[4];
			m_fUUnten [4] = m_fXFeld[4];
			m_fUOben  [4] = m_fXFeld[5];
		}

		private void W()
		{	
			// Because w = (y − u) / ln 100, u + w·ln T gives u at T = 1 and y at T = 100.
			double lnneu = Math.Log(100);
			m_fWUnten[0]	= (m_fYFeld[0] - m_fUUnten[0]) / lnneu;
			m_fWOben[0]	= (m_fYFeld[1] - m_fUOben[0]) / lnneu;
			m_fWUnten[1]	= (m_fYFeld[1] - m_fUUnten[1]) / lnneu;
			m_fWOben[1]	= (m_fYFeld[2] - m_fUOben[1]) / lnneu;
			m_fWUnten[2]	= (m_fYFeld[2] - m_fUUnten[2]) / lnneu;
			m_fWOben[2]	= (m_fYFeld[3] - m_fUOben[2]) / lnneu;
			m_fWUnten[3]	= (m_fYFeld[3] - m_fUUnten[3]) / lnneu;
			m_fWOben[3]	= (m_fYFeld[4] - m_fUOben[3]) / lnneu;
			m_fWUnten[4]	= (m_fYFeld[4] - m_fUUnten[4]) / lnneu;
			m_fWOben[4]	= (m_fYFeld[5] - m_fUOben[4]) / lnneu;
		}

		private void Parameterausgleich() 
		{
			double logdt60=0.0;
			double Tmp2 = 0.0;
			double Tmp=0.0;
			double logdt15=0.0;

			// logD für 60 und 15
			logdt60	= Math.Log(60);
			logdt15	= Math.Log(15);
			Tmp2		= logdt60 - logdt15;
			Tmp			= Math.Log(15);
			// b makes a·D/(D+b) pass through the lower value at 15 min and the upper value at 60
			// min; a then follows from the 15-minute point.
			m_fBu[0]	= 60 * (m_fUOben[0] - m_fUUnten[0]) / (4 * m_fUUnten[0] - m_fUOben[0]);
			// ln w is fitted as a line in ln D through both points, so a non-positive w yields
			// NaN.
			double dTmp = Math.Log(m_fWOben[0]) - Math.Log(m_fWUnten[0]);
			if (Tmp2 != 0) 
			{
				m_fBw[0]	= (dTmp!=0)?dTmp / Tmp2:0;
			} 
			else 
			{
				m_fBw[0]	= 0;
			}
			m_fAu[0]	= m_fUUnten[0] * (15 + m_fBu[0]) / 15;
			m_fAw[0]	= Math.Log(m_fWUnten[0]) - m_fBw[0] * Tmp;

			// logD für 720 und 60
			logdt60 = Math.Log(60);
			double logdt720 = Math.Log(720);
			Tmp2		= logdt720 - logdt60;
			Tmp			= Math.Log(60);

			if (Tmp2 != 0)  
			{
				m_fBu[1] = (Math.Log(m_fUOben[1]) - Math.Log(m_fUUnten[1])) / Tmp2;
				m_fBw[1] = (Math.Log(m_fWOben[1]) - Math.Log(m_fWUnten[1])) / Tmp2;
			} 
			else 
			{
				m_fBu[0] = 0;
				m_fBw[0] = 0;
			}
			m_fAu[1] = Math.Log(m_fUUnten[1]) - m_fBu[1] * Tmp;
			m_fAw[1] = Math.Log(m_fWUnten[1]) - m_fBw[1] * Tmp;
		}
	}
}
