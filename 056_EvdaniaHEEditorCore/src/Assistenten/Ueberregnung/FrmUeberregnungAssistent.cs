/*
 * A Windows Forms dialog that runs one of two rain-assignment procedures on the system passed to
 * the constructor: an inverse-distance run through UeberregnungWorkerIDW, or a Thiessen polygon
 * run through UeberregnungWorker. Loading fills the parameter-set combo box from that system and
 * enables only the option group that matches the selected radio button. Execute checks the inputs
 * for the chosen procedure, stopping at the first failed check with an error box. It then runs the
 * worker under a wait cursor and shows the returned UeberregnungResult message.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using PelraRo;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Evdania.HE_Editor.Core.Assistenten.Ueberregnung;

/// <summary>
/// Assistent zur Zuordnung der Regenschreiber
/// </summary>
public class FrmUeberregnungAssistent : FrmBasis
{
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The only data source of the dialog; the parameter-set list, the rain-gauge list and the name
    /// lookup all read from it.
    /// </summary>
    private EvdaniaSystem extranSystem;
    private RadioButton rbInversDistanz;
    private GroupBox grpInvers;
    private Label evdaniaLabel_Name2;
    private Label evdaniaLabel_Name1;
    private NumericTextBox txtExpoAbs;
    private NumericTextBox txtAuflRast;
    private Label lblUnit;
    private Label label1;
    private ComboBox cbHysPar;
    private Button btnSelect;
    private Label lblDateiname;
    private CheckBox chkNeuHysPar;
    private GroupBox grpThiessen;
    private CheckBox chkThiessenPolyAnsicht;
    private Button btnHelp;
    private Button btnClose;
    private Button btnExecute;
    private TextBox txtDateiname;
    private RegenStatistik RegReihe;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.RadioButton rbThiessenPoly;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="FrmUeberregnungAssistent"/> Klasse.
    /// </summary>
    /// <param name="evdaniaSystem">Extran System</param>
    public FrmUeberregnungAssistent(EvdaniaSystem evdaniaSystem)
	{
	    InitializeComponent();

        extranSystem = evdaniaSystem;
	}

    #region Events
    private void btnHelp_Click(object sender, EventArgs e)
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.UberregnungsAssistent);
    }

    /// <summary>
    /// Ordner auswählen
    /// </summary>
    private void btnSelect_Click(object sender, EventArgs e)
    {
        CommonOpenFileDialog fd = new CommonOpenFileDialog();
        fd.IsFolderPicker = true;

        if (fd.ShowDialog() == CommonFileDialogResult.Ok)
        {
            txtDateiname.Text = fd.FileName;
        }
    }

    private void FrmUeberregnungAssistent2_Load(object sender, EventArgs e)
    {
        // The combo box is filled before the groups are synced, so a parameter set is already
        // selected when the inverse-distance group becomes enabled.
        InitHystemCB();

        // The designer starts with rbThiessenPoly checked, so this call disables grpInvers and
        // enables grpThiessen on first display.
        rb_CheckedChanged(this, null);
    }

    /// <summary>
    /// ComboBox Hystemparametersätze
    /// </summary>
    private void InitHystemCB()
    {
        cbHysPar.Items.Clear();
        foreach (HystemParametersatzDO parSatz in extranSystem.GetList<HystemParametersatzDO>())
        {
            cbHysPar.Items.Add(parSatz.Name);
        }

        if (cbHysPar.Items.Count > 0)
        {
            // Preselecting the first entry gives cbHysPar.Text a value. With DropDownList style
            // the text is the set's name, which btnExecute_Click uses for its by-name lookup. With
            // no sets the text stays empty, and execute reports that a set must be given.
            cbHysPar.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Prüft ob bei allen Regenschreibern XY¬Koordinaten angegeben sind
    /// </summary>
    public bool CheckRSKoords()
    {
        foreach (RegenschreiberDO rs in extranSystem.GetList<RegenschreiberDO>())
        {
            // A null coordinate and a coordinate of exactly 0 both count as missing. For example,
            // a gauge at X 0, Y 5000 fails the check.
            if (rs.XKoordinate != null && rs.XKoordinate != 0 && rs.YKoordinate != null && rs.YKoordinate != 0)
            {
                continue;
            }

            return false;
        }

        // Also reached when the system has no rain gauges at all.
        return true;
    }

    /// <summary>
    /// Prüft, ob Ausfälle in den Regenreihen standardmäßig der in übergebenem Hystemparametersatz 
    /// verwendet werden und in jeder auf Ausfall geprüften Regenreihe dieselben Zeitpunkte vorhanden
    /// sind und immer ein Wert vorhanden ist. 
    /// </summary>
    public bool CheckAusfall(HystemParametersatzDO par)
    {
        bool erg = true;

        // Parameter sets whose series source is IDW skip the gap check entirely and pass.
        if (par.HerkunftRegenreihe != HystemParametersatzDO.EHerkunftRegenreihe.IDW)
        {
            foreach (RegenschreiberZuordnungDO z in par.GetRegenschreiberZuordnung())
            {
                //für alle Zuordnungen prüfen, ob in der gefundenen Regenreihe zwischen Simulationsanfang und Simulationsende Ausfälle vorhanden sind
                if (z.RegenreiheRef != null
                    && z.RegenreiheRef.Niederschlag
                            .Where(ikvp => ikvp.Key >= par.SimulationAnfang &&
                                            ikvp.Key <= par.SimulationEnde &&
                                            !ikvp.Value.HasValue) //Ausfall
                            .Any()
                    )
                {
                    return false;
                }
            }

        }

        return erg;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnExecute_Click(object sender, EventArgs e)
    {
        if (rbInversDistanz.Checked)
        {
            #region Prüfung Inversdistanzverfahren
            if (string.IsNullOrEmpty(cbHysPar.Text))
            {
                MessageBox.Show(this, Properties.Resources.HysParAngeben, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The lookup runs before the remaining checks, and pSatz is only used from the
            // gauge-count check onward.
            var pSatz = extranSystem.GetByName<HystemParametersatzDO>(cbHysPar.Text, false);

            if (!CheckRSKoords())
            {
                MessageBox.Show(this, Properties.Resources.ThiessenRSErrorRsOhneKoordinaten, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtExpoAbs.Text) ||
                string.IsNullOrWhiteSpace(txtAuflRast.Text) ||
                string.IsNullOrWhiteSpace(txtDateiname.Text) |
                string.IsNullOrEmpty(cbHysPar.Text)
                )
            {
                MessageBox.Show(this, Properties.Resources.EinfaerbenAngabenVervollstaendigen, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Inverse distance needs a set whose gauges are assigned evenly and which has at least
            // two gauge assignments. One assignment, or any other source type, is rejected with
            // the same message.
            if (pSatz.HerkunftRegenreihe != HystemParametersatzDO.EHerkunftRegenreihe.RegenschreiberGleichmaessig || pSatz.GetRegenschreiberZuordnung().Count() < 2)
            {
                MessageBox.Show(this, Properties.Resources.InversHysErrorMin2Regenschreiber, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CheckAusfall(pSatz))
            {
                MessageBox.Show(this, Properties.Resources.InversHysErrorAusfaelleVorhanden, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The target must already exist as a directory; it is not created here.
            if (!System.IO.Directory.Exists(txtDateiname.Text))
            {
                MessageBox.Show(this, string.Format(Properties.Resources.VerzExistiertNicht, txtDateiname.Text), Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion

            UeberregnungWorkerIDW wb = new UeberregnungWorkerIDW(extranSystem);
            UeberregnungResult result;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The exponent and grid resolution are passed as integers. The check box decides
                // whether a new parameter set is requested from the worker.
                result = wb.DoZuordnungIDW(pSatz, txtExpoAbs.IntValue, chkNeuHysPar.Checked, txtAuflRast.IntValue, txtDateiname.Text);
            }
            finally
            {
                // The finally block restores the cursor even when the worker throws. In that case
                // the exception propagates and no result box appears.
                this.Cursor = Cursors.Default;
            }           
            
            MessageBox.Show(this, result.Message, result.Success ? Properties.Resources.Meldung : Properties.Resources.Fehler);
        }
        else if (rbThiessenPoly.Checked)
        {
            #region Prüfung Thiessenpolygonverfahren
            // The polygon method needs at least two rain gauges in the system; coordinates are not
            // checked on this path.
            if (extranSystem.GetList<RegenschreiberDO>().Count() < 2)
            {
                MessageBox.Show(this, Properties.Resources.ThiessenRSError1, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            #endregion

            UeberregnungWorker wb = new UeberregnungWorker(extranSystem);
            UeberregnungResult result;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                result = wb.DoZuordnungThiessen();

                // The editor view is asked to draw polygons only for a successful run that
                // returned at least one. The check box value is passed along as the view's display
                // flag.
                if (result.Success && result.ListPolygons != null && result.ListPolygons.Any())
                {
                    ((IEditorView)EditorManager.Manager.NetzansichtOwner.GetView()).ShowThiessenPolygone(chkThiessenPolyAnsicht.Checked, result.ListPolygons);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            MessageBox.Show(this, result.Message, result.Success ? Properties.Resources.Meldung : Properties.Resources.Fehler);
        }
    }
    #endregion

    /// <summary>
    /// Only rbThiessenPoly is wired to this handler. Because both radio buttons sit in panel1 and
    /// exclude each other, checking either one changes rbThiessenPoly and raises the event.
    /// </summary>
    private void rb_CheckedChanged(object sender, EventArgs e)
    {
        grpInvers.Enabled = rbInversDistanz.Checked;
        grpThiessen.Enabled = !rbInversDistanz.Checked;
    }

    /// <summary> 
    /// Verwendete Ressourcen bereinigen. 
    /// </summary> 
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param> 
    protected override void Dispose(bool disposing)
    {
        // components is only non-null when the designer has added container-managed components.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code
    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden. 
    /// </summary> 
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUeberregnungAssistent));
        this.rbInversDistanz = new System.Windows.Forms.RadioButton();
        this.grpInvers = new System.Windows.Forms.GroupBox();
        this.txtDateiname = new System.Windows.Forms.TextBox();
        this.evdaniaLabel_Name2 = new System.Windows.Forms.Label();
        this.evdaniaLabel_Name1 = new System.Windows.Forms.Label();
        this.txtExpoAbs = new Evdania.Gui.Controls.NumericTextBox();
        this.txtAuflRast = new Evdania.Gui.Controls.NumericTextBox();
        this.lblUnit = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.cbHysPar = new System.Windows.Forms.ComboBox();
        this.btnSelect = new System.Windows.Forms.Button();
        this.lblDateiname = new System.Windows.Forms.Label();
        this.chkNeuHysPar = new System.Windows.Forms.CheckBox();
        this.grpThiessen = new System.Windows.Forms.GroupBox();
        this.chkThiessenPolyAnsicht = new System.Windows.Forms.CheckBox();
        this.btnHelp = new System.Windows.Forms.Button();
        this.btnClose = new System.Windows.Forms.Button();
        this.btnExecute = new System.Windows.Forms.Button();
        this.panel1 = new System.Windows.Forms.Panel();
        this.rbThiessenPoly = new System.Windows.Forms.RadioButton();
        this.grpInvers.SuspendLayout();
        this.grpThiessen.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // rbInversDistanz
        // 
        resources.ApplyResources(this.rbInversDistanz, "rbInversDistanz");
        this.rbInversDistanz.Name = "rbInversDistanz";
        this.rbInversDistanz.UseVisualStyleBackColor = true;
        // 
        // grpInvers
        // 
        this.grpInvers.Controls.Add(this.txtDateiname);
        this.grpInvers.Controls.Add(this.evdaniaLabel_Name2);
        this.grpInvers.Controls.Add(this.evdaniaLabel_Name1);
        this.grpInvers.Controls.Add(this.txtExpoAbs);
        this.grpInvers.Controls.Add(this.txtAuflRast);
        this.grpInvers.Controls.Add(this.lblUnit);
        this.grpInvers.Controls.Add(this.label1);
        this.grpInvers.Controls.Add(this.cbHysPar);
        this.grpInvers.Controls.Add(this.btnSelect);
        this.grpInvers.Controls.Add(this.lblDateiname);
        this.grpInvers.Controls.Add(this.chkNeuHysPar);
        resources.ApplyResources(this.grpInvers, "grpInvers");
        this.grpInvers.Name = "grpInvers";
        this.grpInvers.TabStop = false;
        // 
        // txtDateiname
        // 
        resources.ApplyResources(this.txtDateiname, "txtDateiname");
        this.txtDateiname.Name = "txtDateiname";
        // 
        // evdaniaLabel_Name2
        // 
        resources.ApplyResources(this.evdaniaLabel_Name2, "evdaniaLabel_Name2");
        this.evdaniaLabel_Name2.Name = "evdaniaLabel_Name2";
        // 
        // evdaniaLabel_Name1
        // 
        resources.ApplyResources(this.evdaniaLabel_Name1, "evdaniaLabel_Name1");
        this.evdaniaLabel_Name1.Name = "evdaniaLabel_Name1";
        // 
        // txtExpoAbs
        // 
        this.txtExpoAbs.AllowDigits = false;
        this.txtExpoAbs.AllowGroupSeperator = false;
        this.txtExpoAbs.AllowNegativ = false;
        this.txtExpoAbs.FractionalDigits = -1;
        resources.ApplyResources(this.txtExpoAbs, "txtExpoAbs");
        this.txtExpoAbs.Name = "txtExpoAbs";
        // 
        // txtAuflRast
        // 
        this.txtAuflRast.AllowDigits = false;
        this.txtAuflRast.AllowGroupSeperator = false;
        this.txtAuflRast.AllowNegativ = false;
        this.txtAuflRast.FractionalDigits = -1;
        resources.ApplyResources(this.txtAuflRast, "txtAuflRast");
        this.txtAuflRast.Name = "txtAuflRast";
        // 
        // lblUnit
        // 
        resources.ApplyResources(this.lblUnit, "lblUnit");
        this.lblUnit.Name = "lblUnit";
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // cbHysPar
        // 
        this.cbHysPar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbHysPar.FormattingEnabled = true;
        resources.ApplyResources(this.cbHysPar, "cbHysPar");
        this.cbHysPar.Name = "cbHysPar";
        // 
        // btnSelect
        // 
        resources.ApplyResources(this.btnSelect, "btnSelect");
        this.btnSelect.Name = "btnSelect";
        this.btnSelect.UseVisualStyleBackColor = true;
        this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
        // 
        // lblDateiname
        // 
        resources.ApplyResources(this.lblDateiname, "lblDateiname");
        this.lblDateiname.Name = "lblDateiname";
        // 
        // chkNeuHysPar
        // 
        resources.ApplyResources(this.chkNeuHysPar, "chkNeuHysPar");
        this.chkNeuHysPar.Checked = true;
        this.chkNeuHysPar.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkNeuHysPar.Name = "chkNeuHysPar";
        this.chkNeuHysPar.UseVisualStyleBackColor = true;
        // 
        // grpThiessen
        // 
        this.grpThiessen.Controls.Add(this.chkThiessenPolyAnsicht);
        resources.ApplyResources(this.grpThiessen, "grpThiessen");
        this.grpThiessen.Name = "grpThiessen";
        this.grpThiessen.TabStop = false;
        // 
        // chkThiessenPolyAnsicht
        // 
        resources.ApplyResources(this.chkThiessenPolyAnsicht, "chkThiessenPolyAnsicht");
        this.chkThiessenPolyAnsicht.Checked = true;
        this.chkThiessenPolyAnsicht.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkThiessenPolyAnsicht.Name = "chkThiessenPolyAnsicht";
        this.chkThiessenPolyAnsicht.UseVisualStyleBackColor = true;
        // 
        // btnHelp
        // 
        resources.ApplyResources(this.btnHelp, "btnHelp");
        this.btnHelp.Name = "btnHelp";
        this.btnHelp.UseVisualStyleBackColor = true;
        this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
        // 
        // btnClose
        // 
        resources.ApplyResources(this.btnClose, "btnClose");
        this.btnClose.Name = "btnClose";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        // 
        // btnExecute
        // 
        resources.ApplyResources(this.btnExecute, "btnExecute");
        this.btnExecute.Name = "btnExecute";
        this.btnExecute.UseVisualStyleBackColor = true;
        this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.rbThiessenPoly);
        this.panel1.Controls.Add(this.grpThiessen);
        this.panel1.Controls.Add(this.grpInvers);
        this.panel1.Controls.Add(this.rbInversDistanz);
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Name = "panel1";
        // 
        // rbThiessenPoly
        // 
        resources.ApplyResources(this.rbThiessenPoly, "rbThiessenPoly");
        this.rbThiessenPoly.Checked = true;
        this.rbThiessenPoly.Name = "rbThiessenPoly";
        this.rbThiessenPoly.TabStop = true;
        this.rbThiessenPoly.UseVisualStyleBackColor = true;
        this.rbThiessenPoly.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
        // 
        // FrmUeberregnungAssistent
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.btnHelp);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.btnExecute);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FrmUeberregnungAssistent";
        this.Load += new System.EventHandler(this.FrmUeberregnungAssistent2_Load);
        this.grpInvers.ResumeLayout(false);
        this.grpInvers.PerformLayout();
        this.grpThiessen.ResumeLayout(false);
        this.grpThiessen.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion
}
