/*
 * Reads a fixed-format INEX parameter text file with a Fortran-style line reader into a new
 * InexParametersatzDO, then attaches it to the given Extran parameter set. ReadFile first checks
 * that the file exists and that its header line is exact, then reads pipe names, the time step,
 * five counts and five name lists in a fixed order. While reading, a validation handler flags
 * errors and stamps the current file row on each result. Close releases the reader.
 */
using System;
using System.IO;
using System.Text;

using Evdania.IO;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Importiert eine INEX-Parameterdatei.
    /// </summary>
    public class ImportInexPar : ImportBasis
    {
        /// <summary>
        /// Open only during and after ReadFile; Close sets it back to null.
        /// </summary>
        private FortranReaderMitException datei;
        private readonly ExtranParametersatzDO extpar;

        #region Import einer sequentiellen Datei

        public ImportInexPar(string dateiname, EvdaniaSystem system, ExtranParametersatzDO extpar)
            : base (dateiname, system)
        {
            this.extpar = extpar;
        }

        /// <summary>
        /// INEX-Parameterdatei lesen.
        /// </summary>
        protected override void ReadFile()
        {
            // If the path does not exist, a directory hint is applied first, and existence is
            // checked again afterwards.
            if (!File.Exists(Dateiname))
                UseDirectoryHint();
            if (!File.Exists(Dateiname)) //Prüfungen vor dem Laden
                throw new EvdaniaImportException(String.Format(Evdania.Extran.Data.Net.Properties.Resources.InexParExistiertNicht, Dateiname));
            datei = new FortranReaderMitException(Dateiname, Encoding.Default);
            // The first line must match this header text exactly; the handler is not subscribed
            // yet, so a mismatch throws without any validation state.
            if (datei.CurrentLine != "EVDANIA INEX EXTRANPARAMETER 6.6")
                throw new EvdaniaImportException(String.Format(Evdania.Extran.Data.Net.Properties.Resources.KeineInexPar, Dateiname));
            extranSystem.Validator.ValidationFailed += new EventHandler<ValidationFailedEventArgs>(ImportInexPar_ValidationFailed);

            datei.NextLine();
            datei.NextLine();
            InexParametersatzDO inex = extranSystem.CreateEntity<InexParametersatzDO>();
            // Values are read at fixed positions, separated by NextLine calls that skip the lines
            // in between: the pipe names use 80-character fields and the numbers use 10-character
            // fields.
            inex.NamedPipeLesen = datei.A(80).TrimEnd();
            datei.NextLine();
            inex.NamedPipeSchreiben = datei.A(80).Trim();
            datei.NextLine();
            datei.NextLine();
            inex.LaengeZeitschritt = datei.I(10);
            datei.NextLine();
            datei.NextLine();
            // All five counts come from one line and determine how many entries each list below
            // reads.
            var anzSchacht = datei.I(10);
            var anzElement = datei.I(10);
            var anzAuslass = datei.I(10);
            var anzSchachtGok = datei.I(10);
            var anzAuslassWs = datei.I(10);
            datei.NextLine();
            // The lists are read in the same order as the counts, so reordering these calls would
            // mismatch counts and data.
            ReadListe(anzSchacht, inex.ListeSchacht);
            ReadListe(anzElement, inex.ListeElement);
            ReadListe(anzAuslass, inex.ListeAuslass);
            ReadListe(anzSchachtGok, inex.ListeSchachtGOK);
            ReadListe(anzAuslassWs, inex.ListeAuslassWS);
            extpar.InexParameterRef = inex;
            extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(ImportInexPar_ValidationFailed);
        }

        /// <summary>
        /// Liest eine Liste ein.
        /// </summary>
        /// <param name="anzahl">Anzahl.</param>
        /// <param name="liste">Liste.</param>
        private void ReadListe(int anzahl, System.Collections.Generic.List<string> liste)
        {
            // Each list starts with one skipped line, followed by one 10-character entry per line
            // with trailing spaces removed; a count of 0 only skips that line.
            datei.NextLine();
            for (var i = 0; i < anzahl; ++i)
            {
                var wert = datei.A(10).TrimEnd();
                liste.Add(wert);
                datei.NextLine();
            }
        }

        /// <summary>
        /// Das Validierungsereignis auswerten.
        /// </summary>
        private void ImportInexPar_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Warning)
                HatFehler = true;
            // Writes the current row number into each validation result, so that messages point to
            // the line being read.
            if (datei != null)
                e.Result.Zeile = datei.CurrentRow;
        }

        /// <summary>
        /// Setting the reader to null makes repeated calls do nothing and stops the handler from
        /// stamping rows.
        /// </summary>
        public override void Close()
        {
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }

        #endregion
    }
}
