/*
 * Writes the grouped Excel profiles into an idbf model database as open special profiles.
 * DoConvert first lets every list compute distances and relative heights. It then opens the
 * database through ProgramManager, fills one OffenesSonderprofilDO per list and saves. OpenIdbf
 * must succeed before SaveIdbf, because both use the manager and system it stores.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Evdania.HeTools.GerinneImportExcel
{
    public class ProfilConverter
    {
        private AlleProfilQuellListe QuellProfile { get; set; }

        private global::Evdania.Extran.Data.DataObjects.ExtranSystem m_system;

        private global::Evdania.Extran.Data.ExtranIO.ProgramManager m_ProgMan;

        public ProfilConverter(AlleProfilQuellListe alleQuellProfile)
        {
            QuellProfile = alleQuellProfile;

        }

        public void DoConvert(string strDateiIdbf)
        {

            // Conversion runs before the database is opened; if opening then fails, nothing is
            // written.
            QuellProfile.ConvertProfile();

            if (!OpenIdbf(strDateiIdbf))
                return;

            foreach (ProfilQuellWertListe qw in QuellProfile)
            {
                OffenesSonderprofilDO Profil =  m_system.GetByName<OffenesSonderprofilDO>(qw.ProfilName,true);
                Profil.Langbezeichnung =  Profil.Kommentar = qw.Gewaesser;
                Profil.NKanal = Profil.NLinks = Profil.NRechts = 0.025;
                // A new table replaces any earlier one and is filled in the sorted order of the
                // list, with distance to the base point as key and height above the lowest point
                // as value.
                Profil.Tabelle = new global::Evdania.Basestructures.FullyObservableCollection<global::Evdania.Basestructures.EvdaniaKeyValuePair<double, double>>();
                foreach (ProfilQuellWerte pqw in qw)
                {
                    Profil.Tabelle.Add(new Basestructures.EvdaniaKeyValuePair<double, double>(pqw.DistanzZuBasisPunkt, pqw.HoeheDif));

                }
                // The first and last keys become UebergangLinks and UebergangRechts, so distances
                // 0, 3.5 and 7.2 give 0 and 7.2. An empty profile leaves both as they were.
                if (Profil.Tabelle.Count > 0)
                {
                    Profil.UebergangLinks = Profil.Tabelle[0].Key;
                    Profil.UebergangRechts = Profil.Tabelle[Profil.Tabelle.Count - 1].Key;
                }

            }
            SaveIdbf();
        }

        /// <summary>
        /// If loading fails the error is shown and false is returned, and DoConvert stops.
        /// Loader exceptions are shown, and the method then returns false.
        /// </summary>
        public bool OpenIdbf(string strDateiIdbf)
        {
            // These two checks throw instead of returning false, and they sit outside the try, so
            // DoConvert passes them on to its caller.
            if (String.IsNullOrEmpty(strDateiIdbf))
            {
                throw new Exception("Keine Datei ausgewählt!");
            }
            if (!File.Exists(strDateiIdbf))
            {
                throw new Exception("Datei existiert nicht!");
            }

            m_ProgMan = new ProgramManager();
            m_ProgMan.IoManager.CreateExtranSystem();
            
            if (m_ProgMan.ExtranSystem == null)
                throw new Exception("Extransystem konnte nicht erstellt werden");
            try
            {
                // IsGips is set before LoadModelDatabase runs.
                m_ProgMan.ExtranSystem.IsGips = true;
                m_ProgMan.ExtranSystem.LoadModelDatabase(strDateiIdbf, true, true);
                m_system = (global::Evdania.Extran.Data.DataObjects.ExtranSystem)m_ProgMan.ExtranSystem;

            }
            catch (ReflectionTypeLoadException e)
            {
                foreach (Exception le in e.LoaderExceptions)
                {

                    MessageBox.Show(le.Message.ToString());

                }
                return false;
            }
            catch (Exception ex)
            {

                MessageBox.Show((string.Format("Fehler {0}", ex.Message)));
                return false;
            }
            return true;
        }

        public void SaveIdbf()
        {
            // Saves and then closes the manager, so a further save needs a new OpenIdbf first.
            m_ProgMan.ExtranSystem.SaveModelDatabase();
            m_ProgMan.Close();
        }

    }
}
