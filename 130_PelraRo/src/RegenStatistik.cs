#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using PelraRo.Properties;

#endregion

namespace PelraRo
{
    /// <summary>
    /// Ermittlung der Regenstatistik.
    /// </summary>
    public class RegenStatistik
    {
        #region Instanzvariablen

        private Dictionary<int, double> dictJahressumme;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        /// <param name="regenreihe">Regenreihe, für die die Statistik ermittelt werden soll.</param>
        public RegenStatistik(RegenreiheDO regenreihe)
        {
            Regen = regenreihe;

            AnzahlAusfaelle = 0;
            AnzahlWerte = 0;
            Gesamtsumme = 0.0;
            // Starting at MinValue means the first valid reading always replaces it. If there are
            // no valid readings, MinValue is kept.
            MaximumWert = double.MinValue;

            Ausfall = new Dictionary<DateTime, int>();
            MonatSumme = new Dictionary<DateTime, double>();
            MonatAusfall = new Dictionary<int, double>();
            TagSumme = new Dictionary<DateTime, RegenStatistikTag>();

            for (int i = 1; i < 13; i++)
            {
                // All twelve months are filled in advance so the += for missing readings never
                // hits an absent key.
                MonatAusfall.Add(i, 0.0);
            }

            // Without a series nothing is calculated, and the years and durations stay 0.
            if (Regen != null)
            {
                Berechnen();
            }
        }

        #endregion

        /// <summary>
        /// Berechnet die Regenstatistik.
        /// </summary>
        private void Berechnen()
        {
            // The flag starts true, so missing readings before the first valid reading add no
            // entries to Ausfall. Only later transitions between valid and missing are logged.
            bool blAusfallStart = true;
            DateTime dtManuellerAusfall;
            DateTime dtStatKey;

            // The interval width is in minutes, so 5 minutes becomes about 0.0833 hours per
            // missing reading.
            double dIntervallStunden = Regen.Intervallbreite / 60.0;

            foreach (var wert in Regen.Niederschlag)
            {
                // The entry is created before the null check, so months that contain only missing
                // readings still appear, with a sum of 0.0.
                dtManuellerAusfall = new DateTime(wert.Key.Year, wert.Key.Month, 1);
                if (!MonatSumme.ContainsKey(dtManuellerAusfall))
                {
                    MonatSumme.Add(dtManuellerAusfall, 0.0);
                }

                dtStatKey = new DateTime(wert.Key.Year, wert.Key.Month, wert.Key.Day);
                // Days that contain only missing readings also get an entry, with AnzahlMessungen
                // 0.
                if (!TagSumme.ContainsKey(dtStatKey))
                {
                    TagSumme.Add(dtStatKey, new RegenStatistikTag());
                }

                RegenStatistikTag statistikTag = TagSumme[dtStatKey];

                if (wert.Value != null)
                {
                    double dNiederschlag = (double)wert.Value;
                    AnzahlWerte++;
                    Gesamtsumme += dNiederschlag;

                    if (dNiederschlag > MaximumWert)
                    {
                        MaximumWert = dNiederschlag;
                    }

                    // statistik für ausfallperioden
                    if (blAusfallStart)
                    {
                        // den letzten eintrag finden und fehlenden eintrag mit wert 0 einfügen
                        DateTime dtLast = wert.Key - TimeSpan.FromMinutes(Regen.Intervallbreite);
                        // The first valid reading of the series gets no preceding outage point,
                        // because nothing has been logged yet. After that, each return from an
                        // outage writes a 1 at the previous interval (unless already present) and
                        // a 0 at the current key, so the series draws a step edge.
                        if (Ausfall.Count() > 0 && !Ausfall.ContainsKey(dtLast))
                        {
                            Ausfall.Add(dtLast, 1);
                        }

                        Ausfall.Add(wert.Key, 0);

                        // merker zurücksetzen
                        blAusfallStart = false;
                    }

                    MonatSumme[dtManuellerAusfall] += dNiederschlag;

                    statistikTag.AnzahlMessungen++;
                    statistikTag.Niederschlag += dNiederschlag;
                }
                else
                {
                    if (!blAusfallStart)
                    {
                        // ausfallperiode wurde verlassen, Wert loggen
                        DateTime dtLast = wert.Key - TimeSpan.FromMinutes(Regen.Intervallbreite);
                        // The previous interval may already hold the 0 written when the valid
                        // phase began, for example when only one valid reading lies between two
                        // outages. In that case it is skipped to avoid a duplicate key.
                        if (!Ausfall.ContainsKey(dtLast))
                        {
                            Ausfall.Add(dtLast, 0);
                        }

                        Ausfall.Add(wert.Key, 1);

                        // merker zurücksetzen
                        blAusfallStart = true;
                    }

                    AnzahlAusfaelle++;

                    // The key is the month number only, so outage hours from the same month in
                    // different years add up. For example, 12 missing 5-minute readings in each of
                    // two Januaries give 2.0 under key 1.
                    MonatAusfall[wert.Key.Month] += dIntervallStunden;

                    statistikTag.AnzahlAusfaelle++;
                }
            }

            DauerBrutto = Regen.DauerBrutto();
            DauerNetto  = Regen.DauerNetto();

            // The outage duration is the number of missing readings times the interval in minutes.
            // For example, 1000 × 5 min = 5000 min ≈ 3.47 days, which gives DauerAusfall ≈ 3.47 /
            // 365.25 ≈ 0.0095 years.
            TimeSpan ausfallZeit = new TimeSpan(0, AnzahlAusfaelle * Regen.Intervallbreite, 0);

            DauerAusfall = ausfallZeit.TotalDays / 365.25;

            JahrBeginn = Regen.Regenbeginn.Year;
            JahrEnde = Regen.Regenende.Year;

            // tasächlich gelesenes ergebnis ermitteln, evtl jahrbeginn, jahrende
            if (JahrBeginn != JahrEnde)
            {
                // wenn das letzte ergebnis 1.1.x 00:00 ist, ist es eigentlich im letzten jahr...
                if (Regen.Regenende.Month == 1 && Regen.Regenende.Day == 1 && Regen.Regenende.Hour <= 1)
                {
                    // A series that ends on 1 January before 02:00 counts as ending in the
                    // previous year. This applies only when the begin and end years differ, so
                    // JahrEnde never drops below JahrBeginn.
                    JahrEnde--;
                }
            }
        }

        #region Properties

        /// <summary>
        /// Überprüfte Regenreihe.
        /// </summary>
        public RegenreiheDO Regen { get; }

        /// <summary>
        /// Anzahl von Ausfällen, die während des Zeitraums aufgetreten sind.
        /// </summary>
        public int AnzahlAusfaelle { get; private set; }

        /// <summary>
        /// Anzahl von Werten, die innerhalb des Zeitraums aufgetreten sind.
        /// </summary>
        public int AnzahlWerte { get; private set; }

        /// <summary>
        /// Die Summe aller gelesenen Werte.
        /// </summary>
        public double Gesamtsumme { get; private set; }

        /// <summary>
        /// Der höchste gelesene Niederschlagswert.
        /// </summary>
        public double MaximumWert { get; private set; }

        /// <summary>
        /// Periodendauer der Ausfälle.
        /// </summary>
        public Dictionary<DateTime, int> Ausfall { get; }

        /// <summary>
        /// Monatssummen der Niederschlagswerte innerhalb des geprüften Zeitraums.
        /// </summary>
        public Dictionary<DateTime, double> MonatSumme { get; }

        /// <summary>
        /// Dauer der Ausfälle mit der Aufzeichnung von Niederschlagswerten eines jeden Monats.
        /// </summary>
        public Dictionary<int, double> MonatAusfall { get; }

        /// <summary>
        /// Details der täglichen Niederschlagswerte innerhalb des geprüften Zeitraums.
        /// </summary>
        public Dictionary<DateTime, RegenStatistikTag> TagSumme { get; }

        /// <summary>
        /// Aufzeichnungsdauer des geprüften Zeitraums.
        /// </summary>
        public double DauerBrutto { get; private set; }

        /// <summary>
        /// Dauer des Zeitraums ohne der Ausfälle.
        /// </summary>
        public double DauerNetto { get; private set; }

        /// <summary>
        /// Dauer der Ausfälle während des geprüften Zeitraums.
        /// </summary>
        public double DauerAusfall { get; private set; }

        /// <summary>
        /// Jahr, in dem die Aufzeichnung der Niederschlagswerte begonnen hat.
        /// </summary>
        public int JahrBeginn { get; private set; }

        /// <summary>
        /// Jahr, in dem die Aufzeichnung der Niederschlagswerte geendet hat.
        /// </summary>
        public int JahrEnde { get; private set; }

        #endregion

        #region Methoden

        /// <summary>
        /// Summe der Niederschlagswerte in allen Monatsjahren.
        /// </summary>
        /// <param name="monat">Nummer des Monats, dessen Niederschlagssumme für alle Jahre zurückgegeben werden soll.</param>
        /// <returns>Summe der Niederschlagswerten jedes einzelnen Monatsjahres.</returns>
        public Dictionary<int, double> GetRegensummeJeMonat(int monat)
        {
            Dictionary<int, double> dict = new Dictionary<int, double>();

            foreach (var kvPair in MonatSumme)
            {
                if (kvPair.Key.Month == monat)
                {
                    // MonatSumme keys are first-of-month dates, so each year appears at most once
                    // per month and Add cannot collide.
                    dict.Add(kvPair.Key.Year, kvPair.Value);
                }
            }

            return dict;
        }

        /// <summary>
        /// Summenwert der Niederschlagswerte für alle Monate eines Jahres.
        /// </summary>
        /// <param name="jahr">Nummer des Jahres, dessen Niederschlagswerte zurückgegeben werden.</param>
        /// <returns>Summe der Niederschlagswerte für die Monate nach Jahr.</returns>
        public Dictionary<int, double> GetRegensummeJeJahr(int jahr)
        {
            Dictionary<int, double> dict = new Dictionary<int, double>();

            foreach (var kvPair in MonatSumme)
            {
                if (kvPair.Key.Year == jahr)
                {
                    // Only months present in the series appear in the result.
                    dict.Add(kvPair.Key.Month, kvPair.Value);
                }
            }

            return dict;
        }

        /// <summary>
        /// Summenwert der Niederschlagswerte aller Jahre.
        /// </summary>
        /// <returns>Summe der Niederschlagswerte je Jahr.</returns>
        public Dictionary<int, double> GetJahressummen()
        {
            // The result is built once on first call and the same instance is returned afterwards,
            // so callers share and can change it.
            if (dictJahressumme == null)
            {
                dictJahressumme = new Dictionary<int, double>();

                foreach (var kvPair in MonatSumme)
                {
                    int year = kvPair.Key.Year;

                    if (!dictJahressumme.ContainsKey(year))
                    {
                        dictJahressumme.Add(year, kvPair.Value);
                    }
                    else
                    {
                        dictJahressumme[year] += kvPair.Value;
                    }
                }
            }

            return dictJahressumme;
        }

        /// <summary>
        /// Niederschlagsdurchschnitt der Monate über alle Jahre.
        /// </summary>
        /// <returns>Array mit 12 Durchschnittswerten.</returns>
        public double[] GetDurchschnittJeMonat()
        {
            int[] counter = new int[12];
            double[] temp = new double[12];

            for (int i = 0; i < 12; i++)
            {
                counter[i] = 0;
                temp[i] = 0.0;
            }

            foreach (var kvPair in MonatSumme)
            {
                // Months are 1-based, the arrays are 0-based.
                int j = kvPair.Key.Month - 1;

                counter[j]++;
                temp[j] += kvPair.Value;
            }

            for (int i = 0; i < 12; i++)
            {
                // The average covers only the years in which the month occurs, including months
                // with only missing readings, which count as 0. For example, January 40 and 60
                // gives 50. Months never present stay 0.0.
                if (counter[i] > 0)
                {
                    temp[i] = temp[i] / counter[i];
                }
            }

            return temp;
        }

        /// <summary>
        /// Erstellt eine Auflistung der gemessenen Niederschlagswerte für alle Tage eines Jahres.
        /// </summary>
        /// <param name="jahr">Nummer des Jahres, für das die Auflistung aufgestellt werden soll.</param>
        /// <returns>DataSet mit der Auflistung der Niederschlagswerte für alle Tage eines Jahres.</returns>
        public DataSet GetJahresliste(int jahr)
        {
            DataSet ds = new DataSet();

            DataTable dtValues = new DataTable("Daily");
            ds.Tables.Add(dtValues);

            dtValues.Columns.Add("Tag", typeof(string));
            dtValues.Columns.Add("Jan", typeof(string));
            dtValues.Columns.Add("Feb", typeof(string));
            dtValues.Columns.Add("Mrz", typeof(string));
            dtValues.Columns.Add("Apr", typeof(string));
            dtValues.Columns.Add("Mai", typeof(string));
            dtValues.Columns.Add("Jun", typeof(string));
            dtValues.Columns.Add("Jul", typeof(string));
            dtValues.Columns.Add("Aug", typeof(string));
            dtValues.Columns.Add("Sep", typeof(string));
            dtValues.Columns.Add("Okt", typeof(string));
            dtValues.Columns.Add("Nov", typeof(string));
            dtValues.Columns.Add("Dez", typeof(string));

            for (int i = 1; i < 32; i++)
            {
                DataRow daytime = dtValues.NewRow();
                daytime[0] = string.Format("{0}", i);
                dtValues.Rows.Add(daytime);
            }

            DataRow monthsum = dtValues.NewRow();
            monthsum[0] = Resource.Summe;
            dtValues.Rows.Add(monthsum);

            DataTable dtStatistics = new DataTable("Statistics");
            dtStatistics.Columns.Add("Inhalt", typeof(string));
            dtStatistics.Columns.Add("Wert", typeof(string));
            ds.Tables.Add(dtStatistics);

            double halfYearSum1 = 0.0;
            double halfYearSum2 = 0.0;

            int ausfallHalf1 = 0;
            int ausfallHalf2 = 0;

            int dryDays = 0;
            int nonDryDays = 0;

            // rainfall day statistics
            int dt0 = 0;
            int dt0_5 = 0;
            int dt1 = 0;
            int dt5 = 0;
            int dt10 = 0;
            int dt20 = 0;
            int dt100 = 0;

            for (int month = 1; month <= 12; month++)
            {
                double monthTotal = 0.0;
                int monthFailures = 0;

                // DaysInMonth accounts for leap years, so the row for the 29th is filled for
                // February only in leap years.
                int maxDays = DateTime.DaysInMonth(jahr, month);

                for (int day = 1; day <= maxDays; day++)
                {
                    DateTime dt = new DateTime(jahr, month, day);
                    string strToInsert = ".";

                    if (TagSumme.ContainsKey(dt))
                    {
                        RegenStatistikTag stat = TagSumme[dt];
                        strToInsert = stat.ToString();

                        monthFailures += stat.AnzahlAusfaelle;
                        monthTotal += stat.Niederschlag;

                        // Only days with at least one missing reading are counted in these two
                        // values. Days without outages go into neither.
                        if (stat.Niederschlag == 0 && stat.AnzahlAusfaelle > 0)
                        {
                            dryDays++;
                        }

                        if (stat.AnzahlAusfaelle > 0 && stat.Niederschlag > 0)
                        {
                            nonDryDays++;
                        }

                        // January to June form the first half-year, July to December the second.
                        if (month <= 6)
                        {
                            halfYearSum1 += stat.Niederschlag;
                            ausfallHalf1 += stat.AnzahlAusfaelle;
                        }
                        else
                        {
                            halfYearSum2 += stat.Niederschlag;
                            ausfallHalf2 += stat.AnzahlAusfaelle;
                        }

                        // wir wollen tage nur dann werten, wenn mindestens ein wert gelesen werden konnte.
                        // handelt sich es hingegen um einen tag, an dem überhaupt keine werte gelesen wurden, weil der tag in der
                        // zukunft liegt, ist dieser tag für das ergebnis nicht relevant.
                        if (stat.AnzahlMessungen > 0)
                        {
                            if (stat.Niederschlag == 0)
                            {
                                dt0++;
                            }
                            else if (stat.Niederschlag < 0.5)
                            {
                                dt0_5++;
                            }
                            else if (stat.Niederschlag < 1)
                            {
                                dt1++;
                            }
                            else if (stat.Niederschlag < 5)
                            {
                                dt5++;
                            }
                            else if (stat.Niederschlag < 10)
                            {
                                dt10++;
                            }
                            else if (stat.Niederschlag < 20)
                            {
                                dt20++;
                            }
                            else
                            {
                                dt100++;
                            }
                        }
                    }
                    else if (dt >= Regen.Regenbeginn.Date && dt < Regen.Regenende)
                    {
                        // A day with no entry in TagSumme within the series has no rain (gaps in a
                        // series are zero) and counts toward the zero-rain class. Days before or
                        // after the series, like days that have only missing readings, count in no class.
                        dt0++;
                    }

                    // Column 0 holds the day label, so month n is column n. Cells for days a month
                    // does not have, such as 30 February, are never written and stay empty.
                    dtValues.Rows[day - 1][month] = strToInsert;
                }

                // The "A" marks a month with at least one missing reading. The space keeps every
                // cell the same width. For example, 12.345 gives "12.3A" with an outage, formatted
                // by the current culture.
                string strSum = monthTotal.ToString("F1");
                if (monthFailures > 0)
                {
                    strSum += "A";
                }
                else
                {
                    strSum += " ";
                }

                // Row 31 is the sum row added after the 31 day rows.
                dtValues.Rows[31][month] = strSum;
            }

            // fill summary page
            string tmp = halfYearSum1.ToString("F1");
            if (ausfallHalf1 > 0)
            {
                tmp += "A";
            }
            else
            {
                tmp += " ";
            }
            AddStatistics(dtStatistics, Resource.Halbjahr1, tmp);

            tmp = halfYearSum2.ToString("F1");
            if (ausfallHalf2 > 0)
            {
                tmp += "A";
            }
            else
            {
                tmp += " ";
            }
            AddStatistics(dtStatistics, Resource.Halbjahr2, tmp);

            // sum
            tmp = (halfYearSum1 + halfYearSum2).ToString("F1");
            if (ausfallHalf2 + ausfallHalf1 > 0)
            {
                tmp += "A";
            }
            else
            {
                tmp += " ";
            }
            AddStatistics(dtStatistics, Resource.Gesamtjahr, tmp);

            // empty line
            AddStatistics(dtStatistics, string.Empty, string.Empty);

            // ausfalltage
            AddStatistics(dtStatistics, Resource.Ausfalltage, dryDays.ToString());
            AddStatistics(dtStatistics, Resource.NAusfalltage, nonDryDays.ToString());

            // empty line
            AddStatistics(dtStatistics, string.Empty, string.Empty);

            // tage
            AddStatistics(dtStatistics, Resource.Tage, string.Empty);
            AddStatistics(dtStatistics, Resource.Tag0, dt0.ToString());
            AddStatistics(dtStatistics, Resource.Tag05, dt0_5.ToString());
            AddStatistics(dtStatistics, Resource.Tag1, dt1.ToString());
            AddStatistics(dtStatistics, Resource.Tag5, dt5.ToString());
            AddStatistics(dtStatistics, Resource.Tag10, dt10.ToString());
            AddStatistics(dtStatistics, Resource.Tag20, dt20.ToString());
            AddStatistics(dtStatistics, Resource.Tag100, dt100.ToString());

            return ds;
        }

        private void AddStatistics(DataTable dt, string inhalt, string wert)
        {
            DataRow r = dt.NewRow();
            dt.Rows.Add(r);

            r[0] = inhalt;
            r[1] = wert;
        }

        #endregion
    }
}
