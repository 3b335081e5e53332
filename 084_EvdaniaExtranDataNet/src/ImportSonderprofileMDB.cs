/*
 * Reads special profiles from the Profile table of an OleDb export database into SonderprofilDO
 * entities. ReadFile opens the connection, attaches a validation handler, and walks the rows in
 * order. For each row it finds the profile by its number or creates it, then fills three He6Profil
 * arrays of 26 values each (area, hydraulic radius, surface width) from fixed column positions.
 * Finally it passes those arrays to Extran2SWMM. While the handler is attached, any Error or Fatal
 * validation result sets HatFehler.
 */
using System;
using System.Text;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using System.Data.OleDb;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Import eines Sonderprofils aus einer Exportdatei (mdb)
    /// </summary>
    public class ImportSonderprofileMDB : ImportMDB
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSonderprofileMDB"/> class.
        /// </summary>
        /// <param name="dateiname">der Name der einzulesenden Datei</param>
        /// <param name="exportOnly">Exportierte Daten werden nur exportiert</param>
        /// <param name="system">das System-Objekt</param>
        public ImportSonderprofileMDB(String dateiname, bool exportOnly, EvdaniaSystem system) : base(dateiname, exportOnly, system)
        {
        }

        /// <summary>
        /// Liest das Sonderprofil aus der Datei
        /// </summary>
        protected override void ReadFile()
        {
            // Open is called first because the command built below uses connection.
            Open();

            // The handler stays attached for the whole row loop and is removed after the reader is
            // closed.
            extranSystem.Validator.ValidationFailed += new EventHandler<ValidationFailedEventArgs>(Import_ValidationFailed);

            string strSelect = @"SELECT Nummer, Offen, Norm, Bezeichnung, Lang,
Fl01, Fl02, Fl03, Fl04, Fl05, Fl06, Fl07, Fl08, Fl09, Fl10, Fl11, Fl12, Fl13, Fl14, Fl15, Fl16, Fl17, Fl18, Fl19, Fl20, Fl21, Fl22, Fl23, Fl24, Fl25, Fl26,
Hr01, Hr02, Hr03, Hr04, Hr05, Hr06, Hr07, Hr08, Hr09, Hr10, Hr11, Hr12, Hr13, Hr14, Hr15, Hr16, Hr17, Hr18, Hr19, Hr20, Hr21, Hr22, Hr23, Hr24, Hr25, Hr26,
Br01, Br02, Br03, Br04, Br05, Br06, Br07, Br08, Br09, Br10, Br11, Br12, Br13, Br14, Br15, Br16, Br17, Br18, Br19, Br20, Br21, Br22, Br23, Br24, Br25, Br26  FROM Profile";
            // With m_ExportOnly set, only rows whose Exportmarkierung is true are read.
            if (m_ExportOnly)
                strSelect += " WHERE Exportmarkierung";
            OleDbCommand cmd = new OleDbCommand(strSelect, connection);
            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // Column 5 is Fl01. A row whose first area value is NULL is skipped entirely, so
                // no profile is created or overwritten for it.
                if (!reader.IsDBNull(5))
                {
                    int iNummer = reader.GetInt16(0);
                    // The lookup name is the number as decimal text, e.g. 12 gives "12". A profile
                    // with that name is reused and a warning reports that it is overwritten.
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
                    // Every imported row, including an overwritten profile, starts with a new
                    // empty Tabelle.
                    sonderprofil.Tabelle = new Evdania.Basestructures.FullyObservableCollection<Basestructures.EvdaniaKeyValuePair<double, double>>();
                    // The Offen column is inverted, so an open profile gets Geschlossen false.
                    sonderprofil.Geschlossen = !reader.GetBoolean(1);
                    sonderprofil.Normiert = reader.GetBoolean(2);
                    if (!reader.IsDBNull(3))
                    {
                        sonderprofil.Kurzbezeichnung = reader.GetString(3);
                    }
                    if (!reader.IsDBNull(4))
                    {
                        sonderprofil.Langbezeichnung = reader.GetString(4);
                    }
                    // The column offsets follow the SELECT order: Fl01–Fl26 are 5–30, Hr01–Hr26
                    // are 31–56 and Br01–Br26 are 57–82. For example, Hr03 is read at 31 + 2 = 33.
                    int i = 5;
                    for (int j = 0; j < 26; j++)
                    {
                        he6profil.Querschnittsflaeche[j] = reader.GetDouble(i + j);
                    }
                    i += 26;
                    for (int j = 0; j < 26; j++)
                    {
                        he6profil.HydraulischerRadius[j] = reader.GetDouble(i + j);
                    }
                    i += 26;
                    for (int j = 0; j < 26; j++)
                    {
                        he6profil.Oberflaechenbreite[j] = reader.GetDouble(i + j);
                    }
                    // The profile's data is set here from the three 26-value arrays.
                    sonderprofil.Extran2SWMM(he6profil);
                }
            }
            reader.Close();

            extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(Import_ValidationFailed);
        }

        /// <summary>
        /// Wenn die Validierung keine ausreichenden Recht zur Validierung hat, bekommt man hier Warnungen, die man sonst
        /// aus den Exceptions herauslesen muss
        /// </summary>
        /// <param name="sender">das Objekt das das Event aufruft</param>
        /// <param name="e">zugehöroge Art der Argumente</param>
        private void Import_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            // Only Error and Fatal results mark the import as failed; warnings leave HatFehler
            // unchanged.
            if (e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Error || e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Fatal)
            {
                HatFehler = true;
            }
        }
    }
}
