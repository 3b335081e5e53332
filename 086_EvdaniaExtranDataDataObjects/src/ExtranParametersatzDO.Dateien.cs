/*
 * Copies diagram and running-output child entities from another parameter set, writes PowerShell
 * scripts that run a simulation executable once per parameter file, and exposes change-tracked run
 * settings. The two copy helpers first delete this set's existing children of one type, then
 * create one new child per source child and link it back to this set. The two script builders
 * follow the same sequence: count the batch, record the model name, get script paths from
 * BatchdateiListe, write every command into the first path, close all writers, then call
 * BatchStarten and BatchStoppen. Each property setter marks the object modified and raises
 * started, changed and finished notifications only when the value differs, and most setters also
 * run a validation rule between the started and changed notifications.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Evdania.Extran.Database;

using Evdania.Business.Framework;
using Evdania.Extran.Simulation;
namespace Evdania.Extran.Data.DataObjects{
    #region ExtranParametersatzDO
    /// <summary>
    ///  Klasse für Berechnung. Speichert die Start- und Endzeit, die Dateinamen für Ein- und Ausgabe und verschiedene Parameter 
    /// </summary>
    public partial class ExtranParametersatzDO : RechenlaufParametersatzDO, IParametersatzBasis, IParametersatzExtran
    {
          /// <summary>
          /// Replaces this set's Diagrammausgabe children with new entities built from those on
          /// entityNew. Deletion runs before the type check, so if entityNew is null or not an
          /// ExtranParametersatzDO, the method returns after deleting every existing
          /// Diagrammausgabe and creating none. Example: this set references two diagrams and the
          /// source three; the two are deleted and three new entities are created with the source
          /// names.
          /// </summary>
          private void CopyDiagrammausgabe(BusinessEntity entityNew)
          {
                // destination Diagramme
                List<IBusinessEntity> destinationDiagrammausgabeBusObjects = (from obj in ListRefs where obj is Diagrammausgabe select obj).ToList();
                // The ToList above takes a snapshot, so these Delete calls do not run while
                // ListRefs itself is being enumerated.
                foreach (IBusinessEntity boRef in destinationDiagrammausgabeBusObjects)
                {
                    // remove all destinationDiagrammausgabeBusObjects
                    evdaniaSystem.Delete(boRef);
                }
          
                // The pattern match also rejects null, because the is operator never matches a
                // null reference.
                if (!(entityNew is ExtranParametersatzDO businessObject))
                    return;

                // Only the source's Diagrammausgabe references are taken; other kinds of reference
                // on the source are not handled in this method.
                List<Diagrammausgabe> sourceDiagrammausgabe = (from obj in businessObject.ListRefs where obj is Diagrammausgabe select (Diagrammausgabe)obj).ToList();

                // add references of merged
                foreach (Diagrammausgabe sourceDiagramm in sourceDiagrammausgabe)
	            {
                    // Each copy is a new entity created through evdaniaSystem rather than a shared
                    // reference to the source diagram.
                    Diagrammausgabe newDiagramm = evdaniaSystem.CreateEntity<Diagrammausgabe>();
                    // The link to this set and the name are assigned before Merge runs, so both
                    // are in place on the new entity when Merge is given the source.
                    newDiagramm.ParametersatzRef = this;
                    newDiagramm.Name = sourceDiagramm.Name;
                    newDiagramm.Merge(sourceDiagramm);
                }
        }

          /// <summary>
          /// Same replace-then-copy sequence as CopyDiagrammausgabe, applied to LaufendeAusgabe
          /// children. Here too the existing children are deleted even when entityNew is null or of
          /// another type.
          /// </summary>
          private void CopyLaufendeAusgabe(BusinessEntity entityNew)
          {
                // destination 
                List<IBusinessEntity> destinationLaufendeAusgabeBusObjects = (from obj in ListRefs where obj is LaufendeAusgabe select obj).ToList();
                // Iterates the snapshot taken by ToList, not ListRefs directly, while Delete is
                // called.
                foreach (IBusinessEntity boRef in destinationLaufendeAusgabeBusObjects)
                {
                    // remove all destinationLaufendeAusgabeBusObjects
                    evdaniaSystem.Delete(boRef);
                }
          
                // From here on the source must be an ExtranParametersatzDO; null or any other
                // entity type ends the method with no copies created.
                if (!(entityNew is ExtranParametersatzDO businessObject))
                    return;

                // The cast inside select cannot fail, because the where clause has already kept
                // only LaufendeAusgabe objects.
                List<LaufendeAusgabe> sourceLaufendeAusgabe = (from obj in businessObject.ListRefs where obj is LaufendeAusgabe select (LaufendeAusgabe)obj).ToList();

                // add references of merged
                foreach (LaufendeAusgabe sourceLAE in sourceLaufendeAusgabe)
	            {
                    // One new LaufendeAusgabe per source entry, so duplicates on the source
                    // produce duplicates here.
                    LaufendeAusgabe newLAE = evdaniaSystem.CreateEntity<LaufendeAusgabe>();
                    // Points the copy at this parameter set before its name and merged contents
                    // are filled in.
                    newLAE.ParametersatzRef = this;
                    newLAE.Name = sourceLAE.Name;
                    newLAE.Merge(sourceLAE);
                }
        }

        /// <summary>
        /// Turns any string into a PowerShell single-quoted literal, which PowerShell does not
        /// expand variables or subexpressions in. Null is treated as an empty string and yields two
        /// quote characters.
        /// </summary>
        private static string PowerShellLiteral(string value)
        {
            // Every ASCII apostrophe and the typographic single quotes U+2018, U+2019, U+201A and
            // U+201B are doubled via the $0$0 replacement, because PowerShell treats all of them
            // as single-quote delimiters and reads a doubled one as a literal quote. Example:
            // C:\a'b.db becomes 'C:\a''b.db'.
            return "'" + System.Text.RegularExpressions.Regex.Replace(value ?? string.Empty, "['\u2018\u2019\u201A\u201B]", "$0$0") + "'";
        }

        /// <summary>
        /// Writes a PowerShell script that runs extran.exe once per entry in Parametersaetze and
        /// then starts it. command is a composite format string: {0} receives the quoted executable
        /// path, {1} the quoted modellDB and {2} the quoted parameter file, each passed through
        /// PowerShellLiteral.
        /// </summary>
        public void ExtranExeCommand(string command, List<string> Parametersaetze, string modellDB)
        {
            // Counts one more generated batch on this object before any file is written.
            AnzahlBatchdateien++;
            // Stores the model database name in shared state before SetDefaultNameBatchdatei and
            // BatchdateiListe are called.
            modellName = modellDB;
            
            // The executable is expected next to the application in
            // ConfigurationLoadInfo.StartupPath.
            string extranExe = System.IO.Path.Combine(ConfigurationLoadInfo.StartupPath, "extran.exe");


            // Called before BatchdateiListe, so the list is built after the default batch name has
            // been set.
            SetDefaultNameBatchdatei();

            // Paths for the script files; the code below requires at least one entry, because it
            // indexes element 0.
            List<string> batchdateinlisteM = BatchdateiListe(modellDB);

            // One writer per path; all are kept so they can be closed together once the script is
            // complete.
            List<System.IO.StreamWriter> batchfilesM = new List<System.IO.StreamWriter>();

            foreach (var batchdatei in batchdateinlisteM)
            {
                // GetDirectoryName can return null or an empty string for a bare file name or a
                // root path, which the check below skips.
                string directoryname = System.IO.Path.GetDirectoryName(batchdatei);
                // Missing folders are created first, because opening a StreamWriter in a folder
                // that does not exist throws DirectoryNotFoundException.
                if (!string.IsNullOrEmpty(directoryname) && !System.IO.Directory.Exists(directoryname))
                    System.IO.Directory.CreateDirectory(directoryname);

                // append is false, so an existing file at this path is overwritten; the text uses
                // the system's default ANSI code page.
                System.IO.StreamWriter batchfileNeu = new System.IO.StreamWriter(batchdatei, false, System.Text.Encoding.Default);
                batchfilesM.Add(batchfileNeu);
            }

            System.IO.StreamWriter batchfileM = null;
            // All commands go into the first file only; any further files from BatchdateiListe are
            // created or truncated and left empty. An empty list throws
            // ArgumentOutOfRangeException here, after the count and model name have been updated.
            batchfileM = batchfilesM[0];
            // Declares an integer script parameter; when the script is started without an
            // argument, $check starts at 0 and then counts failed runs.
            batchfileM.WriteLine("Param( [int] $check )");
            // One command block per parameter file, in list order; an empty list writes no calls,
            // so the script only deletes the database and itself and exits with 0.
            foreach (var parameterdatei in Parametersaetze)
            {
                batchfileM.WriteLine();

                // Example: with command "& {0} {1} {2}", the line becomes & 'C:\app\extran.exe'
                // 'model.db' 'run1.par', all three arguments quoted by PowerShellLiteral.
                string extranaufruffehlercodeM = string.Format(command, PowerShellLiteral(extranExe), PowerShellLiteral(modellDB), PowerShellLiteral(parameterdatei));

                batchfileM.WriteLine(extranaufruffehlercodeM);
                batchfileM.WriteLine();
                // $LastExitCode holds the exit code of the most recent native program, so each
                // run's result is checked right after that run. Example: three parameter files
                // where the second run exits with 1 leave $check at 1.
                batchfileM.WriteLine("if($LastExitCode -ne 0) {$check++}");
            }
            // Composite format string for the cleanup line; the model database path is inserted as
            // a quoted literal so PowerShell takes it verbatim.
            string extranaufruflasteM = "Remove-Item -LiteralPath {0} -Force";

            batchfileM.WriteLine();
            // The model database is deleted only after every run line, so each run can still use
            // it; this line executes even when runs failed.
            batchfileM.WriteLine(extranaufruflasteM, PowerShellLiteral(modellDB));

            batchfileM.WriteLine();
            // Deletes the running script file itself via its own invocation path, after the model
            // database has been removed.
            batchfileM.WriteLine("Remove-Item $script:MyInvocation.MyCommand.Path -Force");
            batchfileM.WriteLine();
            // Exit code 3 reports that at least one run failed, 0 that all succeeded. Example:
            // $check equal to 1 gives exit 3.
            batchfileM.WriteLine("if ($check -ne 0) { exit 3 } else { exit 0 }");

            // Closing every writer flushes the script text to disk; this has to happen before
            // BatchStarten, or the started script could be read incomplete.
            batchfilesM.ForEach(s=>s.Close());

            //starten batch
            BatchStarten(batchdateinlisteM);
            // BatchStarten receives the full list of script paths, and BatchStoppen is called
            // directly after it returns.
            BatchStoppen();
        }
        
        /// <summary>
        /// Same script layout as ExtranExeCommand, but calls Extran2D.exe with a fixed argument
        /// pattern instead of a caller-supplied command string.
        /// </summary>
        public void Ext2DBatchErzeugen(List<string> Parametersaetze, string modellDB)
        {
            // Updates the shared counter and model name in the same order as ExtranExeCommand.
            AnzahlBatchdateien++;
            modellName = modellDB;

            string extran2DExe = System.IO.Path.Combine(Evdania.Business.Framework.ConfigurationLoadInfo.StartupPath, "Extran2D.exe");
            // The & call operator is needed because the executable path is inserted as a quoted
            // string, which PowerShell would otherwise echo as text instead of running. Example: &
            // 'C:\app\Extran2D.exe' --database:'m.db' --param:'p1.par'.
            string command2D = "& {0} --database:{1} --param:{2}";
            SetDefaultNameBatchdatei();

            // Requires at least one path, because element 0 of the writer list is used below.
            List<string> batchdateinlisteM = BatchdateiListe(modellDB);

            List<System.IO.StreamWriter> batchfilesM = new List<System.IO.StreamWriter>();

            foreach (var batchdatei in batchdateinlisteM)
            {
                string directoryname = System.IO.Path.GetDirectoryName(batchdatei);
                // Creates missing folders so that opening the writer does not fail on a missing
                // directory.
                if (!string.IsNullOrEmpty(directoryname) && !System.IO.Directory.Exists(directoryname))
                    System.IO.Directory.CreateDirectory(directoryname);

                System.IO.StreamWriter batchfileNeu = new System.IO.StreamWriter(batchdatei, false, System.Text.Encoding.Default);
                batchfilesM.Add(batchfileNeu);
            }

            System.IO.StreamWriter batchfileM = null;
            // Only this first file receives the script text; the other writers produce empty
            // files.
            batchfileM = batchfilesM[0];
            batchfileM.WriteLine("Param( [int] $check )");
            foreach (var parameterdatei in Parametersaetze)
            {
                batchfileM.WriteLine();

                string extranaufruffehlercodeM = string.Format(command2D, PowerShellLiteral(extran2DExe), PowerShellLiteral(modellDB), PowerShellLiteral(parameterdatei));
                // Each run line is followed by its own exit-code check, so one failing run does
                // not stop the later ones.
                batchfileM.WriteLine(extranaufruffehlercodeM);
                batchfileM.WriteLine();
                batchfileM.WriteLine("if($LastExitCode -ne 0) {$check++}");
            }
            string extranaufruflasteM = "Remove-Item -LiteralPath {0} -Force";

            batchfileM.WriteLine();
            // Runs after all parameter files, whatever their results.
            batchfileM.WriteLine(extranaufruflasteM, PowerShellLiteral(modellDB));

            batchfileM.WriteLine();
            // The script removes itself last, just before it exits.
            batchfileM.WriteLine("Remove-Item $script:MyInvocation.MyCommand.Path -Force");
            batchfileM.WriteLine();
            batchfileM.WriteLine("if ($check -ne 0) { exit 3 } else { exit 0 }");

            // Closes and flushes every file before BatchStarten reads the paths.
            batchfilesM.ForEach(s => s.Close());

            //starten batch
            BatchStarten(batchdateinlisteM);
            BatchStoppen();
        }

        /// <summary>
        /// Returns a fixed help id of 0 for every instance.
        /// </summary>
        public override int GetHelpId()
        {
                        return 0;
        }

      #region Eigenschaften ExtranParametersatz

        /// <summary>
        /// Path of the result output file of the preceding program. The setter order is fixed:
        /// compare, SetModified, store, started notification, rule check, changed and finished
        /// notifications. The rule check runs even when the value is unchanged, so setting the same
        /// string again still validates but raises no notification.
        /// </summary>
        [ResultOutput((int)ParameterOptions.LaufverhalterInvisible)]
        [DBModel((int)ParameterOptions.LaufverhalterInvisible)]
        [Description("Ergebnis-Ausgabdatei Vorprogramm")]
        [EvdaniaMetaData("ExtranParametersatzDO_ErgebnisAusgabdateiVorprogramm", -1, false, false, false, false, false, (int) ParameterOptions.LaufverhalterInvisible, true)]
        public string ErgebnisAusgabdateiVorprogramm {
            get { return m_ErgebnisAusgabdateiVorprogramm; }
            set {
                bool bNotify = false;
                // String comparison is by value and ordinal; null and an empty string count as
                // different, so switching between them marks the object modified.
                if (value != m_ErgebnisAusgabdateiVorprogramm)
                {
                    // SetModified runs before the field is stored, so the modified flag is already
                    // set when the new value becomes visible.
                    SetModified();
                    m_ErgebnisAusgabdateiVorprogramm = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            // Raised only after the field holds the new value, so listeners already read it here.
            NotifyPropertyChangedStarted("ErgebnisAusgabdateiVorprogramm");
                }

                // notify rules
                ruleExtranParametersatzErgebnisAusgabdateiVorprogramm.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            // Changed and finished notifications come after the rule check, so listeners see the
            // validation result for the new value.
            NotifyPropertyChanged("ErgebnisAusgabdateiVorprogramm");
                    NotifyPropertyChangedFinished("ErgebnisAusgabdateiVorprogramm");
                }
            }
        }


        /// <summary>
        /// Special profile file path; same change-detection and notification sequence as
        /// ErgebnisAusgabdateiVorprogramm, validated by its own rule.
        /// </summary>
        [ResultOutput((int)ParameterOptions.LaufverhalterInvisible)]
        [DBModel((int)ParameterOptions.LaufverhalterInvisible)]
        [Description("Sonderprofildatei")]
        [EvdaniaMetaData("ExtranParametersatzDO_Sonderprofildatei", -1, false, false, false, false, false, (int) ParameterOptions.LaufverhalterInvisible, true)]
        public string Sonderprofildatei {
            get { return m_Sonderprofildatei; }
            set {
                bool bNotify = false;
                // Assigning an identical string skips SetModified and every notification; only the
                // rule check below still runs.
                if (value != m_Sonderprofildatei)
                {
                    SetModified();
                    m_Sonderprofildatei = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("Sonderprofildatei");
                }

                // notify rules
                ruleExtranParametersatzSonderprofildatei.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("Sonderprofildatei");
                    NotifyPropertyChangedFinished("Sonderprofildatei");
                }
            }
        }

        /// <summary>
        /// Dry-weather input file; the same pattern, but the rule in
        /// ruleExtranParametersatzTrockenwetterEingabedatei is evaluated after every assignment,
        /// changed or not.
        /// </summary>
        [ResultOutput((int)ParameterOptions.LaufverhalterInvisible)]
        [DBModel((int)ParameterOptions.LaufverhalterInvisible)]
        [Description("Trockenwetter-Eingabedatei. Wird eingelesen wenn vorhanden (statt Trockenwettervorlauf).")]
        [EvdaniaMetaData("ExtranParametersatzDO_TrockenwetterEingabedatei", -1, true, true, false, false, false, (int) ParameterOptions.LaufverhalterInvisible, true)]
        public string TrockenwetterEingabedatei {
            get { return m_TrockenwetterEingabedatei; }
            set {
                bool bNotify = false;
                if (value != m_TrockenwetterEingabedatei)
                {
                    SetModified();
                    m_TrockenwetterEingabedatei = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("TrockenwetterEingabedatei");
                }

                // notify rules
                ruleExtranParametersatzTrockenwetterEingabedatei.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("TrockenwetterEingabedatei");
                    NotifyPropertyChangedFinished("TrockenwetterEingabedatei");
                }
            }
        }

        /// <summary>
        /// Dry-weather output file; setter follows the shared compare, modify, notify and validate
        /// order.
        /// </summary>
        [ResultOutput((int)ParameterOptions.LaufverhalterInvisible)]
        [DBModel((int)ParameterOptions.LaufverhalterInvisible)]
        [Description("Trockenwetter-Ausgabedatei. Wenn vorhanden, dann wird nach dem Trockenwettervorlauf diese Datei geschrieben.")]
        [EvdaniaMetaData("ExtranParametersatzDO_TrockenwetterAusgabedatei", -1, true, true, false, false, false, (int) ParameterOptions.LaufverhalterInvisible, true)]
        public string TrockenwetterAusgabedatei {
            get { return m_TrockenwetterAusgabedatei; }
            set {
                bool bNotify = false;
                if (value != m_TrockenwetterAusgabedatei)
                {
                    SetModified();
                    m_TrockenwetterAusgabedatei = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("TrockenwetterAusgabedatei");
                }

                // notify rules
                ruleExtranParametersatzTrockenwetterAusgabedatei.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("TrockenwetterAusgabedatei");
                    NotifyPropertyChangedFinished("TrockenwetterAusgabedatei");
                }
            }
        }

        /// <summary>
        /// Running output file name in its older form, kept as a plain string alongside the
        /// LaufendeAusgabe child entities handled by CopyLaufendeAusgabe.
        /// </summary>
        [ResultOutput((int)ParameterOptions.LaufverhalterInvisible)]
        [DBModel((int)ParameterOptions.LaufverhalterInvisible)]
        [Description("Laufende Ausgabedatei ")]
        [EvdaniaMetaData("ExtranParametersatzDO_LaufendeAusgabedateiAlt", -1, true, true, false, false, false, (int) ParameterOptions.LaufverhalterInvisible, true)]
        public string LaufendeAusgabedateiAlt {
            get { return m_LaufendeAusgabedateiAlt; }
            set {
                bool bNotify = false;
                if (value != m_LaufendeAusgabedateiAlt)
                {
                    SetModified();
                    m_LaufendeAusgabedateiAlt = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("LaufendeAusgabedateiAlt");
                }

                // notify rules
                ruleExtranParametersatzLaufendeAusgabedateiAlt.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("LaufendeAusgabedateiAlt");
                    NotifyPropertyChangedFinished("LaufendeAusgabedateiAlt");
                }
            }
        }

        /// <summary>
        /// Running output file for ISYBAU EY; the same setter sequence with its own rule.
        /// </summary>
        [ResultOutput((int)ParameterOptions.LaufverhalterInvisible)]
        [DBModel((int)ParameterOptions.LaufverhalterInvisible)]
        [Description("Laufende Ausgabedatei ISYBAU EY")]
        [EvdaniaMetaData("ExtranParametersatzDO_LaufendeAusgabedateiIsybauEY", -1, true, true, false, false, false, (int) ParameterOptions.LaufverhalterInvisible, true)]
        public string LaufendeAusgabedateiIsybauEY {
            get { return m_LaufendeAusgabedateiIsybauEY; }
            set {
                bool bNotify = false;
                if (value != m_LaufendeAusgabedateiIsybauEY)
                {
                    SetModified();
                    m_LaufendeAusgabedateiIsybauEY = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("LaufendeAusgabedateiIsybauEY");
                }

                // notify rules
                ruleExtranParametersatzLaufendeAusgabedateiIsybauEY.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("LaufendeAusgabedateiIsybauEY");
                    NotifyPropertyChangedFinished("LaufendeAusgabedateiIsybauEY");
                }
            }
        }

        /// <summary>
        /// Partial-network output file; the same setter sequence with its own rule.
        /// </summary>
        [ResultOutput((int)ParameterOptions.LaufverhalterInvisible)]
        [DBModel((int)ParameterOptions.LaufverhalterInvisible)]
        [Description("Teilnetz-Ausgabedatei")]
        [EvdaniaMetaData("ExtranParametersatzDO_TeilnetzAusgabedatei", -1, false, true, false, false, false, (int) ParameterOptions.LaufverhalterInvisible, true)]
        public string TeilnetzAusgabedatei {
            get { return m_TeilnetzAusgabedatei; }
            set {
                bool bNotify = false;
                if (value != m_TeilnetzAusgabedatei)
                {
                    SetModified();
                    m_TeilnetzAusgabedatei = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("TeilnetzAusgabedatei");
                }

                // notify rules
                ruleExtranParametersatzTeilnetzAusgabedatei.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("TeilnetzAusgabedatei");
                    NotifyPropertyChangedFinished("TeilnetzAusgabedatei");
                }
            }
        }

        /// <summary>
        /// Series-simulation output file; the same setter sequence with its own rule.
        /// </summary>
        [ResultOutput((int)ParameterOptions.LaufverhalterInvisible)]
        [DBModel((int)ParameterOptions.LaufverhalterInvisible)]
        [Description("Seriensimulation-Ausgabedatei")]
        [EvdaniaMetaData("ExtranParametersatzDO_SeriensimulationAusgabedatei", -1, true, true, false, false, false, (int) ParameterOptions.LaufverhalterInvisible, true)]
        public string SeriensimulationAusgabedatei {
            get { return m_SeriensimulationAusgabedatei; }
            set {
                bool bNotify = false;
                if (value != m_SeriensimulationAusgabedatei)
                {
                    SetModified();
                    m_SeriensimulationAusgabedatei = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("SeriensimulationAusgabedatei");
                }

                // notify rules
                ruleExtranParametersatzSeriensimulationAusgabedatei.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("SeriensimulationAusgabedatei");
                    NotifyPropertyChangedFinished("SeriensimulationAusgabedatei");
                }
            }
        }

        /// <summary>
        /// Report start time, stored with seconds and smaller fractions cut off.
        /// </summary>
        [ResultOutput("DateTime")]
        [DBModel("DateTime")]
        [Description("Bericht Anfang")]
        [EvdaniaMetaData("ExtranParametersatzDO_BerichtAnfang", -1, false, true, false, false, false)]
        public DateTime BerichtAnfang {
            get { return m_BerichtAnfang; }
            set {
                bool bNotify = false;
                // The comparison uses the incoming value before truncation. Example: stored
                // 10:15:00, assigned 10:15:30; they differ, so SetModified runs and notifications
                // are raised, yet the stored value stays 10:15:00.
                if (value != m_BerichtAnfang)
                {
                    SetModified();
                    // Rebuilding from year to minute drops seconds, milliseconds and ticks, and
                    // the new DateTime has Kind Unspecified whatever the Kind of the assigned
                    // value.
                    m_BerichtAnfang = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0); ;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("BerichtAnfang");
                }

                // notify rules
                ruleExtranParametersatzBerichtAnfang.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("BerichtAnfang");
                    NotifyPropertyChangedFinished("BerichtAnfang");
                }
            }
        }

        /// <summary>
        /// Report end time; truncated to the minute the same way as BerichtAnfang.
        /// </summary>
        [ResultOutput("DateTime")]
        [DBModel("DateTime")]
        [Description("Bericht Ende")]
        [EvdaniaMetaData("ExtranParametersatzDO_BerichtEnde", -1, false, true, false, false, false)]
        public DateTime BerichtEnde {
            get { return m_BerichtEnde; }
            set {
                bool bNotify = false;
                if (value != m_BerichtEnde)
                {
                    SetModified();
      					// Example: 18:45:59.900 is stored as 18:45:00; the DateTimeKind of the
      					// assigned value is not carried over.
      					m_BerichtEnde = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0); ;					
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("BerichtEnde");
                }

                // notify rules
                ruleExtranParametersatzBerichtEnde.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("BerichtEnde");
                    NotifyPropertyChangedFinished("BerichtEnde");
                }
            }
        }
        


        /// <summary>
        /// Whether overflowing water flows back to the shaft in the next time step. Unlike the
        /// string and number settings, this setter runs no validation rule; it only tracks changes
        /// and notifies.
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Übergestautes Wasser wird im nächsten Zeitschritt als Zufluss wieder zum Schacht zurück geführt")]
        [EvdaniaMetaData("ExtranParametersatzDO_Wasserrueckfuehrung", -1, false, true, false, false, false)]
        public bool Wasserrueckfuehrung {
            get { return m_Wasserrueckfuehrung; }
            set {
                bool bNotify = false;
                if (value != m_Wasserrueckfuehrung)
                {
                    SetModified();
                    m_Wasserrueckfuehrung = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("Wasserrueckfuehrung");
                }

                
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("Wasserrueckfuehrung");
                    NotifyPropertyChangedFinished("Wasserrueckfuehrung");
                }
            }
        }

        /// <summary>
        /// Global shaft surface for the Preissmann slot in square metres; null means no value is
        /// set.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Globale Schachtoberfläche für den Preissmann-Slot")]
        [Unit("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("ExtranParametersatzDO_GlobaleSchachtoberflaeche", -1, true, true, false, false, false)]
        public double? GlobaleSchachtoberflaeche {
            get { return m_GlobaleSchachtoberflaeche; }
            set {
                bool bNotify = false;
                // Lifted nullable comparison: null against null is equal, null against a number is
                // different, so clearing a set value counts as a change.
                if (value != m_GlobaleSchachtoberflaeche)
                {
                    SetModified();
                    m_GlobaleSchachtoberflaeche = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("GlobaleSchachtoberflaeche");
                }

                // notify rules
                ruleExtranParametersatzGlobaleSchachtoberflaeche.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("GlobaleSchachtoberflaeche");
                    NotifyPropertyChangedFinished("GlobaleSchachtoberflaeche");
                }
            }
        }
        


        /// <summary>
        /// Height tolerance in metres that ends the iteration; a plain double, so it always holds a
        /// number, unlike the nullable settings below.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Abbruchtoleranz Iteration ist ein Abbruchkriterium für die Iteration. Sobald sich die Höhen in 2 Iterationsschritten um nicht mehr als den angegebenen Wert unterscheiden, bricht die Iteration ab.")]
        [Unit("m", "m", "Meter")]
        [EvdaniaMetaData("ExtranParametersatzDO_HoehendifferenzEinstauiteration", -1, false, true, false, false, false)]
        public double HoehendifferenzEinstauiteration {
            get { return m_HoehendifferenzEinstauiteration; }
            set {
                bool bNotify = false;
                // Setting NaN always counts as a change, because NaN is never equal to itself, so
                // SetModified and notifications run on every such assignment.
                if (value != m_HoehendifferenzEinstauiteration)
                {
                    SetModified();
                    m_HoehendifferenzEinstauiteration = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("HoehendifferenzEinstauiteration");
                }

                // notify rules
                ruleExtranParametersatzHoehendifferenzEinstauiteration.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("HoehendifferenzEinstauiteration");
                    NotifyPropertyChangedFinished("HoehendifferenzEinstauiteration");
                }
            }
        }
        


        /// <summary>
        /// Flag to skip the steady state; no rule is checked in this setter.
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Stationären Zustand überspringen")]
        [EvdaniaMetaData("ExtranParametersatzDO_UeberspringeStabilenZustand", -1, false, true, false, false, false)]
        public bool UeberspringeStabilenZustand {
            get { return m_UeberspringeStabilenZustand; }
            set {
                bool bNotify = false;
                if (value != m_UeberspringeStabilenZustand)
                {
                    SetModified();
                    m_UeberspringeStabilenZustand = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("UeberspringeStabilenZustand");
                }

                
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("UeberspringeStabilenZustand");
                    NotifyPropertyChangedFinished("UeberspringeStabilenZustand");
                }
            }
        }
        


        /// <summary>
        /// Enables the variable time step; no rule is checked in this setter.
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Variabler Zeitschritt")]
        [EvdaniaMetaData("ExtranParametersatzDO_VariablerZeitschritt", -1, false, true, false, false, false)]
        public bool VariablerZeitschritt {
            get { return m_VariablerZeitschritt; }
            set {
                bool bNotify = false;
                if (value != m_VariablerZeitschritt)
                {
                    SetModified();
                    m_VariablerZeitschritt = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("VariablerZeitschritt");
                }

                
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("VariablerZeitschritt");
                    NotifyPropertyChangedFinished("VariablerZeitschritt");
                }
            }
        }

		/// <summary>
		/// Courant factor as a nullable double, validated by its own rule after each assignment.
		/// </summary>
		[ResultOutput("double")]
        [DBModel("double")]
        [Description("Courant-Faktor")]
        [EvdaniaMetaData("ExtranParametersatzDO_CourantFaktor", -1, true, true, false, false, false)]
        public double? CourantFaktor {
            get { return m_CourantFaktor; }
            set {
                bool bNotify = false;
                if (value != m_CourantFaktor)
                {
                    SetModified();
                    m_CourantFaktor = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("CourantFaktor");
                }

                // notify rules
                ruleExtranParametersatzCourantFaktor.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("CourantFaktor");
                    NotifyPropertyChangedFinished("CourantFaktor");
                }
            }
        }

        /// <summary>
        /// Smallest variable time step in seconds; null means unset, and null to null is not a
        /// change.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Minimaler variabler Zeitschritt")]
        [Unit("s", "s", "Sekunde")]
        [EvdaniaMetaData("ExtranParametersatzDO_MinimalerZeitschritt", -1, true, true, false, false, false)]
        public double? MinimalerZeitschritt {
            get { return m_MinimalerZeitschritt; }
            set {
                bool bNotify = false;
                if (value != m_MinimalerZeitschritt)
                {
                    SetModified();
                    m_MinimalerZeitschritt = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("MinimalerZeitschritt");
                }

                // notify rules
                ruleExtranParametersatzMinimalerZeitschritt.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("MinimalerZeitschritt");
                    NotifyPropertyChangedFinished("MinimalerZeitschritt");
                }
            }
        }

        /// <summary>
        /// Time step in seconds for the pipe extension; the same nullable setter pattern with its
        /// own rule.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Zeitschritt für Haltungsverlängerung")]
        [Unit("s", "s", "Sekunde")]
        [EvdaniaMetaData("ExtranParametersatzDO_ZeitschrittRohrverlaengerung", -1, true, true, false, false, false)]
        public double? ZeitschrittRohrverlaengerung {
            get { return m_ZeitschrittRohrverlaengerung; }
            set {
                bool bNotify = false;
                if (value != m_ZeitschrittRohrverlaengerung)
                {
                    SetModified();
                    m_ZeitschrittRohrverlaengerung = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("ZeitschrittRohrverlaengerung");
                }

                // notify rules
                ruleExtranParametersatzZeitschrittRohrverlaengerung.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("ZeitschrittRohrverlaengerung");
                    NotifyPropertyChangedFinished("ZeitschrittRohrverlaengerung");
                }
            }
        }

        /// <summary>
        /// Evaporation rate in mm per day; the same nullable setter pattern with its own rule.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Verdunstungsrate")]
        [Unit("mm_d", "mm/d", "Verdunstungsrate")]
        [EvdaniaMetaData("ExtranParametersatzDO_Verdunstungsrate", -1, true, true, false, false, false)]
        public double? Verdunstungsrate {
            get { return m_Verdunstungsrate; }
            set {
                bool bNotify = false;
                if (value != m_Verdunstungsrate)
                {
                    SetModified();
                    m_Verdunstungsrate = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("Verdunstungsrate");
                }

                // notify rules
                ruleExtranParametersatzVerdunstungsrate.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("Verdunstungsrate");
                    NotifyPropertyChangedFinished("Verdunstungsrate");
                }
            }
        }

        /// <summary>
        /// Share of the inflow that goes to the lower shaft, in percent; the setter itself does not
        /// limit the range and leaves that check to
        /// ruleExtranParametersatzZuflussanteilSchachtUnten.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Zuflussanteil Schacht unten")]
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaData("ExtranParametersatzDO_ZuflussanteilSchachtUnten", -1, true, true, false, false, false)]
        public double? ZuflussanteilSchachtUnten {
            get { return m_ZuflussanteilSchachtUnten; }
            set {
                bool bNotify = false;
                if (value != m_ZuflussanteilSchachtUnten)
                {
                    SetModified();
                    m_ZuflussanteilSchachtUnten = value;
                    bNotify = true;
                }
                // Start notification
                if (bNotify)
                {
            NotifyPropertyChangedStarted("ZuflussanteilSchachtUnten");
                }

                // notify rules
                ruleExtranParametersatzZuflussanteilSchachtUnten.IsValid(this);
                
        
                // Finish notification
                if (bNotify)
                {
            NotifyPropertyChanged("ZuflussanteilSchachtUnten");
                    NotifyPropertyChangedFinished("ZuflussanteilSchachtUnten");
                }
            }
        }
        
     #endregion
    }
	#endregion
}
