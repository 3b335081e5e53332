/*
 * Reads an inflow hydrograph file in which each time step is a timestamp line followed by one
 * value per shaft, wrapped eight values to a line. GetTimeStep makes its own pass and returns the
 * minutes between the first two timestamps. Open reads the comments, start and end times and shaft
 * names into knotenliste, in column order, and can read the first step. After that,
 * LeseNaechstenZeitschritt or LeseNaechstenWert advances one step per call and sets m_Ende when a
 * read fails. Close unsubscribes the handler and releases the reader.
 */
using System;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.IO;

namespace Evdania.Extran.Data.Net {
    public class ImportWelle : ImportWelleBasis {
        private FortranReaderMitException datei;
        /// <summary>
        /// Collects the non-empty comment lines that Open reads from the first two header lines.
        /// </summary>
        private List<string> kommentar = new List<string>();

        public ImportWelle(string datei, EvdaniaSystem system) : base(datei, system) {
        }

        /// <summary>
        /// Opens its own reader, so it can run before Open; it closes that reader before returning.
        /// </summary>
        public override int GetTimeStep() {
            CheckFile(Resources.WellendateiExistiertNicht);
            datei = new FortranReaderMitException(Dateiname, System.Text.Encoding.Default);
            extranSystem.Validator.ValidationFailed += ImportWelle_ValidationFailed;
            //Uberschrift1
            datei.NextLine();
            //Uberschrift2
            datei.NextLine();
            //Uhrzeit-Achsenbeschriftung
            datei.NextLine();
            //AbstromschachtId
            datei.A(20);
            m_AnzahlSchaechte = datei.I(5);
            datei.NextLine();
            int i = 0;
            int j = 0;
            // Walks past the shaft names without using them. j counts fields on the current line,
            // so 20 shafts take lines of 8, 8 and 4, with NextLine after the 8th and 16th.
            while (i < m_AnzahlSchaechte) {
                datei.A(10).TrimEnd();
                j++;
                i++;
                if (j == 8 && i < m_AnzahlSchaechte) {
                    j = 0;
                    datei.NextLine();
                }
            }
            datei.NextLine();
            DateTime zeitpunkt1 = Lesezeitpunkt();
            //Zeitschritt
            datei.NextLine();

            i = 0;
            j = 0;
            // Skips the value lines of the first step with the same eight-per-line wrap, reading
            // no values.
            while (i < m_AnzahlSchaechte) {
                j++;
                i++;
                if (j == 8 && i < m_AnzahlSchaechte) {
                    j = 0;
                    datei.NextLine();
                }
            }
            datei.NextLine();
            DateTime zeitpunkt = Lesezeitpunkt();
            //Zeitschritt
            datei.NextLine();
            // Only the first two timestamps decide the step, for example 10:00 and 10:05 give 5.
            int tStep = (int)(zeitpunkt - zeitpunkt1).TotalMinutes;
            // Walks the rest of the steps until end of file or a line starting with "***"; tStep
            // is not changed here.
            while (!datei.EOF && datei.CurrentLine.Substring(0, 3) != "***") {
                zeitpunkt1 = zeitpunkt;
                i = 0;
                j = 0;
                while (i < m_AnzahlSchaechte) {
                    j++;
                    i++;
                    if (j == 8 && i < m_AnzahlSchaechte) {
                        j = 0;
                        datei.NextLine();
                    }
                }
                datei.NextLine();
                if (datei.CurrentLine.Substring(0, 3) != "***") {
                    zeitpunkt = Lesezeitpunkt();
                    datei.NextLine();
                }
            }
            datei.Close();
            return tStep;
        }

        public override void Open(bool firstStep, int nrWelle, bool mitGuete = true) {
            nummerWelle = nrWelle;
            CheckFile(Resources.WellendateiExistiertNicht);
            datei = new FortranReaderMitException(Dateiname, System.Text.Encoding.Default);
            extranSystem.Validator.ValidationFailed += ImportWelle_ValidationFailed;
            //Überschrift1
            string s = datei.A(79).Trim();
            if (s.Length > 0)
                kommentar.Add(s);
            datei.NextLine();
            s = datei.A(79).Trim();
            if (s.Length > 0)
                kommentar.Add(s);
            datei.NextLine();
            //Uhrzeit - Achsenbeschriftung
            welleAnfang = Lesezeitpunkt();
            welleEnde = Lesezeitpunkt();
            datei.NextLine();
            datei.A(20); //AbstromschachtId
            m_AnzahlSchaechte = datei.I(5);
            datei.NextLine();
            string kopf;
            int i = 0;
            int j = 0;
            while (i < m_AnzahlSchaechte) {
                kopf = datei.A(10).TrimEnd();
                j++;
                i++;
                if (j == 8 && i < m_AnzahlSchaechte) {
                    j = 0;
                    datei.NextLine();
                }

                // knotenliste index i must match file column i, because LeseNaechstenZeitschritt
                // writes value i to knotenliste[i].
                KnotenDO knoten = extranSystem.GetByName<KnotenDO>(kopf);
                if (knoten == null) {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, Dateiname, Resources.ImportWelle,
                        String.Format(Resources.KnotenNichtGefunden, kopf));
                    // An unknown name still gets a SchachtDO placeholder, prepared with InitWelle,
                    // so the later columns keep their positions.
                    knoten = new SchachtDO() {Name = kopf};
                    knoten.InitWelle(nummerWelle + 1);
                    knotenliste.Add(knoten);
                }
                else knotenliste.Add(knoten);
            }
            datei.NextLine();
            // Passing DateTime.MinValue makes first true, so the first step's values are assigned
            // outright.
            if (firstStep)
                LeseNaechstenZeitschritt(DateTime.MinValue);
        }

        private void ImportWelle_ValidationFailed(object sender, ValidationFailedEventArgs e) {
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Error)
                HatFehler = true;
            if (datei != null)
                e.Result.Zeile = datei.CurrentRow;
        }

        /// <summary>
        /// index picks one shaft's value, and -1 returns the sum of all shafts; for values 1, 2, 3,
        /// index 1 gives 2 and -1 gives 6.
        /// </summary>
        public override double LeseNaechstenWert(int index) {
            DateTime temp = vorherigerZeitpunkt;
            vorherigerZeitpunkt = aktuellerZeitpunkt;
            double value = 0.0;
            try {
                aktuellerZeitpunkt = Lesezeitpunkt();
                datei.NextLine();
                int i = 0;
                int j = 0;
                while (i < m_AnzahlSchaechte) {
                    double wert = datei.F(10, 6);
                    if (i == index)
                        value = wert;
                    // i is never -1, so with index -1 only this sum applies.
                    if (index == -1)
                        value += wert;
                    j++;
                    i++;
                    if (j == 8 && i < m_AnzahlSchaechte) {
                        j = 0;
                        datei.NextLine();
                    }
                }
                datei.NextLine();
                if (WelleEnde < aktuellerZeitpunkt)
                    WelleEnde = aktuellerZeitpunkt;
            }
            catch (Exception) {
                vorherigerZeitpunkt = temp;
                m_Ende = true;
            }
            return value;
        }

        public override DateTime LeseNaechstenZeitschritt(DateTime simzeitpunkt) {
            DateTime temp = vorherigerZeitpunkt;
            vorherigerZeitpunkt = aktuellerZeitpunkt;
            try {
                aktuellerZeitpunkt = Lesezeitpunkt();
                // first is true when the simulation time lies in [previous, current), for example
                // 10:00 to 10:05 with 10:02, or on the opening call; 10:07 would give false.
                bool first = (simzeitpunkt >= vorherigerZeitpunkt && simzeitpunkt < aktuellerZeitpunkt) ||
                             simzeitpunkt == DateTime.MinValue;
                datei.NextLine();
                int i = 0;
                int j = 0;
                while (i < m_AnzahlSchaechte) {
                    double wert = datei.F(10, 6);
                    KnotenDO k = knotenliste[i];
                    if (nummerWelle != -1) {
                        // A value in range overwrites the slot, while one outside it only fills a
                        // slot that is zero or below, as Transfer leaves it after clearing.
                        if (first)
                            k.OberflaechenZuflussWelle[nummerWelle] = wert;
                        else if (k.OberflaechenZuflussWelle[nummerWelle] <= 0.0)
                            k.OberflaechenZuflussWelle[nummerWelle] = wert;
                    }
                    else {
                        // With no wave index, values in range add up in Oberflaechenzufluss. A
                        // null value is set instead, because null plus a value stays null in C#.
                        if (first) {
                            if (k.Oberflaechenzufluss == null)
                                k.Oberflaechenzufluss = wert;
                            else k.Oberflaechenzufluss += wert;
                        }
                        else if (k.Oberflaechenzufluss <= 0.0)
                            k.Oberflaechenzufluss = wert;
                    }
                    j++;
                    i++;
                    if (j == 8 && i < m_AnzahlSchaechte) {
                        j = 0;
                        datei.NextLine();
                    }
                }
                datei.NextLine();
                if (WelleEnde < aktuellerZeitpunkt)
                    WelleEnde = aktuellerZeitpunkt;
            }
            catch (Exception) {
                vorherigerZeitpunkt = temp;
                m_Ende = true;
            }
            return aktuellerZeitpunkt;
        }

        public override void Close() {
            // Removing the handler here balances the subscription made in Open.
            extranSystem.Validator.ValidationFailed -= ImportWelle_ValidationFailed;
            if (datei != null) {
                datei.Close();
                datei.Dispose();
            }
            datei = null;
        }

        /// <summary>
        /// Field widths are 4, 2, 4, 6, 2 and 2 for day, month, year, hour, minute and second.
        /// Invalid values make the DateTime constructor throw, which ends the wave in the Lese
        /// methods.
        /// </summary>
        private DateTime Lesezeitpunkt() {
            int Tag = datei.I(4);
            int Monat = datei.I(2);
            int Jahr = datei.I(4);
            int Stunde = datei.I(6);
            int Minute = datei.I(2);
            int Sekunde = datei.I(2);
            return new DateTime(Jahr, Monat, Tag, Stunde, Minute, Sekunde);
        }
    }
}
