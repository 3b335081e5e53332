/*
 * Lets the user edit a GipsLaengschnittTransientDrawConfig handed in by the caller, which is
 * changed in place rather than copied. On Load, the controls are filled from the session settings
 * where those exist and from the config otherwise, and both date pickers are limited to the
 * parameter set's start and end. Date, step, delay and flooding changes are written to the config
 * as soon as the user makes them. The colours and the transparency flag are written only on OK or
 * Film; both buttons also save them to the session settings and then reject a range whose begin is
 * not before its end.
 */
using Evdania.Gui.Controls;
using Evdania.Gips.LangzeitThemenplan.controls;
using System;
using System.Windows.Forms;

namespace Evdania.Gips
{
    ///<summary>
    /// Gips-Konfigurationsdialog Welle Transient
    ///</summary>
    public class FrmWelleKonfiguration : Form
    {
        /// <summary>
        /// Shared with the caller, so Cancel does not undo values that the change handlers have
        /// already written into it.
        /// </summary>
        private readonly GipsLaengschnittTransientDrawConfig _config;

        /// <summary>
        /// For example, a track bar value of 2 is shown as "2 / 10s".
        /// </summary>
        private const string LBLVERZOEGERUNG_FORMAT = "{0} / 10s";

        /// <summary>
        /// These keys are both read on Load and written on OK/Film, so each pair must match exactly
        /// or a saved value is never found again.
        /// </summary>
        private const string SessionSettingFarbeBisScheitel = "Welle im Längsschnitt - Einfärbung bis Rohrscheitel";
        private const string SessionSettingFarbeUeberScheitel = "Welle im Längsschnitt - Einfärbung über Rohrscheitel";
        private const string SessionSettingWelleMitTransparenz = "Welle im Längsschnitt - Welle mit Transparenz";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblActiveRechenlauf;
        private System.Windows.Forms.Label lblRechenlauf;
        private System.Windows.Forms.NumericUpDown numSchrittweite;
        private System.Windows.Forms.Label lblSimulationStartZeitschritt;
        private System.Windows.Forms.Label lblSimulationEndZeitschritt;
        private System.Windows.Forms.Label lblSimulationsSchrittweite;
        private System.Windows.Forms.DateTimePicker dateTimePickerBerichtBeginn;
        private System.Windows.Forms.DateTimePicker dateTimePickerBerichtEnde;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblFarbe;
        private CtrlColorPicker2 ctrlColorPicker21;
        private System.Windows.Forms.ToolTip toolTip1;
        private CtrlColorPicker2 ctrlColorPicker22;
        private System.Windows.Forms.CheckBox chkEinstauAnders;
        private System.Windows.Forms.CheckBox checkBox1;
        private CtrlColorPicker2 ctrlColorPicker23;
        private System.Windows.Forms.TrackBar trackBarVerzoegerung;
        private System.Windows.Forms.Label lblVerzoegerungZehntel;
        private System.Windows.Forms.Label lblVerzoegerung;
        private System.Windows.Forms.CheckBox chkTransparency;
        private System.Windows.Forms.Button btnFilm;
        private System.Windows.Forms.Button button1;

        internal FrmWelleKonfiguration(GipsLaengschnittTransientDrawConfig config)
        {
            InitializeComponent();
            this._config = config;
        }

        private void FrmWelle_Load(object sender, EventArgs e)
        {
            // The as-cast gives null when the stored value is null or not a short, and the colour
            // picker then falls back to the config's colour.
            var colorWasserUntenId = GipsManager.Manager.Sitzungseinstellungen.GetSetting(SessionSettingFarbeBisScheitel) as short?;
            var colorWasserObenId = GipsManager.Manager.Sitzungseinstellungen.GetSetting(SessionSettingFarbeUeberScheitel) as short?;
            try
            {
                // Unboxing throws if the setting is null or not a bool; the catch then leaves the
                // checkbox at its designer default.
                chkTransparency.Checked = (bool)GipsManager.Manager.Sitzungseinstellungen.GetSetting(SessionSettingWelleMitTransparenz);
            }
            catch
            {
                // Einstellung gibt es gar nicht --> Versuch die Einstellung zu erzeugen sinnlos -> Default überschreiben
            }

            ctrlColorPicker21.ColorIndex = colorWasserUntenId ?? _config.FarbeWasserBisScheitel;
            ctrlColorPicker22.ColorIndex = colorWasserObenId ?? _config.FarbeWasserZwischenScheitelUndGOK;
            // This colour has no session setting and is always taken from the config.
            ctrlColorPicker23.ColorIndex = _config.FarbeWasserUeberGOK;

            SetErgebnisName(_config.ResultDb);
            checkBox1.Checked = _config.EinstauUeberstauAndersFaerben;
            // Must lie between the track bar's Minimum of 1 and its Maximum, or setting Value
            // throws ArgumentOutOfRangeException; the same applies to the step between 1 and
            // 99999.
            trackBarVerzoegerung.Value = _config.VerzoegerungZehntel;
            numSchrittweite.Value = _config.Zeitschritt;
            // Setting Value in code does not raise Scroll, so the label is refreshed here by hand.
            UpdateVerzoegerungsLabel(trackBarVerzoegerung.Value);

            // When these assignments change a picker's Value, the ValueChanged handlers write
            // begin and end into the config, replacing the range it held before.
            SetMinMax(_config.Parametersatz.ZeitpunktStart, _config.Parametersatz.ZeitpunktEnde);
        }

        private void SetErgebnisName(string name)
        {
            // If there is no backslash, LastIndexOf returns -1, so the +1 gives 0 and the whole
            // name is shown. For "runs\\run1" the label shows "run1", and the tooltip keeps the
            // full text.
            lblActiveRechenlauf.Text = name.Substring(name.LastIndexOf("\\") + 1);
            toolTip1.SetToolTip(lblActiveRechenlauf, name);
        }

        private void SetMinMax(DateTime min, DateTime max)
        {
            dateTimePickerBerichtBeginn.MinDate = min;
            dateTimePickerBerichtBeginn.MaxDate = max;
            dateTimePickerBerichtBeginn.Value = min;
            dateTimePickerBerichtEnde.MinDate = min;
            dateTimePickerBerichtEnde.MaxDate = max;
            dateTimePickerBerichtEnde.Value = max;
        }

        private bool PruefeZeitpunkte()
        {
            DateTime start = dateTimePickerBerichtBeginn.Value;
            DateTime end = dateTimePickerBerichtEnde.Value;

            // Strict comparison: equal begin and end times count as invalid.
            return start.CompareTo(end) < 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 2. Graphik-VM befüllen
            _config.FarbeWasserBisScheitel = ctrlColorPicker21.ColorIndex;
            // The colours and transparency reach the config only here and in btnFilm_Click, never
            // on a picker change.
            _config.FarbeWasserZwischenScheitelUndGOK = ctrlColorPicker22.ColorIndex;
            _config.WelleMitTransparenz = chkTransparency.Checked;
            _config.FarbeWasserUeberGOK = ctrlColorPicker23.ColorIndex;

            try
            {
                // Sessioneinstellung überschreiben
                GipsManager.Manager.Sitzungseinstellungen.DeleteSetting(SessionSettingFarbeBisScheitel);
                // Each key is deleted before it is registered again so that the new value takes
                // its place. An exception at any step skips the remaining keys without any
                // message.
                GipsManager.Manager.Sitzungseinstellungen.RegisterSetting(SessionSettingFarbeBisScheitel, ctrlColorPicker21.ColorIndex);
                GipsManager.Manager.Sitzungseinstellungen.DeleteSetting(SessionSettingFarbeUeberScheitel);
                GipsManager.Manager.Sitzungseinstellungen.RegisterSetting(SessionSettingFarbeUeberScheitel, ctrlColorPicker22.ColorIndex);
                GipsManager.Manager.Sitzungseinstellungen.DeleteSetting(SessionSettingWelleMitTransparenz);
                GipsManager.Manager.Sitzungseinstellungen.RegisterSetting(SessionSettingWelleMitTransparenz, chkTransparency.Checked);
            }
            catch
            {
                // Einstellung gibt es gar nicht --> Versuch die Einstellung zu erzeugen sinnlos
            }

            // 4. Fehlbedienungs-Check
            if (!PruefeZeitpunkte())
            {
                // Fehlbedienung
                System.Windows.Forms.MessageBox.Show(Evdania.Gips.Properties.Resources.LaengsschnittWelleFrmKonfiguration_BerichtsendeVorAnfang);
                // Keeps the dialog open. The config and session settings have already been updated
                // before this check.
                return;
            }

            // Setting DialogResult on a modally shown form already ends the dialog; Close also
            // covers a form shown without ShowDialog.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnFilm_Click(object sender, System.EventArgs e)
        {
            _config.FarbeWasserBisScheitel = ctrlColorPicker21.ColorIndex;
            _config.FarbeWasserZwischenScheitelUndGOK = ctrlColorPicker22.ColorIndex;
            _config.WelleMitTransparenz = chkTransparency.Checked;
            _config.FarbeWasserUeberGOK = ctrlColorPicker23.ColorIndex;
            // Both flags are set before the date check and stay true if the check fails, including
            // for a later OK.
            _config.Film = true;
            _config.OnePass = true;
            try
            {
                // Sessioneinstellung überschreiben
                GipsManager.Manager.Sitzungseinstellungen.DeleteSetting(SessionSettingFarbeBisScheitel);
                GipsManager.Manager.Sitzungseinstellungen.RegisterSetting(SessionSettingFarbeBisScheitel, ctrlColorPicker21.ColorIndex);
                GipsManager.Manager.Sitzungseinstellungen.DeleteSetting(SessionSettingFarbeUeberScheitel);
                GipsManager.Manager.Sitzungseinstellungen.RegisterSetting(SessionSettingFarbeUeberScheitel, ctrlColorPicker22.ColorIndex);
                GipsManager.Manager.Sitzungseinstellungen.DeleteSetting(SessionSettingWelleMitTransparenz);
                GipsManager.Manager.Sitzungseinstellungen.RegisterSetting(SessionSettingWelleMitTransparenz, chkTransparency.Checked);
            }
            catch
            {
                // Einstellung gibt es gar nicht --> Versuch die Einstellung zu erzeugen sinnlos
            }

            // 4. Fehlbedienungs-Check
            if (!PruefeZeitpunkte())
            {
                // Fehlbedienung
                System.Windows.Forms.MessageBox.Show(Evdania.Gips.Properties.Resources.LaengsschnittWelleFrmKonfiguration_BerichtsendeVorAnfang);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also assigns DialogResult.Cancel to btnCancel and makes it the
            // CancelButton, so Escape takes the same path.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsWelleImLaengsschnittKonfiguration);
        }

        private void dateTimePickerBerichtBeginn_ValueChanged(object sender, EventArgs e)
        {
            // Also runs when Load sets the value, not only on user input.
            _config.ZeitpunktBeginn = dateTimePickerBerichtBeginn.Value;
        }

        private void dateTimePickerBerichtEnde_ValueChanged(object sender, EventArgs e)
        {
            _config.ZeitpunktEnde = dateTimePickerBerichtEnde.Value;
        }

        private void numSchrittweite_ValueChanged(object sender, EventArgs e)
        {
            // The control's range of 1 to 99999 keeps this cast within int.
            _config.Zeitschritt = (int)numSchrittweite.Value;
        }

        private void ctrlColorPicker22_Load(object sender, EventArgs e)
        {

        }

        private void ctrlColorPicker21_Load(object sender, EventArgs e)
        {

        }

        private void checkBox1_CheckedChanged_1(object sender, EventArgs e)
        {
            _config.EinstauUeberstauAndersFaerben = checkBox1.Checked;
        }

        private void trackBarVerzoegerung_Scroll(object sender, EventArgs e)
        {
            // Scroll fires only on user interaction, so changes to Value made in code never reach
            // the config through here.
            _config.VerzoegerungZehntel = trackBarVerzoegerung.Value;
            UpdateVerzoegerungsLabel(_config.VerzoegerungZehntel);
        }

        private void UpdateVerzoegerungsLabel(int value)
        {
            lblVerzoegerungZehntel.Text = string.Format(LBLVERZOEGERUNG_FORMAT, value);
        }

        private void chkTransparency_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWelleKonfiguration));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblActiveRechenlauf = new System.Windows.Forms.Label();
            this.lblRechenlauf = new System.Windows.Forms.Label();
            this.numSchrittweite = new System.Windows.Forms.NumericUpDown();
            this.lblSimulationStartZeitschritt = new System.Windows.Forms.Label();
            this.lblSimulationEndZeitschritt = new System.Windows.Forms.Label();
            this.lblSimulationsSchrittweite = new System.Windows.Forms.Label();
            this.dateTimePickerBerichtBeginn = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerBerichtEnde = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkTransparency = new System.Windows.Forms.CheckBox();
            this.trackBarVerzoegerung = new System.Windows.Forms.TrackBar();
            this.lblVerzoegerungZehntel = new System.Windows.Forms.Label();
            this.lblVerzoegerung = new System.Windows.Forms.Label();
            this.ctrlColorPicker23 = new CtrlColorPicker2();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.ctrlColorPicker22 = new CtrlColorPicker2();
            this.ctrlColorPicker21 = new CtrlColorPicker2();
            this.lblFarbe = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkEinstauAnders = new System.Windows.Forms.CheckBox();
            this.btnFilm = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numSchrittweite)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVerzoegerung)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblActiveRechenlauf
            // 
            resources.ApplyResources(this.lblActiveRechenlauf, "lblActiveRechenlauf");
            this.lblActiveRechenlauf.Name = "lblActiveRechenlauf";
            // 
            // lblRechenlauf
            // 
            resources.ApplyResources(this.lblRechenlauf, "lblRechenlauf");
            this.lblRechenlauf.Name = "lblRechenlauf";
            // 
            // numSchrittweite
            // 
            resources.ApplyResources(this.numSchrittweite, "numSchrittweite");
            this.numSchrittweite.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numSchrittweite.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numSchrittweite.Name = "numSchrittweite";
            this.numSchrittweite.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numSchrittweite.ValueChanged += new System.EventHandler(this.numSchrittweite_ValueChanged);
            // 
            // lblSimulationStartZeitschritt
            // 
            resources.ApplyResources(this.lblSimulationStartZeitschritt, "lblSimulationStartZeitschritt");
            this.lblSimulationStartZeitschritt.Name = "lblSimulationStartZeitschritt";
            // 
            // lblSimulationEndZeitschritt
            // 
            resources.ApplyResources(this.lblSimulationEndZeitschritt, "lblSimulationEndZeitschritt");
            this.lblSimulationEndZeitschritt.Name = "lblSimulationEndZeitschritt";
            // 
            // lblSimulationsSchrittweite
            // 
            resources.ApplyResources(this.lblSimulationsSchrittweite, "lblSimulationsSchrittweite");
            this.lblSimulationsSchrittweite.Name = "lblSimulationsSchrittweite";
            // 
            // dateTimePickerBerichtBeginn
            // 
            resources.ApplyResources(this.dateTimePickerBerichtBeginn, "dateTimePickerBerichtBeginn");
            this.dateTimePickerBerichtBeginn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBerichtBeginn.Name = "dateTimePickerBerichtBeginn";
            this.dateTimePickerBerichtBeginn.ValueChanged += new System.EventHandler(this.dateTimePickerBerichtBeginn_ValueChanged);
            // 
            // dateTimePickerBerichtEnde
            // 
            resources.ApplyResources(this.dateTimePickerBerichtEnde, "dateTimePickerBerichtEnde");
            this.dateTimePickerBerichtEnde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerBerichtEnde.Name = "dateTimePickerBerichtEnde";
            this.dateTimePickerBerichtEnde.ValueChanged += new System.EventHandler(this.dateTimePickerBerichtEnde_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSimulationStartZeitschritt);
            this.groupBox1.Controls.Add(this.dateTimePickerBerichtEnde);
            this.groupBox1.Controls.Add(this.numSchrittweite);
            this.groupBox1.Controls.Add(this.dateTimePickerBerichtBeginn);
            this.groupBox1.Controls.Add(this.lblSimulationEndZeitschritt);
            this.groupBox1.Controls.Add(this.lblSimulationsSchrittweite);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkTransparency);
            this.groupBox2.Controls.Add(this.trackBarVerzoegerung);
            this.groupBox2.Controls.Add(this.lblVerzoegerungZehntel);
            this.groupBox2.Controls.Add(this.lblVerzoegerung);
            this.groupBox2.Controls.Add(this.ctrlColorPicker23);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.ctrlColorPicker22);
            this.groupBox2.Controls.Add(this.ctrlColorPicker21);
            this.groupBox2.Controls.Add(this.lblFarbe);
            this.groupBox2.Controls.Add(this.lblRechenlauf);
            this.groupBox2.Controls.Add(this.lblActiveRechenlauf);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkTransparency
            // 
            resources.ApplyResources(this.chkTransparency, "chkTransparency");
            this.chkTransparency.Name = "chkTransparency";
            this.chkTransparency.UseVisualStyleBackColor = true;
            this.chkTransparency.CheckedChanged += new System.EventHandler(this.chkTransparency_CheckedChanged);
            // 
            // trackBarVerzoegerung
            // 
            resources.ApplyResources(this.trackBarVerzoegerung, "trackBarVerzoegerung");
            this.trackBarVerzoegerung.Minimum = 1;
            this.trackBarVerzoegerung.Name = "trackBarVerzoegerung";
            this.trackBarVerzoegerung.Value = 2;
            this.trackBarVerzoegerung.Scroll += new System.EventHandler(this.trackBarVerzoegerung_Scroll);
            // 
            // lblVerzoegerungZehntel
            // 
            resources.ApplyResources(this.lblVerzoegerungZehntel, "lblVerzoegerungZehntel");
            this.lblVerzoegerungZehntel.Name = "lblVerzoegerungZehntel";
            // 
            // lblVerzoegerung
            // 
            resources.ApplyResources(this.lblVerzoegerung, "lblVerzoegerung");
            this.lblVerzoegerung.Name = "lblVerzoegerung";
            this.toolTip1.SetToolTip(this.lblVerzoegerung, resources.GetString("lblVerzoegerung.ToolTip"));
            // 
            // ctrlColorPicker23
            // 
            this.ctrlColorPicker23.ButtonLocation = new System.Drawing.Point(0, 0);
            this.ctrlColorPicker23.ButtonSize = new System.Drawing.Size(46, 21);
            this.ctrlColorPicker23.ByLayer = false;
            this.ctrlColorPicker23.EvdaniaColor = null;
            resources.ApplyResources(this.ctrlColorPicker23, "ctrlColorPicker23");
            this.ctrlColorPicker23.Name = "ctrlColorPicker23";
            this.ctrlColorPicker23.ShowACITab = true;
            this.ctrlColorPicker23.ShowTrueColorTab = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged_1);
            // 
            // ctrlColorPicker22
            // 
            this.ctrlColorPicker22.ButtonLocation = new System.Drawing.Point(0, 0);
            this.ctrlColorPicker22.ButtonSize = new System.Drawing.Size(46, 21);
            this.ctrlColorPicker22.ByLayer = false;
            this.ctrlColorPicker22.EvdaniaColor = null;
            resources.ApplyResources(this.ctrlColorPicker22, "ctrlColorPicker22");
            this.ctrlColorPicker22.Name = "ctrlColorPicker22";
            this.ctrlColorPicker22.ShowACITab = true;
            this.ctrlColorPicker22.ShowTrueColorTab = false;
            this.ctrlColorPicker22.Load += new System.EventHandler(this.ctrlColorPicker22_Load);
            // 
            // ctrlColorPicker21
            // 
            this.ctrlColorPicker21.ButtonLocation = new System.Drawing.Point(0, 0);
            this.ctrlColorPicker21.ButtonSize = new System.Drawing.Size(46, 21);
            this.ctrlColorPicker21.ByLayer = false;
            this.ctrlColorPicker21.EvdaniaColor = null;
            resources.ApplyResources(this.ctrlColorPicker21, "ctrlColorPicker21");
            this.ctrlColorPicker21.Name = "ctrlColorPicker21";
            this.ctrlColorPicker21.ShowACITab = true;
            this.ctrlColorPicker21.ShowTrueColorTab = false;
            this.ctrlColorPicker21.Load += new System.EventHandler(this.ctrlColorPicker21_Load);
            // 
            // lblFarbe
            // 
            resources.ApplyResources(this.lblFarbe, "lblFarbe");
            this.lblFarbe.Name = "lblFarbe";
            // 
            // chkEinstauAnders
            // 
            resources.ApplyResources(this.chkEinstauAnders, "chkEinstauAnders");
            this.chkEinstauAnders.Name = "chkEinstauAnders";
            // 
            // btnFilm
            // 
            resources.ApplyResources(this.btnFilm, "btnFilm");
            this.btnFilm.Name = "btnFilm";
            this.btnFilm.UseVisualStyleBackColor = true;
            this.btnFilm.Click += new System.EventHandler(this.btnFilm_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // FrmWelleKonfiguration
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnFilm);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWelleKonfiguration";
            this.Load += new System.EventHandler(this.FrmWelle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numSchrittweite)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVerzoegerung)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
