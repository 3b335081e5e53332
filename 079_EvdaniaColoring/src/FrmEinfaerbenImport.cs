/*
 * Dialog that imports colourings from a separate database file into the database behind the
 * EinfaerbungAbfrage given to the constructor. A click on Import first checks the chosen file
 * name. It then opens the file as a DirectDatabase, checks that the file holds the colouring
 * tables, and runs an ImportEinfaerbungen from a query on that file into the target query.
 * Progress for each colouring arrives through a callback and is appended to the read-only result
 * box, followed by a summary, and the file is closed whatever happens. ImportErfolgreich tells the
 * caller afterwards whether an import run in this dialog succeeded.
 */
using System;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.IO.Logger;

namespace Evdania.Coloring
{
    public class FrmEinfaerbenImport : FrmBasis
    {
        /// <summary>
        /// Target of the import; its Filename is also used to reject importing a file into itself.
        /// </summary>
        private EinfaerbungAbfrage abfrage = null;
        private bool _isAcad = false;
        
        /// <summary>
        /// Passed unchanged to ImportEinfaerbungen on each import, so it must be set before the
        /// user clicks Import.
        /// </summary>
        public bool IsAcad
        {
            get { return _isAcad; }
            set { _isAcad = value; }
        }

        /// <summary>
        /// Set to true after the first successful import and never reset, so a later failed attempt
        /// in the same dialog still leaves it true.
        /// </summary>
        public bool ImportErfolgreich { get; private set; }

        public FrmEinfaerbenImport(EinfaerbungAbfrage abfrage)
        {
            InitializeComponent();
            // Runs after InitializeComponent, which sets the filter to an empty string, so this
            // value is the one that takes effect.
            txtDateiname.Filter = EvdaniaInfo.ModelOrResultDatabaseFilter;

            this.abfrage = abfrage;
        }

        /// <summary>
        /// Einfärbungen Importieren aus Datei.
        /// </summary>
        /// <param name="fileName">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        private bool ImportEinfaerbungen(string fileName)
        {
            // Each run starts with an empty box, so it shows only the messages of the latest
            // attempt.
            tbResult.Clear();

            AddLine(Properties.Resources.ImportEinfaerbungenStart + fileName);

            bool erfolgreich = false;
            DirectDatabase directDatabase = new DirectDatabase();
            try
            {
                string message = string.Empty;
                directDatabase.Open(fileName);
                // The table check runs on the opened database; if either colouring table is
                // missing, its message is shown and nothing is imported.
                if (Check(directDatabase, ref message))
                {
                    // The opened file becomes the source query and the dialog's query becomes the
                    // target.
                    IdbfEinfaerbungAbfrage localAbfrage = new IdbfEinfaerbungAbfrage(directDatabase);
                    // Assigns the static LogMessage delegate of DatabaseTools, so this setting
                    // stays in place for every later use of DatabaseTools as well.
                    DatabaseTools.LogMessage = new DatabaseTools.LogMessageDelegate(Log.Message);
                    ImportEinfaerbungen importEinfaerbungen = new ImportEinfaerbungen(localAbfrage, abfrage, IsAcad);
                    importEinfaerbungen.EinfaerbungenVerarbeitung += OnEinfaerbungenVerarbeitet;
                    // Execute returns false only when the list of colourings cannot be read; read
                    // or write failures of single colourings still return true and appear as
                    // counts in the summary.
                    erfolgreich = importEinfaerbungen.Execute(ref message);
                    if (erfolgreich)
                    {
                        AddResultLine(importEinfaerbungen.Result);
                    }
                    else
                    {
                        AddLine(message);
                    }
                    importEinfaerbungen.EinfaerbungenVerarbeitung -= OnEinfaerbungenVerarbeitet;
                }
                else
                {
                    AddLine(message);
                }
            }
            catch (Exception exc)
            {
                // Any exception while opening, checking or importing is reported as a read error
                // for the file and logged. erfolgreich keeps the value it had when the exception
                // occurred, which is false unless Execute had already returned true.
                AddLine(string.Format(Properties.Resources.ImportEinfaerbungenDateiLesefehler, fileName));
                Log.Message(exc);
            }
            finally
            {
                // Closes the file in every case, including after a failed check or an exception.
                directDatabase.Close();
            }

            return erfolgreich;
        }

        /// <summary>
        /// Methode für die Anzeige importierter Einfärbungen.
        /// </summary>
        /// <param name="einfaerbung">
        /// A <see cref="Einfaerbung"/> - die importierte Einfärbung.
        /// </param>
        /// <param name="number">
        /// A <see cref="System.Int32"/> - die Anzahl der gelesenen Einfärbebedingungen
        /// </param>
        /// <param name="read">
        /// A <see cref="System.Boolean"/> - im gegenständlichen Zusammenhang: die Einfärbung konnte aus der zu importierenden Datenbank gelesen werden.
        /// </param>
        /// <param name="successfull">
        /// A <see cref="System.Boolean"/> - was elementar wichtig ist: der Import auf Grund vorher geprüfter Bedingungen funktioniert (nur geschrieben oder gelesen).
        /// </param>
        private void OnEinfaerbungenVerarbeitet(Einfaerbung einfaerbung, int number, bool read, bool successfull)
        {
            // The two flags select one of four texts: read successfully, written successfully, not
            // read, or not written. Execute calls this once after reading each colouring and once
            // after writing it, so a colouring that was read produces two lines and a read failure
            // produces one.
            string readState;
            if (successfull)
            {
                if (read)
                {
                    readState = Properties.Resources.ImportEinfaerbungenErfolgreichGelesen;
                }
                else
                {
                    readState = Properties.Resources.ImportEinfaerbungenErfolgreichGeschrieben;
                }
            }
            else
            {
                if (read)
                {
                    readState = Properties.Resources.ImportEinfaerbungenNichtGelesen;
                }
                else
                {
                    readState = Properties.Resources.ImportEinfaerbungenNichtGeschrieben;
                }
            }
            // Formats the colouring's Internername together with the chosen state text into one
            // log line.
            string message = string.Format(Properties.Resources.ImportEinfaerbungenMeldung, einfaerbung.Internername, readState);
            AddLine(message);
        }

        /// <summary>
        /// Überprüfung des Dateinames.
        /// </summary>
        /// <param name="filename">
        /// A <see cref="System.String"/> - der zu überprüfende Dateiname.
        /// </param>
        /// <param name="message">
        /// A <see cref="System.String"/> - Meldung bei der Überprüfung; out-Parameter.
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/> - true, wenn die Überprüfung positiv ausfällt, sonst false.
        /// </returns>
        private bool Check(string filename, ref string message)
        {
            // Fails with a message for a null or empty name, or for the same name as the target
            // database; the comparison with abfrage.Filename is an exact string match.
            bool check = false;
            if (!string.IsNullOrEmpty(filename))
            {
                if (filename != abfrage.Filename)
                {
                    check = true;
                }
                else
                {
                    message = Properties.Resources.ImportEinfaerbungenGleicherDateiname;
                }
            }
            else
            {
                message = Properties.Resources.ImportEinfaerbungenLeererDateiname;
            }
            return check;
        }

        /// <summary>
        /// Überprüft, ob in der Datenbank (nach geöffnet werden durch die Extran.Database.DatabaseTools)
        /// die Tabellen einfaerbung und einfaerbebedingung vorhanden sind.
        /// </summary>
        /// <param name="directDatabase">
        /// A <see cref="Evdania.Extran.Database.DirectDatabase"/> - die zu importierende Datenbank.
        /// </param>
        /// <param name="message">
        /// A <see cref="System.String"/> - Meldung bei der Überprüfung; out-Parameter.
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/> - true, wenn die Überprüfung positiv ausfällt, sonst false.
        /// </returns>
        private bool Check(DirectDatabase directDatabase, ref string message)
        {
            // Both tables must pass DatabaseTools.CheckTable with an ID column; if the condition
            // table fails, the colouring table is not checked.
            bool check = false;
            if (DatabaseTools.CheckTable(directDatabase, "einfaerbebedingung", "ID")
                && DatabaseTools.CheckTable(directDatabase, "einfaerbung", "ID"))
            {
                check = true;
            }
            else
            {
                message = Properties.Resources.ImportEinfaerbungenDateiOhneEinfaerbungen;

            }
            return check;
        }

        private void AddResultLine(ImportEinfaerbungen.ImportResult result)
        {
            // Padding an empty string to 20 characters yields a line of 20 dashes here and one of
            // 20 equals signs at the end, framing the summary.
            string trennstring = "";
            AddLine(trennstring.PadLeft(20, '-'));
            // The total is Number, that is Successes plus read and write errors; for example 3
            // successes, 1 read error and 1 write error print 5, 2 and 3.
            AddLine(Properties.Resources.ImportEinfaerbungenGesamt + result.Number.ToString());
            AddLine(Properties.Resources.ImportEinfaerbungenFehler + result.Errors.ToString());
            AddLine(Properties.Resources.ImportEinfaerbungenErfolgreich + result.Successes.ToString());
            AddLine(Properties.Resources.ImportEinfaerbungenDauer + result.Duration.ToString());
            AddLine(trennstring.PadLeft(20, '='));
        }

        private void AddLine(string message)
        {
            // Appends rather than replaces, so the callback lines and the summary accumulate in
            // order.
            tbResult.AppendText(message + Environment.NewLine);
        }

        void btnImport_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            // The name check runs before any file access; on failure only a warning box is shown
            // and the result box keeps its previous contents.
            if (Check(txtDateiname.Filename, ref message))
            {
                bool erfolg = ImportEinfaerbungen(txtDateiname.Filename);
                if (erfolg)
                {
                    ImportErfolgreich = true;
                }
            }
            else
            {
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        void btnAbort_Click(object sender, EventArgs e)
        {
            // Closing leaves ImportErfolgreich readable for the caller.
            Close();
        }

        void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.ImportEinfaerbungen);
        }
        
        
        #region Vom Designer generierter Code
        /// <summary>
        /// Schließt alle verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">
        /// A <see cref="System.Boolean"/>
        /// </param>
        protected override void Dispose(bool disposing)
        {
          if (disposing && (components != null))
          {
                components.Dispose();
          }
          base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; texts, sizes and positions come from the form's resources through
        /// ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinfaerbenImport));
            this.txtDateiname = new Evdania.Gui.Controls.CtrlDateiname();
            this.lblDateiname = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.tbResult = new System.Windows.Forms.TextBox();
            this.lblMeldungen = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Filename = "";
            this.txtDateiname.Filter = "";
            this.txtDateiname.Name = "txtDateiname";
            this.txtDateiname.Title = "";
            // 
            // lblDateiname
            // 
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            this.lblDateiname.Name = "lblDateiname";
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // tbResult
            // 
            resources.ApplyResources(this.tbResult, "tbResult");
            this.tbResult.Name = "tbResult";
            this.tbResult.ReadOnly = true;
            // 
            // lblMeldungen
            // 
            resources.ApplyResources(this.lblMeldungen, "lblMeldungen");
            this.lblMeldungen.Name = "lblMeldungen";
            // 
            // FrmEinfaerbenImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblMeldungen);
            this.Controls.Add(this.tbResult);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.Name = "FrmEinfaerbenImport";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private Evdania.Gui.Controls.CtrlDateiname txtDateiname;
        private System.Windows.Forms.Label lblDateiname;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.TextBox tbResult;
        private System.Windows.Forms.Label lblMeldungen;
        #endregion
    }
}
