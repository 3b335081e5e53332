/*
 * A WinForms control that drives a series or long-term simulation for one bound
 * SerienParametersatzDO: it writes batch files, runs them locally, or submits the calculation as a
 * distributed job. EntityChanged binds the entity and subscribes to its PropertyChanged, and
 * changes to the listed properties rerun InitAusfuehren, which enables or disables the buttons.
 * The same refresh is reachable from outside through the ValidateBatchfiles delegate. Every button
 * handler does nothing while no entity is bound. The name check, result display and revalidation
 * are delegated to the parent form through IFrmSerienParametersatz.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.VerteiltesRechnen.Core;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Steuerelement für die Ausführung der Langzeitsimulation.
    /// </summary>
    public class UCLangzeitBatch : Gui.Forms.EvdaniaControlContainer
    {
        #region Felder

        /// <summary>
        /// Wraps InitAusfuehren so code holding the delegate can refresh the button states after a
        /// validation.
        /// </summary>
        private EntityValidated validateBatchfiles;
        /// <summary>
        /// Entity bound in EntityChanged; null when nothing or an entity of another type is bound,
        /// which turns every handler into a no-op.
        /// </summary>
        private SerienParametersatzDO lzpar;

        private System.ComponentModel.IContainer components = null;
        private Gui.Forms.EvdaniaUserControl ucBatch;
        private System.Windows.Forms.Button btnBatchErzeugen;
        private System.Windows.Forms.Button btnBatchAusfuehren;
        private Gui.Forms.EvdaniaUserControl ucAnzahlBatchdateien;
        /// <summary>
        /// Shown only while the entity carries a warning on AnzahlBatchdateien.
        /// </summary>
        private System.Windows.Forms.Label lbInfotext;
        private System.Windows.Forms.Button btnVerteiltesRechnen;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public UCLangzeitBatch() : base()
        {
            InitializeComponent();
            // InitAusfuehren reads the buttons, so the delegate is usable only after
            // InitializeComponent has created them.
            validateBatchfiles = new EntityValidated(InitAusfuehren);

            btnVerteiltesRechnen.Visible = true;
        }
        #endregion

        #region Properties

        /// <inheritdoc cref="Evdania.Business.Framework.IBusinessEntity.Validate"/>
        internal EntityValidated ValidateBatchfiles { get { return validateBatchfiles; } }

        #endregion

        #region Ereignishandler

        /// <summary>
        /// Erzeugt die Batchdateien für die Langzeitsimulation.
        /// </summary>
        private void btnBatchErzeugen_Click(object sender, EventArgs e)
        {
            if (lzpar != null)
            {
                // A rejected entity name stops here, before any batch file is written.
                if ((ParentForm as IFrmSerienParametersatz).CheckEntityName() == false)
                {
                    return;
                }

                try
                {
                    lzpar.ErzeugeBatchdatei();
                    MessageBox.Show(Core.Properties.Resources.BatchdateiErzeugt);
                    // The run button is enabled only if the generated file now exists on disk and
                    // the entity reports no error.
                    btnBatchAusfuehren.Enabled = lzpar.BatchdateiExistiert() && string.IsNullOrEmpty(lzpar.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    Logger.Log.Message(ex);
                    // After a failed generation the file state is unknown, so running stays
                    // disabled.
                    btnBatchAusfuehren.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Startet die Berechnung der Langzeitsimulation.
        /// </summary>
        private void btnBatchAusfuehren_Click(object sender, EventArgs e)
        {
            // Proceeds only with a bound entity and the user's confirmation of the run.
            if (lzpar != null
                && HelperClassDialog.SimulationAusfuehren() == true)
            {
                // A deferred query; it is enumerated again at each foreach below, so ListRefs is
                // read twice.
                var refs = lzpar.ListRefs.Where(refs => refs is RegenEreignisDO);

                //Ermittle alle existierende Ere mit dazugehörende Ergebnisdateien
                System.Collections.Generic.List<int> EreignisnrnWithResults = new System.Collections.Generic.List<int>();
                foreach (RegenEreignisDO ereignis in refs)
                {
                    // Only events marked for calculation whose results already exist are
                    // collected.
                    if (ereignis.IstErgebnisVorhanden() && ereignis.Berechnen)
                    {
                        EreignisnrnWithResults.Add(ereignis.Nr);
                    }
                }

                // When such events exist, the user is asked before their results are discarded;
                // Cancel returns before anything is deleted or started.
                if (EreignisnrnWithResults.Any())
                {
                    //Sortiere Auflistung
                    EreignisnrnWithResults.Sort();

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    foreach (int erenr in EreignisnrnWithResults)
                    {
                        // The first number brings the header lines, later ones a comma separator;
                        // for events 7 and 3 the sorted text ends in "…: 3, 7".
                        if (sb.Length < 1)
                        {
                            sb.Append(Core.Properties.Resources.LzInfoErgebnisdateienGefunden);
                            sb.Append("\n" +Core.Properties.Resources.LzEreignisnummern + ": ");
                        }
                        else
                        {
                            sb.Append(", ");
                        }
                        sb.Append(erenr);
                    }

                    string frage = "\n\n" + Core.Properties.Resources.FrageFortfahren;
                    if (MessageBox.Show(sb.ToString() + frage, Core.Properties.Resources.Frage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Deletes the result databases of the same events that were listed in the
                // question.
                foreach (RegenEreignisDO ereignis in refs)
                {
                    if (ereignis.IstErgebnisVorhanden() && ereignis.Berechnen)
                    {
                        try
                        {
                            // A failed deletion is ignored so the remaining events are still
                            // cleared and the batch still starts.
                            ereignis.LoescheErgebnisdatenbank();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // The log file is only reset when the model database file exists.
                if (System.IO.File.Exists(lzpar.EvdaniaSystem.ModelDatabaseName))
                {
                    try
                    {
                        //Falls Logdatei vorhanden wird sie gelöscht
                        string logdatei = lzpar.GetLogfileName();
                        if (System.IO.File.Exists(logdatei))
                        {
                            System.IO.File.Delete(logdatei);
                        }
                        // File.Create returns an open stream; disposing it at once leaves an empty
                        // log file with no handle held.
                        System.IO.File.Create(logdatei).Dispose();
                    }
                    catch (Exception ex)
                    {
                        // A log file problem is logged but does not prevent the batch from
                        // starting.
                        Logger.Log.Message(ex);
                    }
                }

                // After starting, the parent form rebuilds its result view and revalidates the
                // entity.
                lzpar.BatchStarten();
                (ParentForm as IFrmSerienParametersatz).InitErgebnisanzeige();
                (ParentForm as IFrmSerienParametersatz).ValidateCurrentEntity();
            }
        }

        /// <summary>
        /// Prüft ob die Bedingungen himstchtlich der Ausführbarkeit gegeben sind und setzt die entsprechenden Buttons in den Zustand
        /// 'ausführbar' bzw. 'nicht ausführbar'.
        /// </summary>
        private void InitAusfuehren()
        {
            if (lzpar != null)
            {
                // Creating needs a batch file name and an error-free entity; running additionally
                // needs the file to exist.
                btnBatchErzeugen.Enabled = !String.IsNullOrEmpty(lzpar.Batchdatei)
                                           && string.IsNullOrEmpty(lzpar.Error);
                btnBatchAusfuehren.Enabled = lzpar.BatchdateiExistiert() && string.IsNullOrEmpty(lzpar.Error);

                bool istAnzahlZuHoch = false;
                // Looks for a warning on AnzahlBatchdateien; the first match ends the scan.
                foreach (var result in lzpar.ErrorList.Values)
                {
                    if (result.Check.PropertyName.Equals("AnzahlBatchdateien") &&
                        result.Check.Typ == Basestructures.Enums.ValidationType.Warning)
                    {
                        istAnzahlZuHoch = true;
                        break;
                    }
                }

                // The label text is cleared and its visibility follows the warning found above.
                lbInfotext.Text = "";
                lbInfotext.Visible = istAnzahlZuHoch;
            }
        }

        #endregion

        #region Interfaceimplementierung

        /// <inheritdoc cref="Evdania.Gui.Forms.IEvdaniaControlEdit.EntityChanged"/>
        public void EntityChanged(Evdania.Business.Framework.BusinessEntity be)
        {
            if (be != null)
            {
                // Removing the handler from the incoming entity before adding it keeps a repeated
                // call with the same entity from registering it twice.
                be.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(currentEntity_PropertyChanged);
            }
            // The as-cast yields null for other entity types; then the button states are left as
            // they were.
            lzpar = be as SerienParametersatzDO;

            if (lzpar != null)
            {
                lzpar.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(currentEntity_PropertyChanged);
                InitAusfuehren();
            }
        }

        /// <summary>
        /// Ereignishandler für die Änderung des Entity im Namensraum des Steuerelements.
        /// </summary>
        private void currentEntity_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these property names affect the button states; all other changes are ignored.
            if (e.PropertyName.Equals("Batchdatei") ||
                e.PropertyName.Equals("AnzahlBatchdateien") ||
                e.PropertyName.Equals("Hystem") ||
                e.PropertyName.Equals("Extran") ||
                e.PropertyName.Equals("Zebev") ||
                e.PropertyName.Equals("KostraDatensatz")
                )
            {
                InitAusfuehren();
            }
        }

        #endregion

        /// <summary>
        /// Langzeitberechnung als Auftrag auf den Client abschicken
        /// </summary>
        private void btnVerteiltesRechnen_Click(object sender, EventArgs e)
        {
            if (lzpar != null)
            {
                // Declared outside the try so the catch block can close an opened database.
                Evdania.VerteiltesRechnen.Client.Modelldatenbank db = null;

                //Ist der Name ok
                if ((ParentForm as IFrmSerienParametersatz).CheckEntityName() == false)
                {
                    return;
                }

                try
                {
                    // The wait cursor is reset when the block is left, also on the early return or
                    // an exception.
                    using (new WaitCursorHelper())
                    {
                        if (!HelperClassDialog.SimulationAusfuehren())
                        {
                            return;
                        }

                        //Die Datenbank muss auf den Server kopiert werden
                        lzpar.EvdaniaSystem.SaveModelDatabase();

                        // Whether an Extran installation is searched follows the editor's IsFogPro
                        // setting.
                        Evdania.VerteiltesRechnen.Client.JobAdmin.Instance.SearchExtranInstallation = EditorManager.Manager.IsFogPro;
                        //Prüfe, ob ein Task vom Typ des Job auf dem lokalen Client läuft
                        Evdania.VerteiltesRechnen.Client.JobAdmin.Instance.CheckLocalRunning();

                        //Die ggf. neu kopierte Datenbank muss noch einmal geöffnet werden um bspw. die Ermittlung der Extran-Version zu ermöglichen
                        string strDatabaseName = lzpar.EvdaniaSystem.ModelDatabaseName;
                        // The saved database is reopened so the job creation can read data from
                        // it.
                        db = new Evdania.VerteiltesRechnen.Client.Modelldatenbank(strDatabaseName);
                        db.Open();

                        Evdania.VerteiltesRechnen.Client.CreateNewJob er = new Evdania.VerteiltesRechnen.Client.CreateNewJob();
                        // Defaults to a long-term job; the OtterKoeniger subtype selects its own
                        // job type.
                        EParameterTyp jobTyp = EParameterTyp.Langzeit;
                        if (lzpar is OtterKoenigerParametersatzDO)
                        {
                            jobTyp = EParameterTyp.OtterKoeniger;
                        }
                        // Read before the job is created and used only in the success message.
                        int anzahlBerechnung = lzpar.GetAnzahlBerechnung();

                        System.Guid guid;
                        // Create reports failure by leaving the out guid empty; its returned text
                        // then becomes the exception message.
                        string strMessage = er.Create(jobTyp, db, strDatabaseName, lzpar.Name, null, (short)JobPrioritaeten.NORMAL, out guid);

                        if (guid == System.Guid.Empty)
                        {
                            // Thrown into the catch below, where the text is logged and shown.
                            throw new Exception(strMessage);
                        }
                        else
                        {
                            // The success message is chosen by entity subtype and filled with the
                            // calculation count.
                            if (lzpar is OtterKoenigerParametersatzDO)
                            {
                                strMessage = string.Format(Evdania.HE_Editor.Core.Properties.Resources.OKNachJobliste, anzahlBerechnung);
                            }
                            else
                            {
                                strMessage = string.Format(Evdania.HE_Editor.Core.Properties.Resources.LangzeitNachJobliste, anzahlBerechnung);
                            }
                            MessageBox.Show(strMessage);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Closes the database only if it was created before the failure.
                    if (db != null)
                    {
                        db.Close();
                    }
                    Logger.Log.Message(ex);

                    // An unreachable service endpoint gets a dedicated connection message; all
                    // other errors show their own text.
                    if (ex is System.ServiceModel.EndpointNotFoundException)
                    {
                        MessageBox.Show(Core.Properties.Resources.KeineVerbindung);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLangzeitBatch));
            this.ucBatch = new Gui.Forms.EvdaniaUserControl();
            this.btnBatchErzeugen = new System.Windows.Forms.Button();
            this.btnBatchAusfuehren = new System.Windows.Forms.Button();
            this.ucAnzahlBatchdateien = new Gui.Forms.EvdaniaUserControl();
            this.lbInfotext = new System.Windows.Forms.Label();
            this.btnVerteiltesRechnen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucBatch
            // 
            resources.ApplyResources(this.ucBatch, "ucBatch");
            this.ucBatch.DataClass = "LangzeitParametersatzDO";
            this.ucBatch.DataMember = "Batchdatei";
            this.ucBatch.Dateifilter = "Batchdateien (*.cmd;*.bat)|*.cmd;*.bat| Alle Dateien (*.*)|*.*";
            this.ucBatch.DefaultExt = ".cmd";
            this.ucBatch.FillComboWithChild = false;
            this.ucBatch.GesamteBreite = false;
            this.ucBatch.IndexDataControl = 2;
            this.ucBatch.IstDateinameExport = true;
            this.ucBatch.IstDateinameImport = false;
            this.ucBatch.KeineEinheit = false;
            this.ucBatch.Multiline = false;
            this.ucBatch.Name = "ucBatch";
            this.ucBatch.RefCombo_EntityInListCondition = null;
            this.ucBatch.ReferenzAlsCombobox = false;
            this.ucBatch.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBatch.StringAlsCombobox = false;
            this.ucBatch.UseCompatibleTextRendering = false;
            // 
            // btnBatchErzeugen
            // 
            resources.ApplyResources(this.btnBatchErzeugen, "btnBatchErzeugen");
            this.btnBatchErzeugen.Name = "btnBatchErzeugen";
            this.btnBatchErzeugen.UseVisualStyleBackColor = true;
            this.btnBatchErzeugen.Click += new System.EventHandler(this.btnBatchErzeugen_Click);
            // 
            // btnBatchAusfuehren
            // 
            resources.ApplyResources(this.btnBatchAusfuehren, "btnBatchAusfuehren");
            this.btnBatchAusfuehren.Name = "btnBatchAusfuehren";
            this.btnBatchAusfuehren.UseVisualStyleBackColor = true;
            this.btnBatchAusfuehren.Click += new System.EventHandler(this.btnBatchAusfuehren_Click);
            // 
            // ucAnzahlBatchdateien
            // 
            this.ucAnzahlBatchdateien.DataClass = "LangzeitParametersatzDO";
            this.ucAnzahlBatchdateien.DataMember = "AnzahlBatchdateien";
            resources.ApplyResources(this.ucAnzahlBatchdateien, "ucAnzahlBatchdateien");
            this.ucAnzahlBatchdateien.DisplayNameLabel = "Anzahl Batchdateien";
            this.ucAnzahlBatchdateien.FillComboWithChild = false;
            this.ucAnzahlBatchdateien.GesamteBreite = false;
            this.ucAnzahlBatchdateien.IndexDataControl = 4;
            this.ucAnzahlBatchdateien.IstDateinameExport = false;
            this.ucAnzahlBatchdateien.IstDateinameImport = false;
            this.ucAnzahlBatchdateien.Isy_DisplayMember = "WertBedeutung";
            this.ucAnzahlBatchdateien.Isy_Nullable = true;
            this.ucAnzahlBatchdateien.Isy_TypeName = null;
            this.ucAnzahlBatchdateien.Isy_ValueMember = null;
            this.ucAnzahlBatchdateien.KeineEinheit = false;
            this.ucAnzahlBatchdateien.Multiline = false;
            this.ucAnzahlBatchdateien.Name = "ucAnzahlBatchdateien";
            this.ucAnzahlBatchdateien.RefCombo_EntityInListCondition = null;
            this.ucAnzahlBatchdateien.ReferenzAlsCombobox = false;
            this.ucAnzahlBatchdateien.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnzahlBatchdateien.StringAlsCombobox = false;
            this.ucAnzahlBatchdateien.UseCompatibleTextRendering = false;
            // 
            // lbInfotext
            // 
            resources.ApplyResources(this.lbInfotext, "lbInfotext");
            this.lbInfotext.Name = "lbInfotext";
            // 
            // btnVerteiltesRechnen
            // 
            resources.ApplyResources(this.btnVerteiltesRechnen, "btnVerteiltesRechnen");
            this.btnVerteiltesRechnen.Name = "btnVerteiltesRechnen";
            this.btnVerteiltesRechnen.UseVisualStyleBackColor = true;
            this.btnVerteiltesRechnen.Click += new System.EventHandler(this.btnVerteiltesRechnen_Click);
            // 
            // UCLangzeitBatch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnVerteiltesRechnen);
            this.Controls.Add(this.lbInfotext);
            this.Controls.Add(this.ucAnzahlBatchdateien);
            this.Controls.Add(this.btnBatchAusfuehren);
            this.Controls.Add(this.btnBatchErzeugen);
            this.Controls.Add(this.ucBatch);
            this.Name = "UCLangzeitBatch";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
