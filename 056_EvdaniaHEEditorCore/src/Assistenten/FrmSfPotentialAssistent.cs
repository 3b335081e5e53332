/*
 * A dialog that gathers the inputs for a pollutant-load calculation and hands them to
 * SfAssistentWorker, showing the streamed result text in txtResult. The constructor builds the
 * controls, fills the three combos from the ExtranSystem, restores the last inputs from
 * application settings and validates once. After that, ProoveOptions runs on every relevant input
 * change and again before calculating. It shows at most one blocking error at a time through
 * errorProvider1 and a separate, non-blocking warning for overlay rain series. The inputs are
 * written back to settings whenever the form closes.
 */
namespace Evdania.HE_Editor.Core.Assistenten
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Gui.Controls;
    using Evdania.IO.Logger;
    using Properties;
    using ComboBoxItem = System.Windows.Controls.ComboBoxItem;

    public class FrmSfPotentialAssistent : Form
    {
        /// <summary>
        /// Source of the substance, runoff parameter and rain parameter set lists, and passed on to
        /// the worker for the calculation.
        /// </summary>
        private ExtranSystem m_extranSystem;
        /// <summary>
        /// Second provider with a warning icon, kept apart from errorProvider1 so a warning can
        /// show without counting as a validation failure. It is created in the components
        /// container, so Dispose releases it.
        /// </summary>
        private readonly ErrorProvider warningProvider;

        private System.ComponentModel.IContainer components;
        private Button cmdHelp;
        private Button cmdOK;
        private GroupBox gbBelastungskategorien;
        private Label lblKategorie1;
        private NumericTextBox txtBelKategorie1;
        private Label lblKategorie3;
        private NumericTextBox txtBelKategorie3;
        private Label lblKategorie2;
        private NumericTextBox txtBelKategorie2;
        private Label label5;
        private Label label4;
        private Label label2;
        private GroupBox gbNettoniederschlag;
        private NumericTextBox txtAbflussVolumen;
        private ComboBox cmbHyspar;
        private Label lblAbflussvolumen;
        private RadioButton rbHystemparameter;
        private RadioButton rbAbflussvolumen;
        private GroupBox gbAbflussparameter;
        private RadioButton rbAlleAbflParams;
        private RadioButton rbAbflussparametersatz;
        private ComboBox cmbAbflussparameter;
        private Label label1;
        private TextBox txtResult;
        private ErrorProvider errorProvider1;
        private Button cmdBerechnen;
        private Label label3;
        private ComboBox cmbStoffe;

        public FrmSfPotentialAssistent(ExtranSystem extranSystem)
        {
            InitializeComponent();

            // The icon comes from the "Warning" bitmap resource. Padding of 20 pixels on cmbHyspar
            // places this icon beside, not on top of, any errorProvider1 icon on the same combo.
            warningProvider = new ErrorProvider(components) { ContainerControl = this, Icon = Icon.FromHandle(((Bitmap)Resources.ResourceManager.GetObject("Warning")).GetHicon()) };
            warningProvider.SetIconPadding(cmbHyspar, 20);

            m_extranSystem = extranSystem;

            // Must run before SetValues, which looks for the saved rain parameter set among the
            // cmbHyspar items.
            InitCombos();

            EnableDisable();

            SetValues();

            // Validates again because SetValues may have changed the values checked by the earlier
            // pass inside EnableDisable.
            ProoveOptions();
        }

        /// <summary>
        /// Restores the last inputs from settings. Any exception is swallowed, which skips the
        /// remaining assignments and leaves those controls at their designer values.
        /// </summary>
        private void SetValues()
        {
            try
            {
                txtAbflussVolumen.DecimalValue = (decimal)Settings.Default.SfAssistenAbflussVol;
                txtBelKategorie1.DecimalValue = (decimal)Settings.Default.SfAssistenBelKategorie1;
                txtBelKategorie2.DecimalValue = (decimal)Settings.Default.SfAssistenBelKategorie2;
                txtBelKategorie3.DecimalValue = (decimal)Settings.Default.SfAssistenBelKategorie3;

                // cmbHyspar gets no default selection in InitCombos, so only a name match here
                // preselects it. With duplicate names the last matching item wins, and with no
                // match nothing is selected.
                foreach (ComboBoxItem item in cmbHyspar.Items)
                {
                    if (item.Content as string == Settings.Default.SfAssistenHyspar)
                    {
                        cmbHyspar.SelectedItem = item;
                    }
                }
            }
            catch { }
        }

        private void SaveValues()
        {
            try
            {
                Settings.Default.SfAssistenAbflussVol = (double)txtAbflussVolumen.DecimalValue;
                Settings.Default.SfAssistenBelKategorie1 = (double)txtBelKategorie1.DecimalValue;
                Settings.Default.SfAssistenBelKategorie2 = (double)txtBelKategorie2.DecimalValue;
                Settings.Default.SfAssistenBelKategorie3 = (double)txtBelKategorie3.DecimalValue;

                // An empty selection leaves the previously stored name in place instead of
                // clearing it.
                if (string.IsNullOrEmpty(cmbHyspar.Text) == false)
                {
                    Settings.Default.SfAssistenHyspar = cmbHyspar.Text;
                }

                Settings.Default.Save();
            }
            catch { }
        }

        /// <summary>
        /// Each combo holds WPF ComboBoxItem objects whose Content is the display name and whose
        /// Tag is the data object. The items are sorted by name.
        /// </summary>
        private void InitCombos()
        {
            foreach (StoffgroesseDO objStg in m_extranSystem.GetEnum<StoffgroesseDO>().OrderBy(par => par.Name))
            {
                ComboBoxItem item = new ComboBoxItem()
                {
                    Content = objStg.Name,
                    Tag = objStg
                };

                cmbStoffe.Items.Add(item);
            }

            if (cmbStoffe.Items.Count > 0)
            {
                cmbStoffe.SelectedIndex = 0;
            }

            foreach (AbflussParameterDO objAbfl in m_extranSystem.GetEnum<AbflussParameterDO>().OrderBy(par => par.Name))
            {
                ComboBoxItem item = new ComboBoxItem()
                {
                    Content = objAbfl.Name,
                    Tag = objAbfl
                };

                cmbAbflussparameter.Items.Add(item);
            }

            if (cmbAbflussparameter.Items.Count > 0)
            {
                cmbAbflussparameter.SelectedIndex = 0;
            }

            // Niederschlag
            foreach (HystemParametersatzDO objHyspar in
                     m_extranSystem.GetEnum<HystemParametersatzDO>().OrderBy(r => r.Name))
            {
                ComboBoxItem item = new ComboBoxItem()
                {
                    Content = objHyspar.Name,
                    Tag = objHyspar
                };

                cmbHyspar.Items.Add(item);
            }

            // DisplayMember "Content" makes the combos show the item name rather than the object's
            // ToString text.
            cmbAbflussparameter.DisplayMember =
                cmbHyspar.DisplayMember =
                cmbStoffe.DisplayMember = "Content";

            cmbAbflussparameter.ValueMember =
                cmbHyspar.ValueMember =
                cmbStoffe.ValueMember = "Tag";
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // cmdOK has DialogResult Cancel in the designer, and closing always triggers
            // FormClosing and so SaveValues.
            this.Close();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SchmutzfrachtAssistent);
        }

        /// <summary>
        /// Wired only to rbHystemparameter and rbAbflussparametersatz. Each of them shares a group
        /// box with its partner radio, so any switch within either pair changes its Checked state.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            EnableDisable();
        }

        private void EnableDisable()
        {
            cmbHyspar.Enabled = rbHystemparameter.Checked;
            // The volume box is usable exactly when the rain parameter set option is not chosen,
            // i.e. when rbAbflussvolumen is active.
            lblAbflussvolumen.Enabled = txtAbflussVolumen.Enabled = (rbHystemparameter.Checked == false);

            cmbAbflussparameter.Enabled = rbAbflussparametersatz.Checked;
            ProoveOptions();
        }

        private void cmdBerechnen_Click(object sender, EventArgs e)
        {
            if (ProoveOptions() == false)
            {
                return;
            }

            double durchfluss = 1.0; // Wir rechnen hier mit einem Durchfluss von 1 l/s

            // Both buttons stay disabled while the worker runs, and the finally block enables them
            // again even after a failure.
            cmdOK.Enabled = cmdBerechnen.Enabled = false;

            try
            {
                // In volume mode this can be null, and it is passed on unchecked together with
                // rbAbflussvolumen.Checked.
                HystemParametersatzDO objHyspar = (cmbHyspar.SelectedItem as ComboBoxItem)?.Tag as HystemParametersatzDO;
                // The runoff parameter set is resolved by its displayed name through the
                // ExtranSystem, not through the item's Tag.
                AbflussParameterDO objAbfl = m_extranSystem.GetByName<AbflussParameterDO>(cmbAbflussparameter.Text);

                SfAssistentWorker sfAssistent = new SfAssistentWorker(this, m_extranSystem);
                txtResult.Text = string.Empty;

                // The last argument appends each text piece the worker produces to txtResult,
                // which was cleared just before, so the result builds up as output arrives.
                sfAssistent.BerechneKonzentrationen(objHyspar,
                                                    cmbStoffe.Text,
                                                    objAbfl,
                                                    durchfluss,
                                                    rbAbflussvolumen.Checked,
                                                    (double)txtAbflussVolumen.DecimalValue,
                                                    rbAlleAbflParams.Checked,
                                                    (double)txtBelKategorie1.DecimalValue,
                                                    (double)txtBelKategorie2.DecimalValue, (double)txtBelKategorie3.DecimalValue, (string s) => { txtResult.Text += s; });
            }
            catch (Exception ex)
            {
                // Failures are only logged. The user sees whatever text was appended before the
                // exception.
                Log.Message(ex.Message);
                return;
            }
            finally
            {
                cmdOK.Enabled = cmdBerechnen.Enabled = true;
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so only one error icon
        /// appears at a time. For example, with no substance selected and category 2 at 0, only the
        /// substance combo is marked.
        /// </summary>
        private bool ProoveOptions()
        {
            errorProvider1.Clear();
            // Refreshed before the checks so the overlay warning stays current even when a check
            // below returns early.
            UpdateHysparWarning();

            // Stoff
            if (cmbStoffe.SelectedItem == null)
            {
                errorProvider1.SetError(cmbStoffe, Resources.KeineAuswahl);
                return false;
            }

            // Belastungskat.
            if (txtBelKategorie1.DecimalValue <= 0)
            {
                errorProvider1.SetError(txtBelKategorie1, Resources.WertGroesser0);
                return false;
            }

            if (txtBelKategorie2.DecimalValue <= 0)
            {
                errorProvider1.SetError(txtBelKategorie2, Resources.WertGroesser0);
                return false;
            }

            if (txtBelKategorie3.DecimalValue <= 0)
            {
                errorProvider1.SetError(txtBelKategorie3, Resources.WertGroesser0);
                return false;
            }

            // Abflussparameter
            if (rbAbflussparametersatz.Checked)
            {
                if ((cmbAbflussparameter.SelectedItem == null) ||
                    ((cmbAbflussparameter.SelectedItem as ComboBoxItem).Tag == null))
                {
                    errorProvider1.SetError(cmbAbflussparameter, Resources.KeineAuswahl);
                    return false;
                }
            }

            // Niederschlag
            if (rbHystemparameter.Checked)
            {
                if ((cmbHyspar.SelectedItem == null) ||
                    ((cmbHyspar.SelectedItem as ComboBoxItem).Tag == null))
                {
                    errorProvider1.SetError(cmbHyspar, Resources.KeineAuswahl);
                    return false;
                }

                HystemParametersatzDO objHyspar = (cmbHyspar.SelectedItem as ComboBoxItem).Tag as HystemParametersatzDO;
                if (CheckHysparZeitraum(objHyspar) == false)
                {
                    errorProvider1.SetError(cmbHyspar, Resources.MindestensEinJahrRegen);
                    return false;
                }
            }
            else if (txtAbflussVolumen.DecimalValue <= 0)
            {
                errorProvider1.SetError(txtAbflussVolumen, Resources.KeineAuswahl);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only sets a warning. It never makes ProoveOptions fail, so the calculation can still run
        /// with an overlay series.
        /// </summary>
        private void UpdateHysparWarning()
        {
            warningProvider.Clear();

            if (!rbHystemparameter.Checked)
                return;

            HystemParametersatzDO objHyspar = (cmbHyspar.SelectedItem as ComboBoxItem)?.Tag as HystemParametersatzDO;

            if (objHyspar == null)
                return;

            // Überregnungen sind (antragsgemäß) eigentlich nur für die Wasserqualitätsbewirtschaftung
            // Wir warnen aber zumindest vor der Anwendung auf den Schmutzfrachtassistent.
            if (objHyspar.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Kostra_2010R_Ueberregnung ||
                objHyspar.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Kostra_2020R_Ueberregnung)
            {
                warningProvider.SetError(cmbHyspar, Resources.ResourceManager.GetString("SfAssistentUeberregnungWarnung"));
            }
        }

        /// <summary>
        /// Requires the simulation period to span at least 364 days. A period of exactly 364 days
        /// passes, while 363 days and 23 hours fails.
        /// </summary>
        private bool CheckHysparZeitraum(HystemParametersatzDO hyspar)
        {
            if ((hyspar.SimulationEnde - hyspar.SimulationAnfang) < new TimeSpan(364, 0, 0, 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Einstellungen beim Schließen speichern
        /// </summary>
        private void FrmSfPotentialAssistent_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveValues();
        }

        /// <summary>
        /// Runs the validation again so both the error and the overlay warning follow the new rain
        /// parameter set.
        /// </summary>
        private void cmbHyspar_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProoveOptions();
        }

        private void txtAbflussVolumen_Leave(object sender, EventArgs e)
        {
            ProoveOptions();
        }

        /// <summary>
        /// Handles Leave for all three load category boxes and for txtAbflussVolumen, as wired in
        /// InitializeComponent.
        /// </summary>
        private void txtBelKategorie1_Leave(object sender, EventArgs e)
        {
            ProoveOptions();
        }

        private void cmbStoffe_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProoveOptions();
        }

        protected override void Dispose(bool disposing)
        {
            // components also owns errorProvider1 and warningProvider, so both are disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: the numeric boxes accept whole non-negative numbers, and
        /// rbHystemparameter and rbAlleAbflParams start checked. Layout and texts come from the
        /// form's resources, and the event handlers used above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSfPotentialAssistent));
            this.cmdHelp = new Button();
            this.cmdOK = new Button();
            this.gbBelastungskategorien = new GroupBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.lblKategorie1 = new Label();
            this.txtBelKategorie1 = new NumericTextBox();
            this.lblKategorie3 = new Label();
            this.txtBelKategorie3 = new NumericTextBox();
            this.lblKategorie2 = new Label();
            this.txtBelKategorie2 = new NumericTextBox();
            this.gbNettoniederschlag = new GroupBox();
            this.txtAbflussVolumen = new NumericTextBox();
            this.cmbHyspar = new ComboBox();
            this.lblAbflussvolumen = new Label();
            this.rbHystemparameter = new RadioButton();
            this.rbAbflussvolumen = new RadioButton();
            this.gbAbflussparameter = new GroupBox();
            this.rbAlleAbflParams = new RadioButton();
            this.rbAbflussparametersatz = new RadioButton();
            this.cmbAbflussparameter = new ComboBox();
            this.label1 = new Label();
            this.txtResult = new TextBox();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.cmdBerechnen = new Button();
            this.cmbStoffe = new ComboBox();
            this.label3 = new Label();
            this.gbBelastungskategorien.SuspendLayout();
            this.gbNettoniederschlag.SuspendLayout();
            this.gbAbflussparameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            //
            // cmdHelp
            //
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new EventHandler(this.cmdHelp_Click);
            //
            // cmdOK
            //
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.DialogResult = DialogResult.Cancel;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            //
            // gbBelastungskategorien
            //
            this.gbBelastungskategorien.Controls.Add(this.label5);
            this.gbBelastungskategorien.Controls.Add(this.label4);
            this.gbBelastungskategorien.Controls.Add(this.label2);
            this.gbBelastungskategorien.Controls.Add(this.lblKategorie1);
            this.gbBelastungskategorien.Controls.Add(this.txtBelKategorie1);
            this.gbBelastungskategorien.Controls.Add(this.lblKategorie3);
            this.gbBelastungskategorien.Controls.Add(this.txtBelKategorie3);
            this.gbBelastungskategorien.Controls.Add(this.lblKategorie2);
            this.gbBelastungskategorien.Controls.Add(this.txtBelKategorie2);
            resources.ApplyResources(this.gbBelastungskategorien, "gbBelastungskategorien");
            this.gbBelastungskategorien.Name = "gbBelastungskategorien";
            this.gbBelastungskategorien.TabStop = false;
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            //
            // label4
            //
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // lblKategorie1
            //
            resources.ApplyResources(this.lblKategorie1, "lblKategorie1");
            this.lblKategorie1.Name = "lblKategorie1";
            //
            // txtBelKategorie1
            //
            this.txtBelKategorie1.AllowDigits = true;
            this.txtBelKategorie1.AllowGroupSeperator = false;
            this.txtBelKategorie1.AllowNegativ = false;
            this.txtBelKategorie1.FractionalDigits = 0;
            resources.ApplyResources(this.txtBelKategorie1, "txtBelKategorie1");
            this.txtBelKategorie1.Name = "txtBelKategorie1";
            this.txtBelKategorie1.Leave += new EventHandler(this.txtBelKategorie1_Leave);
            //
            // lblKategorie3
            //
            resources.ApplyResources(this.lblKategorie3, "lblKategorie3");
            this.lblKategorie3.Name = "lblKategorie3";
            //
            // txtBelKategorie3
            //
            this.txtBelKategorie3.AllowDigits = true;
            this.txtBelKategorie3.AllowGroupSeperator = false;
            this.txtBelKategorie3.AllowNegativ = false;
            this.txtBelKategorie3.FractionalDigits = 0;
            resources.ApplyResources(this.txtBelKategorie3, "txtBelKategorie3");
            this.txtBelKategorie3.Name = "txtBelKategorie3";
            this.txtBelKategorie3.Leave += new EventHandler(this.txtBelKategorie1_Leave);
            //
            // lblKategorie2
            //
            resources.ApplyResources(this.lblKategorie2, "lblKategorie2");
            this.lblKategorie2.Name = "lblKategorie2";
            //
            // txtBelKategorie2
            //
            this.txtBelKategorie2.AllowDigits = true;
            this.txtBelKategorie2.AllowGroupSeperator = false;
            this.txtBelKategorie2.AllowNegativ = false;
            this.txtBelKategorie2.FractionalDigits = 0;
            resources.ApplyResources(this.txtBelKategorie2, "txtBelKategorie2");
            this.txtBelKategorie2.Name = "txtBelKategorie2";
            this.txtBelKategorie2.Leave += new EventHandler(this.txtBelKategorie1_Leave);
            //
            // gbNettoniederschlag
            //
            this.gbNettoniederschlag.Controls.Add(this.txtAbflussVolumen);
            this.gbNettoniederschlag.Controls.Add(this.cmbHyspar);
            this.gbNettoniederschlag.Controls.Add(this.lblAbflussvolumen);
            this.gbNettoniederschlag.Controls.Add(this.rbHystemparameter);
            this.gbNettoniederschlag.Controls.Add(this.rbAbflussvolumen);
            resources.ApplyResources(this.gbNettoniederschlag, "gbNettoniederschlag");
            this.gbNettoniederschlag.Name = "gbNettoniederschlag";
            this.gbNettoniederschlag.TabStop = false;
            //
            // txtAbflussVolumen
            //
            this.txtAbflussVolumen.AllowDigits = true;
            this.txtAbflussVolumen.AllowGroupSeperator = false;
            this.txtAbflussVolumen.AllowNegativ = false;
            this.txtAbflussVolumen.FractionalDigits = 0;
            resources.ApplyResources(this.txtAbflussVolumen, "txtAbflussVolumen");
            this.txtAbflussVolumen.Name = "txtAbflussVolumen";
            this.txtAbflussVolumen.Leave += new EventHandler(this.txtBelKategorie1_Leave);
            //
            // cmbHyspar
            //
            this.cmbHyspar.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHyspar.FormattingEnabled = true;
            resources.ApplyResources(this.cmbHyspar, "cmbHyspar");
            this.cmbHyspar.Name = "cmbHyspar";
            this.cmbHyspar.SelectedIndexChanged += new EventHandler(this.cmbHyspar_SelectedIndexChanged);
            //
            // lblAbflussvolumen
            //
            resources.ApplyResources(this.lblAbflussvolumen, "lblAbflussvolumen");
            this.lblAbflussvolumen.Name = "lblAbflussvolumen";
            //
            // rbHystemparameter
            //
            resources.ApplyResources(this.rbHystemparameter, "rbHystemparameter");
            this.rbHystemparameter.Checked = true;
            this.rbHystemparameter.Name = "rbHystemparameter";
            this.rbHystemparameter.TabStop = true;
            this.rbHystemparameter.UseVisualStyleBackColor = true;
            this.rbHystemparameter.CheckedChanged += new EventHandler(this.CheckedChanged);
            //
            // rbAbflussvolumen
            //
            resources.ApplyResources(this.rbAbflussvolumen, "rbAbflussvolumen");
            this.rbAbflussvolumen.Name = "rbAbflussvolumen";
            this.rbAbflussvolumen.UseVisualStyleBackColor = true;
            //
            // gbAbflussparameter
            //
            this.gbAbflussparameter.Controls.Add(this.rbAlleAbflParams);
            this.gbAbflussparameter.Controls.Add(this.rbAbflussparametersatz);
            this.gbAbflussparameter.Controls.Add(this.cmbAbflussparameter);
            resources.ApplyResources(this.gbAbflussparameter, "gbAbflussparameter");
            this.gbAbflussparameter.Name = "gbAbflussparameter";
            this.gbAbflussparameter.TabStop = false;
            //
            // rbAlleAbflParams
            //
            resources.ApplyResources(this.rbAlleAbflParams, "rbAlleAbflParams");
            this.rbAlleAbflParams.Checked = true;
            this.rbAlleAbflParams.Name = "rbAlleAbflParams";
            this.rbAlleAbflParams.TabStop = true;
            this.rbAlleAbflParams.UseVisualStyleBackColor = true;
            //
            // rbAbflussparametersatz
            //
            resources.ApplyResources(this.rbAbflussparametersatz, "rbAbflussparametersatz");
            this.rbAbflussparametersatz.Name = "rbAbflussparametersatz";
            this.rbAbflussparametersatz.UseVisualStyleBackColor = true;
            this.rbAbflussparametersatz.CheckedChanged += new EventHandler(this.CheckedChanged);
            //
            // cmbAbflussparameter
            //
            this.cmbAbflussparameter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAbflussparameter.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAbflussparameter, "cmbAbflussparameter");
            this.cmbAbflussparameter.Name = "cmbAbflussparameter";
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // txtResult
            //
            resources.ApplyResources(this.txtResult, "txtResult");
            this.txtResult.Name = "txtResult";
            //
            // errorProvider1
            //
            this.errorProvider1.ContainerControl = this;
            //
            // cmdBerechnen
            //
            resources.ApplyResources(this.cmdBerechnen, "cmdBerechnen");
            this.cmdBerechnen.Name = "cmdBerechnen";
            this.cmdBerechnen.UseVisualStyleBackColor = true;
            this.cmdBerechnen.Click += new EventHandler(this.cmdBerechnen_Click);
            //
            // cmbStoffe
            //
            this.cmbStoffe.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStoffe.FormattingEnabled = true;
            resources.ApplyResources(this.cmbStoffe, "cmbStoffe");
            this.cmbStoffe.Name = "cmbStoffe";
            this.cmbStoffe.SelectedIndexChanged += new EventHandler(this.cmbStoffe_SelectedIndexChanged);
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            //
            // FrmSfPotentialAssistent
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbStoffe);
            this.Controls.Add(this.cmdBerechnen);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gbAbflussparameter);
            this.Controls.Add(this.gbBelastungskategorien);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.gbNettoniederschlag);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSfPotentialAssistent";
            this.FormClosing += new FormClosingEventHandler(this.FrmSfPotentialAssistent_FormClosing);
            this.gbBelastungskategorien.ResumeLayout(false);
            this.gbBelastungskategorien.PerformLayout();
            this.gbNettoniederschlag.ResumeLayout(false);
            this.gbNettoniederschlag.PerformLayout();
            this.gbAbflussparameter.ResumeLayout(false);
            this.gbAbflussparameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
