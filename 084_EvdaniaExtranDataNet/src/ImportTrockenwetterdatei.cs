/*
 * Reads a dry-weather start-state file and writes an initial flow onto each edge and an initial
 * water level onto each node, both looked up by name in the ExtranSystem. ReadFile checks the
 * header, then subscribes to validator failures while it reads, so each reported result gets the
 * reader's current row. It reads the counts line, then the edge block, then the node block. Close
 * releases the reader afterwards.
 */
using System;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.IO;

namespace Evdania.Extran.Data.Net {
    public class ImportTrockenwetterdatei : ImportBasis {
        /// <summary>
        /// Kept as a field so the validation handler can read CurrentRow; it is null before
        /// ReadFile and after Close.
        /// </summary>
        private FortranReaderMitException datei;

        public ImportTrockenwetterdatei(string dateiname, EvdaniaSystem system) : base(dateiname, system) {
        }

        protected override void ReadFile() {
            CheckFile(Resources.TrockenwetterdateiExistiertNicht);
            datei = new FortranReaderMitException(Dateiname);
            string kopf = datei.A(20);
            // The header must start with one of two markers, compared after ToUpper so case does
            // not matter; any other file aborts with the file name and row.
            if (!kopf.ToUpper().StartsWith("EVDANIA DRY") && !kopf.ToUpper().StartsWith("EXTRAN TROCKENWETTER"))
                throw (new EvdaniaImportException(String.Format(Resources.TrockenwetterdateiFormatFehler, Dateiname, datei.CurrentRow)));
            // Subscribed before the first AddErrorMessage below so that every warning raised while
            // reading is stamped with the row; it is removed at the end of the method.
            extranSystem.Validator.ValidationFailed += ImportTrockenwetterdatei_ValidationFailed;
            datei.NextLine();
            datei.NextLine();
            // On the counts line the first field is the node count and the fourth is the edge
            // count; the two fields between are read only to move past them.
            int anzkn = datei.I(5);
            datei.I(5);
            datei.I(5);
            int anzkt = datei.I(5);
            datei.NextLine();
            datei.NextLine();
            // Each edge line holds a name of width 10 and four numbers, of which only the first is
            // used; the rest are read so the reader position stays correct.
            for (int i = 0; i < anzkt; i++) {
                kopf = datei.A(10).TrimEnd();
                KanteDO kante = ExtranSystem.GetByName<KanteDO>(kopf);
                if (kante != null)
                    kante.Anfangsdurchfluss = datei.F(15, 8);
                else {
                    // Names starting with "FR.AUS." are passed over without a warning, but their
                    // value is still consumed on the next line.
                    if (!kopf.StartsWith("FR.AUS."))
                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, Dateiname, Resources.ImportTrockenwetter, String.Format(Resources.KanteNichtGefunden, kopf));
                    datei.F(15, 8);
                }
                datei.F(15, 8);
                datei.F(15, 8);
                datei.F(15, 8);
                datei.NextLine();
            }
            // A single line separates the edge block from the node block.
            datei.NextLine();
            // Each node line holds a name and one water level value; for an unknown name the value
            // is read and dropped after a warning.
            for (int i = 0; i < anzkn; i++) {
                kopf = datei.A(10).TrimEnd();
                KnotenDO knoten = ExtranSystem.GetByName<KnotenDO>(kopf);
                if (knoten != null)
                    knoten.Anfangswasserstand = datei.F(15, 8);
                else {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, Dateiname, Resources.ImportTrockenwetter, String.Format(Resources.KnotenNichtGefunden, kopf));
                    datei.F(15, 8);
                }
                datei.NextLine();
            }
            extranSystem.Validator.ValidationFailed -= ImportTrockenwetterdatei_ValidationFailed;
        }

        /// <summary>
        /// Flags the import as failed for Error results and attaches the current row to every
        /// reported result while a reader is open.
        /// </summary>
        private void ImportTrockenwetterdatei_ValidationFailed(object sender, ValidationFailedEventArgs e) {
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Error)
                HatFehler = true;
            if (datei != null)
                e.Result.Zeile = datei.CurrentRow;
        }

        /// <summary>
        /// Setting datei to null makes a second Close do nothing.
        /// </summary>
        public override void Close() {
            if (datei != null) {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }
    }
}
