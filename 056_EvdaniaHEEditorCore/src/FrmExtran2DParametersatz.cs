/*
 * A Windows Forms editor for one Extran2DParametersatzDO entity, whose data controls are bound
 * through DataMember property names set in InitializeComponent. Init and each change of the data
 * source position reload the model and rain series combo lists for the current entity. Property
 * changes and validation reapply the enable and visibility rules and the simulation button state.
 * Buttons copy time values from the referenced Extran parameter set. The simulation button saves
 * the database, or exports it in FogPro mode, before passing the entity to StarterBelsaRix.
 */
using System;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Each data control's DataMember names an entity property, and OnEntityPropertyChanged
    /// compares e.PropertyName against these strings to decide what to refresh.
    /// </summary>
    public class FrmExtran2DParametersatz : ObjectExtran2Dparameter
    {
        #region fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound to the referenced Extran set's SimulationAnfang; UpdateControls hides it when that
        /// set is missing.
        /// </summary>
        private Evdania.Gui.Forms.EvdaniaUserControl ucSimulationAnfang;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHystemParametersatz;
        private Evdania.Gui.Forms.EvdaniaUserControl ucExtranParametersatz;
        private System.Windows.Forms.Button btnSim;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSimulationEnde;
        /// <summary>
        /// Bound to ModelName; a change of this property reloads the rain series list.
        /// </summary>
        private Evdania.Gui.Forms.EvdaniaUserControl ucModelDir;
        private Evdania.Gui.Forms.EvdaniaUserControl ucResultDir;
        /// <summary>
        /// Bound to the entity's own SimulationAnfang, the 2D start, and enabled only while
        /// Starte2DSpaeter is true.
        /// </summary>
        private Evdania.Gui.Forms.EvdaniaUserControl ucSimulationDelay;
        private System.Windows.Forms.Button btnTransferTime;
        private UCNameKommentar ucNameKommentar1;
        /// <summary>
        /// Bound to Starte2DSpaeter; turning it on can fill in a default 2D start.
        /// </summary>
        private Evdania.Gui.Forms.EvdaniaUserControl ucStart2DLater;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZeitschrittAusgabe;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAusgabeZeitschritt;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRainSeriesName;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAusgabeFliessgeschwindigkeit;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZeitschrittausgabeFliessgeschwindigkeit;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMindestwasserstand;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpSimulation;
        private System.Windows.Forms.TabPage tpReport;
        /// <summary>
        /// Copies a report window into BerichtAnfang and BerichtEnde.
        /// </summary>
        private System.Windows.Forms.Button btnSimZeitraum;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBerichtEnde;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBerichtAnfang;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRelativeHoehenAnAuslaessen;

        #endregion fields

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmExtran2DParametersatz"/> class.
        /// </summary>
        public FrmExtran2DParametersatz()
        {
            // Creates and binds every control, so it must run before any override below touches a
            // control.
            this.InitializeComponent();
        }

        #endregion constructor

        #region public methods

        /// <summary>
        /// Activates the help topic
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.Extran2DParameter);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Called when [btn sim click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private async void btnSim_Click(object sender, EventArgs e)
        {
            // With no entity there is nothing to check, save or simulate.
            if (this.currentEntity == null)
            {
                return;
            }

            try
            {
                // A failed name check ends the click before anything is saved.
                if (!this.CheckEntityName(null))
                {
                    return;
                }

                // A false result skips saving and starting entirely.
                if (HelperClassDialog.SimulationAusfuehren())
                {
                    // In FogPro mode the model database is exported instead of calling SaveDB; a
                    // missing provider or export throws, and the general catch below reports it.
                    if (EditorManager.Manager.IsFogPro)
                    {
                        var fogProExport = EditorManager.Manager.FogProExportProvider?.GetFogProExport();
                        if (fogProExport == null)
                        {
                            throw new Exception("IFogProExport not set");
                        }

                        // Awaited so the simulation starts only after the export finishes; because
                        // the await sits inside the try, its exceptions reach the catches below.
                        await fogProExport.ExportHystemExtranModelDatabase(EditorManager.Manager.ExtranSystem.ModelDatabaseName);
                    }
                    else
                    {
                        EditorManager.Manager.SaveDB();
                    }

                    var parametersatz = currentEntity;
                    // SimulationStarten returns silently when the Extran reference is missing, so
                    // a save or export can happen without a run.
                    this.SimulationStarten(parametersatz);
                }
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException is only shown, while every other exception is logged
                // in full before its message is shown.
                MessageBox.Show(this, ex.Message);
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex.ToString());
                MessageBox.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// Called when [btn transfer time click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnTransferTime_Click(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                Extran2DParametersatzDO parameterSatz = currentEntity;
                ExtranParametersatzDO extranParaSatz = parameterSatz.ExtranParametersatzRef;
                // With no Extran reference the 2D start stays unchanged.
                if (extranParaSatz != null)
                {
                    parameterSatz.SimulationAnfang = extranParaSatz.SimulationAnfang;
                }
            }
        }

        /// <summary>
        /// Reads the models.
        /// </summary>
        private void ReadModels()
        {
            Extran2DParametersatzDO extran2DParametersatzDO = currentEntity;
            if (extran2DParametersatzDO != null)
            {
                // The entity reloads its Models first; the combo then lists them with the current
                // ModelName selected and is locked against editing.
                extran2DParametersatzDO.ReadModels();
                this.ucModelDir.SetListCombo(extran2DParametersatzDO.Models, extran2DParametersatzDO.ModelName);
                this.ucModelDir.SetListComboNotEditable();
            }
        }

        /// <summary>
        /// Reads the rain series.
        /// </summary>
        private void ReadRainSeries()
        {
            Extran2DParametersatzDO extran2DParametersatzDO = currentEntity;
            if (extran2DParametersatzDO != null)
            {
                // Same pattern as ReadModels, for RainSeries and RainSeriesFileName.
                extran2DParametersatzDO.ReadRainSeries();
                this.ucRainSeriesName.SetListCombo(extran2DParametersatzDO.RainSeries, extran2DParametersatzDO.RainSeriesFileName);
                this.ucRainSeriesName.SetListComboNotEditable();
            }
        }

        /// <summary>
        /// <PreBedingungen>
        /// Datenbankverbindung vorhanden
        /// </PreBedingungen>
        /// <PostBedingungen>
        /// alle Komponenten sind initialisiert
        ///
        /// </PostBedingungen>
        ///	initialisiert datenanbindungen zwischen autokomponenten und dataclass in datatdiagram
        /// </summary>
        protected override void Init()
        {
            // The lists are filled after base initialisation; with no current entity both reads do
            // nothing.
            base.Init();
            this.ReadModels();
            this.ReadRainSeries();
        }

        /// <summary>
        /// Validates the current entity.
        /// </summary>
        public override void ValidateCurrentEntity()
        {
            base.ValidateCurrentEntity();
            // Refreshes the simulation button so it reflects the Error text after validation.
            this.InitButtons();
        }

        /// <summary>
        /// Enables the user controls.
        /// </summary>
        /// <param name="bEnable">if set to <c>true</c> [b enable].</param>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // Reapplies the entity-dependent enable and visibility rules after the base call has
            // set the general enabled state.
            this.UpdateControls();
            this.InitButtons();
        }

        /// <summary>
        /// Called when [data source object last position changed].
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            // A different record is now current, so both lists are rebuilt for it.
            this.ReadModels();
            this.ReadRainSeries();

            this.UpdateControls();
            this.InitButtons();

            // Null when no record is current, in which case validation is skipped.
            BaseEntity be = currentEntity;
            if (be != null)
            {
                be.Validate();
            }
        }

        /// <summary>
        /// Called when [entity property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            this.UpdateControls();
            this.InitButtons();

            // The rain series are the files of the chosen model's folder.
            if (e.PropertyName == this.ucModelDir.DataMember)
            {
                this.ReadRainSeries();
            }

            if (e.PropertyName == this.ucStart2DLater.DataMember)
            {
                // Example: Starte2DSpaeter is switched on, SimulationAnfang is still
                // DateTime.MinValue and the Extran start is 01.06. 10:00, so the 2D start becomes
                // 01.06. 10:00. A 2D start that is already set is kept.
                Extran2DParametersatzDO parameterSatz = currentEntity;
                if (parameterSatz.Starte2DSpaeter && parameterSatz.ExtranParametersatzRef != null && parameterSatz.SimulationAnfang == DateTime.MinValue)
                {
                    // default Simulationsanfang 2d  ist Ext. Simulationsanfang
                    parameterSatz.SimulationAnfang = parameterSatz.ExtranParametersatzRef.SimulationAnfang;
                }
            }
        }

        /// <summary>
        /// Inits the buttons.
        /// </summary>
        private void InitButtons()
        {
            if (this.currentEntity != null)
            {
                // Simulation is allowed only when the entity's Error string is empty; with no
                // entity the button keeps its current state.
                this.btnSim.Enabled = currentEntity.Error.Length == 0;
            }
        }

        /// <summary>
        /// Updates the controls.
        /// </summary>
        private void UpdateControls()
        {
            // Only these two controls are disabled here; the others keep their last state.
            if (this.currentEntity == null)
            {
                this.ucSimulationDelay.Enabled = false;
                this.btnTransferTime.Enabled = false;
                return;
            }

            Extran2DParametersatzDO parameterSatz = currentEntity;
            this.ucSimulationDelay.Enabled = parameterSatz.Starte2DSpaeter;
            // Example: with Zeitschrittausgabe false, AusgabeGeschw true and
            // ZeitschrittausgabeGeschw true, the control is enabled. When AusgabeGeschw is false,
            // Zeitschrittausgabe alone decides.
            this.ucAusgabeZeitschritt.Enabled = parameterSatz.Zeitschrittausgabe || (parameterSatz.AusgabeGeschw && parameterSatz.ZeitschrittausgabeGeschw);
            this.ucZeitschrittausgabeFliessgeschwindigkeit.Enabled = parameterSatz.AusgabeGeschw;

            // The transfer button needs both an enabled 2D start and an Extran set, and the three
            // Extran-bound controls are shown only when that set exists.
            bool vkPSExist = parameterSatz.ExtranParametersatz != null;
            this.btnTransferTime.Enabled = this.ucSimulationDelay.Enabled && vkPSExist;
            this.ucHystemParametersatz.Visible = vkPSExist;
            this.ucSimulationAnfang.Visible = vkPSExist;
            this.ucSimulationEnde.Visible = vkPSExist;
        }

        /// <summary>
        /// Simulations starten
        /// </summary>
        /// <param name="parametersatz"></param>
        public void SimulationStarten(Extran2DParametersatzDO parametersatz)
        {
            if (parametersatz == null)
            {
                return;
            }

            // A 2D run needs the Extran reference; without it the method returns with no message.
            if (parametersatz.ExtranParametersatzRef == null)
            {
                return;
            }

            var fogPro = EditorManager.Manager.IsFogPro;
            StarterBelsaRix si = new StarterBelsaRix(parametersatz, fogPro);

            // A failed CheckStartable stops the run only in FogPro mode, where it shows the
            // product's major and minor version. Otherwise Start is called whatever the check
            // returned.
            if (!si.CheckStartable() && fogPro)
            {
                var version = HelperClassGeneral.ProductVersion;
                MessageBox.Show(this, string.Format(Properties.Resources.HeNichtInstalliert, version.Major, version.Minor), Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            si.Start();
        }

        /// <summary>
        /// Sim zeitraum übernehmen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSimZeitraum_Click(object sender, EventArgs e)
        {
            if (this.currentEntity != null)
            {
                Extran2DParametersatzDO parameterSatz = currentEntity;
                if (parameterSatz.ExtranParametersatzRef != null)
                {
                    DateTime simStart = parameterSatz.ExtranParametersatzRef.SimulationAnfang;
                    // Example: the Extran start is 08:00 and the 2D start is 09:30 with
                    // Starte2DSpaeter on, so BerichtAnfang becomes 09:30. If the 2D start is 07:00
                    // or the flag is off, it stays 08:00.
                    if (parameterSatz.Starte2DSpaeter && parameterSatz.SimulationAnfang > simStart)
                    {
                        simStart = parameterSatz.SimulationAnfang;
                    }

                    parameterSatz.BerichtAnfang = simStart;
                    // The report end always comes from the Extran set's SimulationEnde.
                    parameterSatz.BerichtEnde = parameterSatz.ExtranParametersatzRef.SimulationEnde;
                }
            }
        }
        #endregion private methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExtran2DParametersatz));
            this.ucSimulationAnfang = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHystemParametersatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucExtranParametersatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnSim = new System.Windows.Forms.Button();
            this.ucSimulationEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucModelDir = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucResultDir = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSimulationDelay = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnTransferTime = new System.Windows.Forms.Button();
            this.ucNameKommentar1 = new UCNameKommentar();
            this.ucStart2DLater = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZeitschrittAusgabe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAusgabeZeitschritt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRainSeriesName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAusgabeFliessgeschwindigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZeitschrittausgabeFliessgeschwindigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMindestwasserstand = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpSimulation = new System.Windows.Forms.TabPage();
            this.ucRelativeHoehenAnAuslaessen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tpReport = new System.Windows.Forms.TabPage();
            this.btnSimZeitraum = new System.Windows.Forms.Button();
            this.ucBerichtEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBerichtAnfang = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpSimulation.SuspendLayout();
            this.tpReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucSimulationAnfang
            // 
            this.ucSimulationAnfang.ControlPosition = 165;
            this.ucSimulationAnfang.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucSimulationAnfang.DataClass = "Extran2DParametersatzDO";
            this.ucSimulationAnfang.DataMember = "ExtranParametersatz.SimulationAnfang";
            resources.ApplyResources(this.ucSimulationAnfang, "ucSimulationAnfang");
            this.ucSimulationAnfang.DisplayNameLabel = "Simulation Anfang";
            this.ucSimulationAnfang.FillComboWithChild = false;
            this.ucSimulationAnfang.GesamteBreite = false;
            this.ucSimulationAnfang.IndexDataControl = 1;
            this.ucSimulationAnfang.IstDateinameExport = false;
            this.ucSimulationAnfang.IstDateinameImport = false;
            this.ucSimulationAnfang.IstVerzeichnis = false;
            this.ucSimulationAnfang.Isy_DisplayMember = "WertBedeutung";
            this.ucSimulationAnfang.Isy_Nullable = true;
            this.ucSimulationAnfang.Isy_TypeName = null;
            this.ucSimulationAnfang.Isy_ValueMember = null;
            this.ucSimulationAnfang.KeineEinheit = false;
            this.ucSimulationAnfang.Multiline = false;
            this.ucSimulationAnfang.Name = "ucSimulationAnfang";
            this.ucSimulationAnfang.RefCombo_EntityInListCondition = null;
            this.ucSimulationAnfang.ReferenzAlsCombobox = false;
            this.ucSimulationAnfang.ReferenzAlsComboboxNullable = false;
            this.ucSimulationAnfang.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSimulationAnfang.StringAlsCombobox = false;
            this.ucSimulationAnfang.UseCompatibleTextRendering = false;
            // 
            // ucHystemParametersatz
            // 
            this.ucHystemParametersatz.ControlPosition = 165;
            this.ucHystemParametersatz.DataClass = "Extran2DParametersatzDO";
            this.ucHystemParametersatz.DataMember = "ExtranParametersatz.HystemParametersatz";
            resources.ApplyResources(this.ucHystemParametersatz, "ucHystemParametersatz");
            this.ucHystemParametersatz.DisplayNameLabel = "Hystem Parametersatz";
            this.ucHystemParametersatz.FillComboWithChild = true;
            this.ucHystemParametersatz.GesamteBreite = false;
            this.ucHystemParametersatz.IndexDataControl = 1;
            this.ucHystemParametersatz.IstDateinameExport = false;
            this.ucHystemParametersatz.IstDateinameImport = false;
            this.ucHystemParametersatz.IstVerzeichnis = false;
            this.ucHystemParametersatz.Isy_DisplayMember = "WertBedeutung";
            this.ucHystemParametersatz.Isy_Nullable = true;
            this.ucHystemParametersatz.Isy_TypeName = null;
            this.ucHystemParametersatz.Isy_ValueMember = null;
            this.ucHystemParametersatz.KeineEinheit = false;
            this.ucHystemParametersatz.Multiline = false;
            this.ucHystemParametersatz.Name = "ucHystemParametersatz";
            this.ucHystemParametersatz.RefCombo_EntityInListCondition = null;
            this.ucHystemParametersatz.ReferenzAlsCombobox = true;
            this.ucHystemParametersatz.ReferenzAlsComboboxNullable = false;
            this.ucHystemParametersatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHystemParametersatz.StringAlsCombobox = false;
            this.ucHystemParametersatz.UseCompatibleTextRendering = false;
            // 
            // ucExtranParametersatz
            // 
            this.ucExtranParametersatz.ControlPosition = 165;
            this.ucExtranParametersatz.DataClass = "Extran2DParametersatzDO";
            this.ucExtranParametersatz.DataMember = "ExtranParametersatz";
            resources.ApplyResources(this.ucExtranParametersatz, "ucExtranParametersatz");
            this.ucExtranParametersatz.DisplayNameLabel = "Extran Parametersatz";
            this.ucExtranParametersatz.FillComboWithChild = true;
            this.ucExtranParametersatz.GesamteBreite = false;
            this.ucExtranParametersatz.IndexDataControl = 1;
            this.ucExtranParametersatz.IstDateinameExport = false;
            this.ucExtranParametersatz.IstDateinameImport = false;
            this.ucExtranParametersatz.IstVerzeichnis = false;
            this.ucExtranParametersatz.Isy_DisplayMember = "WertBedeutung";
            this.ucExtranParametersatz.Isy_Nullable = true;
            this.ucExtranParametersatz.Isy_TypeName = null;
            this.ucExtranParametersatz.Isy_ValueMember = null;
            this.ucExtranParametersatz.KeineEinheit = false;
            this.ucExtranParametersatz.Multiline = false;
            this.ucExtranParametersatz.Name = "ucExtranParametersatz";
            this.ucExtranParametersatz.RefCombo_EntityInListCondition = null;
            this.ucExtranParametersatz.ReferenzAlsCombobox = true;
            this.ucExtranParametersatz.ReferenzAlsComboboxNullable = false;
            this.ucExtranParametersatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucExtranParametersatz.StringAlsCombobox = false;
            this.ucExtranParametersatz.UseCompatibleTextRendering = false;
            // 
            // btnSim
            // 
            resources.ApplyResources(this.btnSim, "btnSim");
            this.btnSim.Name = "btnSim";
            this.btnSim.UseVisualStyleBackColor = true;
            this.btnSim.Click += new System.EventHandler(this.btnSim_Click);
            // 
            // ucSimulationEnde
            // 
            this.ucSimulationEnde.ControlPosition = 165;
            this.ucSimulationEnde.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucSimulationEnde.DataClass = "Extran2DParametersatzDO";
            this.ucSimulationEnde.DataMember = "ExtranParametersatz.SimulationEnde";
            resources.ApplyResources(this.ucSimulationEnde, "ucSimulationEnde");
            this.ucSimulationEnde.DisplayNameLabel = "Simulation Ende";
            this.ucSimulationEnde.FillComboWithChild = false;
            this.ucSimulationEnde.GesamteBreite = false;
            this.ucSimulationEnde.IndexDataControl = 1;
            this.ucSimulationEnde.IstDateinameExport = false;
            this.ucSimulationEnde.IstDateinameImport = false;
            this.ucSimulationEnde.IstVerzeichnis = false;
            this.ucSimulationEnde.Isy_DisplayMember = "WertBedeutung";
            this.ucSimulationEnde.Isy_Nullable = true;
            this.ucSimulationEnde.Isy_TypeName = null;
            this.ucSimulationEnde.Isy_ValueMember = null;
            this.ucSimulationEnde.KeineEinheit = false;
            this.ucSimulationEnde.Multiline = false;
            this.ucSimulationEnde.Name = "ucSimulationEnde";
            this.ucSimulationEnde.RefCombo_EntityInListCondition = null;
            this.ucSimulationEnde.ReferenzAlsCombobox = false;
            this.ucSimulationEnde.ReferenzAlsComboboxNullable = false;
            this.ucSimulationEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSimulationEnde.StringAlsCombobox = false;
            this.ucSimulationEnde.UseCompatibleTextRendering = false;
            // 
            // ucModelDir
            // 
            this.ucModelDir.ControlPosition = 165;
            this.ucModelDir.DataClass = "Extran2DParametersatzDO";
            this.ucModelDir.DataMember = "ModelName";
            resources.ApplyResources(this.ucModelDir, "ucModelDir");
            this.ucModelDir.DisplayNameLabel = "2D Modell Name";
            this.ucModelDir.FillComboWithChild = false;
            this.ucModelDir.GesamteBreite = false;
            this.ucModelDir.IndexDataControl = 1;
            this.ucModelDir.IstDateinameExport = false;
            this.ucModelDir.IstDateinameImport = false;
            this.ucModelDir.IstVerzeichnis = false;
            this.ucModelDir.Isy_DisplayMember = "WertBedeutung";
            this.ucModelDir.Isy_Nullable = true;
            this.ucModelDir.Isy_TypeName = null;
            this.ucModelDir.Isy_ValueMember = null;
            this.ucModelDir.KeineEinheit = false;
            this.ucModelDir.Multiline = false;
            this.ucModelDir.Name = "ucModelDir";
            this.ucModelDir.RefCombo_EntityInListCondition = null;
            this.ucModelDir.ReferenzAlsCombobox = false;
            this.ucModelDir.ReferenzAlsComboboxNullable = false;
            this.ucModelDir.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucModelDir.StringAlsCombobox = true;
            this.ucModelDir.UseCompatibleTextRendering = false;
            // 
            // ucResultDir
            // 
            this.ucResultDir.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ucResultDir.ControlPosition = 165;
            this.ucResultDir.DataClass = "Extran2DParametersatzDO";
            this.ucResultDir.DataMember = "ResultName";
            resources.ApplyResources(this.ucResultDir, "ucResultDir");
            this.ucResultDir.DisplayNameLabel = "Ergebnis Name";
            this.ucResultDir.FillComboWithChild = false;
            this.ucResultDir.GesamteBreite = false;
            this.ucResultDir.IndexDataControl = 1;
            this.ucResultDir.IstDateinameExport = false;
            this.ucResultDir.IstDateinameImport = false;
            this.ucResultDir.IstVerzeichnis = false;
            this.ucResultDir.Isy_DisplayMember = "WertBedeutung";
            this.ucResultDir.Isy_Nullable = true;
            this.ucResultDir.Isy_TypeName = null;
            this.ucResultDir.Isy_ValueMember = null;
            this.ucResultDir.KeineEinheit = false;
            this.ucResultDir.Multiline = false;
            this.ucResultDir.Name = "ucResultDir";
            this.ucResultDir.RefCombo_EntityInListCondition = null;
            this.ucResultDir.ReferenzAlsCombobox = false;
            this.ucResultDir.ReferenzAlsComboboxNullable = false;
            this.ucResultDir.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucResultDir.StringAlsCombobox = false;
            this.ucResultDir.UseCompatibleTextRendering = false;
            // 
            // ucSimulationDelay
            // 
            this.ucSimulationDelay.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ucSimulationDelay.ControlPosition = 165;
            this.ucSimulationDelay.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucSimulationDelay.DataClass = "Extran2DParametersatzDO";
            this.ucSimulationDelay.DataMember = "SimulationAnfang";
            resources.ApplyResources(this.ucSimulationDelay, "ucSimulationDelay");
            this.ucSimulationDelay.DisplayNameLabel = "Simulation Anfang 2D";
            this.ucSimulationDelay.FillComboWithChild = false;
            this.ucSimulationDelay.GesamteBreite = false;
            this.ucSimulationDelay.IndexDataControl = 1;
            this.ucSimulationDelay.IstDateinameExport = false;
            this.ucSimulationDelay.IstDateinameImport = false;
            this.ucSimulationDelay.IstVerzeichnis = false;
            this.ucSimulationDelay.Isy_DisplayMember = "WertBedeutung";
            this.ucSimulationDelay.Isy_Nullable = true;
            this.ucSimulationDelay.Isy_TypeName = null;
            this.ucSimulationDelay.Isy_ValueMember = null;
            this.ucSimulationDelay.KeineEinheit = false;
            this.ucSimulationDelay.Multiline = false;
            this.ucSimulationDelay.Name = "ucSimulationDelay";
            this.ucSimulationDelay.RefCombo_EntityInListCondition = null;
            this.ucSimulationDelay.ReferenzAlsCombobox = false;
            this.ucSimulationDelay.ReferenzAlsComboboxNullable = false;
            this.ucSimulationDelay.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSimulationDelay.StringAlsCombobox = false;
            this.ucSimulationDelay.UseCompatibleTextRendering = false;
            // 
            // btnTransferTime
            // 
            resources.ApplyResources(this.btnTransferTime, "btnTransferTime");
            this.btnTransferTime.Name = "btnTransferTime";
            this.btnTransferTime.UseVisualStyleBackColor = true;
            this.btnTransferTime.Click += new System.EventHandler(this.btnTransferTime_Click);
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucStart2DLater
            // 
            this.ucStart2DLater.ControlPosition = 165;
            this.ucStart2DLater.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucStart2DLater.DataClass = "Extran2DParametersatzDO";
            this.ucStart2DLater.DataMember = "Starte2DSpaeter";
            resources.ApplyResources(this.ucStart2DLater, "ucStart2DLater");
            this.ucStart2DLater.DisplayNameLabel = "2D Simulation später starten";
            this.ucStart2DLater.FillComboWithChild = false;
            this.ucStart2DLater.GesamteBreite = false;
            this.ucStart2DLater.IndexDataControl = 1;
            this.ucStart2DLater.IstDateinameExport = false;
            this.ucStart2DLater.IstDateinameImport = false;
            this.ucStart2DLater.IstVerzeichnis = false;
            this.ucStart2DLater.Isy_DisplayMember = "WertBedeutung";
            this.ucStart2DLater.Isy_Nullable = true;
            this.ucStart2DLater.Isy_TypeName = null;
            this.ucStart2DLater.Isy_ValueMember = null;
            this.ucStart2DLater.KeineEinheit = false;
            this.ucStart2DLater.Multiline = false;
            this.ucStart2DLater.Name = "ucStart2DLater";
            this.ucStart2DLater.RefCombo_EntityInListCondition = null;
            this.ucStart2DLater.ReferenzAlsCombobox = false;
            this.ucStart2DLater.ReferenzAlsComboboxNullable = false;
            this.ucStart2DLater.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStart2DLater.StringAlsCombobox = false;
            this.ucStart2DLater.UseCompatibleTextRendering = false;
            // 
            // ucZeitschrittAusgabe
            // 
            this.ucZeitschrittAusgabe.ControlPosition = 165;
            this.ucZeitschrittAusgabe.DataClass = "Extran2DParametersatzDO";
            this.ucZeitschrittAusgabe.DataMember = "Zeitschrittausgabe";
            resources.ApplyResources(this.ucZeitschrittAusgabe, "ucZeitschrittAusgabe");
            this.ucZeitschrittAusgabe.DisplayNameLabel = "Zeitschrittausgabe Wasserstand";
            this.ucZeitschrittAusgabe.FillComboWithChild = false;
            this.ucZeitschrittAusgabe.GesamteBreite = false;
            this.ucZeitschrittAusgabe.IndexDataControl = 1;
            this.ucZeitschrittAusgabe.IstDateinameExport = false;
            this.ucZeitschrittAusgabe.IstDateinameImport = false;
            this.ucZeitschrittAusgabe.IstVerzeichnis = false;
            this.ucZeitschrittAusgabe.Isy_DisplayMember = "WertBedeutung";
            this.ucZeitschrittAusgabe.Isy_Nullable = true;
            this.ucZeitschrittAusgabe.Isy_TypeName = null;
            this.ucZeitschrittAusgabe.Isy_ValueMember = null;
            this.ucZeitschrittAusgabe.KeineEinheit = false;
            this.ucZeitschrittAusgabe.Multiline = false;
            this.ucZeitschrittAusgabe.Name = "ucZeitschrittAusgabe";
            this.ucZeitschrittAusgabe.RefCombo_EntityInListCondition = null;
            this.ucZeitschrittAusgabe.ReferenzAlsCombobox = false;
            this.ucZeitschrittAusgabe.ReferenzAlsComboboxNullable = false;
            this.ucZeitschrittAusgabe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZeitschrittAusgabe.StringAlsCombobox = true;
            this.ucZeitschrittAusgabe.UseCompatibleTextRendering = false;
            // 
            // ucAusgabeZeitschritt
            // 
            this.ucAusgabeZeitschritt.ControlPosition = 165;
            this.ucAusgabeZeitschritt.DataClass = "Extran2DParametersatzDO";
            this.ucAusgabeZeitschritt.DataMember = "Ausgabezeitschritt";
            resources.ApplyResources(this.ucAusgabeZeitschritt, "ucAusgabeZeitschritt");
            this.ucAusgabeZeitschritt.DisplayNameLabel = "Ausgabezeitschritt";
            this.ucAusgabeZeitschritt.FillComboWithChild = false;
            this.ucAusgabeZeitschritt.GesamteBreite = false;
            this.ucAusgabeZeitschritt.IndexDataControl = 1;
            this.ucAusgabeZeitschritt.IstDateinameExport = false;
            this.ucAusgabeZeitschritt.IstDateinameImport = false;
            this.ucAusgabeZeitschritt.IstVerzeichnis = false;
            this.ucAusgabeZeitschritt.Isy_DisplayMember = "WertBedeutung";
            this.ucAusgabeZeitschritt.Isy_Nullable = true;
            this.ucAusgabeZeitschritt.Isy_TypeName = null;
            this.ucAusgabeZeitschritt.Isy_ValueMember = null;
            this.ucAusgabeZeitschritt.KeineEinheit = false;
            this.ucAusgabeZeitschritt.Multiline = false;
            this.ucAusgabeZeitschritt.Name = "ucAusgabeZeitschritt";
            this.ucAusgabeZeitschritt.RefCombo_EntityInListCondition = null;
            this.ucAusgabeZeitschritt.ReferenzAlsCombobox = false;
            this.ucAusgabeZeitschritt.ReferenzAlsComboboxNullable = false;
            this.ucAusgabeZeitschritt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAusgabeZeitschritt.StringAlsCombobox = true;
            this.ucAusgabeZeitschritt.UseCompatibleTextRendering = false;
            // 
            // ucRainSeriesName
            // 
            this.ucRainSeriesName.ControlPosition = 165;
            this.ucRainSeriesName.DataClass = "Extran2DParametersatzDO";
            this.ucRainSeriesName.DataMember = "RainSeriesFileName";
            resources.ApplyResources(this.ucRainSeriesName, "ucRainSeriesName");
            this.ucRainSeriesName.DisplayNameLabel = "2D-Regenreihendatei";
            this.ucRainSeriesName.FillComboWithChild = false;
            this.ucRainSeriesName.GesamteBreite = false;
            this.ucRainSeriesName.IndexDataControl = 1;
            this.ucRainSeriesName.IstDateinameExport = false;
            this.ucRainSeriesName.IstDateinameImport = false;
            this.ucRainSeriesName.IstVerzeichnis = false;
            this.ucRainSeriesName.Isy_DisplayMember = "WertBedeutung";
            this.ucRainSeriesName.Isy_Nullable = true;
            this.ucRainSeriesName.Isy_TypeName = null;
            this.ucRainSeriesName.Isy_ValueMember = null;
            this.ucRainSeriesName.KeineEinheit = false;
            this.ucRainSeriesName.Multiline = false;
            this.ucRainSeriesName.Name = "ucRainSeriesName";
            this.ucRainSeriesName.RefCombo_EntityInListCondition = null;
            this.ucRainSeriesName.ReferenzAlsCombobox = false;
            this.ucRainSeriesName.ReferenzAlsComboboxNullable = false;
            this.ucRainSeriesName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRainSeriesName.StringAlsCombobox = true;
            this.ucRainSeriesName.UseCompatibleTextRendering = false;
            // 
            // ucAusgabeFliessgeschwindigkeit
            // 
            this.ucAusgabeFliessgeschwindigkeit.ControlPosition = 165;
            this.ucAusgabeFliessgeschwindigkeit.DataClass = "Extran2DParametersatzDO";
            this.ucAusgabeFliessgeschwindigkeit.DataMember = "AusgabeGeschw";
            resources.ApplyResources(this.ucAusgabeFliessgeschwindigkeit, "ucAusgabeFliessgeschwindigkeit");
            this.ucAusgabeFliessgeschwindigkeit.DisplayNameLabel = "Ausgabe Fließgeschwindigkeit";
            this.ucAusgabeFliessgeschwindigkeit.FillComboWithChild = false;
            this.ucAusgabeFliessgeschwindigkeit.GesamteBreite = false;
            this.ucAusgabeFliessgeschwindigkeit.IndexDataControl = 1;
            this.ucAusgabeFliessgeschwindigkeit.IstDateinameExport = false;
            this.ucAusgabeFliessgeschwindigkeit.IstDateinameImport = false;
            this.ucAusgabeFliessgeschwindigkeit.IstVerzeichnis = false;
            this.ucAusgabeFliessgeschwindigkeit.Isy_DisplayMember = "WertBedeutung";
            this.ucAusgabeFliessgeschwindigkeit.Isy_Nullable = true;
            this.ucAusgabeFliessgeschwindigkeit.Isy_TypeName = null;
            this.ucAusgabeFliessgeschwindigkeit.Isy_ValueMember = null;
            this.ucAusgabeFliessgeschwindigkeit.KeineEinheit = false;
            this.ucAusgabeFliessgeschwindigkeit.Multiline = false;
            this.ucAusgabeFliessgeschwindigkeit.Name = "ucAusgabeFliessgeschwindigkeit";
            this.ucAusgabeFliessgeschwindigkeit.RefCombo_EntityInListCondition = null;
            this.ucAusgabeFliessgeschwindigkeit.ReferenzAlsCombobox = false;
            this.ucAusgabeFliessgeschwindigkeit.ReferenzAlsComboboxNullable = false;
            this.ucAusgabeFliessgeschwindigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAusgabeFliessgeschwindigkeit.StringAlsCombobox = true;
            this.ucAusgabeFliessgeschwindigkeit.UseCompatibleTextRendering = false;
            // 
            // ucZeitschrittausgabeFliessgeschwindigkeit
            // 
            this.ucZeitschrittausgabeFliessgeschwindigkeit.ControlPosition = 220;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.DataClass = "Extran2DParametersatzDO";
            this.ucZeitschrittausgabeFliessgeschwindigkeit.DataMember = "ZeitschrittausgabeGeschw";
            resources.ApplyResources(this.ucZeitschrittausgabeFliessgeschwindigkeit, "ucZeitschrittausgabeFliessgeschwindigkeit");
            this.ucZeitschrittausgabeFliessgeschwindigkeit.DisplayNameLabel = "Zeitschrittausgabe Fließgeschwindigkeit";
            this.ucZeitschrittausgabeFliessgeschwindigkeit.FillComboWithChild = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.GesamteBreite = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.IndexDataControl = 1;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.IstDateinameExport = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.IstDateinameImport = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.IstVerzeichnis = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.Isy_DisplayMember = "WertBedeutung";
            this.ucZeitschrittausgabeFliessgeschwindigkeit.Isy_Nullable = true;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.Isy_TypeName = null;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.Isy_ValueMember = null;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.KeineEinheit = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.Multiline = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.Name = "ucZeitschrittausgabeFliessgeschwindigkeit";
            this.ucZeitschrittausgabeFliessgeschwindigkeit.RefCombo_EntityInListCondition = null;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.ReferenzAlsCombobox = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.ReferenzAlsComboboxNullable = false;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.StringAlsCombobox = true;
            this.ucZeitschrittausgabeFliessgeschwindigkeit.UseCompatibleTextRendering = false;
            // 
            // ucMindestwasserstand
            // 
            this.ucMindestwasserstand.ControlPosition = 165;
            this.ucMindestwasserstand.DataClass = "Extran2DParametersatzDO";
            this.ucMindestwasserstand.DataMember = "Mindestwasserstand";
            resources.ApplyResources(this.ucMindestwasserstand, "ucMindestwasserstand");
            this.ucMindestwasserstand.DisplayNameLabel = "Mindestwasserstand";
            this.ucMindestwasserstand.FillComboWithChild = false;
            this.ucMindestwasserstand.GesamteBreite = false;
            this.ucMindestwasserstand.IndexDataControl = 1;
            this.ucMindestwasserstand.IstDateinameExport = false;
            this.ucMindestwasserstand.IstDateinameImport = false;
            this.ucMindestwasserstand.IstVerzeichnis = false;
            this.ucMindestwasserstand.Isy_DisplayMember = "WertBedeutung";
            this.ucMindestwasserstand.Isy_Nullable = true;
            this.ucMindestwasserstand.Isy_TypeName = null;
            this.ucMindestwasserstand.Isy_ValueMember = null;
            this.ucMindestwasserstand.KeineEinheit = false;
            this.ucMindestwasserstand.Multiline = false;
            this.ucMindestwasserstand.Name = "ucMindestwasserstand";
            this.ucMindestwasserstand.RefCombo_EntityInListCondition = null;
            this.ucMindestwasserstand.ReferenzAlsCombobox = false;
            this.ucMindestwasserstand.ReferenzAlsComboboxNullable = false;
            this.ucMindestwasserstand.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMindestwasserstand.StringAlsCombobox = false;
            this.ucMindestwasserstand.UseCompatibleTextRendering = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpSimulation);
            this.tabControl.Controls.Add(this.tpReport);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tpSimulation
            // 
            this.tpSimulation.Controls.Add(this.ucRelativeHoehenAnAuslaessen);
            this.tpSimulation.Controls.Add(this.ucModelDir);
            this.tpSimulation.Controls.Add(this.ucMindestwasserstand);
            this.tpSimulation.Controls.Add(this.btnTransferTime);
            this.tpSimulation.Controls.Add(this.ucSimulationAnfang);
            this.tpSimulation.Controls.Add(this.ucHystemParametersatz);
            this.tpSimulation.Controls.Add(this.ucExtranParametersatz);
            this.tpSimulation.Controls.Add(this.ucRainSeriesName);
            this.tpSimulation.Controls.Add(this.ucSimulationEnde);
            this.tpSimulation.Controls.Add(this.ucResultDir);
            this.tpSimulation.Controls.Add(this.ucSimulationDelay);
            this.tpSimulation.Controls.Add(this.ucStart2DLater);
            resources.ApplyResources(this.tpSimulation, "tpSimulation");
            this.tpSimulation.Name = "tpSimulation";
            this.tpSimulation.UseVisualStyleBackColor = true;
            // 
            // ucRelativeHoehenAnAuslaessen
            // 
            this.ucRelativeHoehenAnAuslaessen.ControlPosition = 165;
            this.ucRelativeHoehenAnAuslaessen.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucRelativeHoehenAnAuslaessen.DataClass = "Extran2DParametersatzDO";
            this.ucRelativeHoehenAnAuslaessen.DataMember = "RelativeHoehenAnAuslaessen";
            resources.ApplyResources(this.ucRelativeHoehenAnAuslaessen, "ucRelativeHoehenAnAuslaessen");
            this.ucRelativeHoehenAnAuslaessen.DisplayNameLabel = "Relative Höhen an Auslässen";
            this.ucRelativeHoehenAnAuslaessen.FillComboWithChild = false;
            this.ucRelativeHoehenAnAuslaessen.GesamteBreite = false;
            this.ucRelativeHoehenAnAuslaessen.IndexDataControl = 1;
            this.ucRelativeHoehenAnAuslaessen.IstDateinameExport = false;
            this.ucRelativeHoehenAnAuslaessen.IstDateinameImport = false;
            this.ucRelativeHoehenAnAuslaessen.IstVerzeichnis = false;
            this.ucRelativeHoehenAnAuslaessen.Isy_DisplayMember = "WertBedeutung";
            this.ucRelativeHoehenAnAuslaessen.Isy_Nullable = true;
            this.ucRelativeHoehenAnAuslaessen.Isy_TypeName = null;
            this.ucRelativeHoehenAnAuslaessen.Isy_ValueMember = null;
            this.ucRelativeHoehenAnAuslaessen.KeineEinheit = false;
            this.ucRelativeHoehenAnAuslaessen.Multiline = false;
            this.ucRelativeHoehenAnAuslaessen.Name = "ucRelativeHoehenAnAuslaessen";
            this.ucRelativeHoehenAnAuslaessen.RefCombo_EntityInListCondition = null;
            this.ucRelativeHoehenAnAuslaessen.ReferenzAlsCombobox = false;
            this.ucRelativeHoehenAnAuslaessen.ReferenzAlsComboboxNullable = false;
            this.ucRelativeHoehenAnAuslaessen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRelativeHoehenAnAuslaessen.StringAlsCombobox = false;
            this.ucRelativeHoehenAnAuslaessen.UseCompatibleTextRendering = false;
            // 
            // tpReport
            // 
            this.tpReport.Controls.Add(this.btnSimZeitraum);
            this.tpReport.Controls.Add(this.ucBerichtEnde);
            this.tpReport.Controls.Add(this.ucBerichtAnfang);
            this.tpReport.Controls.Add(this.ucAusgabeFliessgeschwindigkeit);
            this.tpReport.Controls.Add(this.ucZeitschrittausgabeFliessgeschwindigkeit);
            this.tpReport.Controls.Add(this.ucZeitschrittAusgabe);
            this.tpReport.Controls.Add(this.ucAusgabeZeitschritt);
            resources.ApplyResources(this.tpReport, "tpReport");
            this.tpReport.Name = "tpReport";
            this.tpReport.UseVisualStyleBackColor = true;
            // 
            // btnSimZeitraum
            // 
            resources.ApplyResources(this.btnSimZeitraum, "btnSimZeitraum");
            this.btnSimZeitraum.Name = "btnSimZeitraum";
            this.btnSimZeitraum.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnSimZeitraum, resources.GetString("btnSimZeitraum.ToolTip"));
            this.btnSimZeitraum.UseVisualStyleBackColor = true;
            this.btnSimZeitraum.Click += new System.EventHandler(this.btnSimZeitraum_Click);
            // 
            // ucBerichtEnde
            // 
            this.ucBerichtEnde.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucBerichtEnde.DataMember = "BerichtEnde";
            resources.ApplyResources(this.ucBerichtEnde, "ucBerichtEnde");
            this.ucBerichtEnde.DisplayNameLabel = "BerichtEnde";
            this.ucBerichtEnde.FillComboWithChild = false;
            this.ucBerichtEnde.GesamteBreite = false;
            this.ucBerichtEnde.IndexDataControl = 4;
            this.ucBerichtEnde.IstDateinameExport = false;
            this.ucBerichtEnde.IstDateinameImport = false;
            this.ucBerichtEnde.IstVerzeichnis = false;
            this.ucBerichtEnde.Isy_DisplayMember = "WertBedeutung";
            this.ucBerichtEnde.Isy_Nullable = true;
            this.ucBerichtEnde.Isy_TypeName = null;
            this.ucBerichtEnde.Isy_ValueMember = null;
            this.ucBerichtEnde.KeineEinheit = false;
            this.ucBerichtEnde.Multiline = false;
            this.ucBerichtEnde.Name = "ucBerichtEnde";
            this.ucBerichtEnde.RefCombo_EntityInListCondition = null;
            this.ucBerichtEnde.ReferenzAlsCombobox = false;
            this.ucBerichtEnde.ReferenzAlsComboboxNullable = false;
            this.ucBerichtEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBerichtEnde.StringAlsCombobox = false;
            this.ucBerichtEnde.UseCompatibleTextRendering = false;
            // 
            // ucBerichtAnfang
            // 
            this.ucBerichtAnfang.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.ucBerichtAnfang.DataMember = "BerichtAnfang";
            resources.ApplyResources(this.ucBerichtAnfang, "ucBerichtAnfang");
            this.ucBerichtAnfang.DisplayNameLabel = "BerichtAnfang";
            this.ucBerichtAnfang.FillComboWithChild = false;
            this.ucBerichtAnfang.GesamteBreite = false;
            this.ucBerichtAnfang.IndexDataControl = 4;
            this.ucBerichtAnfang.IstDateinameExport = false;
            this.ucBerichtAnfang.IstDateinameImport = false;
            this.ucBerichtAnfang.IstVerzeichnis = false;
            this.ucBerichtAnfang.Isy_DisplayMember = "WertBedeutung";
            this.ucBerichtAnfang.Isy_Nullable = true;
            this.ucBerichtAnfang.Isy_TypeName = null;
            this.ucBerichtAnfang.Isy_ValueMember = null;
            this.ucBerichtAnfang.KeineEinheit = false;
            this.ucBerichtAnfang.Multiline = false;
            this.ucBerichtAnfang.Name = "ucBerichtAnfang";
            this.ucBerichtAnfang.RefCombo_EntityInListCondition = null;
            this.ucBerichtAnfang.ReferenzAlsCombobox = false;
            this.ucBerichtAnfang.ReferenzAlsComboboxNullable = false;
            this.ucBerichtAnfang.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBerichtAnfang.StringAlsCombobox = false;
            this.ucBerichtAnfang.UseCompatibleTextRendering = false;
            // 
            // FrmExtran2DParametersatz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.btnSim);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmExtran2DParametersatz";
            this.Controls.SetChildIndex(this.btnSim, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpSimulation.ResumeLayout(false);
            this.tpReport.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
