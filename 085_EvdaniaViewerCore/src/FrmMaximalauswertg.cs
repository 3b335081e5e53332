/*
 * Collects result databases of one program type from a folder tree and hands them to an external
 * evaluation component that writes a single target database, which is then opened in the viewer.
 * On load, view config files are parsed into column definitions and their program types fill the
 * type combo box. Changing the type, folder or file extension rescans the folder: each file is
 * opened to read its program info, and matches or unreadable files are listed. OK gathers the
 * listed paths and the chosen comparison function and drives the evaluator file by file, stepping
 * the progress bar. The last used folder is also written back to the project directory settings.
 */
namespace Evdania.Viewer.Core
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Data;
   using System.IO;
   using System.Linq;
   using System.Windows.Forms;
   using System.Xml;

   using Evdania.Extran.Database;
   using Evdania.Gui.Controls;
   using Evdania.Viewer.Core.Properties;
   using Evdania.Viewer.Core.Viewer;


   using HEManagerInterface;

   /// <summary>
   /// Masken-Klasse: HE-Viewer Massen-Auswertung der Datenbank
   /// </summary>
   public partial class FrmMaximalauswertg : FrmStandardFensterBasis
   {
      /// <summary>
      /// Internal names of the four fixed leading columns that AddConfigFileToDict puts before the
      /// configured ones.
      /// </summary>
      internal const string                                StrDateiname = "Dateiname";
      internal const string                                StrRelDateipfad = "RelDateipfad";
      private const string                                 StrErstelldatum = "Erstelldatum";
      private const string                                 StrInformation = "Information";

      internal const int                                   AnzahlTabellenspaltenWarnung = 100;
      internal const int                                   AnzahlTabellenspaltenMax = 500;

      /// <summary>
      /// Column definitions, result table and the target row limits below are not read elsewhere in
      /// this class.
      /// </summary>
      private List<ViewdefinitionSpalte>                   listElementwerte;
      private DataTable                                    tableElemwerte;
      private FileInfo                                     currentConfigFile;
      /// <summary>
      /// Parsed view definitions per config file; keys are FileInfo objects, which compare by
      /// reference, so ContainsKey only finds the same instance again.
      /// </summary>
      private Dictionary<FileInfo, Viewdefinition> dicMassAuswDefInConfigFiles;
      /// <summary>
      /// Extension without its dot, set by FillListDBFiles and used as the "*ext" search pattern
      /// for every folder in the scan.
      /// </summary>
      private string                                       dateiExtension;
      private List<FileInfo>                               listDBFiles;
      private DirectDatabase                               directDB;
      /// <summary>
      /// Positions in listDBFiles of files that threw when opened; FillListDBFiles marks those list
      /// entries with " (*)".
      /// </summary>
      private List<int>                                    idxDBsProbl;
      private int                                          formHeightStandard;

      /// <summary>
      /// Project folder path as it was before this dialog last overwrote it; it feeds the
      /// previous-folder button.
      /// </summary>
      private string                                       vorherigesVerzeichnis;




      /// <summary>
      /// Konstruktor
      /// </summary>
      public FrmMaximalauswertg()
      {
         // Taken after InitializeComponent so it is the designed height.
         InitializeComponent();

         this.formHeightStandard = this.Height;

         this.btnDelViews.Visible = Basestructures.HelperClassBase.HE7intern();
         this.saveFileDialog1.DefaultExt = "idbr";
         this.saveFileDialog1.Filter = Evdania.Basestructures.EvdaniaInfo.ResultDatabaseFilter;
         // Default extension; the dot is removed before searching.
         this.tbDateiExtension.Text = ".idbr";

      }

      /// <summary>
      /// Target path with ".idbr" added when no extension is typed, e.g. "C:\out\res" becomes
      /// "C:\out\res.idbr", while "res.txt" stays and is rejected later by btnOk_Click; empty text
      /// yields null.
      /// </summary>
      private string TargetDatabase
      {
         get
         {
            var path = this.tbZieldatenbank.Text;

            if (String.IsNullOrEmpty(path))
            {
               return null;
            }

            if (!Path.HasExtension(path))
            {
               path = Path.ChangeExtension(path, ".idbr");
            }

            return path;
         }
         set
         {
            this.tbZieldatenbank.Text = value;
         }
      }


      /// <summary>
      /// Builds the config dictionary from every "*view.config.xml" file whose name lacks
      /// "Default", then offers a type for each parsed file whose name starts with "EXTRAN." or
      /// "EXTRAN_2D.". Exceptions are logged and the form stays usable.
      /// </summary>
      private void FrmMassenauswertg_Load(object sender, EventArgs e)
      {
         this.directDB = new DirectDatabase();
         this.dicMassAuswDefInConfigFiles = new Dictionary<FileInfo, Viewdefinition>();
         this.listElementwerte = new List<ViewdefinitionSpalte>();
         this.tableElemwerte = new System.Data.DataTable();

         ViewerManager.Manager.Cursor = Cursors.WaitCursor;
         try
         {
            DirectoryInfo di = new DirectoryInfo(DatenbankManager.PathConfigfiles);
            FileInfo [] infos = di.GetFiles("*view.config.xml");

            for (int i = 0; i < infos.Length; i++)
            {
               if (infos [i].Name.Contains("Default"))
               {
                  continue;
               }
               this.AddConfigFileToDict(infos [i]);
            }

            if (this.dicMassAuswDefInConfigFiles.Count > 0)
            {
               foreach (FileInfo fi in this.dicMassAuswDefInConfigFiles.Keys)
               {
                  // The type is the part before the first dot, e.g. "EXTRAN_2D.view.config.xml"
                  // gives "EXTRAN_2D".
                  string [] split = fi.Name.Split('.');

                  if (split != null && split.Length > 0)
                  {
                     if (split [0] == "EXTRAN" || split [0] == "EXTRAN_2D")
                     {
                        this.cbDBTyp.Items.Add(split [0]);
                     }
                  }
               }
            }


            if (this.cbDBTyp.Items.Count > 0)
            {
               // Setting the index raises cbDBTyp_SelectedIndexChanged, which picks the config
               // file and scans the folder; with an empty folder box the scan stops early.
               this.cbDBTyp.SelectedIndex = 0;
               this.cbDBTyp.Enabled = true;
               this.tbDirectory.Enabled = true;
            }
            else
            {
               this.cbDBTyp.Enabled = false;
               this.tbDirectory.Enabled = false;
            }
         }
         catch (Exception ex)
         {
            Evdania.IO.Logger.Log.Message(ex);
         }

         // Captures the current project folder so the previous-folder button can offer it.
         this.RememberLetztesVerzeichnis();
         this.UpdateButtonLetztesVerzeichnis();

         ViewerManager.Manager.Cursor = Cursors.Default;


      }

      /// <summary>
      /// Needs at least one listed file and a target ending in ".idbr" (any case); otherwise it
      /// returns without feedback except for a message about a wrong extension.
      /// </summary>
      private void btnOk_Click(object sender, EventArgs e)
      {
         if (this.listDBFiles == null || this.listDBFiles.Count < 1)
         {
            return;
         }

         string dbPath = this.TargetDatabase;

         if (String.IsNullOrEmpty(dbPath))
         {
            return;
         }

         string ext = Path.GetExtension(dbPath).ToLower();
         if (ext != ".idbr")
         {
            var msgText = string.Format(Resources.UnzulaessigeExtension, ext);
            MessageBox.Show(this, msgText);
            return;
         }

         bool kannAufrufen = false;

         try
         {
            this.progressBar1.Minimum = 0;
            // One step for Start and one per further file, plus the starting value of 1; with 3
            // files the maximum is 5 and the bar goes 1, then 2 after Start, then 5 after three
            // NextFile calls.
            this.progressBar1.Maximum = this.listDBFiles.Count + 2;

            this.progressBar1.Visible = true;
            this.progressBar1.Value = 1;

            this.progressBar1.Step = 1;

            // Eigentliche Anwendung erzeugen und starten
            var auswert = ExtraFabrik.GetInterface<IMaximalauswertung>("Extran.Gui.dll", "Evdania.Extran.Gui.Maximalauswertung");
            if (auswert != null)
            {
               var listPath = new List<string>();
               foreach (FileInfo fi in this.listDBFiles)
               {
                  listPath.Add(fi.FullName);
               }

               // The radio buttons are checked in turn and the last checked one wins; Maximum is
               // the designer default.
               Vergleichsfunktion typ = Vergleichsfunktion.Maximum;
               if (this.rbMaximum.Checked) typ = Vergleichsfunktion.Maximum;
               if (this.rbMinimum.Checked) typ = Vergleichsfunktion.Minimum;
               if (this.rbSumme.Checked) typ = Vergleichsfunktion.Summe;

               try
               {
                  // Set before Start, so it stays true unless the call throws, and the target is
                  // then opened even if Start returns false.
                  kannAufrufen = true;
                  if (auswert.Start(dbPath, this.cbDBTyp.Text, this.textBoxKommentar.Text, listPath, typ))
                  {
                     this.progressBar1.PerformStep();
                     // NextFile is called until it returns false; DoEvents keeps the dialog
                     // painting between files.
                     while (auswert.NextFile())
                     {
                        this.progressBar1.PerformStep();
                        Application.DoEvents();
                     }
                  }
               }
               catch (Exception ex)
               {
                  kannAufrufen = false;
                  Evdania.IO.Logger.Log.Message(ex);
                  System.Windows.Forms.MessageBox.Show(ex.Message);
               }
            }

            if (kannAufrufen)
            {
               // Only reached when the evaluator could be created and did not throw.
               ViewerManager.Manager.OpenDatabase(new List<string>{ dbPath });
            }
            // The dialog closes in both cases once the evaluator step is over; only an exception
            // from earlier in this block keeps it open.
            base.Close();
         }
         catch (Exception ex)
         {
            Evdania.IO.Logger.Log.Message(ex);
            MessageBox.Show(ex.Message);
         }
         finally
         {
            this.progressBar1.Visible = false;

         }
      }





      /// <summary>
      /// Builds a definition from the four fixed columns followed by one column per
      /// "/Viewdefinition/Massenauswertung/Spalte" node, and stores it only if the file has at
      /// least one such node. A file already in the dictionary is skipped.
      /// </summary>
      private void AddConfigFileToDict(FileInfo configFile)
      {
         if (!this.dicMassAuswDefInConfigFiles.ContainsKey(configFile))
         {
            Viewdefinition viewDef = new Viewdefinition();
            viewDef.Massenauswertung = new List<ViewdefinitionSpalte>();

            ViewdefinitionSpalte spalte;

            spalte = new ViewdefinitionSpalte();
            spalte.Name                = StrDateiname;
            spalte.DisplayName         = Resources.Dateiname;
            spalte.Abfrage             = new List<SingleSqlExpression> { new SingleSqlExpression { Value = string.Empty } };
            spalte.Visible             = true;
            viewDef.Massenauswertung.Add(spalte);


            spalte = new ViewdefinitionSpalte();
            spalte.Name                = StrRelDateipfad;
            spalte.DisplayName         = Resources.RelativerDateipfad;
            spalte.Abfrage             = new List<SingleSqlExpression> { new SingleSqlExpression { Value = string.Empty } };
            spalte.Visible             = true;
            viewDef.Massenauswertung.Add(spalte);



            spalte = new ViewdefinitionSpalte();
            spalte.Name        = StrErstelldatum;
            spalte.DisplayName = Resources.Erstelldatum;
            spalte.Abfrage     = new List<SingleSqlExpression> { new SingleSqlExpression { Value = string.Empty } };
            spalte.Visible     = true;
            viewDef.Massenauswertung.Add(spalte);

            spalte = new ViewdefinitionSpalte();
            spalte.Name        = StrInformation;
            spalte.DisplayName = Resources.Information;
            spalte.Abfrage     = new List<SingleSqlExpression> { new SingleSqlExpression { Value = string.Empty } };
            spalte.Visible     = false;
            // This fixed column is the only one hidden by default.
            viewDef.Massenauswertung.Add(spalte);


            bool hasConfigEintraege = false;
            XmlReader xmlReader = null;
            XmlDocument xDoc = new XmlDocument();
            try
            {
               // unter anderem auch für Unit Tests (dort existieren die Default config-files typischerweise nicht...
               if (File.Exists(configFile.FullName))
               {
                  xmlReader = XmlReader.Create(configFile.FullName);
               }
               if (xmlReader != null)
               {
                  xDoc.Load(xmlReader);

                  var xmlNodeList = xDoc.SelectNodes("/Viewdefinition/Massenauswertung/Spalte");
                  if (xmlNodeList != null && xmlNodeList.Count > 0)
                  {
                     hasConfigEintraege = true;
                     foreach (XmlNode aNode in xmlNodeList)
                     {
                        spalte             = new ViewdefinitionSpalte();
                        // A node without Name or DisplayName throws here; the empty catch then
                        // drops the whole file without any message.
                        spalte.Name        = aNode.Attributes["Name"].Value;
                        spalte.DisplayName = aNode.Attributes["DisplayName"].Value;
                        spalte.Abfrage     = SqlHelper.GetSqlStatements(aNode.ChildNodes);

                        if (aNode.Attributes["Visible"] != null)
                        {
                           bool visibility = true;
                           // The attribute only overrides visibility when it parses as a boolean;
                           // otherwise the column keeps its constructed default.
                           if (bool.TryParse(aNode.Attributes["Visible"].Value, out visibility))
                           {
                              spalte.Visible = visibility;
                           }
                        }

                        viewDef.Massenauswertung.Add(spalte);
                     }
                  }

                  // The fixed columns make the count at least four, so the config nodes decide
                  // whether the file is stored.
                  if (viewDef.Massenauswertung.Count > 0 & hasConfigEintraege)
                  {
                     this.dicMassAuswDefInConfigFiles.Add(configFile, viewDef);
                  }

               }

            }
            catch (Exception)
            {
            }
            finally
            {
               // Runs on success and on the swallowed exception alike, so the file handle is
               // released in both paths.
               if (xmlReader != null) xmlReader.Close();
            }
         }
      }




      private void btnAbort_Click(object sender, EventArgs e)
      {
         base.DialogResult = DialogResult.Cancel;
         this.Close();
      }

      private void btnHelp_Click(object sender, EventArgs e)
      {
         EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.StatistischeAuswertung);
      }

      /// <summary>
      /// Opens the folder picker at the typed folder when that exists; confirming rescans right
      /// away.
      /// </summary>
      private void btnSelectDirectory_Click(object sender, EventArgs e)
      {
         if (Directory.Exists(this.tbDirectory.Text.Trim()))
         {
            this.folderBrowserDialog1.SelectedPath = this.tbDirectory.Text.Trim();
         }

         if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
         {
            this.tbDirectory.Text = this.folderBrowserDialog1.SelectedPath;
            this.FillListDBFiles();
         }

      }



      /// <summary>
      /// Rebuilds the file list for the current folder, extension and type. It resets all list
      /// state first, counts matching files in the whole tree to size the progress bar, scans
      /// recursively, then fills the list box and label and enables OK and the delete button. An
      /// empty or missing folder leaves the list empty.
      /// </summary>
      private void FillListDBFiles()
      {

         this.lbAnzFoundDBs.Text = string.Empty;
         this.lbRemark.Visible = false;
         this.lboxFoundDbs.Items.Clear();
         this.listDBFiles = new List<FileInfo>();
         this.idxDBsProbl = new List<int>();

         System.String path = this.tbDirectory.Text.Trim();
         if (path.Length < 1)
         {
            return;
         }

         if (!Directory.Exists(path))
         {
            MessageBox.Show(String.Format(Resources.VerzeichnisNichtGefunden, path));
            return;
         }

         DirectoryInfo di = new DirectoryInfo(path);

         this.dateiExtension = this.tbDateiExtension.Text;

         // Only the text after the last dot is kept, so ".idbr", "idbr" and "x.idbr" all become
         // "idbr"; the search pattern is then "*idbr" (as typed: file names are case-sensitive under Mono).
         if (dateiExtension.Contains('.'))
         {
            string [] split = dateiExtension.Split('.');
            if (split != null && split.Length > 0)
            {
               dateiExtension = split [split.Length - 1];
            }
         }



         this.progressBar1.Minimum = 0;

         // Counting here only sizes the progress bar; FillListDBFilesFromFolder repeats the search
         // for the actual scan.
         int anzFiles = di.GetFiles("*" + dateiExtension).Count();
         try
         {
            var directories = di.GetDirectories("*", SearchOption.AllDirectories);
            for (int i = 0; i < directories.Count(); i++)
            {
               anzFiles += directories [i].GetFiles("*" + dateiExtension).Count();
            }
         }
         catch (Exception ex)
         {
            // A folder that cannot be read is reported, and the scan still proceeds with the
            // partial count.
            MessageBox.Show(ex.Message);
         }


         // The extra one matches the starting value of 1, so a full scan reaches the maximum.
         this.progressBar1.Maximum = anzFiles + 1;
         this.progressBar1.Visible = true;
         this.progressBar1.Value = 1;

         try
         {
            this.FillListDBFilesFromFolder(di);

            if (this.listDBFiles.Count == 1)
            {
               // Singular and plural texts differ; the plural one also takes the count.
               this.lbAnzFoundDBs.Text = String.Format(Resources.Massenauswertg_eineDBGefunden, this.cbDBTyp.SelectedItem);
            }
            else
            {
               this.lbAnzFoundDBs.Text = String.Format(Resources.Massenauswertg_nDBsGefunden, this.listDBFiles.Count.ToString(), cbDBTyp.SelectedItem);
            }

            int i = 0;
            foreach (FileInfo fi in this.listDBFiles)
            {
               // The displayed path is the part after the chosen root folder, e.g. root "C:\R" (4
               // chars) and file "C:\R\a\x.idbr" (13 chars) give "..." + "\a\x.idbr". The root
               // length is taken from the scanned folder.
               int    len1 = di.FullName.Length;
               int    len2 = fi.FullName.Length - di.FullName.Length;

               // The counter follows listDBFiles order, which is the order
               // FillListDBFilesFromFolder recorded the problem positions in.
               if (this.idxDBsProbl.Contains(i++))
               {
                  this.lboxFoundDbs.Items.Add("..." + fi.FullName.Substring(len1, len2) + " (*)");
                  this.lbRemark.Visible = true;
               }
               else
               {
                  this.lboxFoundDbs.Items.Add("..." + fi.FullName.Substring(len1, len2));
               }
            }
         }
         catch (Exception ex)
         {
            Evdania.IO.Logger.Log.Message(ex);
         }



         this.progressBar1.Visible = false;

         // Same enabling rule as tbZieldatenbank_TextChanged, so OK needs both files and a target.
         this.btnOk.Enabled        = this.listDBFiles.Count > 0 && !string.IsNullOrEmpty(this.tbZieldatenbank.Text);
         this.btnDelViews.Enabled  = this.listDBFiles.Count > 0;


         // Storing the folder and then updating the button keeps the tooltip on the project path
         // read before the overwrite.
         this.RememberLetztesVerzeichnis();
         this.UpdateButtonLetztesVerzeichnis();

      }

      /// <summary>
      /// Depth-first scan: files of this folder first, then each subfolder recursively, so the list
      /// is in that order. A file is added when any of its program infos names the selected type; a
      /// file that fails to open is added anyway and flagged.
      /// </summary>
      private void FillListDBFilesFromFolder(DirectoryInfo directory)
      {
         int anzFiles = directory.GetFiles("*" + dateiExtension).Count();
         // Advances the bar by this folder's file count, skipping the step if it would pass the
         // maximum.
         if (anzFiles > 0 && this.progressBar1.Value + anzFiles <= this.progressBar1.Maximum)
         {
            this.progressBar1.Value += anzFiles;
         }

         FileInfo [] infos = directory.GetFiles("*" + dateiExtension);
         for (int i = 0; i < infos.Length; i++)
         {
            try
            {
               // directDB is one shared instance, opened and closed for each file in turn.
               this.directDB.Open(infos [i].FullName);

               List<EvdaniaProgInfo> progInfos = this.directDB.GetProgInfos();
               foreach (EvdaniaProgInfo progInfo in progInfos)
               {
                  if (progInfo.Programm.Equals(cbDBTyp.SelectedItem))
                  {
                     this.listDBFiles.Add(infos [i]);
                     break;
                  }
               }
            }
            catch (Exception)
            {
               // vermut: (war wohl) es gibt hier evt. alte Dbs
               this.idxDBsProbl.Add(this.listDBFiles.Count);

               this.listDBFiles.Add(new FileInfo(infos [i].FullName));
            }
            finally
            {
               // Runs after matches, non-matches and failures, so the next file can reuse the same
               // instance.
               this.directDB.Close();
            }
         }

         // in Unterverzeichnisse gehen...
         DirectoryInfo [] dirs = directory.GetDirectories();
         if (dirs != null && dirs.Length > 0)
         {
            for (int i = 0; i < dirs.Length; i++)
            {
               this.FillListDBFilesFromFolder(dirs [i]);
            }
         }
      }

      /// <summary>
      /// When the type changes, the first config file whose name starts with the type becomes
      /// current and the folder is rescanned. "EXTRAN" is also a prefix of "EXTRAN_2D" names, so
      /// which file matches then depends on dictionary order.
      /// </summary>
      private void cbDBTyp_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (this.currentConfigFile == null || !this.cbDBTyp.SelectedItem.ToString().StartsWith(this.currentConfigFile.Name))
         {
            foreach (FileInfo fi in this.dicMassAuswDefInConfigFiles.Keys)
            {
               if (fi.Name.StartsWith(this.cbDBTyp.SelectedItem.ToString()))
               {
                  this.currentConfigFile = fi;
                  break;
               }
            }

            this.FillListDBFiles();
         }
      }

      /// <summary>
      /// Compares the last dot segment of the typed text with the stored one, ignoring case, and
      /// rescans only on a change or before any scan, e.g. "IDBR" after "idbr" does not rescan.
      /// </summary>
      private void tbDateiExtension_Leave(object sender, EventArgs e)
      {
         string extension = this.tbDateiExtension.Text.ToUpper();

         if (extension.Contains('.'))
         {
            string [] split = extension.Split('.');
            if (split != null && split.Length > 0)
            {
               extension = split [split.Length - 1];
            }
         }

         if (this.dateiExtension == null || !extension.ToUpper().Equals(this.dateiExtension.ToUpper()))
         {
            this.FillListDBFiles();
         }
      }

      private void FrmMassenauswertg_FormClosing(object sender, FormClosingEventArgs e)
      {
         this.RememberLetztesVerzeichnis();
      }

      /// <summary>
      /// Every validation of the folder box rescans, even when the text is unchanged.
      /// </summary>
      private void tbDirectory_Validating(object sender, CancelEventArgs e)
      {
         this.FillListDBFiles();
      }



      /// <summary>
      /// Copies the current project folder into vorherigesVerzeichnis first, then sets the project
      /// folder to the typed directory if that exists. Errors are only logged.
      /// </summary>
      private void RememberLetztesVerzeichnis()
      {
         // ViewerManager.Settings.Projektverzeichnis mit ViewerManager.Manager.Verzeichniswechsel() wird hier nicht gesetzt
         // da es ein alternatives Verzeichnis darstellt und ausserhalb vom Projektverzeichnis liegen koennte

         if (ViewerManager.Settings.Projektverzeichnis != null && ViewerManager.Settings.Projektverzeichnis.Pfad != null)
         {
            this.vorherigesVerzeichnis = ViewerManager.Settings.Projektverzeichnis.Pfad;
         }

         try
         {
            var e = ViewerManager.Settings.Projektverzeichnis ??
                    new EinstellungenProjektverzeichnis { Pfad = Application.UserAppDataPath };

            if (this.tbDirectory.Text.Length > 0 && Directory.Exists(this.tbDirectory.Text.Trim()))
            {
               e.Pfad = this.tbDirectory.Text.Trim();
            }
         }
         catch (Exception ex)
         {
            Evdania.IO.Logger.Log.Message(ex);
         }
      }

      private void UpdateButtonLetztesVerzeichnis()
      {
         // Cleared first so a disabled button shows no stale path.
         this.toolTip1.SetToolTip(this.btnVorherigesVerz, "");
         this.btnVorherigesVerz.Enabled = !string.IsNullOrEmpty(this.vorherigesVerzeichnis);
         if (this.btnVorherigesVerz.Enabled)
         {
            this.toolTip1.SetToolTip(this.btnVorherigesVerz, Resources.Massenauswertg_LetzesVerz + "\n" + this.vorherigesVerzeichnis);
         }
      }

      private void btnVorherigesVerz_Click(object sender, EventArgs e)
      {
         if (Directory.Exists(this.vorherigesVerzeichnis))
         {
            this.tbDirectory.Text = this.vorherigesVerzeichnis;
            this.folderBrowserDialog1.SelectedPath = this.vorherigesVerzeichnis;
            this.FillListDBFiles();
         }
      }

      /// <summary>
      /// Deletes all views in each listed database. The path is rebuilt by dropping the leading
      /// "..." from the list text and appending the rest to the folder text. Nothing is done unless
      /// both the file and the current config file exist, and failures are logged per file.
      /// </summary>
      private void btnDelViews_Click(object sender, EventArgs e)
      {
         this.Cursor = Cursors.WaitCursor;
         foreach (var item in this.lboxFoundDbs.Items)
         {
            directDB = new DirectDatabase();
            string dbPath = (item as string).Remove(0, 3);

            try
            {
               FileInfo fiDB = new FileInfo(this.tbDirectory.Text + dbPath);

               if (File.Exists(fiDB.FullName) && File.Exists(this.currentConfigFile.FullName))
               {
                  try
                  {
                     directDB.Open(fiDB.FullName);
                     directDB.DeleteAllViews();
                  }
                  catch (Exception ex)
                  {
                     Evdania.IO.Logger.Log.Message(ex);
                  }
                  finally
                  {
                     directDB.Close();
                  }
               }
            }
            catch (ArgumentException ex)
            {
               var exNew = new ArgumentException(this.tbDirectory.Text + dbPath, ex);
               Evdania.IO.Logger.Log.Message(exNew);
            }
         }

         this.Cursor = Cursors.Default;
      }

      /// <summary>
      /// Creates the indexes first, then each view, with names upper-cased; a failure shows its
      /// message with the index or view name as caption and the loop continues. Nothing happens for
      /// a null or closed database or a null definition.
      /// </summary>
      internal static void Create_ViewsAndIndicies(DirectDatabase db, Viewdefinition viewDef)
      {
         if(db == null || !db.IsOpen || viewDef == null)
         {
            return;
         }

         var listIdxDef = viewDef.Index;
         if (listIdxDef != null && listIdxDef.Count > 0)
         {
            foreach (var viewdefinitionIndex in listIdxDef)
            {
               string sIndexName = viewdefinitionIndex.Name.ToUpper();
               string sTable = viewdefinitionIndex.Tabelle.ToUpper();
               string sField = viewdefinitionIndex.Spalten.ToUpper();
               try
               {
                  db.CreateIndex(sIndexName, sTable, sField, viewdefinitionIndex.IsPrimaryKey);
               }
               catch (Exception ex1)
               {
                  System.Windows.Forms.MessageBox.Show(ex1.Message, viewdefinitionIndex.Name);
               }
            }
         }

         foreach (TypAnsicht viewHE in viewDef.Ansicht)
         {
            // The SQL text is chosen for the open database's manager type before the view is
            // created.
            string tmpSqlString = SqlHelper.GetSuitableSqlStatement(viewHE.SQL, db.DbManagerType);

            try
            {
               db.CreateView(viewHE.Name.ToUpper(), tmpSqlString);
               db.RowCountTable(viewHE.Name.ToUpper());
            }
            catch (Exception ex2)
            {
               System.Windows.Forms.MessageBox.Show(ex2.Message, viewHE.Name);
            }
         }
      }

      private void btnSelectZiel_Click(object sender, EventArgs e)
      {
         // Prefills the save dialog with the target, including the ".idbr" added by
         // TargetDatabase.
         this.saveFileDialog1.FileName = this.TargetDatabase;
         if(this.saveFileDialog1.ShowDialog() == DialogResult.OK)
         {
            this.TargetDatabase = this.saveFileDialog1.FileName;
         }
      }

      private void tbZieldatenbank_TextChanged(object sender, EventArgs e)
      {
         // Null check needed because text can change before any scan has created the list.
         this.btnOk.Enabled = this.listDBFiles != null && this.listDBFiles.Count > 0 && !string.IsNullOrEmpty(this.tbZieldatenbank.Text);
      }
   }
}
