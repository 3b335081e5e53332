/*
 * Finds, for one duration level, the largest sum of consecutive time-step values inside a window
 * of that duration, and supplies the lists of duration levels in minutes used for long-term event
 * evaluation. Callers build one instance per duration with CreateStufenliste, pass one value per
 * time step to Next, read Maximum, and call Reset before reusing an instance. The duration lists
 * come from a fixed table, or, for statistical event selection, from
 * GetDauerstufenKostraStatistik; the public variants trim that list around a rain duration or a
 * given maximum duration. CreateMissedWiederkehrzeitprofile uses these lists to fill empty
 * return-period profiles of precipitation events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///     Hilfsklasse zur Berechnung eines Langzeitereignisses
    /// </summary>
    public class LangzeitDauerstufe
    {
        private int dauer;
        /// <summary>
        /// Running sum of the values currently held in queue, which is the current window.
        /// </summary>
        private double summe;
        /// <summary>
        /// Largest window sum seen since the last Reset. It starts at 0, so if every window sum is
        /// negative it stays 0.
        /// </summary>
        private double maximum;
        /// <summary>
        /// Window length in time steps, derived once in the constructor; Reset leaves it unchanged.
        /// </summary>
        private int anzahl;
        private Queue<double> queue;

        public int Dauer { get { return dauer; } }
        public double Maximum { get { return maximum; } }

        /// <summary>
        ///     Konstruktor von LangzeitDauerstufe
        /// </summary>
        /// <param name="d">Dauer</param>
        public LangzeitDauerstufe(int d, int zeitschritt)
        {
            dauer = d;
            // Integer division: a duration of 15 with a time step of 5 gives a window of 3 values,
            // and 17 also gives 3. A time step of 0 throws a DivideByZeroException. A duration
            // shorter than the time step gives 0, and then every value is dequeued straight away,
            // so Maximum stays 0.
            anzahl = dauer / zeitschritt;
            queue = new Queue<double>();
            // Reset needs queue to exist, so queue must be created before this call.
            Reset();
        }

        /// <summary>
        ///     Verarbeitung des nächsten Wertes
        /// </summary>
        /// <param name="wert">nächster Wert</param>
        public void Next(double wert)
        {
            queue.Enqueue(wert);
            summe += wert;
            // Until the window is full, partial sums also count toward the maximum. With a window
            // of 3 and inputs 1, 2, 3, 4, the sums are 1, 3, 6 and then 10 - 1 = 9, so Maximum
            // ends at 9.
            if (queue.Count > anzahl)
            {
                summe -= queue.Dequeue();
            }
            if (summe > maximum)
            {
                maximum = summe;
            }
        }

        /// <summary>
        ///     Zurücksetzen der Variablen bis auf die Dauer
        /// </summary>
        public void Reset()
        {
            summe = 0;
            maximum = 0;
            queue.Clear();
        }
        
        public static List<LangzeitDauerstufe> CreateStufenliste(LangzeitParametersatzDO lzpar, int zeitschritt = 5)
        {
            int[] stufen = GetDauerstufen(lzpar);

            return CreateStufenliste(stufen, zeitschritt);
        }

        /// <summary>
        /// Creates one instance per entry, in input order, with duplicates kept, all using the same
        /// time step.
        /// </summary>
        public static List<LangzeitDauerstufe> CreateStufenliste(int[] dauerstufen, int zeitschritt = 5)
        {
            List<LangzeitDauerstufe> liste = new List<LangzeitDauerstufe>();

            for (int i = 0; i < dauerstufen.Count(); i++)
            {
                liste.Add(new LangzeitDauerstufe(dauerstufen[i], zeitschritt));
            }

            return liste;
        }

        /// <summary>
        /// Gets the Dauerstufen. They depend on ArtEreignisauswahl. 
        /// If Kostra-Statistik, then the Dauerstufen have to be determined with the Kostra-Daten.
        /// </summary>
        /// <param name="lzpar">Need to have the EArtEreignisauswahl</param>
        /// <returns>List Dauerstufe in Minutes</returns>
        public static int[] GetDauerstufen(LangzeitParametersatzDO lzpar)
        {
            int[] stufen;

            // Statistical selection uses the full Kostra-based list, which is not trimmed to any
            // rain duration. Every other selection kind uses the fixed 15-step table below.
            if (lzpar.ArtEreignisauswahl == EArtEreignisauswahl.Statistik)
            {
                stufen = GetDauerstufenKostraStatistik(0, false, lzpar.KostraDatensatzRef.Typ);
            }
            else
            {
                stufen = new int[] { 5, 10, 15, 20, 30, 45, 60, 90, 120, 180, 240, 360, 480, 720, 1440 };
            }

            return stufen;
        }

        private static int[] GetDauerstufenKostraStatistik(int regendauer, bool nurRegendauer, EKostraTyp kostraTyp)
        {
            List<int> listDauerstufen = new List<int>();
            bool kommtLetztesAbOb = false;
            // The upper limit is 168 hours for the 2010L type and 72 hours for every other type.
            // It caps both the clamped rain duration and the last 6-hour step.
            int maxDauerKostra = kostraTyp == EKostraTyp.KOSTRADWD2010L ? 168 : 72; // Stunden
            int maxDauerKostraMin = maxDauerKostra * 60; // Minuten
            // regendauer is clamped to the upper limit, so an overlong rain duration ends at the
            // Kostra maximum.
            if (regendauer > maxDauerKostraMin) regendauer = maxDauerKostraMin;
            int maxWkzpDauerGrenze = 120; // Minuten // Im WKZP immer die ersten 4 Dauerstufen anzeigen!

            // das soll so sichergestellt werden, falls regendauer > 120
            if (regendauer > maxWkzpDauerGrenze)
            {
                maxWkzpDauerGrenze = regendauer;
                // Rounds a rain duration above 120 up to the next multiple of 5, so that the
                // 5-minute loop reaches it. For example, 133 becomes 135.
                while (maxWkzpDauerGrenze % 5 != 0) // in 5 – Minuten – Schritte
                {
                    maxWkzpDauerGrenze++;
                };
            }

            for (int m = 1; m * 5 <= maxWkzpDauerGrenze; m++)
            {
                int actualM = m * 5;

                // Once a step passes the rain duration and at least 4 levels exist, the list is
                // closed with a single extra entry. For regendauer 60, that entry is the next
                // step, 65. For regendauer 7, it is 7 itself, added after 5, 10, 15 and 20, so the
                // result is not sorted.
                if (nurRegendauer && actualM > regendauer && listDauerstufen.Count() >= 4)
                {
                    if (listDauerstufen.Contains(regendauer))
                    {
                        AddWkzpDauerstufeIfNew(listDauerstufen, actualM);
                    }
                    else
                    {
                        AddWkzpDauerstufeIfNew(listDauerstufen, regendauer);
                    }
                    kommtLetztesAbOb = true;
                    break;
                }
                else
                {
                    AddWkzpDauerstufeIfNew(listDauerstufen, actualM);
                }
            }

            if (!kommtLetztesAbOb)
            {
                int startStufe = 3; // Stunden! in welche Stunden soll man anfangen 
                // Rounds the end of the 5-minute range up to whole hours, with 3 as the minimum.
                // For example, 800 minutes (13.3 h) gives 14.
                while (startStufe < TimeSpan.FromMinutes(maxWkzpDauerGrenze).TotalHours)
                {
                    startStufe++;
                }

                // Hourly levels run from startStufe to 12 hours. If startStufe is already 12 or
                // more, the hourly range is skipped and i3 is instead rounded up to a multiple of
                // 6, which is where the 6-hour steps start.
                int i3 = 12;
                if (startStufe < i3)
                {
                    for (int m = startStufe; m <= i3; m++)
                    {
                        int actualM = m * 60;

                        if (nurRegendauer && actualM > regendauer)
                        {
                            AddWkzpDauerstufeIfNew(listDauerstufen, regendauer);
                            kommtLetztesAbOb = true;
                            break;
                        }
                        else
                        {
                            AddWkzpDauerstufeIfNew(listDauerstufen, actualM);
                        }
                    }
                }
                else
                {
                    i3 = startStufe;
                    while (i3 % 6 != 0 && i3 <= maxDauerKostra)
                    {
                        i3++;
                    };
                }

                if (!kommtLetztesAbOb)
                {
                    int i1 = i3;
                    int i2 = maxDauerKostra;
                    if (i1 < i2)
                    {
                        // 6-hour levels run from i3 up to the upper limit. With regendauer 0 and a
                        // 72-hour limit, the full list is 5 to 120 in steps of 5, then 180 to 720
                        // in steps of 60, then 1080 to 4320 in steps of 360. The 720 is not
                        // repeated, because of the Contains check.
                        for (int m = 0; m * 6 + i1 <= i2; m++)
                        {
                            int actualM = (m * 6 + i1) * 60;

                            if (!listDauerstufen.Contains(actualM))
                            {
                                if (nurRegendauer && actualM > regendauer)
                                {
                                    AddWkzpDauerstufeIfNew(listDauerstufen, regendauer);
                                    break;
                                }
                                else
                                {
                                    AddWkzpDauerstufeIfNew(listDauerstufen, actualM);
                                }
                            }
                        }
                    }
                }
            }

            int[] returnValue = listDauerstufen.ToArray();

            return returnValue;
        }

        private static void AddWkzpDauerstufeIfNew(ICollection<int> listDauerstufen, int dauerstufe)
        {
            // The list is scanned with Contains, so each add costs a linear search. This keeps
            // every level unique even when regendauer matches an existing step.
            if (listDauerstufen == null) throw new ArgumentNullException("listDauerstufen");
            if (!listDauerstufen.Contains(dauerstufe))
            {
                listDauerstufen.Add(dauerstufe);
            }
        }

        /// <summary>
        /// Only statistical selection is trimmed around regendauer; any other selection kind
        /// returns the fixed table unchanged.
        /// </summary>
        public static int[] GetDauerstufenKostraStatistik_SearchTmax(LangzeitParametersatzDO lzpar, int regendauer)
        {
            if (lzpar.ArtEreignisauswahl != EArtEreignisauswahl.Statistik)
            {
                return GetDauerstufen(lzpar);
            }
            else
            {
                return GetDauerstufenKostraStatistik(regendauer, true, lzpar.KostraDatensatzRef.Typ);
            }
        }

        public static int[] GetDauerstufenKostraStatistik_SaveInDbMitDauerstufeTmax(
            LangzeitParametersatzDO lzpar, int dauerstufeTmax, double regendauer)
        {
            if (lzpar.ArtEreignisauswahl != EArtEreignisauswahl.Statistik)
            {
                return GetDauerstufen(lzpar);
            }

            int[] initialeDauerstufen = GetDauerstufenKostraStatistik(
                0,
                false,
                lzpar.KostraDatensatzRef.Typ);

            List<int> returnDauerstufen = new List<int>();
            bool dauerstufeTmaxAlreadyInIt = false;
            // Keeps every level up to dauerstufeTmax, then inserts dauerstufeTmax once, before the
            // first larger level. If dauerstufeTmax is larger than every level and matches none of
            // them, it is not added.
            foreach (int dauerstufe in initialeDauerstufen)
            {
                if (dauerstufe <= dauerstufeTmax)
                {
                    returnDauerstufen.Add(dauerstufe);
                    if (dauerstufe == dauerstufeTmax)
                    {
                        dauerstufeTmaxAlreadyInIt = true;
                    }
                    continue;
                }

                if (!dauerstufeTmaxAlreadyInIt)
                {
                    returnDauerstufen.Add(dauerstufeTmax);
                    dauerstufeTmaxAlreadyInIt = true;
                }

                // The rain duration is truncated to whole minutes. For dauerstufeTmax 60 and
                // regendauer 95.5, the result is 5 to 95, because 95 is already present when 100
                // is reached. For dauerstufeTmax 5 and regendauer 3, the result is 5, 3, 10, 15,
                // padded up to 4 entries.
                if (dauerstufe > regendauer)
                {
                    // falls schon bei fast allen Kalkulationen eine Kostradauerstufe nah am regendauer angeliegt, 
                    // soll Regendauer hinzugefügt werden.
                    if (!returnDauerstufen.Contains((int)regendauer))
                    {
                        returnDauerstufen.Add((int)regendauer);
                    }

                    // unsere Kalulationen müssen Regendauer und insgesamt mindestens 4 Dauerstufen haben
                    if (returnDauerstufen.Count < 4)
                    {
                        // da returnDauer schon dauerstufeTmax enthält, diese muss man nicht extra hinzufügen
                        returnDauerstufen.Add(dauerstufe);
                    }
                }
                else
                {
                    returnDauerstufen.Add(dauerstufe);
                }

                // The loop stops at the first level beyond the rain duration once 4 entries exist.
                // If no level exceeds regendauer, every level is processed.
                if (dauerstufe > regendauer && returnDauerstufen.Count >= 4)
                {
                    break;
                }
            }

            return returnDauerstufen.ToArray();
        }

        public static void CreateMissedWiederkehrzeitprofile(List<LangzeitEreignisseDO> listLzEreignisse)
        {
            foreach (LangzeitEreignisseDO ereignisseDO in listLzEreignisse)
            {
                // Only precipitation events whose return-period profile is null or empty are
                // filled; existing profiles and events without a parameter set are left as they
                // are.
                if (ereignisseDO.LangzeitParametersatzRef != null &&
                    ereignisseDO.LangzeitParametersatzRef.Art == ELangzeitArt.Niederschlag)
                {
                    List<LangzeitWkzpElementDO> wkzp = ereignisseDO.Wiederkehrzeitprofil;
                    if (wkzp == null || wkzp.Count == 0)
                    {
                        int[] dauerstufen = GetDauerstufen(ereignisseDO.LangzeitParametersatzRef);
                        foreach (int stufe in dauerstufen)
                        {
                            LangzeitWkzpElementDO newElement = ereignisseDO.InitNewWiederkehrzeitprofilElement(stufe);
                            double regenstufe = ereignisseDO.GetRegenstufe(newElement.Dauerstufe);
                            // The rain level and return period are written back only when their
                            // absolute value exceeds 0.01, so values near zero do not overwrite
                            // the new element.
                            if (Math.Abs(regenstufe) > 0.01)
                            {
                                ereignisseDO.SetRegenstufe(newElement.Dauerstufe, regenstufe);
                            }
                            double wzHoehen = ereignisseDO.GetWiederkehrzeit(newElement.Dauerstufe, ereignisseDO.LangzeitParametersatzRef.ArtEreignisauswahl);
                            if (Math.Abs(wzHoehen) > 0.01)
                            {
                                ereignisseDO.SetWiederkehrzeit(
                                    newElement.Dauerstufe, wzHoehen);
                            }
                        }
                    }
                }
            }
        }
    }
}
