/*
 * Writes the special profiles into an HE6 Access database. WriteFile makes sure the file exists,
 * opens it for profile export and passes each qualifying profile to WriteProfil, which fills one
 * Profile row. After all profiles are handled, the changes are pushed once with UpdateProfile and
 * the database is closed.
 */
using System;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Extran.Data;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exportiert die Sonderprofile in eine MDB-Datei.
    /// </summary>
    public class ExportSonderprofileMdb : ExportBasis
    {
        DataSetHe6 m_ds;

        /// <summary>
        /// Set in the constructor and passed to every ImportRow call.
        /// </summary>
        private UpdateOption m_Option;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="datei">Pfad der Datei die zu exportieren ist.</param>
        /// <param name="system">gültiges EvdaniaSystem</param>
        public ExportSonderprofileMdb(string datei, Business.Framework.EvdaniaSystem system)
            : base(datei, system)
        {
            m_Option = UpdateOption.NeuUndUpdate;
        }

        /// Schreibt die Datei
        protected override void WriteFile()
        {
            // A missing target is created by copying the template. An existing file is opened as
            // it is rather than replaced.
            if (!System.IO.File.Exists(Dateiname))
            {
                System.IO.File.Copy(Mdb6Helper.MdbVorlage, Dateiname);
            }
            m_ds = new DataSetHe6();

            m_ds.Open4SonderprofilExport(Dateiname);

            SonderprofilDO.HoechsteNummer(ExtranSystem);

            foreach (SonderprofilDO profil in
                ExtranSystem.GetList<SonderprofilDO>().Where(p=>!(p is OffenesSonderprofilDO)))
            {

                // Only numbers 100 to 899 with a table and a positive height are written. For
                // example, numbers 99 and 900, or a profile with height 0, are skipped without a
                // message.
                if (profil.Nummer > 99 && profil.Nummer < 900 && profil.Tabelle != null && profil.Profilhoehe > 0)
                {
                    // Hier wird geschrieben weil das Tabellenformat nciht von den Profiltypen
                    // unterstützt wird.
                    WriteProfil(profil);
                }
            }

            m_ds.UpdateProfile(false);
            m_ds.Close();
        }

        /// <summary>
        /// Schreibt ein Profil in die Datenbank.
        /// </summary>
        /// <param name="profil">zu schreibendes Profil</param>
        private void WriteProfil(SonderprofilDO profil)
        {
            bool IsValid = true;
            
            // ImportRow returns the row for the number and sets IsValid. A null row means nothing
            // is written for this profile.
            DataSetHe6.ProfileRow row = m_ds.Profile.ImportRow(profil.Nummer, m_Option, ref IsValid);

            if (row != null)
            {
                row.Offen = !profil.Geschlossen;
                row.Norm = profil.Normiert;
                // The short name is cut to 30 characters and the long name to 79, so a
                // 40-character short name keeps its first 30.
                if (profil.Kurzbezeichnung != null && profil.Kurzbezeichnung.Length > 30)
                {
                    row.Bezeichnung = profil.Kurzbezeichnung.Substring(0, Math.Min(30, profil.Kurzbezeichnung.Length));
                }
                else
                {
                    row.Bezeichnung = profil.Kurzbezeichnung;
                }
                if (profil.Langbezeichnung != null && profil.Langbezeichnung.Length > 79)
                {
                    row.Lang = profil.Langbezeichnung.Substring(0, Math.Min(79, profil.Langbezeichnung.Length));
                }
                else
                {
                    row.Lang = profil.Langbezeichnung;
                }

                He6Profil HEo6 = profil.SWMM2Extran();

                if (HEo6 != null)
                {
                    for (int i = 0; i < 26; i++)
                    {
                        // Column names use two digits, so i = 0 fills Br01, Fl01 and Hr01, and i =
                        // 25 fills Br26, Fl26 and Hr26. When the conversion gives null, these
                        // columns are not set here.
                        row[string.Format("Br{0:00}", i + 1)] = HEo6.Oberflaechenbreite[i];
                        row[string.Format("Fl{0:00}", i + 1)] = HEo6.Querschnittsflaeche[i];
                        row[string.Format("Hr{0:00}", i + 1)] = HEo6.HydraulischerRadius[i];
                    }
                }
                if (IsValid)
                {
                    // A row that fails to save is reported to the system's validator under the
                    // profile number and "Sonderprofile", and the loop goes on with the next
                    // profile.
                    if (!m_ds.Profile.SaveRow(row))
                    {
                        extranSystem.Validator.AddErrorMessage
                            (Basestructures.Enums.ValidationType.Error, profil.Nummer.ToString(), "Sonderprofile",
                            string.Format(Properties.Resources.DataBaseUpdateFehler,
                                profil.Objektart, profil.Name, m_ds.Profile.ErrorMessage));
                    }
                }
            }
        }


    }

}
