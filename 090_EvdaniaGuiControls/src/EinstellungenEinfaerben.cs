/*
 * Keeps a KonfigurationEinfaerbungen tree read from an XML file and lets callers read or replace
 * the Bedingung list stored under a Modus name and an Einfaerbung entry. The constructor calls
 * Load, which uses the file in the given application-data directory if it exists and otherwise
 * reads the copy next to this assembly. UpdateKonfiguration creates missing Modus and Einfaerbung
 * entries, replaces the list and saves at once. Save always writes to the directory given to Load,
 * so defaults read from the assembly folder are written there on the first update. Entries are
 * matched by Objekttyp and DisplayName only.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

namespace Evdania.Gui.Controls
{
    #region Einstellungen Einfärben SonstigeForm
    /// <summary>
    /// Klasse, welche die Einfärben Einstellungen SonstigeForm Einstellungen beinhaltet
    /// </summary>
    public class EinstellungenEinfaerben
    {

        #region Variablen
        /// <summary>
        /// Replaced as a whole by each Load that returns normally; every lookup and update works on
        /// this instance.
        /// </summary>
        KonfigurationEinfaerbungen confEinfaerbungen;
        /// <summary>
        /// Recorded by Load before any file check, so Save targets this directory even when the
        /// defaults came from the assembly folder.
        /// </summary>
        string path;
        string dateiname = "EinfaerbenEinstellungen.config.xml";
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public EinstellungenEinfaerben(string viewerAppDataPath)
        {
            // Load overwrites this instance on both of its paths; the empty tree only remains if
            // Load does not complete.
            confEinfaerbungen = new KonfigurationEinfaerbungen();

            this.Load(viewerAppDataPath);
        }
        #endregion

        public void Load(String viewerAppDataPath)
        {
            this.path = viewerAppDataPath;

            // Prüfen ob der Modus bereits besteht
            String p = Path.Combine(viewerAppDataPath, dateiname);
            if (File.Exists(p))
            {
                confEinfaerbungen = KonfigurationEinfaerbungen.LoadFromFile(p);
                // A user file wins and the assembly copy is not read at all.
                return;
            }

            // else dran Standard holen
            String assemblyLocation = Path.GetDirectoryName(Assembly.GetAssembly(typeof(EinstellungenEinfaerben)).Location);
            // Same file name as the user copy, looked up in the folder of the assembly containing
            // this class.
            String defaultEinfaerbenPfad = Path.Combine(assemblyLocation, dateiname);
            confEinfaerbungen = KonfigurationEinfaerbungen.LoadFromFile(defaultEinfaerbenPfad);
        }


        public List<KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbungBedingung> ReadKonfiguration(string CurrentModusName, string strObjektName, string strDisplayName, string strInternerName)
        {
            // Prüfen ob der Modus bereits besteht
            KonfigurationEinfaerbungenEinfaerbungenModiModus modus = confEinfaerbungen.Einfaerbungen.Modi.Modus.Find(m => m.name == CurrentModusName);
            // Null, not an empty list, signals an unknown Modus or entry, so callers must check
            // for null before iterating.
            if (modus == null) return null;

            // Prüfen ob der Einfaergben bereits besteht
            KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbung einfaerbung =
                modus.Einfaerbung.Find(e => e.Objekttyp == strObjektName && e.DisplayName == strDisplayName);
            if (einfaerbung == null) return null;

            // Bedingung uebergeben
            return einfaerbung.Bedingung;
        }

        public void UpdateKonfiguration(string CurrentModusName, string strObjektName, string strDisplayName, string strInternerName, List<KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbungBedingung> list)
        {
            // Prüfen ob der Modus bereits besteht
            KonfigurationEinfaerbungenEinfaerbungenModiModus modus = confEinfaerbungen.Einfaerbungen.Modi.Modus.Find(m => m.name == CurrentModusName);
            if (modus == null)
            {
                // Ansonsten erstellen
                modus = new KonfigurationEinfaerbungenEinfaerbungenModiModus { name = CurrentModusName };
                confEinfaerbungen.Einfaerbungen.Modi.Modus.Add(modus);
            }

            // Prüfen ob der Einfaergben bereits besteht
            KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbung einfaerbung =
                modus.Einfaerbung.Find(e => e.Objekttyp == strObjektName && e.DisplayName == strDisplayName);
            // Einfaerbung nicht bekannt: ein neuen hinzufuegen
            if (einfaerbung == null)
            {
                // InternerName is only written when the entry is created; a later update with a
                // different strInternerName leaves the stored value unchanged.
                einfaerbung = new KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbung();
                einfaerbung.Objekttyp = strObjektName;
                einfaerbung.DisplayName = strDisplayName;
                einfaerbung.InternerName = strInternerName;
                modus.Einfaerbung.Add(einfaerbung);
            }

            // Bedingung Updaten
            einfaerbung.Bedingung.Clear();
            // The existing Bedingung list is cleared and refilled rather than replaced, so the
            // entry keeps its own list object.
            foreach (KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbungBedingung eb in list)
            {
                einfaerbung.Bedingung.Add(eb);
            }

            // Änderungen speichern
            this.Save();
        }

        /// <summary>
        /// The constructor calls Load, so path is set before any Save can run.
        /// </summary>
        public void Save()
        {
            // Einstellungen speichern
            confEinfaerbungen.SaveToFile(Path.Combine(path, dateiname));
        }


    }
    #endregion
}
