/*
 * Builds rain time series as lists of timestamp/depth pairs spaced by a fixed interval width in
 * minutes, and reads precipitation depths from the KOSTRA grid. Create dispatches on the
 * distribution kind to one of four results: an empty list, an even block split, a per-interval
 * constant or a three-phase DVWK series, each counting whole intervals between begin and end. The
 * Euler path picks a Regenstatistik subclass from the method, data type and KOSTRA version, runs
 * its calculation steps and turns the resulting depth list into timestamped pairs. That path and
 * CalculateRegensummenFromKostra first store the interval width in the shared field that the
 * statistic constructors receive. The static helpers query a KOSTRA2020 instance by raster column
 * and row, either for a series of durations at one return period or for a fixed set of return
 * periods at one duration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Libs.KOSTRA2020;
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Location;

namespace Evdania.Langzeit
{
    /// <summary>
    /// The only instance state is the interval width, and the Euler entry points overwrite it on
    /// each call, so one instance works with one width at a time.
    /// </summary>
    public class RegenUtil
    {
        /// <summary>
        /// Interval width in minutes that is handed to every Regenstatistik constructor; it stays 0
        /// until set through the property or one of the Euler entry points.
        /// </summary>
        int m_iIntervallbreite = 0;

        public RegenUtil()
        {
        }

        public int Intervallbreite
        {
            get { return m_iIntervallbreite; }
            set { m_iIntervallbreite = value; }
        }

        /// <summary>
        /// Returns one entry per whole interval from datBegin, e.g. 60 minutes at width 7 gives 8
        /// entries starting at minutes 0 to 49, and the remaining 4 minutes get none. A width of 0
        /// raises DivideByZeroException in the non-empty cases because the count uses integer
        /// division. Block and Konst share the same even split, Std repeats dRegenMenge as every
        /// interval's value, and an enum value not listed leaves the result null.
        /// </summary>
        public List<EvdaniaKeyValuePair<DateTime, double?>> Create(DateTime datBegin, DateTime datEnde, double dRegenMenge, int iInteravallbreite, RegenVerteilungsArt rv)
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> liVerteilt = null;
            switch (rv)
            {
                case RegenVerteilungsArt.Leer:
                    liVerteilt = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                    break;
                case RegenVerteilungsArt.DVWK:
                    liVerteilt = DVWK(datBegin, datEnde, dRegenMenge, iInteravallbreite);
                    break;
                case RegenVerteilungsArt.Block:
                    liVerteilt = Block(datBegin, datEnde, dRegenMenge, iInteravallbreite);
                    break;
                case RegenVerteilungsArt.Std:
                    liVerteilt = Standard(datBegin, datEnde, dRegenMenge, iInteravallbreite);
                    break;
                case RegenVerteilungsArt.Konst:
                    liVerteilt = Block(datBegin, datEnde, dRegenMenge, iInteravallbreite);
                    break;
            }
            return liVerteilt;
        }

        private List<EvdaniaKeyValuePair<DateTime, double?>> DVWK(DateTime dtBegin, DateTime dtEnde, double dRegenSumme, int iInteravallbreite)
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> liVerteilt = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            // Duration in whole minutes, truncated; the phase boundaries below are measured
            // against this value.
            var bs = (int)dtEnde.Subtract(dtBegin).TotalMinutes;
            var iAnzahl = bs / iInteravallbreite;

            float dProzent1 = 0.3f;
            float dProzent2 = 0.2f;

            // The first 30% and the next 20% of the duration mark the phase boundaries, with the
            // float product truncated to whole minutes. Example: 60 minutes at width 5 gives
            // boundaries at minutes 18 and 30, so intervals starting at 0 to 15 fall in phase 1,
            // those at 20 and 25 in phase 2, and the remaining 6 in phase 3.
            int iDauer1 = (int)(bs * dProzent1);
            int iDauer2 = (int)(bs * dProzent2);

            DateTime dt1 = dtBegin.AddMinutes(iDauer1);
            DateTime dt2 = dtBegin.AddMinutes(iDauer1 + iDauer2);

            int iAnzahl1 = 0;
            int iAnzahl2 = 0;

            // Creates each slot with a null value and assigns it to a phase by its start time; the
            // values are filled in by the second loop once all phase counts are known.
            for (int i = 0; i < iAnzahl; i++)
            {
                DateTime dtTemp = dtBegin.AddMinutes(i * iInteravallbreite);
                liVerteilt.Add(new EvdaniaKeyValuePair<DateTime, double?>(dtTemp, null));

                if (dt1 > dtTemp)
                    iAnzahl1++;
                else if (dt2 > dtTemp)
                    iAnzahl2++;
            }

            // Values are rounded to 10 decimals, so the series keeps the scaled total up to that
            // rounding.
            int iDez = 10;
            // Phase 1 gets 20% of the total, phase 2 gets 50%, and phase 3 gets 30%, each split
            // evenly over its intervals. The 0.2f, 0.5f and 0.3f literals are floats, so the
            // factors carry float precision. If a phase has zero intervals, the double division
            // yields Infinity or NaN rather than throwing. Example: 12 mm over 4, 2 and 6
            // intervals gives 0.6, 3.0 and 0.6 mm. The share of a phase without intervals is
            // spread over the other phases in proportion to their shares.
            int iAnzahl3 = iAnzahl - (iAnzahl1 + iAnzahl2);
            // Example: with no phase-2 intervals the missing shares add up to 0.5, dSkal is 2, and
            // phases 1 and 3 then receive 40% and 60% of the total.
            double dSkal = 1.0 / (1.0 - ((iAnzahl1 == 0 ? 0.2f : 0f) + (iAnzahl2 == 0 ? 0.5f : 0f) + (iAnzahl3 == 0 ? 0.3f : 0f)));
            var vert1 = Math.Round((dRegenSumme * 0.2f * dSkal) / iAnzahl1, iDez);
            var vert2 = Math.Round((dRegenSumme * 0.5f * dSkal) / iAnzahl2, iDez);
            var vert3 = Math.Round((dRegenSumme * 0.3f * dSkal) / iAnzahl3, iDez);
            // Start times increase with the index, so the phases are contiguous and the counts
            // alone decide which value each index gets; a phase with zero intervals is never
            // assigned its Infinity or NaN value.
            for (int i = 0; i < iAnzahl; i++)
            {
                if (iAnzahl1 > i)
                    liVerteilt[i].Value = vert1;
                else if (iAnzahl2 + iAnzahl1 > i)
                    liVerteilt[i].Value = vert2;
                else
                    liVerteilt[i].Value = vert3;
            }

            return liVerteilt;
        }

        private List<EvdaniaKeyValuePair<DateTime, double?>> Block(DateTime datBegin, DateTime datEnde, double dRegenSumme, int iInteravallbreite)
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> liVerteilt = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            // The cast applies to TotalMinutes before the division, so the count is the whole
            // minutes divided by the width, truncated.
            var iAnzahl = (int)datEnde.Subtract(datBegin).TotalMinutes / iInteravallbreite;
            for (int i = 0; i < iAnzahl; i++)
            {
                // Each entry gets the total divided by the interval count, rounded to 2 decimals,
                // so the sum can differ slightly from dRegenSumme. For example, 10 mm over 3
                // intervals gives 3.33 each and 9.99 in all. With zero intervals the loop body
                // never runs and no division takes place.
                liVerteilt.Add(new EvdaniaKeyValuePair<DateTime, double?>(datBegin.AddMinutes(i * iInteravallbreite), Math.Round(dRegenSumme / iAnzahl, 2)));
            }
            return liVerteilt;
        }

        /// <summary>
        /// Unlike Block, the amount is not split: dMmProInter is written unchanged into every
        /// interval.
        /// </summary>
        private List<EvdaniaKeyValuePair<DateTime, double?>> Standard(DateTime datBegin, DateTime datEnde, double dMmProInter, int iInteravallbreite)
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> result = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            int iAnzahlIntervalle = (int)datEnde.Subtract(datBegin).TotalMinutes / iInteravallbreite;
            for (int i = 0; i < iAnzahlIntervalle; i++)
            {
                result.Add(new EvdaniaKeyValuePair<DateTime, double?>(datBegin.AddMinutes(i * iInteravallbreite), dMmProInter));
            }
            return result;
        }

        /// <summary>
        ///     Retourniert eine Liste (in Time Intervallbreite) mit den Werten der Euler Methode
        ///     (Euler Typ I ;  Euler Typ II Retouniert korrigierte Euler Werte)
        ///     mit den einzelnen Regenintervallen für den Otto-Koeniger und Huff Verteilung
        /// </summary>
        /// <param name="datBegin">Anfangszeitpunkt des Regens</param>
        /// <param name="datEnde">Endzeitpunkt des Regens</param>
        /// <param name="euler">Euler Methodentyp die angewendet wird der Berechnung</param>
        /// <param name="verfahren">Niederschlagsbeschreibung (Regenstatistik)</param>
        /// <param name="DatTyp">Auswahl  der Werten für die Summenmethode (<see cref="DatenTyp" />)</param>
        /// <param name="iRegendauer">Regenereignisdauer [min]</param>
        /// <param name="dWiederkehrzeit">Wiederkehrzeit</param>
        /// <param name="dRegenspende">Regenspende [mm/min]</param>
        /// <param name="iAnzWerte">Anzahl der Werten in Array</param>
        /// <param name="daWerte">Array der eingegebnen Werten  (zB. Niederschlagshöhe)</param>
        /// <returns><see cref="List"/></returns>
        public List<EvdaniaKeyValuePair<DateTime, double?>> CreateEuler(DateTime datBegin, DateTime datEnde, EulerTyp euler,
            MengeVerfahren verfahren, DatenTyp DatTyp, int iRegendauer, double dWiederkehrzeit, double dRegenspende,
            int iAnzWerte, double[] daWerte, int iIntervallBreite, EKostraTyp kostratyp)
        {
            // The width must be stored before the private overload runs, because that overload
            // passes the field, not a parameter, to the statistic constructors.
            m_iIntervallbreite = iIntervallBreite;
            //Euler Methode
            var alEulerAuswertung = CreateEuler(datBegin, datEnde, euler, verfahren, DatTyp, iRegendauer,
                dWiederkehrzeit, dRegenspende, iAnzWerte, daWerte, kostratyp);

            //Umwandlung "List<double>" in "List<EvdaniaKeyValuePair>"
            return CreateValuePairListFromAlist(datBegin, datEnde, m_iIntervallbreite, alEulerAuswertung);
        }

        /// <summary>
        ///     Erzeugt der Liste <see cref="List" />  Mit dem Euler Verfahren wird die Rinnenganglinie
        ///     (Regenintensität auf konstantes Zeitintervall)
        ///     berechnet.
        /// </summary>
        /// <returns><see cref="List" />  Liste mit dem Werten von Euler Methode</returns>
        private List<double> CreateEuler(DateTime datBegin, DateTime datEnde, EulerTyp euler, MengeVerfahren verfahren,
            DatenTyp DatTyp, int iRegendauer, double dWiederkehrzeit, double dRegenspende, int iAnzWerte,
            double[] daWerte, EKostraTyp kostratyp)
        {
            // Stays null when verfahren matches neither case, because no statistic is built.
            List<double> alEulerAuswertung = null;

            Regenstatistik regenstatistik = null;
            switch (verfahren)
            {
                case MengeVerfahren.Kostra:
                    // With the Kostra method, only DatenTyp.Kostra selects a KOSTRA version; any
                    // other data type treats daWerte as directly entered values.
                    if (DatTyp == DatenTyp.Kostra)
                    {
                        // The KOSTRA version decides the statistic subclass, and an unrecognised
                        // version throws. The 2020 variant receives null as its extra fifth
                        // argument.
                        if (kostratyp == EKostraTyp.KOS2000)
                        {
                            regenstatistik = new RegenstatistikDWDKostra(iRegendauer, dWiederkehrzeit,
                                m_iIntervallbreite, daWerte);
                        }
                        else if (kostratyp == EKostraTyp.KOS2010)
                        {
                            regenstatistik = new RegenstatistikDWDKostra2010(iRegendauer, dWiederkehrzeit,
                                m_iIntervallbreite, daWerte);
                        }
                        else if (kostratyp == EKostraTyp.KOS2010R)
                        {
                            regenstatistik = new RegenstatistikDWDKostra2010R(iRegendauer, dWiederkehrzeit,
                                m_iIntervallbreite, daWerte);
                        }
                        else if (kostratyp == EKostraTyp.Kostra2020)
                        {
                            regenstatistik = new RegenstatistikDWDKostra2020(iRegendauer, dWiederkehrzeit,
                                m_iIntervallbreite, daWerte, null);
                        }
                        else { throw new Exception("unbekannte KOSTRA Version"); }
                    }
                    else
                    {
                        regenstatistik = new RegenstatistikDirekteingabe(iRegendauer, dWiederkehrzeit, m_iIntervallbreite,
                            daWerte);
                    }
                    break;
                case MengeVerfahren.Reinhold:
                    // The Reinhold method works from the rain intensity dRegenspende instead of
                    // the daWerte array.
                    regenstatistik = new RegenstatistikZeitbeiwertfunktion(iRegendauer, dWiederkehrzeit,
                        m_iIntervallbreite, dRegenspende);
                    break;
            }
            if (regenstatistik != null)
            {
                // These steps run in this fixed order on the same statistic instance, and
                // ArrListHn is read only after them; for Euler2 the extra UmkehrungEuler2 call
                // follows DifferenzHnGesamt.
                regenstatistik.Create();
                regenstatistik.DifferenzHnGesamt();
                if (euler == EulerTyp.Euler2)
                    regenstatistik.UmkehrungEuler2();
                alEulerAuswertung = regenstatistik.ArrListHn;
            }

            return alEulerAuswertung;
        }

        /// <summary>
        ///     Berechnet die Regenmenge aus Kostra Werten (einzelne Regenintervallen) für Otto-Koeniger und Huf
        /// </summary>
        /// <param name="iRegendauer">Regenereignisdauer [min]</param>
        /// <param name="dWiederkehrzeit">Wiederkehrzeit</param>
        /// <returns>Regenmenge</returns>
        internal double CalculateRegensummenFromKostra(int iRegendauer, double dWiederkehrzeit, double[] dKostraWerte, int intervallBreite,
            EKostraTyp typ)
        {
            m_iIntervallbreite = intervallBreite;
            // Sets the shared width first, for the same reason as in CreateEuler.
            var alHiNToatal = CreateEulerFromKostraDatensatzForOtterKoeniger(iRegendauer, dWiederkehrzeit, dKostraWerte, typ);

            double dRegenMenge = 0;
            // Sums the unrounded interval values, so the result can differ slightly from the sum
            // of the 2-decimal values that CreateEuler returns.
            for (int i = 0; i < alHiNToatal.Count; i++)
            {
                dRegenMenge += (double)alHiNToatal[i];
            }
            return dRegenMenge;
        }

        /// <summary>
        /// Repeats the KOSTRA-version selection of CreateEuler without the data-type check and
        /// without the Euler2 step, and throws on an unrecognised version.
        /// </summary>
        private List<double> CreateEulerFromKostraDatensatzForOtterKoeniger(int iRegendauer, double dWiederkehrzeit,
            double[] daWerte, EKostraTyp typ)
        {
            Regenstatistik regenstatistik = null;

            if (typ == EKostraTyp.KOS2000)
            {
                regenstatistik = new RegenstatistikDWDKostra(iRegendauer, dWiederkehrzeit,
                    m_iIntervallbreite, daWerte);
            }
            else if (typ == EKostraTyp.KOS2010)
            {
                regenstatistik = new RegenstatistikDWDKostra2010(iRegendauer, dWiederkehrzeit,
                    m_iIntervallbreite, daWerte);
            }
            else if (typ == EKostraTyp.KOS2010R)
            {
                regenstatistik = new RegenstatistikDWDKostra2010R(iRegendauer, dWiederkehrzeit,
                    m_iIntervallbreite, daWerte);
            }
            else if (typ == EKostraTyp.Kostra2020)
            {
                regenstatistik = new RegenstatistikDWDKostra2020(iRegendauer, dWiederkehrzeit,
                    m_iIntervallbreite, daWerte, null);
            }
            else { throw new Exception("unbekannte KOSTRA Version"); }

            regenstatistik.Create();
            regenstatistik.DifferenzHnGesamt();
            return regenstatistik.ArrListHn;
        }

        /// <summary>
        ///     Erzeugt eine Liste mit Datum und Wert Pair aus eine liste .
        /// </summary>
        /// <returns>
        ///     <see cref="List{T}" />
        /// </returns>
        private List<EvdaniaKeyValuePair<DateTime, double?>> CreateValuePairListFromAlist(DateTime datBegin, DateTime datEnde, int iIntBreite, List<double> alWert)
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> liValuePair = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            // The number of pairs follows the value list, not the begin and end times. Each
            // timestamp is datBegin plus i widths and each value is rounded to 2 decimals.
            // Example: width 5 with values 1.234 and 2.0 gives 1.23 at datBegin and 2.0 five
            // minutes later.
            for (int i = 0; i < alWert.Count; i++)
            {
                liValuePair.Add(new EvdaniaKeyValuePair<DateTime, double?>(datBegin.AddMinutes(i * iIntBreite), Math.Round(alWert[i], 2)));
            }
            return liValuePair;
        }

        /// <summary>
        /// Anzahl Jahre  zwischen den zwei Datum
        /// </summary>
        /// <param name="anfang">Anfangs Datum</param>
        /// <param name="ende">Letztes Datum</param>
        /// <returns><see cref="double"/></returns>
        public static double AnzahlJahre(DateTime anfang, DateTime ende)
        {
            var tspan = ende - anfang;
            // Divides by the mean Julian year length of 365.25 days, so 730.5 days give exactly
            // 2.0; the result is negative when ende lies before anfang.
            return tspan.TotalDays / 365.25; 
        }
       

        /// <summary> Kostrawerte mit der neuen Formel</summary>
        /// <param name="dJahr">Wiederkehrzeit</param>
        /// <param name="iAnzahlIntervalle">Anzahl Iterrvalle</param>
        /// <param name="iIntervallbreite">Intervall breite</param>
        /// <returns><see cref="double"/></returns>
        public static double[] GetWerteKostra2020(double dJahr, int iAnzahlIntervalle, int iIntervallbreite, int spalte, int zeile)
        {
            // Delegates with a null DIN1986Params, which the private overload passes unchanged to
            // every lookup.
            return GetWerteKostra2020(null, dJahr, iAnzahlIntervalle, iIntervallbreite, spalte, zeile);
        }
        private static double[] GetWerteKostra2020(DIN1986Params par, double dJahr, int iAnzahlIntervalle, int iIntervallbreite, int spalte, int zeile)
        {
            Evdania.Libs.KOSTRA2020.KOSTRA2020 kostra2020 = new Evdania.Libs.KOSTRA2020.KOSTRA2020();
            RasterIndexLocation rLoc = new RasterIndexLocation(spalte, zeile);

            List<Dauer> lstDauer = new List<Dauer>();
            // Durations are whole multiples of the width, starting at one width. For example, 3
            // intervals of 5 minutes ask for 5, 10 and 15 minutes, and a count of zero or less
            // gives an empty array.
            for (int i = 1; i <= iAnzahlIntervalle; i++)
            {
                lstDauer.Add(Evdania.Libs.KOSTRA2020.Core.Dauer.Create(i * iIntervallbreite));

            }

            List<double> dHn = new List<double>();
            // A failing lookup passes its exception on, so the array always holds iAnzahlIntervalle depths.
            foreach (var item in lstDauer)
            {
                var nsHoehe = kostra2020.GetNiederschlagEinzel(item, Wiederkehrzeit.Create(dJahr), rLoc, par);
                // .Value throws if the depth is null.
                dHn.Add(nsHoehe.HoeheFuerModellregen.Value);
            }
            return dHn.ToArray();

        }

        public static List<KeyValuePair<double, double>> GetTabelKostra2020(int iDauer, int spalte, int zeile)
        {
            Evdania.Libs.KOSTRA2020.KOSTRA2020 kostra2020 = new Evdania.Libs.KOSTRA2020.KOSTRA2020();
            RasterIndexLocation rLoc = new RasterIndexLocation(spalte, zeile);

            // Fixed return periods in years; the table holds at most these nine rows, in this
            // order.
            int[] iArWkz = { 1, 2, 3, 5, 10, 20, 30, 50, 100 };
            List<Wiederkehrzeit> lstWkz = new List<Wiederkehrzeit>();
            iArWkz.ToList().ForEach(wert => lstWkz.Add(Wiederkehrzeit.Create(wert)));
            Dauer dauer = Dauer.Create(iDauer);
            List<KeyValuePair<double, double>> dHn = new List<KeyValuePair<double, double>>();
            // Any exception inside the loop ends it silently and the rows gathered so far are
            // returned, so a caller can receive fewer than nine pairs or an empty list.
            try
            {
                foreach (var item in lstWkz)
                {
                    var nsHoehe = kostra2020.GetNiederschlagEinzel(dauer, item, rLoc, null);

                    // A null depth is stored as 0 instead of throwing, unlike the series in
                    // GetWerteKostra2020; the key is the return period's Jahre value.
                    dHn.Add(new KeyValuePair<double, double>(item.Jahre, nsHoehe.HoeheFuerModellregen.GetValueOrDefault()));
                }
            }
            catch (Exception)
            {
            }
            return dHn;

        }
    }
}
