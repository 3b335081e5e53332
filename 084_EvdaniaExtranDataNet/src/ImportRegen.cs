using System;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.ImportExport;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.DWD;
using Evdania.ImportExport.MD;
using Evdania.ImportExport.UVF;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Basisklasse für die Importe von Regenzeitreihen
    /// </summary>
    public abstract class ImportRegenBase : ImportBasis
    {
        /// <summary>
        /// Die einzulesende Regenreihe
        /// </summary>
        protected RegenreiheDO m_regen;

        /// <summary>
        /// Regenschreiber auch anlegen oder bei existierenden RSn überschreiben
        /// </summary>
        protected bool m_UpdateRs;

        /// <summary>
        /// Für den MD-Import kann einem Regenschreiber auch eine Datei zugeordnet werden.
        /// </summary>
        protected RegenschreiberZuordnungDO regenschreiberZuordnung;

        /// <summary>
        /// der Name der einzulesenden Regenreihe
        /// </summary>
        protected string m_regenReiheName;

        /// <summary>
        /// Zeilennummer von aktuell bearbeiteter Zeile in der Importdatei
        /// </summary>
        protected long m_currentValidationErrorRow;

        /// <summary>
        /// Datenhalter-Objekt
        /// </summary>
        protected IRegenImporter m_coreImporter;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ImportRegenBase"/>-Klasse
        /// </summary>
        /// <param name="datei">Name des Datei-Verzeichnisses</param>
        /// <param name="system">Laufzeitumgebung</param>
        protected ImportRegenBase(String datei, EvdaniaSystem system) : base(datei, system){
        }

        /// <see cref="IRegenImporter.CanImportFile(IRegenreiheAdapter, out String)"/>
        /// <returns>True falls die Datei importierbar ist</returns>
        public bool CanImportFile(RegenreiheDO regen, out string strMessage)
        {
            return m_coreImporter.CanImportFile(ImportExportApdaterHelper.GetRegenreiheAdpater(regen), out strMessage);
        }

        /// <see cref="IRegenImporter.CanImportFile(IRegenreiheAdapter, out String, out DateTime, out DateTime)"/>
        /// <returns>True falls die Datei importierbar ist</returns>
        public bool CanImportFile(RegenreiheDO regen, out string strMessage, out DateTime begin, out DateTime end)
        {
            return m_coreImporter.CanImportFile(ImportExportApdaterHelper.GetRegenreiheAdpater(regen), out strMessage, out begin, out end);
        }


        /// <summary>
        /// Die Datei einlesen
        /// </summary>
        protected override void ReadFile()
        {
            // Fails before any handler is attached, so a missing file leaves the validator without
            // a subscription from this import.
            CheckFile(Properties.Resources.RegendateiExistiertNicht);

            // The handler is detached when this method ends, also when an exception is thrown below.
            extranSystem.Validator.ValidationFailed += ImportRegen_ValidationFailed;
            try
            {

            if (m_regen == null)
            {
                // Only reached when no series was passed to a constructor; the second argument
                // asks for the series to be looked up or created by name, and the code below
                // assumes a non-null result.
                m_regen = extranSystem.GetByName<RegenreiheDO>(m_regenReiheName, true);
            }
            if (m_regen.Niederschlag == null)
            {
                // The importer appends values to this list, so it must exist before the adapter is
                // built from the series.
                m_regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            }
            if (regenschreiberZuordnung != null)
            {
                regenschreiberZuordnung.RegenreiheRef = m_regen;
            }

            RegenschreiberDO rs = null;

            // The gauge name comes from the core importer; when it is empty and gauges are to be
            // updated, a generated unused name is used.
            string name = m_coreImporter.RaingaugeName;
            if (m_UpdateRs)
            {
                if (name.Length == 0)
                {
                    name = GetGenericRsName();
                }

                if (m_regen.RegenschreiberRef != null)
                {
                    rs = m_regen.RegenschreiberRef;
                    // Gauge names are kept to at most 30 characters; longer names are cut and a
                    // warning is recorded on the gauge.
                    if (name.Length > 30)
                    {
                        rs.Name = name.Substring(0, 30);
                        extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Warning, rs, "Name", Properties.Resources.MdImportTextZuLangGekuerzt, "", "Import");
                    }
                    else
                    {
                        rs.Name = name;
                    }
                }
                else
                {
                    // Same 30-character limit when looking up or creating a gauge; two long names
                    // sharing their first 30 characters end up on the same gauge.
                    if (name.Length > 30)
                    {
                        rs = extranSystem.GetByName<RegenschreiberDO>(name.Substring(0, 30), true);
                        extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Warning, rs, "Name", Properties.Resources.MdImportTextZuLangGekuerzt, "", "Import");
                    }
                    else
                    {
                        rs = extranSystem.GetByName<RegenschreiberDO>(name, true);
                    }
                    m_regen.RegenschreiberRef = rs;
                }
            }
            else
            {
                // Without the update flag, a gauge is only taken from a file assignment; otherwise
                // rs stays null and no gauge data is written back.
                if (regenschreiberZuordnung != null)
                {
                    rs = regenschreiberZuordnung.RegenschreiberRef;
                }
            }

            RegenreiheAdapter adapterRegen = ImportExportApdaterHelper.GetRegenreiheAdpater(m_regen);
            RegenschreiberAdapter adapterRs = ImportExportApdaterHelper.GetRegenschreiberAdapter(rs);
            try
            {
                List<EvdaniaKeyValuePair<String, long>> validationerrors;
                // The core importer fills the adapters; only after it returns are their values
                // copied back into the data objects below.
                m_coreImporter.ReadFile(adapterRegen, adapterRs, out validationerrors);

                foreach (EvdaniaKeyValuePair<String, long> error in validationerrors)
                {
                    extranSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Warning, Dateiname, Properties.Resources.ImportRegen, error.Key);
                    // Remembers the row of the last reported problem so that validation results
                    // raised later get this row attached by the handler.
                    m_currentValidationErrorRow = error.Value;
                }
            }
            catch (Evdania.ImportExport.EvdaniaImportExportCoreException ex)
            {
                // Core exceptions are rewrapped with their line number in parentheses, e.g. "Bad
                // value (42)".
                throw new EvdaniaImportException(String.Format("{0} ({1})", ex.Message, ex.LineNumber));
            }

            ImportExportApdaterHelper.AssignRegenreiheDoFromRegenreiheAdapter(adapterRegen, m_regen);
            if (adapterRs != null && rs != null)
            {
                ImportExportApdaterHelper.AssignRegenschreiberDoFromRegenschreiberApdapter(adapterRs, rs);
            }
            // Coordinates reported in the GKK reference system are reprojected into the system's
            // coordinate system after the gauge data has been assigned.
            if (adapterRs != null && adapterRs.KBS == "GKK")
            {
                rs.ProjectFromGKKToSystemKBS();
            }

            // Bounds are refreshed from the imported values before validation so that validation
            // sees the new range.
            m_regen.AktualisiereGrenzen();

            m_regen.Validate();

            if (m_regen.RegenschreiberRef != null)
            {
                m_regen.RegenschreiberRef.Validate();
            }

            // Values skipped by the series during import are reported as one warning with their
            // count.
            if (m_regen.Uebersprungen > 0)
            {
                extranSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Warning, Dateiname, Properties.Resources.ImportRegen, String.Format(Properties.Resources.RegenUeberspringen, m_regen.Uebersprungen), "", "Import");
            }

            }
            finally
            {
                extranSystem.Validator.ValidationFailed -= ImportRegen_ValidationFailed;
            }
        }

        /// <summary>
        /// Einen Regenschreibernamen finden, der noch nicht existiert.
        /// </summary>
        /// <returns>Der Name eines neuen Regenschreibers</returns>
        private String GetGenericRsName()
        {
            string name = "";
            bool found = false;
            // initialer Wert ist die Anzahl der Regenschrieber
            int i = extranSystem.GetList<RegenschreiberDO>().Count;
            while (!found)
            {
                name = Properties.Resources.Regenschreiber + i.ToString();
                if (extranSystem.GetByName<RegenschreiberDO>(name, false) == null)
                {
                    found = true;
                }
                i++;
            }
            return name;
        }

        /// <summary>
        /// Wenn die Validierung keine ausreichenden Recht zur Validierung hat, bekommt man hier Warnungen, die man sonst
        /// aus den Exceptions herauslesen muss
        /// </summary>
        /// <param name="sender">das Objekt das das Event aufruft</param>
        /// <param name="e">zugehöroge Art der Argumente</param>
        private void ImportRegen_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            // Only errors and exceptions mark the import as failed; warnings are recorded but
            // leave it successful.
            if (e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Error || e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Fatal)
            {
                HatFehler = true;
            }
            long rowidx = m_currentValidationErrorRow;

            // A negative row keeps whatever row the result already carries.
            if (rowidx >= 0)
            {
                e.Result.Zeile = rowidx;
            }
        }

        /// <see cref="ImportBasis.Close"/>
        public override void Close()
        {
            m_coreImporter.Close();
        }
    }


    /// <summary>
    /// Implementierung des DWD Regenimports
    /// </summary>
    public class ImportRegenDWD : ImportRegenBase
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ImportRegenDWD"/>-Klasse
        /// </summary>
        /// <param name="name">Name der Regenreihe</param>
        /// <param name="datei">Name des Datei-Verzeichnisses</param>
        /// <param name="system">Laufzeitumgebung</param>
        /// <param name="updateRS">gibt an ob Regenschrieber neu geschrieben werden sollen</param>
        public ImportRegenDWD(String name, String datei, EvdaniaSystem system, bool updateRS)
            : base(datei, system)
        {
            m_regenReiheName = name;
            m_coreImporter = new ImportRegenDWDCore(datei, updateRS);
            m_UpdateRs = updateRS;
        }


        /// <see cref="IRegenImporter.CanImportFile()"/>
        public bool CanImportFile()
        {
            return true;
        }
    }

    /// <summary>
    /// Implementierung des MD Regenimports
    /// </summary>
    public class ImportRegenMD : ImportRegenBase
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ImportRegenMD"/>-Klasse
        /// </summary>
        /// <param name="datei">Name des Datei-Verzeichnisses</param>
        /// <param name="system">Laufzeitumgebung</param>
        /// <param name="nameReihe">Name der Regenreihe</param>
        /// <param name="updateRs">gibt an ob Regenschrieber neu geschrieben werden sollen</param>
        public ImportRegenMD(String datei, EvdaniaSystem system, String nameReihe, bool updateRs)
            : base(datei, system)
        {
            m_regenReiheName = nameReihe;
            m_UpdateRs = updateRs;
            m_coreImporter = new ImportPelraRoMdCore(datei);

            // pass MD export directory
            if (system != null)
            {
                string strExportDir = VariablenDO.GetVariable(system, "DatenDir2");
                this.m_coreImporter.MDBExportVerzeichnis = strExportDir;
            }
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ImportRegenMD"/>-Klasse
        /// </summary>
        /// <param name="zuordnung">die Regenschreiberzuordnung, deren Datei eingelsesen werden soll</param>
        /// <param name="system">Laufzeitumgebung</param>
        public ImportRegenMD(RegenschreiberZuordnungDO zuordnung, EvdaniaSystem system)
            : base(zuordnung.Dateiname, system)
        {
            m_regenReiheName = zuordnung.Regenreihe;
            regenschreiberZuordnung = zuordnung;
            m_coreImporter = new ImportPelraRoMdCore(Dateiname);

            // pass MD export directory
            if (system != null)
            {
                string strExportDir = VariablenDO.GetVariable(system, "DatenDir2");
                this.m_coreImporter.MDBExportVerzeichnis = strExportDir;
            }
        }

        /// <summary>
        /// Gets oder sets directory hint
        /// </summary>
        public override string DirectoryHinweis
        {
            get
            {
                return this.m_coreImporter.DirectoryHinweis;
            }
            set
            {
                this.m_coreImporter.DirectoryHinweis = value;
            }
        }


        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ImportRegenMD"/>-Klasse
        /// </summary>
        /// <param name="datei">Name des Datei-Verzeichnisses</param>
        /// <param name="system">Laufzeitumgebung</param>
        /// <param name="regen">Die einzulesende Regenreihe</param>
        /// <param name="updateRs">gibt an ob Regenschrieber neu geschrieben werden sollen</param>
        public ImportRegenMD(String datei, EvdaniaSystem system, RegenreiheDO regen, bool updateRs)
            : base(datei, system)
        {
            m_regen = regen;
            m_UpdateRs = updateRs;
            m_coreImporter = new ImportPelraRoMdCore(datei);
        }
    }


    /// <summary>
    /// Implementierung des UVF Regenimports
    /// </summary>
    public class ImportRegenUVF : ImportRegenBase
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ImportRegenUVF"/>-Klasse
        /// </summary>
        /// <param name="strDatei">Name des Datei-Verzeichnisses</param>
        /// <param name="system">Laufzeitumgebung</param>
        /// <param name="strName">Name der Regenreihe</param>
        /// <param name="updateRs">gibt an ob Regenschrieber neu geschrieben werden sollen</param>
        public ImportRegenUVF(String strDatei, EvdaniaSystem system, String strName, bool updateRs) : base(strDatei, system)
        {
            this.m_regenReiheName = strName;
            this.m_coreImporter = new ImportPelraRoUvfCore(strDatei, false);
            this.m_UpdateRs = updateRs;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ImportRegenUVF"/>-Klasse
        /// </summary>
        /// <param name="datei">Name des Datei-Verzeichnisses</param>
        /// <param name="system">Laufzeitumgebung</param>
        /// <param name="regen">Die einzulesende Regenreihe</param>
        /// <param name="updateRs">gibt an ob Regenschrieber neu geschrieben werden sollen</param>
        /// <param name="bIsSummenlinie">Flag, ob Regenreihe UVF-Summenlinie ist</param>
        public ImportRegenUVF(String datei, EvdaniaSystem system, RegenreiheDO regen, bool updateRs, bool bIsSummenlinie) : base(datei, system)
        {
            this.m_regen = regen;
            this.m_coreImporter = new ImportPelraRoUvfCore(datei, bIsSummenlinie);
            this.m_UpdateRs = updateRs;
        }

        /// <summary>
        /// Gets oder sets directory hint
        /// </summary>
        public override string DirectoryHinweis
        {
            get
            {
                return this.m_coreImporter.DirectoryHinweis;
            }
            set
            {
                this.m_coreImporter.DirectoryHinweis = value;
            }
        }
    }
}
