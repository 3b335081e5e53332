using System.Drawing;
using System.Windows.Forms;
using Evdania.Gips.LangzeitThemenplan.controls;
using Evdania.Gui.Controls;

namespace Evdania.Gips;

partial class FrmDurchdringendeHaltungen
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if(disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDurchdringendeHaltungen));
        btnOK = new Button();
        chkSelectHaltungen = new CheckBox();
        grpVergroesserung = new GroupBox();
        lblUnitMM = new Label();
        lblFaktor = new Label();
        lblBetrag = new Label();
        mtbScaleFactor = new MaskedTextBox();
        mtbBetrag = new MaskedTextBox();
        btnCancel = new Button();
        btnHelp = new Button();
        label1 = new Label();
        ctrlColorPicker21 = new CtrlColorPicker2();
        grpVergroesserung.SuspendLayout();
        SuspendLayout();
        // 
        // btnOK
        // 
        resources.ApplyResources(btnOK, "btnOK");
        btnOK.Name = "btnOK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        // 
        // chkSelectHaltungen
        // 
        resources.ApplyResources(chkSelectHaltungen, "chkSelectHaltungen");
        chkSelectHaltungen.Checked = true;
        chkSelectHaltungen.CheckState = CheckState.Checked;
        chkSelectHaltungen.Name = "chkSelectHaltungen";
        chkSelectHaltungen.UseVisualStyleBackColor = true;
        // 
        // grpVergroesserung
        // 
        grpVergroesserung.Controls.Add(lblUnitMM);
        grpVergroesserung.Controls.Add(lblFaktor);
        grpVergroesserung.Controls.Add(lblBetrag);
        grpVergroesserung.Controls.Add(mtbScaleFactor);
        grpVergroesserung.Controls.Add(mtbBetrag);
        resources.ApplyResources(grpVergroesserung, "grpVergroesserung");
        grpVergroesserung.Name = "grpVergroesserung";
        grpVergroesserung.TabStop = false;
        // 
        // lblUnitMM
        // 
        resources.ApplyResources(lblUnitMM, "lblUnitMM");
        lblUnitMM.Name = "lblUnitMM";
        // 
        // lblFaktor
        // 
        resources.ApplyResources(lblFaktor, "lblFaktor");
        lblFaktor.Name = "lblFaktor";
        // 
        // lblBetrag
        // 
        resources.ApplyResources(lblBetrag, "lblBetrag");
        lblBetrag.Name = "lblBetrag";
        // 
        // mtbScaleFactor
        // 
        resources.ApplyResources(mtbScaleFactor, "mtbScaleFactor");
        mtbScaleFactor.Name = "mtbScaleFactor";
        // 
        // mtbBetrag
        // 
        resources.ApplyResources(mtbBetrag, "mtbBetrag");
        mtbBetrag.Name = "mtbBetrag";
        // 
        // btnCancel
        // 
        resources.ApplyResources(btnCancel, "btnCancel");
        btnCancel.Name = "btnCancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        // 
        // btnHelp
        // 
        resources.ApplyResources(btnHelp, "btnHelp");
        btnHelp.Name = "btnHelp";
        btnHelp.UseVisualStyleBackColor = true;
        btnHelp.Click += btnHelp_Click;
        // 
        // label1
        // 
        resources.ApplyResources(label1, "label1");
        label1.Name = "label1";
        // 
        // ctrlColorPicker21
        // 
        ctrlColorPicker21.ButtonLocation = new Point(0, 0);
        ctrlColorPicker21.ButtonSize = new Size(46, 21);
        ctrlColorPicker21.ByLayer = false;
        ctrlColorPicker21.EvdaniaColor = null;
        resources.ApplyResources(ctrlColorPicker21, "ctrlColorPicker21");
        ctrlColorPicker21.Name = "ctrlColorPicker21";
        ctrlColorPicker21.ShowACITab = true;
        ctrlColorPicker21.ShowTrueColorTab = false;
        // 
        // FrmDurchdringendeHaltungen
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(label1);
        Controls.Add(ctrlColorPicker21);
        Controls.Add(btnHelp);
        Controls.Add(btnCancel);
        Controls.Add(grpVergroesserung);
        Controls.Add(chkSelectHaltungen);
        Controls.Add(btnOK);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FrmDurchdringendeHaltungen";
        Load += FrmDurchdringendeHaltungen_Load;
        grpVergroesserung.ResumeLayout(false);
        grpVergroesserung.PerformLayout();
        ResumeLayout(false);
        PerformLayout();

    }

    #endregion

    private Button btnOK;
    private CheckBox chkSelectHaltungen;
    private GroupBox grpVergroesserung;
    private Label lblFaktor;
    private Label lblBetrag;
    private MaskedTextBox mtbScaleFactor;
    private MaskedTextBox mtbBetrag;
    private Label lblUnitMM;
    private Button btnCancel;
    private Button btnHelp;
    private CtrlColorPicker2 ctrlColorPicker21;
    private Label label1;
}
