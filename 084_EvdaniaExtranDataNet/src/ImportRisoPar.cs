/*
 * Reads a fixed-column text file into a new RisoParametersatzDO and hangs it on the
 * ExtranParametersatzDO passed to the constructor. ReadFile locates the file, requires an exact
 * header line, then reads two text fields, a time step length, a count and that many name and
 * water-level rows. While it reads, a validation handler flags errors and stamps them with the
 * reader's current row.
 */
using System;
using Evdania.Basestructures.Enums;
using System.IO;
using System.Text;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Data.Net.Properties;

namespace Evdania.Extran.Data.Net
{
    public class ImportRisoPar : ImportBasis
    {
        #region Felder

        /// <summary>
        /// Kept as a field so the validation handler and Close can reach it; null until ReadFile
        /// opens it and again after Close.
        /// </summary>
        private FortranReaderMitException datei;
        private ExtranParametersatzDO extpar;

        #endregion Felder

        #region Konstruktoren

        public ImportRisoPar(string dateiname, EvdaniaSystem system, ExtranParametersatzDO extpar)
            : base(dateiname, system)
        {
            this.extpar = extpar;
        }

        #endregion Konstruktoren

        protected override void ReadFile()
        {
            // UseDirectoryHint may change Dateiname, so existence is checked a second time.
            if (!File.Exists(this.Dateiname))
            {
                this.UseDirectoryHint();
            }

            if (!File.Exists(this.Dateiname))
            {
                throw new EvdaniaImportException(string.Format(Resources.RisoParExistiertNicht, this.Dateiname));
            }

            datei = new FortranReaderMitException(Dateiname, Encoding.Default);
            string line1 = datei.CurrentLine;
            // The header must match exactly, version text included.
            if (line1 != "EVDANIA RISO EXTRANPARAMETER 6.6")
            {
                throw new EvdaniaImportException(string.Format(Resources.KeineRisoPar, this.Dateiname));
            }

            this.extranSystem.Validator.ValidationFailed += new EventHandler<ValidationFailedEventArgs>(ImportRisoPar_ValidationFailed);

            // Moves off the header and skips the line after it.
            datei.NextLine();
            datei.NextLine();

            RisoParametersatzDO risopar = this.extranSystem.CreateEntity<RisoParametersatzDO>();

            // Only trailing spaces are cut here, while the next field is trimmed on both ends.
            risopar.NamedPipeLesen = datei.A(80).TrimEnd();
            datei.NextLine();

            risopar.NamedPipeSchreiben = datei.A(80).Trim();
            datei.NextLine();

            // Each single value below follows one skipped line.
            datei.NextLine();
            risopar.LaengeZeitschritt = datei.F(10, 0);
            datei.NextLine();

            datei.NextLine();
            // If anzs is 0, no rows are read and both lists stay empty.
            int anzs = datei.I(10);
            datei.NextLine();

            datei.NextLine();
            for (int i = 0; i < anzs; i++)
            {
                string schachtName = datei.A(10).TrimEnd();
                // ListeSchacht and ListeWasserstand are filled together, so the same index refers
                // to the same row.
                risopar.ListeSchacht.Add(schachtName);
                double wasserstand = datei.F(10, 2);
                risopar.ListeWasserstand.Add(wasserstand);
                datei.NextLine();
            }

            extpar.RisoParameterRef = risopar;

            this.extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(ImportRisoPar_ValidationFailed);
        }

        private void ImportRisoPar_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            // Warnings do not set HatFehler, but every result still gets the row number.
            if ((e.Result.Typ == ValidationType.Error) || (e.Result.Typ == ValidationType.Fatal))
            {
                this.HatFehler = true;
            }
            if (datei != null)
            {
                e.Result.Zeile = datei.CurrentRow;
            }
        }

        public override void Close()
        {
            // A second call finds datei null and does nothing.
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }

        }
    }
}
