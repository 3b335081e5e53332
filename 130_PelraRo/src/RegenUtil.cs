/*
 * Builds rain time series as lists of timestamp/value pairs, one pair per interval of a given
 * width in minutes, starting at the begin time. Create spreads a total depth over the event by a
 * chosen distribution. CreateEuler fills a Regenstatistik subclass, turns its cumulative depths
 * into per-interval depths and stamps them with times. CalculateRegensummenFromKostra sums such
 * KOSTRA depths into one total. The Euler paths first store the width in m_iIntervallbreite,
 * because the private helpers read the width from that field and not from a parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Evdania.Extran.Database;

namespace PelraRo
{
	public class RegenUtil
	{
		#region fields===========================================================//
		/// <summary>
		/// Interval width in minutes handed to the statistics; each CreateEuler and
		/// CalculateRegensummenFromKostra call overwrites it.
		/// </summary>
		private int m_iIntervallbreite;
		#endregion

		#region con/destruction==================================================//
		public RegenUtil()
		{
		}
		#endregion

		#region Properties========================================================//
		public int Intervallbreite
		{
			get
			{
				return m_iIntervallbreite;
			}
			set
			{
				m_iIntervallbreite = value;
			}
		}
		#endregion

		#region methods===========================================================//
		/// <summary>
		/// Leer yields an empty list, and Konst is built the same way as Block. A value of rv with
		/// no case leaves the result null.
		/// </summary>
		public List<EvdaniaKeyValuePair<DateTime, double?>> Create(DateTime datBegin, 
			DateTime datEnde, double dRegenMenge, int iInteravallbreite, 
			RegenVerteilungsArt rv)
		{
			List<EvdaniaKeyValuePair<DateTime, double?>> liste = null;

			switch (rv)
			{
				case RegenVerteilungsArt.Leer:
					liste = new List<EvdaniaKeyValuePair<DateTime, double?>>();
					break;
				case RegenVerteilungsArt.DVWK:
					liste = DVWK(datBegin, datEnde, dRegenMenge, iInteravallbreite);
					break;
				case RegenVerteilungsArt.Block:
					liste = Block(datBegin, datEnde, dRegenMenge, iInteravallbreite);
					break;
				case RegenVerteilungsArt.Std:
					liste = Standard(datBegin, datEnde, dRegenMenge, iInteravallbreite);
					break;
				case RegenVerteilungsArt.Konst:
					liste = Block(datBegin, datEnde, dRegenMenge, iInteravallbreite);
					break;
			}

			return liste;
		}

		private List<EvdaniaKeyValuePair<DateTime, double?>> DVWK(
            DateTime dtBegin, DateTime dtEnde, double dRegenSumme, int iInteravallbreite)
		{
			List<EvdaniaKeyValuePair<DateTime, double?>> arrRegen = 
                new List<EvdaniaKeyValuePair<DateTime, double?>>();
		
			// The duration is cut to whole minutes and the interval count drops any remainder: 62
			// minutes at width 5 gives 12 intervals, so the series can end before dtEnde. A width
			// of zero throws DivideByZeroException.
			int iRegenDauer = (int)dtEnde.Subtract(dtBegin).TotalMinutes;
			int iNoIntervall = iRegenDauer / iInteravallbreite;
			// The event is cut into three sections. Intervals starting before 30 % of the duration
			// get 20 % of the total, those starting before 50 % get 50 %, and the rest get 30 %.
			// For 60 minutes at width 5 the marks are 18 and 30, so starts 0–15 give i3 = 4,
			// starts 20–25 give i2 = 2, and six intervals remain.
			int i3Drittel = (int)(iRegenDauer * 0.3f);
			int i2Drittel = (int)(iRegenDauer * 0.5f);
			DateTime dt1drittel = dtBegin.AddMinutes(i3Drittel);
			DateTime dt2drittel = dtBegin.AddMinutes(i2Drittel);

			int i3 = 0;
			int i2 = 0;

			for (int i = 0; i < iNoIntervall; i++)
			{
				DateTime dt = dtBegin.AddMinutes(i*iInteravallbreite);
				arrRegen.Add(new EvdaniaKeyValuePair<DateTime, double?>(dt, null));
				if (dt1drittel > dt)
					i3++;
				else if (dt2drittel > dt)
					i2++;
			}
			// The share of a section without intervals is spread over the other sections in
			// proportion to their shares.
			int i30 = iNoIntervall - (i3 + i2);
			// Example of the scaling: with i3 = 0, dSkal = 1 / (1 - 0.2) = 1.25, so the other two
			// sections receive 62.5 % and 37.5 %.
			double dSkal = 1.0 / (1.0 - ((i3 == 0 ? 0.2f : 0f) + (i2 == 0 ? 0.5f : 0f) + (i30 == 0 ? 0.3f : 0f)));
			// Each share is split evenly over its section and rounded to 0.01, so the series need
			// not add up exactly to dRegenSumme. With 12 mm in the 60-minute example, this gives
			// 0.6, 3.0 and 0.6 mm per interval.
			double d20
				= Math.Round(dRegenSumme * 0.2f * dSkal / i3, 2);
			double d50  = Math.Round(dRegenSumme * 0.5f * dSkal / i2, 2);
			double d30 
				= Math.Round(dRegenSumme * 0.3f * dSkal / i30, 2);

			for (int i = 0; i < iNoIntervall; i++)
			{
				// Values are assigned by index in section order; this matches the counts from the
				// first loop because interval starts only increase.
				if (i3 > i)
					arrRegen[i].Value = d20;
				else if ((i2 + i3) > i)
					arrRegen[i].Value = d50;
				else
					arrRegen[i].Value = d30;
			}
			return arrRegen;
		}

		private List<EvdaniaKeyValuePair<DateTime, double?>> Block(
            DateTime datBegin, DateTime datEnde, 
            double dRegenSumme, int iInteravallbreite)
		{
			List<EvdaniaKeyValuePair<DateTime, double?>> arrRegen 
                = new List<EvdaniaKeyValuePair<DateTime, double?>>();

			TimeSpan ts = datEnde.Subtract(datBegin);
			int iRegenDauer = (int)ts.TotalMinutes;
			int iNoIntervall = iRegenDauer / iInteravallbreite;
			// The total is split evenly and rounded to 0.01: 10 mm over 3 intervals gives 3.33
			// each, 9.99 mm in all.
			double dHoehe = Math.Round(dRegenSumme / iNoIntervall, 2);
			for (int i = 0; i < iNoIntervall; i++)
			{
				arrRegen.Add(new EvdaniaKeyValuePair<DateTime, double?>(
                    datBegin.AddMinutes(i * iInteravallbreite), dHoehe));
			}
			return arrRegen;
		}

		/// <summary>
		/// Unlike Block, the value is used as the depth of every interval and is not divided, so
		/// the series sum grows with the interval count.
		/// </summary>
		private List<EvdaniaKeyValuePair<DateTime, double?>> Standard(
            DateTime datBegin, DateTime datEnde, 
            double dMmProInter, int iInteravallbreite)
		{
			List<EvdaniaKeyValuePair<DateTime, double?>> arrRegen 
                = new List<EvdaniaKeyValuePair<DateTime, double?>>();

			int iRegenDauer = (int)datEnde.Subtract(datBegin).TotalMinutes;
			int iNoIntervall = iRegenDauer / iInteravallbreite;
			for (int i = 0; i < iNoIntervall; i++)
			{
				arrRegen.Add(new EvdaniaKeyValuePair<DateTime, double?>(
					datBegin.AddMinutes(i * iInteravallbreite), dMmProInter));
			}
			return arrRegen;
		}

		#region Euler Regenverteilung=============================================//
		/// <summary>
		/// The number of pairs equals the statistic's interval count, iRegendauer /
		/// iIntervallBreite, and datEnde does not limit it. Each value is rounded to 0.01.
		/// </summary>
		public List<EvdaniaKeyValuePair<DateTime, double?>> CreateEuler(
			DateTime datBegin, 
			DateTime datEnde, EulerTyp euler, 
			MengeVerfahren verfahren, DatenTyp DatTyp, int iRegendauer, 
			double dWiederkehrzeit, double dRegenspende, int iAnzWerte, 
			double[] daWerte, int iIntervallBreite)
		{
			m_iIntervallbreite = iIntervallBreite;

			ArrayList liste
				= CreateEuler(datBegin, datEnde, euler, verfahren, DatTyp, iRegendauer, 
                              dWiederkehrzeit, dRegenspende, iAnzWerte, daWerte);

			return CreateValuePairListFromAlist(datBegin, datEnde, m_iIntervallbreite, liste);
		}

		private ArrayList CreateEuler(DateTime datBegin, DateTime datEnde, 
			EulerTyp euler, 
			MengeVerfahren verfahren, DatenTyp DatTyp, int iRegendauer, 
			double dWiederkehrzeit, double dRegenspende, 
			int iAnzWerte, double[] daWerte)
		{
			// daWerte holds two halves of equal length, the x support values first and the y
			// values second. With 12 entries, x = daWerte[0..5] and y = daWerte[6..11].
			int iLength = daWerte.Length / 2;
			double[] dXStoststellen = new double[iLength];
			double[] dYStoststellen = new double[iLength];

			ArrayList alErgebnisse = null;


			if (verfahren == MengeVerfahren.Kostra)
			{
				for (long i = 0; i< iLength; i++)
				{
					dXStoststellen[i] = daWerte[i];
					dYStoststellen[i] = daWerte[i+iLength];
				}
			}

			switch (verfahren)
			{
				case MengeVerfahren.Kostra:

					// Create fills cumulative depths from the support values, then
					// DifferenzHnGesamt turns them into per-interval depths. Euler2 reorders only
					// after that, so it moves interval depths, not sums.
					if (DatTyp == DatenTyp.Kostra)
					{
						RegenstatistikDWDKostra regenstatistik =
							new RegenstatistikDWDKostra(iRegendauer, dWiederkehrzeit, 
                                            m_iIntervallbreite, 
                                            iLength, dXStoststellen, dYStoststellen);

						regenstatistik.Create();
						regenstatistik.DifferenzHnGesamt();
						
						if (euler == EulerTyp.Euler2)
						{
							regenstatistik.UmkehrungEuler2();
						}

						alErgebnisse = regenstatistik.ArrListHn;
					}
					else
					{
						// Direct input takes the whole daWerte as cumulative depths at each
						// interval end, so no Create step runs here.
						RegenstatistikDirekteingabe regenstatistik =
							new RegenstatistikDirekteingabe(iRegendauer, dWiederkehrzeit, 
                                            m_iIntervallbreite, iLength, daWerte);

						regenstatistik.DifferenzHnGesamt();
						
						if (euler == EulerTyp.Euler2)
						{
							regenstatistik.UmkehrungEuler2();
						}

						alErgebnisse = regenstatistik.ArrListHn;						
					}
					break;

				// This method derives the depths from dRegenspende and does not read daWerte.
				case MengeVerfahren.Reinhold:
					RegenstatistikZeitbeiwertfunktion regenstatistikZ =
						new RegenstatistikZeitbeiwertfunktion(iRegendauer, dWiederkehrzeit, 
                                            m_iIntervallbreite, dRegenspende);

					regenstatistikZ.Create();
					regenstatistikZ.DifferenzHnGesamt();
						
					if (euler == EulerTyp.Euler2)
					{
						regenstatistikZ.UmkehrungEuler2();
					}
					alErgebnisse = regenstatistikZ.ArrListHn;
					break;
			}

			return alErgebnisse;
		}

		/// <summary>
		/// The sum of the interval depths telescopes back to the cumulative depth at the last whole
		/// interval of iRegendauer, up to the 0.01 rounding applied per interval.
		/// </summary>
		internal double CalculateRegensummenFromKostra(int iRegendauer, 
			double dWiederkehrzeit, double[] dKostraWerte, int intervallBreite)
		{
			m_iIntervallbreite = intervallBreite;
			ArrayList liste
				= CreateEulerFromKostraDatensatzForOtterKoeniger(iRegendauer, 
                                             dWiederkehrzeit, dKostraWerte);

			double dSumme = 0;

			for(int i = 0; i < liste.Count; i++)
			{
				dSumme += (double)liste[i];
			}

			return dSumme;
		}

		/// <summary>
		/// Same steps as the KOSTRA branch of CreateEuler, but without the Euler2 reordering, which
		/// would not change a sum.
		/// </summary>
		private ArrayList CreateEulerFromKostraDatensatzForOtterKoeniger(int iRegendauer, 
						double dWiederkehrzeit, double[] daWerte)
		{
			int iLength = daWerte.Length / 2;
			double[] dXStoststellen = new double[iLength];
			double[] dYStoststellen = new double[iLength];

			ArrayList alErgebnisse = null;


			for (long i = 0; i< iLength; i++)
			{
				dXStoststellen[i] = daWerte[i];
				dYStoststellen[i] = daWerte[i+iLength];
			}

			RegenstatistikDWDKostra regenstatistik =
				new RegenstatistikDWDKostra(iRegendauer, dWiederkehrzeit,
				m_iIntervallbreite, iLength,
				dXStoststellen, dYStoststellen);
			regenstatistik.Create();
			regenstatistik.DifferenzHnGesamt();

			alErgebnisse = regenstatistik.ArrListHn;

			return alErgebnisse;
		}

		private List<EvdaniaKeyValuePair<DateTime, double?>>
			CreateValuePairListFromAlist(DateTime datBegin, DateTime datEnde, 
			int iIntBreite, ArrayList alWert)
		{
			List<EvdaniaKeyValuePair<DateTime, double?>> arrRegen
                                 = new List<EvdaniaKeyValuePair<DateTime, double?>>();

			// The i-th value belongs to the interval starting at datBegin + i·iIntBreite. Each
			// element must be a boxed double for the cast to succeed.
			for (int i = 0; i < alWert.Count; i++)
			{
				arrRegen.Add(new EvdaniaKeyValuePair<DateTime, double?>(
						datBegin.AddMinutes(i * iIntBreite), 
						Math.Round((double)alWert[i], 2)));
			}
			return arrRegen;
		}
		#endregion
		#endregion
	}
}
