/*
 * Imports results from one of nine source formats into a newly created result database. The
 * parameterless ImportInNewDB shows a form, maps the chosen format to an Importdefinition and
 * hands it to the overload. The overload derives a default database name, deletes any existing
 * file at that path, opens a status window and runs a format-specific pipeline on a ProgramManager
 * or ExtranIOManager. During the run, each manager's ReportEvent is routed to manager_ReportEvent
 * through the shared status field. That handler updates section text and progress and passes the
 * user's cancel request back.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Evdania.Viewer;
using Evdania.Extran.Gui.Properties;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Reports ImportNewDBWithParameters as its mode, so the work happens in the two ImportInNewDB
    /// overloads; SimpleImport is not implemented here.
    /// </summary>
    public class ImportErgebnisse : IImport, IDisposable
    {
            private object _Icon;
            public object Icon
            {
                set { _Icon = value; }
            }

            public EImportMode ImportMode
            {
                get { return EImportMode.ImportNewDBWithParameters; }
            }

            /// <summary>
            /// Returns string.Empty when the dialog is not confirmed with OK; otherwise it returns
            /// the database name produced by the overload.
            /// </summary>
            public string ImportInNewDB()
            {
                FrmImportExtranErgebnisse frm = new FrmImportExtranErgebnisse();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Importdefinition import = new Importdefinition();
                    import.Dateiname = frm.txtDateiname.Text;
                    import.Datenbank = frm.txtDatenbank.Text;
                    import.Projektbezeichnung = frm.txtProjekt.Text;
                    // The index order must match the format list in FrmImportExtranErgebnisse. An
                    // index outside 0 to 8 leaves Typ untouched by this switch.
                    switch (frm.cbFormat.SelectedIndex)
                    {
                        case 0:
                            import.Typ = EImportTyp.NetzDatei;
                            break;
                        case 1:
                            import.Typ = EImportTyp.HystemHYSPAR;
                            break;
                        case 2:
                            import.Typ = EImportTyp.ExtranEXTPAR;
                            break;
                        case 3:
                            import.Typ = EImportTyp.ZebevZEBPAR;
                            break;
                        case 4:
                            import.Typ = EImportTyp.ExtranCSV;
                            break;
                        // Only the three parameter-set MDB formats at indices 5 to 7 take a
                        // parameter set name from cbMDB; NetzMDB at index 8 does not.
                        case 5:
                            import.Typ = EImportTyp.HystemMDB;
                            import.Parametersatz = frm.cbMDB.Text;
                            break;
                        case 6:
                            import.Typ = EImportTyp.ExtranMDB;
                            import.Parametersatz = frm.cbMDB.Text;
                            break;
                        case 7:
                            import.Typ = EImportTyp.ZebevMDB;
                            import.Parametersatz = frm.cbMDB.Text;
                            break;
                        case 8:
                            import.Typ = EImportTyp.NetzMDB;
                            break;
                    }
                    return ImportInNewDB(import);
                }
                return string.Empty;
            }

            /// <summary>
            /// Fills in a missing target name, removes any file already at that path, then runs the
            /// import for import.Typ. It returns the database name the manager reports at the end,
            /// which is written back into import.Datenbank.
            /// </summary>
            public string ImportInNewDB(Importdefinition import)
            {
                // An empty target is derived from the source. For example, source daten\netz.hys
                // gives daten\netz.idbr in the same directory.
                if (import.Datenbank == null || import.Datenbank.Length == 0)
                {
                    FileInfo fi = new FileInfo(import.Dateiname);
                    string name = fi.Name;
                    if (fi.Extension.Length > 0)
                    {
                        name = fi.Name.Replace(fi.Extension, "");
                    }
                    import.Datenbank = fi.DirectoryName + "\\" + name +
                        ".idbr";
                }
                // An existing database at the target path is deleted here without asking, so any
                // overwrite confirmation has to happen before this call.
                if (File.Exists(import.Datenbank))
                {
                    File.Delete(import.Datenbank);
                }

                try
                {
                    // The form is stored in the field so manager_ReportEvent can update it while
                    // the long-running calls below block the UI thread.
                    status = new FrmStatus();
                    status.Ueberschrift = Resources.Import;
                    status.Show();

                    // Every case subscribes to ReportEvent, imports, converts into the result
                    // database, then unsubscribes, reads the resulting database name back and
                    // closes its manager. Those closing steps run even when the import call
                    // returns false.
                    switch (import.Typ)
                    {
                        case EImportTyp.ExtranEXTPAR:
                            ProgramManager manager = new ProgramManager();
                            manager.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            manager.Extran.GeneralManager.ExtranSystem.Simulation = false;

                            // If the data import fails, only the steps inside the if are skipped.
                            // The database name is still read from Ergebnisdatenbank afterwards.
                            if (manager.Extran.Datenimport(import.Dateiname, import.Datenbank, true, false, false))
                            {
                                manager.ExtranSystem.Projektbezeichnung = import.Projektbezeichnung;
                                // The simulation manager from DatencheckSimulation has its CSV
                                // output suppressed before ValidateAll. It is closed only after
                                // the conversion to the result database.
                                ExtranSimulationManager iom = manager.IoManager.DatencheckSimulation();
                                // Only the first Extran parameter set in the system is marked for
                                // export.
                                manager.ExtranSystem.GetFirst<ExtranParametersatzDO>().Export = true;
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("Extran");
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("Sonderprofil");
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("ExtranZebev");
                                iom.SuppressCSVOutput = true;
                                manager.ExtranSystem.ValidateAll();
                                manager.KonvertiereExtranCSV2ErgebnisDB();
                                iom.Close();
                            }
                            manager.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = manager.Ergebnisdatenbank;
                            manager.Close();
                            break;
                        case EImportTyp.ExtranMDB:
                            manager = new ProgramManager();
                            manager.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            manager.Extran.GeneralManager.ExtranSystem.Simulation = false;

                            // Besides the file, the chosen parameter set name is passed. Unlike
                            // EXTPAR, this path runs no data check simulation and no ValidateAll;
                            // it converts old versions via ConvertVersionLessOrEqual72 instead.
                            if (manager.Extran.DatenimportMDB(import.Dateiname, import.Parametersatz, import.Datenbank, true, false, false))
                            {
                                manager.ExtranSystem.Projektbezeichnung = import.Projektbezeichnung;
                                manager.ExtranSystem.GetFirst<ExtranParametersatzDO>().Export = true;
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("Extran");
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("Sonderprofil");
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("ExtranZebev");
                                (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                                manager.KonvertiereExtranCSV2ErgebnisDB();
                            }
                            manager.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = manager.Ergebnisdatenbank;
                            manager.Close();
                            break;
                        // CSV needs no ProgramManager. An empty system is created, given the
                        // project name and validated, then the CSV file is converted directly into
                        // the target database.
                        case EImportTyp.ExtranCSV:
                            ExtranIOManager mm = new ExtranIOManager();
                            mm.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            // The section text is set directly on the status form, not through a
                            // ReportEvent.
                            status.Abschnitt = Resources.LeseCSVDatei;
                            mm.CreateExtranSystem();
                            mm.ExtranSystem.Projektbezeichnung = import.Projektbezeichnung;
                            mm.ExtranSystem.Validator.ValidationCategoryAdd("Extran");
                            mm.ExtranSystem.Validator.ValidationCategoryAdd("ExtranZebev");
                            (mm.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                            mm.ExtranSystem.ValidateAll();
                            mm.KonvertiereExtranCSV2ErgebnisDB(import.Dateiname, import.Datenbank);
                            mm.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = mm.ExtranSystem.ReportDatabaseName;
                            mm.Close();
                            break;
                        case EImportTyp.HystemHYSPAR:
                            manager = new ProgramManager();
                            manager.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            manager.Hystem.GeneralManager.ExtranSystem.Simulation = false;

                            if (manager.Hystem.Datenimport(import.Dateiname, import.Datenbank, false))
                            {
                                manager.ExtranSystem.Projektbezeichnung = import.Projektbezeichnung;
                                HystemParametersatzDO hpz = manager.ExtranSystem.GetFirst<HystemParametersatzDO>();
                                // Before conversion, WelleNachErgebnisDB is switched off and
                                // Export switched on for the first Hystem parameter set.
                                hpz.WelleNachErgebnisDB = false;
                                hpz.Export = true;
                                (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("Hystem");
                                manager.ExtranSystem.ValidateAll();
                                manager.KonvertiereHystemCSV2ErgebnisDB();
                            }
                            manager.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = manager.Ergebnisdatenbank;
                            manager.Close();
                            break;
                        case EImportTyp.HystemMDB:
                            manager = new ProgramManager();
                            manager.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            manager.Hystem.GeneralManager.ExtranSystem.Simulation = false;

                            // Same steps as HYSPAR, plus the parameter set name, but without a
                            // ValidateAll call after adding the Hystem category.
                            if (manager.Hystem.DatenimportMDB(import.Dateiname, import.Parametersatz, import.Datenbank, false))
                            {
                                manager.ExtranSystem.Projektbezeichnung = import.Projektbezeichnung;
                                HystemParametersatzDO hpz = manager.ExtranSystem.GetFirst<HystemParametersatzDO>();
                                hpz.WelleNachErgebnisDB = false;
                                hpz.Export = true;
                                (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("Hystem");
                                manager.KonvertiereHystemCSV2ErgebnisDB();
                            }
                            manager.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = manager.Ergebnisdatenbank;
                            manager.Close();
                            break;
                        // Here the project name is not set on the system; it is passed to
                        // Netzdaten2Ergebnisdatenbank together with the target and source names.
                        case EImportTyp.NetzDatei:
                            ExtranIOManager mmm = new ExtranIOManager();
                            mmm.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            // Validation categories are added before the network file is read,
                            // whereas the parameter-file cases add them after their import.
                            mmm.ExtranSystem.Validator.ValidationCategoryAdd("Extran");
                            mmm.ExtranSystem.Validator.ValidationCategoryAdd("Hystem");
                            mmm.ExtranSystem.Validator.ValidationCategoryAdd("Sonderprofil");
                            mmm.ExtranSystem.Validator.ValidationCategoryAdd("ExtranZebev");
                            // The source file name is passed for both file arguments of Netzdatei.
                            mmm.Import.Netzdatei(import.Dateiname, import.Dateiname, true);
                            (mmm.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                            mmm.ExtranSystem.ValidateAll();
                            mmm.Netzdaten2Ergebnisdatenbank(import.Projektbezeichnung, import.Datenbank, import.Dateiname);
                            mmm.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = mmm.ExtranSystem.ReportDatabaseName;
                            mmm.Close();
                            break;
                        case EImportTyp.NetzMDB:
                            ExtranIOManager mmmm = new ExtranIOManager();
                            mmmm.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            // Special profiles are read from the same MDB file before the network
                            // data. Validation then uses ValidateClassAll rather than ValidateAll.
                            mmmm.Import.SonderprofilMdb(import.Dateiname, false);
                            mmmm.ExtranSystem.Validator.ValidationCategoryAdd("Extran");
                            mmmm.ExtranSystem.Validator.ValidationCategoryAdd("Hystem");
                            mmmm.ExtranSystem.Validator.ValidationCategoryAdd("Sonderprofil");
                            mmmm.ExtranSystem.Validator.ValidationCategoryAdd("ExtranZebev");
                            mmmm.Import.NetzMDB(import.Dateiname, import.Dateiname, true, false);
                            (mmmm.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                            mmmm.ExtranSystem.ValidateClassAll();
                            mmmm.Netzdaten2Ergebnisdatenbank(import.Projektbezeichnung, import.Datenbank, import.Dateiname);
                            mmmm.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = mmmm.ExtranSystem.ReportDatabaseName;
                            mmmm.Close();
                            break;
                        // In both Zebev cases ConvertVersionLessOrEqual72 runs before the project
                        // name is set, and no validation call follows adding the Zebev category.
                        case EImportTyp.ZebevZEBPAR:
                            manager = new ProgramManager();
                            manager.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            manager.Zebev.GeneralManager.ExtranSystem.Simulation = false;

                            if (manager.Zebev.Datenimport(import.Dateiname, import.Datenbank))
                            {
                                (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                                manager.ExtranSystem.Projektbezeichnung = import.Projektbezeichnung;
                                manager.ExtranSystem.GetFirst<ZebevParametersatzDO>().Export = true;
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("Zebev");
                                manager.KonvertiereZebevCSV2ErgebnisDB();

                            }
                            manager.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = manager.Ergebnisdatenbank;
                            manager.Close();
                            break;
                        case EImportTyp.ZebevMDB:
                            manager = new ProgramManager();
                            manager.ReportEvent += new ManagerBase.ReportEventHandler(manager_ReportEvent);

                            // Imports the named parameter set from the MDB file into the target
                            // database; conversion runs only if this returns true.
                            if (manager.Zebev.DatenimportMDB(import.Dateiname, import.Parametersatz, import.Datenbank))
                            {
                                (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                                manager.ExtranSystem.Projektbezeichnung = import.Projektbezeichnung;
                                manager.ExtranSystem.GetFirst<ZebevParametersatzDO>().Export = true;
                                manager.ExtranSystem.Validator.ValidationCategoryAdd("Zebev");
                                manager.KonvertiereZebevCSV2ErgebnisDB();
                            }
                            manager.ReportEvent -= new ManagerBase.ReportEventHandler(manager_ReportEvent);
                            import.Datenbank = manager.Ergebnisdatenbank;
                            manager.Close();
                            break;
                    }

                }
                finally
                {
                    // Runs on success and on exceptions alike. Clearing the field makes
                    // manager_ReportEvent ignore any later events, and GC.Collect is forced after
                    // the managers are closed.
                    status.Close();
                    status = null;
                    GC.Collect();
                }
                // This may differ from the path requested on entry, because every case overwrites
                // it with the name its manager reports.
                return import.Datenbank;
            }

            /// <summary>
            /// Shared by both ImportInNewDB overloads' run, manager_ReportEvent and Dispose. It is
            /// set only while ImportInNewDB(Importdefinition) is running.
            /// </summary>
            FrmStatus status = null;
            /// <summary>
            /// Events are ignored while no status form exists.
            /// </summary>
            void manager_ReportEvent(Evdania.Extran.Data.ExtranIO.ReportEventArgs args)
            {
                if (status != null)
                {
                    // An empty section text keeps the previous one on screen.
                    if (args.abschnitt.Length > 0)
                    {
                        status.Abschnitt = args.abschnitt;
                    }
                    // A maximum of zero hides the progress bar; any other value shows it with the
                    // given position.
                    if (args.maxSchritte != 0)
                    {
                        int max;
                        int aktuell;
                        // Counts too large for int are scaled down by 10000 to keep the ratio. For
                        // example, max 30,000,000,000 and current 15,000,000,000 become 3,000,000
                        // and 1,500,000, still half way.
                        if (args.maxSchritte >= int.MaxValue)
                        {
                            max = (int)(args.maxSchritte / 10000L);
                            aktuell = (int)(args.aktuellerSchritt / 10000L);
                        }
                        else
                        {
                            max = (int)args.maxSchritte;
                            aktuell = (int)args.aktuellerSchritt;
                        }
                        status.MitFortschrittsanzeige = true;
                        status.SetFortschritt(aktuell, max);
                    }
                    else
                    {
                        status.MitFortschrittsanzeige = false;
                    }
                    // The form's cancel flag is copied into the args so the reporting manager can
                    // stop. DoEvents keeps the status form painted and lets a cancel click be
                    // processed during the synchronous import.
                    args.abbruch = status.Abbruch;
                    Application.DoEvents();
                }
            }

            public bool SimpleImport(DirectDatabase datenbank)
            {
                throw new NotImplementedException();
            }


            #region IDisposable Members

            /// <summary>
            /// Closes the status form only if it is still set; after ImportInNewDB returns, the
            /// field is already null.
            /// </summary>
            public void Dispose()
            {
                if (status != null)
                {
                    status.Close();
                    status = null;
                }
            }

            #endregion
    }
}
