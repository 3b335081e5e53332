/*
 * Reads a Hystem result CSV file line by line and dispatches each line by its first field to a
 * handler. The handlers write rain gauge data and rain distribution rows into the result database.
 * After the file, the totals of all rain gauges are summed and passed to a ReportDBHystem as the
 * balance. HYSTEM_REGENDATEIEN lines only fill a dictionary keyed by internal gauge number, and
 * HYSTEM_REGENSCHREIBER lines look it up later. A gauge therefore gets its rain period only if its
 * HYSTEM_REGENDATEIEN line comes first. While reading, validation failures set HatFehler and
 * record the current CSV row.
 */
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Text;
using properties = Evdania.Extran.Data.Net.Properties;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Import der Ergebnisse der Hystem Simulation in das System
    /// </summary>
    public class ImportHystemCSV : ImportBasis
    {
        private CSVReaderMitException datei;
        /// <summary>
        /// Keyed by internal gauge number. A duplicate number in the file makes Dictionary.Add
        /// throw ArgumentException, and entries persist for the life of the instance.
        /// </summary>
        private Dictionary<short, TempRegenschreiber> tempRegenschreiberliste = new Dictionary<short, TempRegenschreiber>();

        private class TempRegenschreiber
        {
            public DateTime RegenBeginn;
            public DateTime RegenEnde;
        }

        /// <summary>
        /// Öffnen und einlesen der Datei
        /// </summary>
        /// <exception cref="EvdaniaImportException">Importfehler</exception>
        protected override void ReadFile()
        {
            CheckFile(properties.Resources.CSVDateiExisiertNicht);

            datei = new CSVReaderMitException(Dateiname, Encoding.Default);
            // The first line must be exactly "EVDANIA HYSTEM 6.3", otherwise the import stops with
            // KeinCSVFormat.
            if (datei.CurrentLine != "EVDANIA HYSTEM 6.3")
            {
                throw new EvdaniaImportException(
                    string.Format(properties.Resources.KeinCSVFormat, Dateiname));
            }
            extranSystem.Validator.ValidationFailed += Validator_ValidationFailed;
            datei.NextLine();
            ReportDBHystem reportDBHystem = new ReportDBHystem();
            BilanzdatenHystem bilanzdatenHystem = new BilanzdatenHystem();

            reportDBHystem.ExtranSystem = extranSystem; //Importsystem einbringen

            // The first field of each line is the key. Unknown keys, HYSTEM_TITEL and
            // HYSTEM_DATEIEN leave the line unread, and NextLine advances after every key.
            while (!datei.EOF)
            {
                string schluessel = datei.ReadString();
                switch (schluessel)
                {
                    case "HYSTEM_REGENDATEIEN":
                        Regendatei();
                        break;
                    case "HYSTEM_SIMULATION":
                        // Of the four date-times only the last one is kept, as SimulationEnde.
                        DateTime simAnfang = datei.ReadDateTime();
                        DateTime simSetz = datei.ReadDateTime();
                        DateTime simKorrElAnfang = datei.ReadDateTime();
                        bilanzdatenHystem.SimulationEnde = datei.ReadDateTime();
                        break;
                    case "HYSTEM_REGENSCHREIBER":
                        Regenschreiber();
                        break;
                    case "HYSTEM_REGENVERTEILUNG":
                        Regenverteilung();
                        break;
                    // The first field after the key is skipped, and the second becomes the
                    // system's ProgrammVersion.
                    case "VERSION":
                        string hysOrig = datei.ReadString();
                        extranSystem.ProgrammVersion = datei.ReadString();
                        break;
                    case "HYSTEM_TITEL":
                        // Dieser Kommandokennung können ignoriert werden.
                        break;
                    case "HYSTEM_DATEIEN":
                        // Dieser Kommandokennung können ignoriert werden.
                        break;
                }
                datei.NextLine();
            }
            // The totals are summed over every rain gauge in the system, including any not written
            // by this file.
            foreach (var regenschreiber in extranSystem.GetList<RegenschreiberDO>())
            {
                bilanzdatenHystem.Gesamtabfluss += regenschreiber.AbflussGesamt;
                bilanzdatenHystem.AbflussDurchlaessigeFlaeche += regenschreiber.AbflussDurchlaessig;
                bilanzdatenHystem.AbflussUndurchlaessigeFlaeche += regenschreiber.AbflussUndurchlaessig;
                bilanzdatenHystem.UndurchlaessigeFlaeche += regenschreiber.FlaecheUndurchlaessig;
                bilanzdatenHystem.DurchlaessigeFlaeche += regenschreiber.FlaecheDurchlaessig;
                bilanzdatenHystem.Gesamtflaeche += regenschreiber.FlaecheGesamt;
            }
            reportDBHystem.Bilanz(bilanzdatenHystem);
            extranSystem.Validator.ValidationFailed -= Validator_ValidationFailed;
        }

        void Validator_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
            {
                HatFehler = true;  
            }

            if (datei != null)
            {
                // The CSV row is recorded only once the reader exists.
                e.Result.Zeile = datei.CurrentRow;
            } 
        }

        private void Regendatei()
        {
            // Field order is internal number, one skipped text field, begin date, end date.
            short rsinterneNndr = (short)datei.ReadLong();
            TempRegenschreiber t = new TempRegenschreiber();
            datei.ReadString();
            t.RegenBeginn = datei.ReadDate();
            t.RegenEnde = datei.ReadDate();
            tempRegenschreiberliste.Add(rsinterneNndr, t);
        }

        private void Regenschreiber()
        {
            short rsinterneNndr = (short)datei.ReadLong();
            short rsnr = (short)datei.ReadLong();

            // The gauge is looked up by a name equal to the decimal text of its number, so number
            // 7 uses the name "7".
            string ss = rsnr.ToString();

            var rs = extranSystem.GetByName<RegenschreiberDO>(ss, true);
            rs.Nummer = rsnr;
            rs.InterneNummer = rsinterneNndr;

            // The remaining fields follow in this order: AnzahlHaltungen, three areas, Regensumme,
            // then three runoff values.
            rs.AnzahlHaltungen = (int)datei.ReadLong();
            rs.FlaecheUndurchlaessig = datei.ReadDouble(); //undurchlässige Fläche
            rs.FlaecheDurchlaessig = datei.ReadDouble(); //Durchlässige Fläche
            rs.FlaecheGesamt = datei.ReadDouble(); //Gesamte beregnete Fläche
            rs.Regensumme = datei.ReadDouble();
            rs.AbflussUndurchlaessig = datei.ReadDouble();
            rs.AbflussDurchlaessig = datei.ReadDouble();
            rs.AbflussGesamt = datei.ReadDouble();

            TempRegenschreiber beginnEnde;
            // Without a matching HYSTEM_REGENDATEIEN entry, RegenBeginn and RegenEnde are left as
            // they were.
            if (tempRegenschreiberliste.TryGetValue(rsinterneNndr, out beginnEnde))
            {
                rs.RegenBeginn = beginnEnde.RegenBeginn;
                rs.RegenEnde = beginnEnde.RegenEnde;
            }

            rs.ExportToResultDB(extranSystem.ReportDatabase);
        }

        private void Regenverteilung()
        {
            short rsinterneNndr = (short)datei.ReadLong();
            // The system's gauge list order must match the internal numbering. Number 1 selects
            // element 0, while number 0 or a number above the list count throws
            // ArgumentOutOfRangeException.
            string rsname = extranSystem.GetList<RegenschreiberDO>()[rsinterneNndr - 1].Name; // - 1 da begin 1
            DateTime begin = datei.ReadDateTime();
            Regenverteilung regenvert = extranSystem.CreateEntity<Regenverteilung>();
            regenvert.Regenschreiber = rsname;
            regenvert.Zeitpunkt = begin;
            // After the date, each line holds 13 numbers: the precipitation, five values summed
            // into VerlustUndurchlaessig, five summed into EffektivregenUndurchlaessig, then
            // VerlustDurchlaessig and EffektivregenDurchlaessig. Example: losses 1, 2, 0, 0, 0
            // give 3.
            double s = datei.ReadDouble();
            regenvert.Niederschlag = s;

            s = 0;
            s += datei.ReadDouble();
            s += datei.ReadDouble();
            s += datei.ReadDouble();
            s += datei.ReadDouble();
            s += datei.ReadDouble();

            regenvert.VerlustUndurchlaessig = s;

            s = 0;
            s += datei.ReadDouble();
            s += datei.ReadDouble();
            s += datei.ReadDouble();
            s += datei.ReadDouble();
            s += datei.ReadDouble();

            regenvert.EffektivregenUndurchlaessig = s;

            regenvert.VerlustDurchlaessig = datei.ReadDouble();
            regenvert.EffektivregenDurchlaessig = datei.ReadDouble();

            // Each distribution line becomes its own row in the result database.
            regenvert.ExportToResultDB(extranSystem.ReportDatabase);
        }

        /// <summary>
        /// freigeben der Ressourcen
        /// </summary>
        public override void Close()
        {
            // The reader is closed and disposed, then set to null so that repeated calls do
            // nothing.
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }
    }
}
