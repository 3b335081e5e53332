/*
 * Writes the results of a HYSTEM run as a CSV file through a CSVWriter held in a field. Open must
 * run first: it creates the file and writes a version row. When the system holds a HYSTEM
 * parameter set, Open also writes that set's title and file rows. Bilanz then appends rain file,
 * simulation and per-gauge rows, using the same parameter set to find each gauge's assignment, and
 * writes nothing if there is no set. Close ends and releases the writer, and time-step calls add
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using Evdania.Extran.Data.DataObjects;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Ergebnisausgabe des Programmes HYSTEM in kommagetrennter Datei.
    /// </summary>
    public class ErgebnisHystemCSV : FormatBasis, IErgebnisHystem
    {
        /// <summary>
        /// Created in Open and cleared in Close; every write method assumes Open has already run.
        /// </summary>
        private CSVWriter datei;
        private StartinformationHystem info;

        /// <summary>
        /// First parameter set of the system, or null; null suppresses the title, rain file,
        /// simulation and gauge sections.
        /// </summary>
        private HystemParametersatzDO hyspar;

        /// <summary>
        /// Initialisiert das Ausgabeformat mit den benötigten Daten.
        /// </summary>
        /// <param name="info">Netzinformationen für das Ausgabeformat.</param>
        public void Open(StartinformationHystem info)
        {
            this.info = info;

            // Both settings come before the writer is created, since the writer is opened on
            // Dateiname.
            Ausgabedatei = true;
            UseDirectoryHint();

            // On .NET Core and later, code page 1252 is only available once this provider is
            // registered; without it GetEncoding(1252) throws.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            datei = new CSVWriter(Dateiname, Encoding.GetEncoding(1252));

            datei.WriteLine("EVDANIA HYSTEM 6.3");
            datei.Write("VERSION");
            datei.Write("HYSTEM");
            // ToString(3) keeps the first three version components and drops the revision.
            datei.Write(Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
            datei.NextLine();

            hyspar = extranSystem.GetFirst<HystemParametersatzDO>();
            if (hyspar != null)
            {
                WriteTitel();
            }
        }

        private void WriteTitel()
        {
            // Header rows go out as one pre-quoted line, while data rows are built cell by cell
            // with Write and closed with NextLine.
            datei.WriteLine(@"""HEADER_HYSTEM_TITEL"",""Text 1. Zeile"",""Text 2. Zeile"",""Netzkennung"",""Name des Anwenders""");
            datei.Write("HYSTEM_TITEL");
            datei.Write(hyspar.Kommentar1);
            datei.Write(hyspar.Kommentar2);
            // The network identifier comes from the system's project name, not from the parameter
            // set.
            datei.Write(extranSystem.Projektbezeichnung);
            datei.Write(hyspar.Anwendername);
            datei.NextLine();

            datei.WriteLine(@"""HEADER_HYSTEM_DATEIEN"",""Name der Kanalnetzdatei"",""Name der Wellendatei"",""Name der Ergebnisliste"",""Name der Ergebnisliste im CSV-Format""");
            datei.Write("HYSTEM_DATEIEN");
            datei.Write(hyspar.Kanalnetzdatei);
            datei.Write(hyspar.Wellendatei);
            datei.Write(hyspar.ErgebnisAusgabedatei);
            datei.Write(hyspar.LaufendeAusgabedateiCSV);
            datei.NextLine();
        }

        private void WriteRegendateien()
        {
            datei.WriteLine(@"""HEADER_HYSTEM_REGENDATEIEN"",""Nummer der Regendatei"",""Name der Regendatei"",""Regenzeitraum Anfang"",""Regenzeitraum Ende""");

            List<RegenschreiberDO> regenschreiber = extranSystem.GetList<RegenschreiberDO>();

            // Rain files are numbered from 1 in the order GetList returns the gauges.
            int z = 1;
            foreach (RegenschreiberDO regen in regenschreiber)
            {
                datei.Write("HYSTEM_REGENDATEIEN");
                datei.Write(z++);
                // The lambda parameter is named zu because z is already a local in this scope.
                // First throws when a gauge has no assignment to this parameter set, which aborts
                // the output.
                var zuordnung = extranSystem.GetList<RegenschreiberZuordnungDO>(zu => zu.HystemParametersatzRef == hyspar && zu.RegenschreiberRef == regen).First();
                // A null or empty file name is written as an empty cell, so the columns stay
                // aligned.
                if (string.IsNullOrEmpty(zuordnung.Dateiname))
                {
                    datei.Write("");
                }
                else
                {
                    datei.Write(zuordnung.Dateiname);
                }

                // ToShortDateString formats with the current culture, so the dates in the file
                // depend on the machine's settings.
                datei.Write(zuordnung.RegenBeginn.ToShortDateString());
                datei.Write(zuordnung.RegenEnde.ToShortDateString());
                datei.NextLine();
            }
        }

        /// <summary>
        /// Schreibt die Daten einer Simulation Zeitschritt für Zeitschritt in
        /// die Ausgabedatei.
        /// </summary>
        /// <param name="zeitpunkt">Zeitpunkt zu dem die Parameter gelten.</param>
        public void Zeitschritt(DateTime zeitpunkt)
        { }

        /// <summary>
        /// Schreibt zusammenfassende Daten in die Ausgabedatei.
        /// </summary>
        /// <param name="daten">Bilanzierungsdaten des Berechnungslaufes.</param>
        public void Bilanz(BilanzdatenHystem daten)
        {
            // The rain file section is written here, at balance time, so the file order is
            // version, titles, rain files, simulation, then gauges.
            // Without a parameter set, these sections are left out, like the title lines in Open.
            if (hyspar == null)
            {
                return;
            }

            WriteRegendateien();

            List<RegenschreiberDO> regenschreiber = extranSystem.GetList<RegenschreiberDO>();
            datei.WriteLine(@"""HEADER_HYSTEM_SIMULATION"",""Regenzeitraum (gewählt) Anfang"",""Regenzeitraum (gewählt) Ende"",""Simulationszeitraum Anfang"",""Simulationszeitraum Ende"",""Modellansatz"",""formatierte Wellendatei"",""Oberflächenzuflussanteil zum unteren Schacht [%]"",""Anzahl Haltungen"",""Anzahl Regenschreiber""");

            datei.Write("HYSTEM_SIMULATION");
            // The selected rain period is taken from the parameter set's simulation start and end,
            // while the simulation period ends at the end reported in the balance data.
            datei.Write(hyspar.SimulationAnfang);
            datei.Write(hyspar.SimulationEnde);
            datei.Write(hyspar.SimulationAnfang);
            datei.Write(daten.SimulationEnde);
            // The model approach and formatted wave file columns are written as fixed values.
            datei.Write(2);

            datei.Write(1);
            datei.Write(hyspar.AnteilUntererSchacht);
            datei.Write(daten.AnzahlHaltungen);
            datei.Write(regenschreiber != null ? regenschreiber.Count : 0);
            datei.NextLine();

            datei.WriteLine(@"""HEADER_HYSTEM_REGENSCHREIBER"",""Nummer der Regendatei"",""Regenschreiber"",""Anzahl Haltungen"",""undurchlässige Fläche [ha]"",""durchlässige Fläche [ha]"",""Gesamtfläche [ha]"",""Regensumme [mm]"",""Abfluss von undurchlässiger Fläche [cbm]"",""Abfluss von durchlässiger Fläche [cbm]"",""Abfluss gesamt [cbm]""");
            // Counted the same way as z in WriteRegendateien, so both sections number the gauges
            // identically for the same list order.
            int i = 1;
            foreach (RegenschreiberDO regen in regenschreiber)
            {
                datei.Write("HYSTEM_REGENSCHREIBER");
                datei.Write(i++);
                datei.Write(regen.Nummer);
                datei.Write(regen.AnzahlHaltungen);
                datei.Write(regen.FlaecheUndurchlaessig);
                datei.Write(regen.FlaecheDurchlaessig);
                datei.Write(regen.FlaecheGesamt);

                // The rain total is stored per assignment rather than per gauge; as above, First
                // throws if the assignment is missing.
                var zuordnung = extranSystem.GetList<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == hyspar && z.RegenschreiberRef == regen).First();
                datei.Write(zuordnung.Regensumme);

                datei.Write(regen.AbflussUndurchlaessig);
                datei.Write(regen.AbflussDurchlaessig);
                datei.Write(regen.AbflussGesamt);
                datei.NextLine();
            }
        }

        /// <summary>
        /// Schließt die Ausgabedatei.
        /// </summary>
        public override void Close()
        {
            // The null check and reset make a second Close, or a Close without Open, do nothing.
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }
    }
}
