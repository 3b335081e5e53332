/*
 * Imports a POLPAR version 6 file made of fixed-width columns. ReadFile checks the header and
 * copies the CSV file name from the third line into the first Extran and HysPar parameter sets.
 * ReadPolPar6 then reads the substance names, the rain and dry-weather concentrations, and
 * per-shaft dry-weather concentrations until a line of asterisks. While reading, the validation
 * handler tags messages with the current row and marks warnings and fatal errors.
 */
using System.Collections.Generic;
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Basestructures.Enums;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// <para>Importiert die POLPAR Datei.</para>
    /// </summary>
    public class ImportPolPar : ImportBasis
    {
        /// <summary>
        /// Reads fixed-width fields in the manner of Fortran A, I, F and X edit descriptors, moving
        /// along the current line.
        /// </summary>
        private FortranReaderMitException datei;
        private ExtranParametersatzDO extpar;

        /// <summary>
        /// Holds substances in the column order of the name row; column i in later rows refers to
        /// stoffListe[i].
        /// </summary>
        private List<StoffgroesseDO> stoffListe = new List<StoffgroesseDO>();

        /// <summary>
        ///  POLPAR ab Version 6.0
        /// </summary>  
        public ImportPolPar(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        {
        }


        /// <summary>
        /// Eine Polpar Datei der Version 6 einlesen.
        /// </summary>
        private void ReadPolPar6()
        {
            // Änderungszeitpunkt sowie Version überspringen
            datei.NextLine();
            // Jahr der letzten Änderung überspringen
            datei.NextLine();
            // Nach Jahr der letzten Änderung sofort Abbaubeiwerte
            datei.NextLine();

            string name;
            // The number of substance columns controls every loop below; the second five-character
            // integer is read only to move past it.
            int anzahl = datei.I(5);
            datei.I(5);
            datei.NextLine();
            datei.NextLine();
            // Spaltenüberschriften
            datei.X(10);
            int i = 0;
            for (; i < anzahl; i++)
            {
                name = datei.A(10).Trim();
                var stoffDO = extranSystem.GetByName<StoffgroesseDO>(name, true);
                stoffListe.Add(stoffDO);
            }
            datei.NextLine();
            datei.NextLine();
            datei.X(10);
            for (i = 0; i < anzahl; i++)
            {
                // Example: with anzahl 2, the row holds a 10-character label and then two
                // 10-character numbers, which go to stoffListe[0] and stoffListe[1].
                stoffListe[i].Regenwasserkonzentration = datei.F(10, 1);
            }
            datei.NextLine();
            datei.NextLine();
            datei.X(10);
            for (i = 0; i < anzahl; i++)
            {
                stoffListe[i].Trockenwetterkonzentration = datei.F(10, 1);
            }
            datei.NextLine();
            datei.NextLine();
            // Shaft rows run until the first ten characters are ten asterisks, or until end of
            // file. Each row is a 10-character name followed by anzahl values, and each value
            // yields one SchachtStoffkonzentrationDO.
            name = datei.A(10);
            while (name != "**********" && !datei.EOF)
            {
                name = name.TrimEnd();
                for (i = 0; i < anzahl; i++)
                {
                    var stoffkz = extranSystem.CreateEntity<SchachtStoffkonzentrationDO>();
                    stoffkz.Name = stoffkz.Id.ToString();
                    // The shaft is referenced only by its trimmed name; whether it exists is not
                    // checked.
                    stoffkz.Schacht = name;
                    stoffkz.StoffRef = stoffListe[i];
                    stoffkz.Trockenwetterkonzentration = datei.F(10, 1);
                }
                datei.NextLine();
                name = datei.A(10);
            }
        }

        /// <summary>
        /// Liest die Datei komplett ein
        /// </summary>
        protected override void ReadFile()
        {
            // Either parameter set may be null; it is then simply not given the CSV file name.
            extpar = extranSystem.GetFirst<ExtranParametersatzDO>();
            HysParParametersatzDO hyspar = extranSystem.GetFirst<HysParParametersatzDO>();

            if (!System.IO.File.Exists(Dateiname))
            {
                UseDirectoryHint();
            }
            if (!System.IO.File.Exists(Dateiname))
            {
                throw new EvdaniaImportException(String.Format(Resources.PolParExistiertNicht, Dateiname));
            }
            datei = new FortranReaderMitException(Dateiname, System.Text.Encoding.Default);
            extranSystem.Validator.ValidationFailed += ImportPolPar_ValidationFailed;
            string kennung = datei.CurrentLine;
            // The header must name a POLPAR file of version 6.
            if (kennung == null || !kennung.TrimEnd().StartsWith("EVDANIA POLPAR 6.", StringComparison.Ordinal))
            {
                throw new EvdaniaImportException(String.Format(Resources.KeinePolParDatei, Dateiname));
            }

            datei.NextLine();
            datei.NextLine();
            // CSV
            kennung = datei.CurrentLine.TrimEnd();
            if (extpar != null)
            {
                extpar.KosimCSVDatei = kennung;
            }
            if (hyspar != null)
            {
                hyspar.KosimCSVDatei = kennung;
            }
            datei.NextLine();
            ReadPolPar6();
            // Detached only after the whole file has been read, so every message raised while
            // parsing gets a row number.
            extranSystem.Validator.ValidationFailed -= ImportPolPar_ValidationFailed;
        }
        private void ImportPolPar_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            // Only Warning and Fatal messages set HatFehler; the row is attached whenever the
            // reader is open.
            if (e.Result.Typ == ValidationType.Warning || e.Result.Typ == ValidationType.Fatal)
            {
                HatFehler = true;
            }
            if (datei != null)
            {
                e.Result.Zeile = datei.CurrentRow;
            }
        }
        /// <summary>
        /// Schliesst den Importvorgang ab. WICHTIG: immer den import schliessen, damit die Datei wieder freigegeben wird.
        /// </summary>
        public override void Close()
        {
            // After the first call datei is null, so repeated calls do nothing.
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }
    }
}
