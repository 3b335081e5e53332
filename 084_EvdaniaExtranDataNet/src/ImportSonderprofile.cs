using System;
using System.IO;
using System.Linq;
using System.Text;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// imporiert eine Sonderprofildatei in die Datenbank
    /// </summary>
    public class ImportSonderprofile : ImportBasis
    {
        /// <summary>
        /// Die einzulesenden Datei
        /// </summary>
        private FortranReaderMitException datei;
        
               /// <summary>
        /// Initialsiert eine neue Instanz der <see cref="ImportSonderprofile"/>-Klasse.
        /// </summary>
        /// <param name="dateiname">der Name der einzulesenden Datei</param>
        /// <param name="system">das System-Objekt)</param>
        public ImportSonderprofile(String dateiname, EvdaniaSystem system) : base(dateiname, system)
        {
        }

        /// <summary>
        /// Liest die Feldspalten ein
        /// </summary>
        /// <param name="feld">die einzulesende Spalte</param>
        private void ReadFeld(double[] feld)
        {
            // Each column holds 26 values written 8 per line, so a new line starts at indices 8,
            // 16 and 24, giving four lines (8, 8, 8, 2).
            for (int i = 0; i < 26; i++)
            {
                if (i % 8 == 0 && i != 0)
                {
                    datei.NextLine();
                }
                // Each value is a 10-character fixed-width real field with 4 decimals.
                feld[i] = datei.F(10, 4);
            }
            // Moves past the last, partial line so that the next column starts on a fresh line.
            datei.NextLine();
        }

        /// <summary>
        /// Die einzulesende Datei im Fortran-Format einlesen
        /// schreibt die Sonderprofile aus der Datei in der Datenbank
        /// </summary>
        protected override void ReadFile()
        {
            if(!File.Exists(Dateiname))
            {
                // A directory hint may redirect the file name; existence is checked again
                // afterwards.
                UseDirectoryHint();
            }
            if (!File.Exists(Dateiname))
            {
                throw new EvdaniaImportException(String.Format(Properties.Resources.SonderprofildateiExistiertNicht, Dateiname));
            }
            datei = new FortranReaderMitException(Dateiname, Encoding.Default);

            extranSystem.Validator.ValidationFailed += new EventHandler<ValidationFailedEventArgs>(ImportSonderprofile_ValidationFailed);

            string line = null;
            // Skips header lines up to the one containing "LANGBZ"; a file without it ends the
            // import with nothing read.
            do
            {
                line = datei.ReadLine();
            }
            while (line != null && !(line.Contains("LANGBZ") || datei.EOF));

            if (datei.EOF)
            {
                return;
            }

            // The profile records start four lines after the header line.
            datei.MoveLines(4);

            string s = datei.A(10);
            // A line of ten asterisks ends the profile block; end of file ends it as well.
            while (s != "**********" && !datei.EOF)
            {
                int iNummer = datei.I(5);
                // Profiles are keyed by their number as text; an existing profile is overwritten
                // and a warning says so.
                SonderprofilDO sonderprofil = extranSystem.GetByName<SonderprofilDO>("" + iNummer);
                if (sonderprofil == null)
                {
                    sonderprofil = extranSystem.CreateEntity<SonderprofilDO>();
                    sonderprofil.Name = "" + iNummer;
                }
                else
                {
                    extranSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Warning,
                        sonderprofil.Name, "", String.Format(Properties.Resources.SonderprofilUeberschrieben, sonderprofil.Name), "Import");
                }

                He6Profil he6profil = new He6Profil();
                // The table is replaced, not merged, so values from an earlier import of the same
                // number are discarded.
                sonderprofil.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                // Flag 0 in the first 2-character field means closed; flag 1 in the second means
                // normalised.
                sonderprofil.Geschlossen = datei.I(2) == 0;
                sonderprofil.Normiert = datei.I(2) == 1;
                datei.X(1);
                sonderprofil.Kurzbezeichnung = datei.A(100).TrimEnd();
                datei.NextLine();
                sonderprofil.Langbezeichnung = datei.A(150).TrimEnd();
                datei.NextLine();
                ReadFeld(he6profil.Querschnittsflaeche);
                ReadFeld(he6profil.HydraulischerRadius);
                ReadFeld(he6profil.Oberflaechenbreite);
                // The three columns of 26 values are turned into the profile table.
                sonderprofil.Extran2SWMM(he6profil);
                s = datei.A(10);
            }
            // The handler is only detached on normal completion; an early return or exception
            // leaves it attached.
            extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(ImportSonderprofile_ValidationFailed);
        }

        /// <summary>
        /// wenn die Validierung keine ausreichenden Rechte zur Validierung hat, bekommt man hier Warnungen, die man sonst
        /// aus den Exceptions herauslesen muss.
        /// </summary>
        /// <param name="sender">das Objekt das das Event aufruft</param>
        /// <param name="e">zugehöroge Art der Argumente</param>
        private void ImportSonderprofile_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Error || e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Fatal)
            {
                HatFehler = true;
            }
            if (datei != null)
            {
                // Results raised while reading are tagged with the row the reader is currently on.
                e.Result.Zeile = this.datei.CurrentRow;
            }
        }

        /// <summary>
        /// Schließt den Stream zur einzulesenden Datei
        /// </summary>
        public override void Close()
        {
            if (datei != null)
            {
                // Clearing the field lets Close be called more than once and keeps the validation
                // handler from reading a closed reader.
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }
    }
}
