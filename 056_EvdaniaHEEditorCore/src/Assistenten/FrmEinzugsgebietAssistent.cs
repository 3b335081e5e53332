/*
 * Shows a dialog that runs one of four calculations on an EinzugsgebietAssistent helper. The user
 * picks a mode, can narrow the work to one group, and can include transport channels. Load builds
 * the helper first and only then selects the first group and the first mode, so the change
 * handlers that use it have it ready. The group and checkbox handlers send their filters to the
 * helper and display its AnzahlBearbeitet count. The create button checks the inputs, runs the
 * chosen method under a wait cursor, reports completion and closes the dialog.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Evdania.HE_Editor.Core.Assistenten
{
  public class FrmEinzugsgebietAssistent : FrmBasis
  {
    /// <summary>
    /// Created in Load. Every handler that touches it relies on Load having run first.
    /// </summary>
    private EinzugsgebietAssistent assi;
    private EvdaniaSystem system;
    private IContainer components;
    private Button btnClose;
    private Button btnHelp;
    private RadioButton rbFlächensumme;
    private Label lblBeschreibung;
    private Label label1;
    private ComboBox cbGruppe;
    private Button btnErstellen;
    private Label lblZuschlagsfaktor;
    private NumericTextBox txtZuschlagfaktor;
    private RadioButton rbEntwässerungstiefe;
    private NumericTextBox txtEntwässerungstiefe;
    private Label lblEntwässerungstiefe;
    private Label label2;
    private TextBox txtAnzahl;
    private RadioButton rbArithmetisch;
    private RadioButton rbLaengenproportional;
    private NumericTextBox txtProjektgebiet;
    private Label lblProjektgebiet;
    private Label lblHa;
    private Label lblM;
    private GroupBox groupBox1;
    private ToolTip toolTip1;
    private CheckBox chkTransportkanal;
    public FrmEinzugsgebietAssistent(EvdaniaSystem extranSystem)
    {
      this.InitializeComponent();
      this.system = extranSystem;
    }
    private void btnClose_Click(object sender, EventArgs e) => this.Close();
    private void btnHelp_Click(object sender, EventArgs e) => EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.EinzugsgebietAssistent);
    /// <summary>
    /// All four radio buttons share this handler. It disables every mode-specific input, then
    /// re-enables only the inputs that belong to the checked mode.
    /// </summary>
    private void rbFlächensumme_CheckedChanged(object sender, EventArgs e)
    {
      this.lblEntwässerungstiefe.Enabled = false;
      this.txtEntwässerungstiefe.Enabled = false;
      this.lblM.Enabled = false;
      this.lblZuschlagsfaktor.Enabled = false;
      this.txtZuschlagfaktor.Enabled = false;
      this.lblProjektgebiet.Enabled = false;
      this.txtProjektgebiet.Enabled = false;
      this.lblHa.Enabled = false;
      if (this.rbFlächensumme.Checked)
      {
        this.lblZuschlagsfaktor.Enabled = true;
        this.txtZuschlagfaktor.Enabled = true;
      }
      else if (this.rbEntwässerungstiefe.Checked)
      {
        this.lblEntwässerungstiefe.Enabled = true;
        this.txtEntwässerungstiefe.Enabled = true;
        this.lblM.Enabled = true;
      }
      else
      {
        // With no mode checked, every input stays disabled.
        if (!this.rbArithmetisch.Checked && !this.rbLaengenproportional.Checked)
          return;
        this.lblProjektgebiet.Enabled = true;
        this.txtProjektgebiet.Enabled = true;
        this.lblHa.Enabled = true;
      }
    }
    private void btnErstellen_Click(object sender, EventArgs e)
    {
      if (this.rbFlächensumme.Checked)
      {
        // A factor below 1 needs confirmation, so 0.8 prompts and 1.0 does not. Answering No
        // returns before the cursor changes.
        if ((double) this.txtZuschlagfaktor.DecimalValue < 1.0 && MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.ZuschlagfaktorKleiner1, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
          return;
        this.Cursor = Cursors.WaitCursor;
        this.assi.Flaechensumme((double) this.txtZuschlagfaktor.DecimalValue);
      }
      else if (this.rbEntwässerungstiefe.Checked)
      {
        this.Cursor = Cursors.WaitCursor;
        this.assi.Entwaesserungstiefe((double) this.txtEntwässerungstiefe.DecimalValue);
      }
      else if (this.rbArithmetisch.Checked)
      {
        double projektgebiet = (double) this.txtProjektgebiet.DecimalValue;
        // A zero area is rejected with a message. The box disallows negatives, so any value that
        // passes is positive.
        if (projektgebiet == 0.0)
        {
          MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.EinzugsgebietAssiGebiet);
          return;
        }
        this.Cursor = Cursors.WaitCursor;
        this.assi.Arithmetisch(projektgebiet);
      }
      else if (this.rbLaengenproportional.Checked)
      {
        double projektgebiet = (double) this.txtProjektgebiet.DecimalValue;
        if (projektgebiet == 0.0)
        {
          MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.EinzugsgebietAssiGebiet);
          return;
        }
        this.Cursor = Cursors.WaitCursor;
        this.assi.Laengenproportional(projektgebiet);
      }
      else
      {
        // Reached only when no mode is checked. Nothing runs and the dialog stays open.
        MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.EinzugsgebietAssiAuswahlTreffen);
        return;
      }
      // Reached only after one of the four calculations has returned.
      this.Cursor = Cursors.Default;
      MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.ToolBeendet, this.Text);
      this.Close();
    }
    private void FrmEinzugsgebietAssistent_Load(object sender, EventArgs e)
    {
      // Starting at 1 means the below-1 prompt does not appear until the user lowers the factor.
      this.txtZuschlagfaktor.DecimalValue = Decimal.One;
      // Entry 0 is the "all" choice. The group handler maps it to a null filter, and real group
      // names follow from index 1.
      this.cbGruppe.Items.Add(string.Format("({0})", Resources.Alle));
      foreach (EvdaniaObjektDO evdaniaObjektDo in this.system.GetEnum<GruppeDO>())
        this.cbGruppe.Items.Add(evdaniaObjektDo.Name);
      // Must come before SelectedIndex is set, because that assignment raises
      // cbGruppe_SelectedIndexChanged, which calls into the helper.
      this.assi = new EinzugsgebietAssistent(this.system, null);
      this.cbGruppe.SelectedIndex = 0;
      this.rbFlächensumme.Checked = true;
    }
    private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e)
    {
      string groupAssignment = null;
      // Index 0, or -1 with no selection, leaves the filter null. Any later index passes the group
      // name shown.
      if (this.cbGruppe.SelectedIndex > 0)
        groupAssignment = this.cbGruppe.Text;
      this.assi.SetGruppenfilter(groupAssignment);
      // Refreshes the count shown so that it matches the new group filter.
      this.txtAnzahl.Text = this.assi.AnzahlBearbeitet.ToString();
    }
    private void chkTransportkanal_CheckedChanged(object sender, EventArgs e)
    {
      this.assi.SetMitTransportkanaelen(this.chkTransportkanal.Checked);
      // Refreshes the count after transport channels are included or excluded.
      this.txtAnzahl.Text = this.assi.AnzahlBearbeitet.ToString();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
    /// <summary>
    /// Sets up the layout from resources and wires the handlers. The three other mode buttons share
    /// rbFlächensumme_CheckedChanged.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (FrmEinzugsgebietAssistent));
      this.btnClose = new Button();
      this.btnHelp = new Button();
      this.rbFlächensumme = new RadioButton();
      this.lblBeschreibung = new Label();
      this.label1 = new Label();
      this.cbGruppe = new ComboBox();
      this.btnErstellen = new Button();
      this.lblZuschlagsfaktor = new Label();
      this.txtZuschlagfaktor = new NumericTextBox();
      this.rbEntwässerungstiefe = new RadioButton();
      this.txtEntwässerungstiefe = new NumericTextBox();
      this.lblEntwässerungstiefe = new Label();
      this.label2 = new Label();
      this.txtAnzahl = new TextBox();
      this.rbArithmetisch = new RadioButton();
      this.rbLaengenproportional = new RadioButton();
      this.txtProjektgebiet = new NumericTextBox();
      this.lblProjektgebiet = new Label();
      this.lblHa = new Label();
      this.lblM = new Label();
      this.groupBox1 = new GroupBox();
      this.chkTransportkanal = new CheckBox();
      this.toolTip1 = new ToolTip(this.components);
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      componentResourceManager.ApplyResources(btnClose, "btnClose");
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new EventHandler(this.btnClose_Click);
      componentResourceManager.ApplyResources(btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
      componentResourceManager.ApplyResources(rbFlächensumme, "rbFlächensumme");
      this.rbFlächensumme.Name = "rbFlächensumme";
      this.rbFlächensumme.TabStop = true;
      this.toolTip1.SetToolTip(rbFlächensumme, componentResourceManager.GetString("rbFlächensumme.ToolTip"));
      this.rbFlächensumme.UseVisualStyleBackColor = true;
      this.rbFlächensumme.CheckedChanged += new EventHandler(this.rbFlächensumme_CheckedChanged);
      componentResourceManager.ApplyResources(lblBeschreibung, "lblBeschreibung");
      this.lblBeschreibung.Name = "lblBeschreibung";
      componentResourceManager.ApplyResources(label1, "label1");
      this.label1.Name = "label1";
      this.cbGruppe.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cbGruppe.FormattingEnabled = true;
      componentResourceManager.ApplyResources(cbGruppe, "cbGruppe");
      this.cbGruppe.Name = "cbGruppe";
      this.cbGruppe.SelectedIndexChanged += new EventHandler(this.cbGruppe_SelectedIndexChanged);
      componentResourceManager.ApplyResources(btnErstellen, "btnErstellen");
      this.btnErstellen.Name = "btnErstellen";
      this.btnErstellen.UseVisualStyleBackColor = true;
      this.btnErstellen.Click += new EventHandler(this.btnErstellen_Click);
      componentResourceManager.ApplyResources(lblZuschlagsfaktor, "lblZuschlagsfaktor");
      this.lblZuschlagsfaktor.Name = "lblZuschlagsfaktor";
      this.txtZuschlagfaktor.AllowDigits = true;
      this.txtZuschlagfaktor.AllowGroupSeperator = false;
      this.txtZuschlagfaktor.AllowNegativ = false;
      componentResourceManager.ApplyResources(txtZuschlagfaktor, "txtZuschlagfaktor");
      this.txtZuschlagfaktor.FractionalDigits = -1;
      this.txtZuschlagfaktor.Name = "txtZuschlagfaktor";
      componentResourceManager.ApplyResources(rbEntwässerungstiefe, "rbEntwässerungstiefe");
      this.rbEntwässerungstiefe.Name = "rbEntwässerungstiefe";
      this.rbEntwässerungstiefe.TabStop = true;
      this.toolTip1.SetToolTip(rbEntwässerungstiefe, componentResourceManager.GetString("rbEntwässerungstiefe.ToolTip"));
      this.rbEntwässerungstiefe.UseVisualStyleBackColor = true;
      this.rbEntwässerungstiefe.CheckedChanged += new EventHandler(this.rbFlächensumme_CheckedChanged);
      this.txtEntwässerungstiefe.AllowDigits = true;
      this.txtEntwässerungstiefe.AllowGroupSeperator = false;
      this.txtEntwässerungstiefe.AllowNegativ = false;
      componentResourceManager.ApplyResources(txtEntwässerungstiefe, "txtEntwässerungstiefe");
      this.txtEntwässerungstiefe.FractionalDigits = -1;
      this.txtEntwässerungstiefe.Name = "txtEntwässerungstiefe";
      componentResourceManager.ApplyResources(lblEntwässerungstiefe, "lblEntwässerungstiefe");
      this.lblEntwässerungstiefe.Name = "lblEntwässerungstiefe";
      componentResourceManager.ApplyResources(label2, "label2");
      this.label2.Name = "label2";
      componentResourceManager.ApplyResources(txtAnzahl, "txtAnzahl");
      this.txtAnzahl.Name = "txtAnzahl";
      componentResourceManager.ApplyResources(rbArithmetisch, "rbArithmetisch");
      this.rbArithmetisch.Name = "rbArithmetisch";
      this.rbArithmetisch.TabStop = true;
      this.toolTip1.SetToolTip(rbArithmetisch, componentResourceManager.GetString("rbArithmetisch.ToolTip"));
      this.rbArithmetisch.UseVisualStyleBackColor = true;
      this.rbArithmetisch.CheckedChanged += new EventHandler(this.rbFlächensumme_CheckedChanged);
      componentResourceManager.ApplyResources(rbLaengenproportional, "rbLaengenproportional");
      this.rbLaengenproportional.Name = "rbLaengenproportional";
      this.rbLaengenproportional.TabStop = true;
      this.toolTip1.SetToolTip(rbLaengenproportional, componentResourceManager.GetString("rbLaengenproportional.ToolTip"));
      this.rbLaengenproportional.UseVisualStyleBackColor = true;
      this.rbLaengenproportional.CheckedChanged += new EventHandler(this.rbFlächensumme_CheckedChanged);
      this.txtProjektgebiet.AllowDigits = true;
      this.txtProjektgebiet.AllowGroupSeperator = false;
      this.txtProjektgebiet.AllowNegativ = false;
      componentResourceManager.ApplyResources(txtProjektgebiet, "txtProjektgebiet");
      this.txtProjektgebiet.FractionalDigits = -1;
      this.txtProjektgebiet.Name = "txtProjektgebiet";
      this.toolTip1.SetToolTip(txtProjektgebiet, componentResourceManager.GetString("txtProjektgebiet.ToolTip"));
      componentResourceManager.ApplyResources(lblProjektgebiet, "lblProjektgebiet");
      this.lblProjektgebiet.Name = "lblProjektgebiet";
      componentResourceManager.ApplyResources(lblHa, "lblHa");
      this.lblHa.Name = "lblHa";
      componentResourceManager.ApplyResources(lblM, "lblM");
      this.lblM.Name = "lblM";
      this.groupBox1.Controls.Add(chkTransportkanal);
      this.groupBox1.Controls.Add(rbFlächensumme);
      this.groupBox1.Controls.Add(lblM);
      this.groupBox1.Controls.Add(lblZuschlagsfaktor);
      this.groupBox1.Controls.Add(lblHa);
      this.groupBox1.Controls.Add(txtZuschlagfaktor);
      this.groupBox1.Controls.Add(lblProjektgebiet);
      this.groupBox1.Controls.Add(rbEntwässerungstiefe);
      this.groupBox1.Controls.Add(txtProjektgebiet);
      this.groupBox1.Controls.Add(lblEntwässerungstiefe);
      this.groupBox1.Controls.Add(rbLaengenproportional);
      this.groupBox1.Controls.Add(txtEntwässerungstiefe);
      this.groupBox1.Controls.Add(rbArithmetisch);
      componentResourceManager.ApplyResources(groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      componentResourceManager.ApplyResources(chkTransportkanal, "chkTransportkanal");
      this.chkTransportkanal.Name = "chkTransportkanal";
      this.toolTip1.SetToolTip(chkTransportkanal, componentResourceManager.GetString("chkTransportkanal.ToolTip"));
      this.chkTransportkanal.UseVisualStyleBackColor = true;
      this.chkTransportkanal.CheckedChanged += new EventHandler(this.chkTransportkanal_CheckedChanged);
      componentResourceManager.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(groupBox1);
      this.Controls.Add(txtAnzahl);
      this.Controls.Add(label2);
      this.Controls.Add(btnErstellen);
      this.Controls.Add(cbGruppe);
      this.Controls.Add(label1);
      this.Controls.Add(lblBeschreibung);
      this.Controls.Add(btnClose);
      this.Controls.Add(btnHelp);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (FrmEinzugsgebietAssistent);
      this.Load += new EventHandler(this.FrmEinzugsgebietAssistent_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
