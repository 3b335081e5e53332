/*
 * Reads a binary hot-start file and writes the initial state it holds into the nodes, edges and
 * surfaces of the loaded system, including their substance values. A second class applies optional
 * values from an XML extension file to a Hystem parameter set. ReadFile checks the header and file
 * version, then builds node, edge, substance and surface lists from the system. It compares the
 * counts stored in the file against those lists, then reads one record per node, per edge and,
 * from version 3, per surface, in exactly that list order. ReadStoffliste reads the substance
 * block inside each node and edge record, and read errors are reported as EvdaniaImportException.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using properties = Evdania.Extran.Data.Net.Properties;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Importklasse für SWMM HotStart-Dateien
    /// </summary>
    public class ImportHotStart : ImportBasis
	{
		/// <summary>
		/// Stays open in this field while ReadFile runs, so that ReadStoffliste and the validation
		/// handler can use it; Close releases it.
		/// </summary>
		BinaryReader datei;
		NumberFormatInfo format;

		/// <summary>
		/// Flag, ob nur Hystem import erlaubt wird
		/// </summary>
		public bool HystemOnly{get;set;}
        /// <summary>
        /// Flag, ob Stoffe auch ohne bereits vorhandene DB importiert werden
        /// </summary>
        public bool StoffeOptional { get; set; }
        /// <summary>
        /// Anlegen der ImportHotStart-Klasse
        /// </summary>
        /// <param name="dateiname">Name der zu importierenden HotStart-Datei</param>
        /// <param name="system">System zum Import</param>
        public ImportHotStart(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        {
            
        }

        /// <summary>
        /// Dateiformat
        /// </summary>
        public int FileVersion { get; set; }
		/// <summary>
		/// Anzahl Kanten zum Testen
		/// </summary>
		public int AnzahlKanten { get; set; }
		/// <summary>
		/// Anzahl Knoten zum Testen
		/// </summary>
		public int AnzahlKnoten { get; set; }
		/// <summary>
		/// Anzahl Stoffe zum Testen
		/// </summary>
		public int AnzahlStoffe { get; set; }
		/// <summary>
		/// Anzahl befestigter Flächen zum Testen
		/// </summary>
		public int AnzahlBefFlaechen { get; set; }
		/// <summary>
		/// Anzahl unbefestigter Flächen zum Testen
		/// </summary>
		public int AnzahlUnbefFlaechen { get; set; }

        /// <summary>
        /// Datei einlesen und in DB schreiben
        /// </summary>
        /// <exception cref="EvdaniaImportException">Bei allen schwerwiegenden Fehlern des Importes</exception>
        protected override void ReadFile()
        {
            // Reset so that a reused instance starts at version 0 before the header decides the
            // version.
            FileVersion = 0;

			if (!File.Exists(Dateiname))
			{
				UseDirectoryHint();
			}
            // UseDirectoryHint runs between the two checks, so the error is raised only if
            // Dateiname still names no existing file afterwards.
            if (!File.Exists(Dateiname))
            {
                throw new EvdaniaImportException(string.Format(properties.Resources.SWMMHotStartExistiertNicht,
                    Dateiname));
            }
            extranSystem.Validator.ValidationFailed += ImportSWMMDatei_ValidationFailed;

            datei = new BinaryReader(File.Open(Dateiname, FileMode.Open, FileAccess.Read));
            format = CultureInfo.InvariantCulture.NumberFormat;
            
            extranSystem.Validator.ValidationFailed -= ImportSWMMDatei_ValidationFailed;


            // The header is 15 characters long. The hyphen form means version 0 with no stored
            // version number. The underscore form is followed by an Int32 version, which is read
            // below.
            string s = new string(datei.ReadChars("EXTRAN-HOTSTART".Length));
            if (s != "EXTRAN-HOTSTART" && s != "EXTRAN_HOTSTART")
            {
                throw new EvdaniaImportException(
                    string.Format(properties.Resources.KeineSWMMHotStartDatei, Dateiname));
            }

            if (s == "EXTRAN_HOTSTART")
                FileVersion = 1;

            try
            {
                // The stored version replaces the provisional 1. Later sections depend on it:
                // above 0 adds ids and the structure totals, above 1 adds storage-shaft HRT, and 3
                // or more adds surface counts and states.
                if (FileVersion > 0)    
                    FileVersion = datei.ReadInt32();

                List<KnotenDO> knotenliste;
                List<KanteDO> kantenliste;
                List<StoffgroesseDO> stoffliste;
                // With HystemOnly set, all three lists are empty. The checks below then pass only
                // if the file declares zero nodes, zero edges and zero substances.
                if (!HystemOnly)
                {
                    knotenliste = extranSystem.GetList<KnotenDO>(
                        k => !string.IsNullOrEmpty(k.Name) && k.CanSimulate);
                    kantenliste = extranSystem.GetList<KanteDO>(
                        k => !string.IsNullOrEmpty(k.Name) && k.CanSimulate);
                    // Substances are sorted by name, and this order fixes the order of the values
                    // in every substance block of the file.
                    stoffliste = extranSystem.GetEnum<StoffgroesseDO>().OrderBy(s => s.Name).ToList();
                }
                else
                {
                    knotenliste = new List<KnotenDO>();
                    kantenliste = new List<KanteDO>();
                    stoffliste = new List<StoffgroesseDO>();
                }

                // Surfaces are taken in name order. Only those with a HaltungRef or
                // RegenwasserbehandlungRef, and with both RegenschreiberRef and ParametersatzRef,
                // are kept and split by Typ. The file's surface records must follow this same
                // order.
                IOrderedEnumerable<FlaecheDO> flaechenliste = extranSystem.GetEnum<FlaecheDO>().OrderBy(f => f.Name);

                List<FlaecheDO> befliste = new List<FlaecheDO>();
                List<FlaecheDO> unbefliste = new List<FlaecheDO>();

                foreach (var flaeche in flaechenliste)
                {
                    if (flaeche.HaltungRef != null || flaeche.RegenwasserbehandlungRef != null)
                    {
                        if (flaeche.RegenschreiberRef != null && flaeche.ParametersatzRef != null)
                        {
                            if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
                            {
                                befliste.Add(flaeche);
                            }
                            if (flaeche.Typ == ETypFlaechenArt2.Unbefestigt)
                            {
                                unbefliste.Add(flaeche);
                            }
                        }
                    }
                }

                // The model flag in the file must equal the system's FromModelDatabase, otherwise
                // the import stops with HotStartModell.
                bool hystem = datei.ReadBoolean();
                if (hystem != extranSystem.FromModelDatabase)
                {
                    throw new EvdaniaImportException(properties.Resources.HotStartModell);
                }

                AnzahlKnoten = datei.ReadInt32();
                AnzahlKanten = datei.ReadInt32();
                AnzahlStoffe = datei.ReadInt32();

                if (FileVersion >= 3)
                {
                    AnzahlBefFlaechen = datei.ReadInt32();
                    AnzahlUnbefFlaechen = datei.ReadInt32();

                    // The surface counts are compared only when at least one is non-zero. A file
                    // with 0 and 0 therefore passes whatever the system holds, and no surface
                    // states are read.
                    if (AnzahlBefFlaechen > 0 || AnzahlUnbefFlaechen > 0)
                    {
                        if (AnzahlBefFlaechen != befliste.Count || AnzahlUnbefFlaechen != unbefliste.Count)
                        {
                            throw new EvdaniaImportException(properties.Resources.HotStartFehlerFlaechen);
                        }
                    }
                }

                int anzahlPumpenCount = 0;
                int anzahlWehreCount = 0;
                int anzahlSchieberCount = 0;
                int anzahlHReglerCount = 0;
                int anzahlQReglerCount = 0;
                int anzahlDrosselCount = 0;
                int anzahlGSAuslassCount = 0;
                int anzahlSpeicherschaechteCount = 0;

                if (AnzahlKnoten != knotenliste.Count)
                {
                    throw new EvdaniaImportException(properties.Resources.HotStartFehlerKnoten);
                }
                if (AnzahlKanten != kantenliste.Count)
                {
                    throw new EvdaniaImportException(properties.Resources.HotStartFehlerKanten);
                }

                // Only substances that are not mixing-ratio values count, because ReadStoffliste
                // reads a value only for these. A mismatch is tolerated only when StoffeOptional
                // is set and the file holds zero substances; AnzahlStoffe 0 then also skips every
                // substance block below.
                if (AnzahlStoffe != stoffliste.Count(s => !s.IstMischungsverhaeltnisStoffgroesse))
                {
                    if (!StoffeOptional || AnzahlStoffe != 0)
                    {
                        throw new EvdaniaImportException(
                            properties.Resources.HotStartFehlerStoffe);
                    }
                }

                // Each node record holds an Int32 id from version 1 on, which must equal the
                // node's Id. Then come three doubles, the HRT of a storage shaft from version 2
                // on, and the substance block.
                knotenliste.ForEach(k =>
                {
                    if (FileVersion > 0)
                    {
                        if (datei.ReadInt32() != k.Id)
                        {
                            throw new EvdaniaImportException(properties.Resources.HotStartFehler);
                        }
                    }
                    k.Anfangswasserstand = datei.ReadDouble();
                    k.Anfangsdurchfluss = datei.ReadDouble();
                    k.Anfangsueberstauvolumen = datei.ReadDouble();
                    // The overflow volume of an AuslassDO is still read so that the stream stays
                    // aligned, but it is then discarded as null.
                    if (k is AuslassDO)
                    {
                        k.Anfangsueberstauvolumen = null;
                    }

                    if (k is SpeicherschachtDO)
                    {
                        anzahlSpeicherschaechteCount++;
                        if (FileVersion > 1)
                            (k as SpeicherschachtDO).AnfangsHRT = datei.ReadDouble();
                    }

                    if (AnzahlStoffe > 0)
                    {
                        ReadStoffliste(k.AnfangswertStoffmenge, stoffliste);
                    }
                });

                // Each edge record holds an optional id as for nodes, four doubles, an Int32 stage
                // for a PumpeDO, then the substance block. The other structure types are only
                // counted here for the check after the loop.
                kantenliste.ForEach(k =>
                {
                    if (FileVersion > 0)
                    {
                        if (datei.ReadInt32() != k.Id)
                        {
                            throw new EvdaniaImportException(properties.Resources.HotStartFehler);
                        }
                    }
                    k.Anfangsdurchfluss = datei.ReadDouble();
                    k.Anfangswasserstand = datei.ReadDouble();
                    k.Anfangszustand = datei.ReadDouble();
                    k.Anfangsvolumen = datei.ReadDouble();
                    if (k is PumpeDO)
                    {
                        (k as PumpeDO).Anfangsstufe = datei.ReadInt32();
                        anzahlPumpenCount++;
                    }
                    if (k is WehrDO)
                    {
                        anzahlWehreCount++;
                    }
                    if (k is SchieberDO)
                    {
                        anzahlSchieberCount++;
                    }
                    if (k is HReglerDO)
                    {
                        anzahlHReglerCount++;
                        // A difference from Maximum larger than double.Epsilon, which is any
                        // non-zero difference, only adds a warning and does not stop the import.
                        if (Math.Abs(k.Anfangszustand - ((HReglerDO)k).Maximum) > double.Epsilon)
                        {
                            extranSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Warning, k,
                                "", properties.Resources.StatusHReglerAbweichend);
                        }
                    }
                    if (k is QReglerDO)
                    {
                        anzahlQReglerCount++;
                        if (Math.Abs(k.Anfangszustand - ((QReglerDO)k).Maximum) > double.Epsilon)
                        {
                            extranSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Warning, k,
                                "", properties.Resources.StatusQReglerAbweichend);
                        }
                    }
                    if (k is DrosselDO)
                    {
                        anzahlDrosselCount++;
                    }
                    if (k is GrundSeitenauslassDO)
                    {
                        anzahlGSAuslassCount++;
                    }

                    if (AnzahlStoffe > 0)
                    {
                        ReadStoffliste(k.AnfangswertStoffmenge, stoffliste);
                    }
                });

                // From version 1 on, the file ends its edge part with eight Int32 totals. They
                // come in the order PumpeDO, WehrDO, SchieberDO, HReglerDO, QReglerDO, DrosselDO,
                // GrundSeitenauslassDO, SpeicherschachtDO, and each must equal the count tallied
                // while reading. Example: two pumps read but a total of 3 stored raises
                // HotStartFehlerSonderbauwerke.
                if (FileVersion > 0)
                {
                    int pumpenAnzahl = datei.ReadInt32();
                    int wehreAnzahl = datei.ReadInt32();
                    int schieberAnzahl = datei.ReadInt32();
                    int hreglerAnzahl = datei.ReadInt32();
                    int qreglerAnzahl = datei.ReadInt32();
                    int drosselAnzahl = datei.ReadInt32();
                    int gsAnzahl = datei.ReadInt32();
                    int speicherschachtAnzahl = datei.ReadInt32();

                    if (pumpenAnzahl != anzahlPumpenCount ||
                        wehreAnzahl != anzahlWehreCount ||
                        schieberAnzahl != anzahlSchieberCount ||
                        hreglerAnzahl != anzahlHReglerCount ||
                        qreglerAnzahl != anzahlQReglerCount ||
                        drosselAnzahl != anzahlDrosselCount ||
                        gsAnzahl != anzahlGSAuslassCount ||
                        speicherschachtAnzahl != anzahlSpeicherschaechteCount)
                    {
                        throw new EvdaniaImportException(properties.Resources.HotStartFehlerSonderbauwerke);
                    }
                }

                if (FileVersion >= 3)
                {
                    try
                    {
                        if (AnzahlBefFlaechen > 0)
                        {
                            foreach (var flaeche in befliste)
                            {
                                // Each listed surface gets a new state object, constructed with
                                // AnzahlSpeicher + 1 (3 gives 4). ReadBef or ReadUnbef then fills
                                // it from the stream for the current file version.
                                flaeche.Systemzustand = new SystemzustandFlaeche(flaeche.AnzahlSpeicher + 1);
                                flaeche.Systemzustand.ReadBef(datei, FileVersion);
                            }
                        }
                        if (AnzahlUnbefFlaechen > 0)
                        {
                            foreach (var flaeche in unbefliste)
                            {
                                flaeche.Systemzustand = new SystemzustandFlaeche(flaeche.AnzahlSpeicher + 1);
                                flaeche.Systemzustand.ReadUnbef(datei, FileVersion);
                            }
                        }
                    }
                    catch (InvalidDataException)
                    {
                        // An InvalidDataException from the surface states is reported with the
                        // general HotStartFehler message.
                        throw new EvdaniaImportException(properties.Resources.HotStartFehler);
                    }
                }
            }
            catch (EvdaniaImportException)
            {
                // Import exceptions keep their specific message.
                throw;
            }
            catch (Exception)
            {
                // Any other exception becomes the general HotStartFehler, for example
                // BinaryReader's end-of-stream error on a truncated file.
                throw new EvdaniaImportException(properties.Resources.HotStartFehler);
            }

            // The reader is closed here only when everything was read; after an exception it stays
            // in the field until Close is called.
            datei.Close();
            datei = null;
        }

        /// <summary>
        /// Error and Fatal results set HatFehler. Every result gets the reader's current byte
        /// position as Zeile.
        /// </summary>
        void ImportSWMMDatei_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (e.Result.Typ == Basestructures.Enums.ValidationType.Error ||
                e.Result.Typ == Basestructures.Enums.ValidationType.Fatal)
            {
                HatFehler = true;
            }

            e.Result.Zeile = datei.BaseStream.Position;
        }

        /// <summary>
        /// Gibt die Ressourcen der Datei wieder frei
        /// </summary>
        public override void Close()
        {
            // Setting the field to null after closing makes further calls do nothing.
            if (datei != null)
            {
                datei.Close();
                datei = null;
            }
        }

        /// <summary>
        /// Appends one value per stoffliste entry to anfangswertStoffmenge, in list order. A double
        /// is read only for substances that are not mixing ratios; each mixing ratio first gets 0.
        /// In a second pass each 0 is replaced by the value read for the substance whose name is
        /// the ratio's name without its first three characters. Example: A, B, xyzA reads a and b,
        /// appends a, b, 0, then sets the third value to a. A missing base substance raises
        /// HotStartFehlerStoffe.
        /// </summary>
        private void ReadStoffliste(List<double> anfangswertStoffmenge, List<StoffgroesseDO> stoffliste)
        {
            Dictionary<string, double> dict = new Dictionary<string, double>();
            bool hatFremdstoffAlsAnfangsgroesse = false;
            
            foreach (var stoff in stoffliste)
            {
                if (!stoff.IstMischungsverhaeltnisStoffgroesse)
                {
                    double anfangsgroesse = datei.ReadDouble();
                    anfangswertStoffmenge.Add(anfangsgroesse);
                    dict[stoff.Name] = anfangsgroesse;
                }
                else
                {
                    hatFremdstoffAlsAnfangsgroesse = true;
                    anfangswertStoffmenge.Add(0);
                }
            }
            // Without mixing-ratio substances there is no placeholder to fill.
            if (!hatFremdstoffAlsAnfangsgroesse)
            {
                return; //kann nicht weiter gehen
            }
            // Index i points at the values appended above only when anfangswertStoffmenge was
            // empty on entry.
            for (int i = 0; i < stoffliste.Count; i++)
            {
                var stoff = stoffliste[i];
                if (stoff.IstMischungsverhaeltnisStoffgroesse)
                {
                    // Grundstoff für Mischungsverhältnis bestimmen.
                    string stoffName = stoff.Name.Substring(3);
                    if (!dict.ContainsKey(stoffName))
                    {
                        throw new EvdaniaImportException(properties.Resources.HotStartFehlerStoffe);
                    }
                    double v = dict[stoffName];
                    anfangswertStoffmenge[i] = v;
                }
            }
        }

    }
    /// <summary>
    /// Importklasse für die Hystem-Hotstart Erweiterung.
    /// </summary>
    public class ImportHysParExtension : ImportBasis
    {
        /// <summary>
        /// The parameter set whose values ReadFile overwrites; the file read is its Dateiname with
        /// ".xml" appended.
        /// </summary>
        private HysParParametersatzDO par;

        /// <summary>
        /// Erzeugt eine Instanz dieser Klasse.
        /// </summary>
        /// <param name="parametersatz">Hystem-Parametersatz</param>
        public ImportHysParExtension(HysParParametersatzDO parametersatz)
            : base(parametersatz.Dateiname + ".xml", parametersatz.EvdaniaSystem)
        {
            par = parametersatz;
        }
        /// <summary>
        /// Einlesen der Erweiterungsdatei.
        /// </summary>
        /// <exception cref="EvdaniaImportException"></exception>
        protected override void ReadFile()
        {
            // A missing extension file is not an error, and the parameter set stays unchanged.
            if (!File.Exists(Dateiname))
            {
                return;
            }
            HystemParameterErweiterung ext;
            Exception ex;
            // Only values marked as specified in the file overwrite the parameter set. If loading
            // fails, the exception reported by LoadFromFile is thrown.
            if (HystemParameterErweiterung.LoadFromFile(Dateiname, out ext, out ex))
            {
                if (ext.GueteSimulationSpecified)
                {
                    par.GueteSimulation = ext.GueteSimulation;
                }
                if (ext.ZeitschrittlaengeSpecified)
                {
                    par.Zeitschrittlaenge = ext.Zeitschrittlaenge;
                }
                if (ext.WelleNachErgebnisDBSpecified)
                {
                    par.WelleNachErgebnisDB = ext.WelleNachErgebnisDB;
                }
            }
            else
                throw ex;
        }
    }
}
