namespace Evdania.Extran.Data.Net
{
    using System;
    using System.IO;
    using System.Text;
    using Evdania.Basestructures.Enums;
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.Simulation;
    using Evdania.IO;

    /// <summary>
    ///  Import der HYSTEM-Langzeitergebnisse (HYDLEIF-Format)
    /// </summary>
    public class ImportLangzeitergebnisse : ImportBasis
    {
        /// <summary>
        /// HYDLEIF-Datei
        /// </summary>
        private CSVReaderMitException datei;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportLangzeitergebnisse" /> class.
        /// </summary>
        /// <param name="dateiname">Zu importierende Dateiname</param>
        /// <param name="system">temporäres EvdaniaSystem</param>
        public ImportLangzeitergebnisse(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        {
        }

        /// <summary>
        /// HYDLEIF-Datei lesen
        /// </summary>
        protected override void ReadFile()
        {
            CheckFile(Properties.Resources.CSVDateiExisiertNicht);

            datei = new CSVReaderMitException(Dateiname, Encoding.Default);

            FileInfo info = new FileInfo(Dateiname);
            long gesamtLaenge = info.Length;

            this.FireImportEvent(0, gesamtLaenge);

            // prüfen, ob es sich um eine HYDLEIF-Datei handelt
            if (!datei.CurrentLine.StartsWith("EVDANIA HYD-LEIF 6.6"))
            {
                throw new EvdaniaImportException(string.Format(Properties.Resources.KeinHYDLEIFFormat, Dateiname));
            }

            // The handler is hooked after the header check, so a failed check leaves nothing
            // subscribed. An exception inside the loop leaves it subscribed, as there is no
            // finally.
            extranSystem.Validator.ValidationFailed += this.Validator_ValidationFailed;

            this.datei.NextLine();
            int refreshtrigger = 0;
            // abbruch stops the loop between lines. The remaining records are then skipped without
            // an error.
            while (!datei.EOF && !abbruch)
            {
                switch (datei.ReadString())
                {
                    case "HYDLEIF_S":
                        this.ReadSchacht();
                        break;
                    case "HYDLEIF_HA":
                        this.ReadHaltung();
                        break;
                }

                datei.NextLine();
                refreshtrigger++;
                // Progress is raised only once every 101 lines, and not at all after the last
                // partial batch.
                if (refreshtrigger > 100)
                {
                    this.FireImportEvent(this.datei.BaseStream.Position, gesamtLaenge);
                    refreshtrigger = 0;
                }
            }

            extranSystem.Validator.ValidationFailed -= this.Validator_ValidationFailed;
        }

        /// <summary>
        /// Eine Zeile mit Knotendaten aus einer HYDLEIF-Datei auslesen
        /// </summary>
        private void ReadSchacht()
        {
            string name = datei.ReadString();
            // Records for manholes that are not in the system are skipped silently. The values of
            // known manholes are read in column order and discarded.
            var sicko = extranSystem.GetByName<SchachtDO>(name);
            if (sicko != null)
            {
                datei.ReadDouble(); // Wasserstand_0/S-Level m
                datei.ReadDouble(); // HZP spez. Wasserstandsklasse zwischen Sohle und Wasserstand in cm
                datei.ReadInt(); // Summenhäufigkeit-Überstau-1sec  -m/d/Mon
                datei.ReadDouble(); // Q-Zu m³/s
                datei.ReadDouble(); // Q-Aus-all m³/s
                datei.ReadDouble(); // Q-Zu-s m³/s
                datei.ReadDouble(); // Q-Zu EW m³/s
                datei.ReadDouble(); // Q-Zu Fremd m³/s / Sollbefehl-rHyd +0.06 [(Eingangsd.Bef.Qr-Norm)]  m³/s
                datei.ReadDouble(); // Q-Zu Reg m³/s
                datei.ReadDouble(); // Q-Zu inf m³/s
                datei.ReadDouble(); // VR-Stoss  -not available in HSM2Compact
                datei.ReadDouble(); // VR-Split m/s
                datei.ReadDouble(); // V-max m/s / Q% MAX FRACTION OF RATED discharge% (m/s)
                datei.ReadDouble(); // HQ-max kg/s
                datei.ReadDouble(); // NQ-max kg/s
                datei.ReadDouble(); // HEP-max kg/s
                datei.ReadDouble(); // d/Mon-WDF-Abschoepfung m³/d
                datei.ReadDouble(); // Summen-Vol-Ueberstau  -not available in HSM2Compact
                datei.ReadDouble(); // Summen-Zeit-Ueberstau  -not available in HSM2Compact
                datei.ReadDouble(); // Ueberstau-bar m
                datei.ReadDouble(); // HQ WDF m³/s
                datei.ReadDouble(); // NQ m³/s
            }
        }

        /// <summary>
        /// Eine Zeile mit Haltungsdaten aus einer HYDLEIF-Datei auslesen
        /// </summary>
        private void ReadHaltung()
        {
            string name = datei.ReadString();
            // Pipes are matched by name only; unknown ones are skipped silently.
            var haltung = this.extranSystem.GetByName<RohrDO>(name);
            if (haltung != null)
            {
                datei.ReadString(); // teil-gefuellt/full
                datei.ReadDouble(); // Info-Stand-Q /Ze.M
                datei.ReadDouble(); // Oberstrom-maxQ m³/s / MAX discharge at INLET (cms)
                datei.ReadDouble(); // Unterstrom-maxQ m³/s / MAX discharge at OUTLET (cms)
                datei.ReadDouble(); // Q-max m³/s / MAX discharge internal (cms)
                datei.ReadDouble(); // v-max-Stoss m/s / Max V shock
                datei.ReadDouble(); // v-max-Split m/s
                datei.ReadDouble(); // Überlauf-max-Stau m³/s
                datei.ReadDouble(); // V-Brutto m³, V-Til m³, V-Abf m³ absolute values
            }
        }

        /// <summary>
        /// ValidationFailed der EvdaniaImportExportBasis
        /// </summary>
        /// <param name="sender">Absender</param>
        /// <param name="e">Ereignisargumente</param>
        private void Validator_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
            {
                this.HatFehler = true;
            }

            if (this.datei != null)
            {
                e.Result.Zeile = this.datei.CurrentRow;
            }
        }

        /// <summary>
        /// Datei schließen
        /// </summary>
        public override void Close()
        {
            // Close can be called more than once: the reader is released and set to null, so the
            // handler stops stamping row numbers.
            if (this.datei != null)
            {
                this.datei.Close();
                this.datei.Dispose();
                this.datei = null;
            }
        }
    }
}
