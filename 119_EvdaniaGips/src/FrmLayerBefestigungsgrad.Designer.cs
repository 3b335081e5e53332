using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.Gips;

partial class FrmLayerBefestigungsgrad
{
    private IContainer components;
    private GroupBox grpInputOrigin;
    private Label lblAuswahl;
    private RadioButton rbLayer;
    private RadioButton rbSelection;
    private Label lblAuswahlStatic;
    private Button btnDiscardPickset;
    private Button btnPickPolylines;
    private Evdania.Acad.LayerComboBox layerComboBox1;
    private GroupBox groupBox1;
    private Button btnInvSelection;
    private Button btnSelectNone;
    private Button btnSelectAll;
    private CheckedListBox checkedListBox1;
    private Button btnInitDefaultLayer;
    private Button btnHelp;
    private Button btnCancel;
    private Button btnOK;
    private NumericUpDown numericUpDown1;
    private Label label1;
    private UCVerschneidungAbflussparameterAuswahl ucVerschneidungAbflussparameterAuswahl1;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(FrmLayerBefestigungsgrad));
        grpInputOrigin = new GroupBox();
        lblAuswahl = new Label();
        rbLayer = new RadioButton();
        rbSelection = new RadioButton();
        lblAuswahlStatic = new Label();
        btnDiscardPickset = new Button();
        btnPickPolylines = new Button();
        layerComboBox1 = new Evdania.Acad.LayerComboBox(components);
        groupBox1 = new GroupBox();
        label1 = new Label();
        numericUpDown1 = new NumericUpDown();
        btnInvSelection = new Button();
        btnSelectNone = new Button();
        btnSelectAll = new Button();
        checkedListBox1 = new CheckedListBox();
        btnInitDefaultLayer = new Button();
        btnHelp = new Button();
        btnCancel = new Button();
        btnOK = new Button();
        ucVerschneidungAbflussparameterAuswahl1 = new UCVerschneidungAbflussparameterAuswahl();
        grpInputOrigin.SuspendLayout();
        groupBox1.SuspendLayout();
        ((ISupportInitialize)numericUpDown1).BeginInit();
        SuspendLayout();
        //
        // grpInputOrigin
        //
        grpInputOrigin.Controls.Add(lblAuswahl);
        grpInputOrigin.Controls.Add(rbLayer);
        grpInputOrigin.Controls.Add(rbSelection);
        grpInputOrigin.Controls.Add(lblAuswahlStatic);
        grpInputOrigin.Controls.Add(btnDiscardPickset);
        grpInputOrigin.Controls.Add(btnPickPolylines);
        grpInputOrigin.Controls.Add(layerComboBox1);
        resources.ApplyResources(grpInputOrigin, "grpInputOrigin");
        grpInputOrigin.Name = "grpInputOrigin";
        grpInputOrigin.TabStop = false;
        //
        // lblAuswahl
        //
        resources.ApplyResources(lblAuswahl, "lblAuswahl");
        lblAuswahl.Name = "lblAuswahl";
        //
        // rbLayer
        //
        resources.ApplyResources(rbLayer, "rbLayer");
        rbLayer.Checked = true;
        rbLayer.Name = "rbLayer";
        rbLayer.TabStop = true;
        rbLayer.Tag = "Layer";
        rbLayer.UseVisualStyleBackColor = true;
        //
        // rbSelection
        //
        resources.ApplyResources(rbSelection, "rbSelection");
        rbSelection.Name = "rbSelection";
        rbSelection.Tag = "Auswahl";
        rbSelection.UseVisualStyleBackColor = true;
        rbSelection.CheckedChanged += rbSelection_CheckedChanged;
        //
        // lblAuswahlStatic
        //
        resources.ApplyResources(lblAuswahlStatic, "lblAuswahlStatic");
        lblAuswahlStatic.Name = "lblAuswahlStatic";
        //
        // btnDiscardPickset
        //
        resources.ApplyResources(btnDiscardPickset, "btnDiscardPickset");
        btnDiscardPickset.Name = "btnDiscardPickset";
        btnDiscardPickset.UseVisualStyleBackColor = true;
        //
        // btnPickPolylines
        //
        resources.ApplyResources(btnPickPolylines, "btnPickPolylines");
        btnPickPolylines.Name = "btnPickPolylines";
        btnPickPolylines.UseVisualStyleBackColor = true;
        btnPickPolylines.Click += btnPickPolylines_Click;
        //
        // layerComboBox1
        //
        layerComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        layerComboBox1.FormattingEnabled = true;
        resources.ApplyResources(layerComboBox1, "layerComboBox1");
        layerComboBox1.Name = "layerComboBox1";
        layerComboBox1.Sorted = true;
        //
        // groupBox1
        //
        groupBox1.Controls.Add(label1);
        groupBox1.Controls.Add(numericUpDown1);
        groupBox1.Controls.Add(btnInvSelection);
        groupBox1.Controls.Add(btnSelectNone);
        groupBox1.Controls.Add(btnSelectAll);
        groupBox1.Controls.Add(checkedListBox1);
        groupBox1.Controls.Add(btnInitDefaultLayer);
        resources.ApplyResources(groupBox1, "groupBox1");
        groupBox1.Name = "groupBox1";
        groupBox1.TabStop = false;
        //
        // label1
        //
        resources.ApplyResources(label1, "label1");
        label1.Name = "label1";
        //
        // numericUpDown1
        //
        resources.ApplyResources(numericUpDown1, "numericUpDown1");
        numericUpDown1.Minimum = new decimal(new[] { 1, 0, 0, 0 });
        numericUpDown1.Name = "numericUpDown1";
        numericUpDown1.Value = new decimal(new[] { 10, 0, 0, 0 });
        //
        // btnInvSelection
        //
        resources.ApplyResources(btnInvSelection, "btnInvSelection");
        btnInvSelection.Name = "btnInvSelection";
        btnInvSelection.UseVisualStyleBackColor = true;
        btnInvSelection.Click += btnInvSelection_Click;
        //
        // btnSelectNone
        //
        resources.ApplyResources(btnSelectNone, "btnSelectNone");
        btnSelectNone.Name = "btnSelectNone";
        btnSelectNone.UseVisualStyleBackColor = true;
        btnSelectNone.Click += btnSelectNone_Click;
        //
        // btnSelectAll
        //
        resources.ApplyResources(btnSelectAll, "btnSelectAll");
        btnSelectAll.Name = "btnSelectAll";
        btnSelectAll.UseVisualStyleBackColor = true;
        btnSelectAll.Click += btnSelectAll_Click;
        //
        // checkedListBox1
        //
        checkedListBox1.FormattingEnabled = true;
        resources.ApplyResources(checkedListBox1, "checkedListBox1");
        checkedListBox1.Name = "checkedListBox1";
        //
        // btnInitDefaultLayer
        //
        resources.ApplyResources(btnInitDefaultLayer, "btnInitDefaultLayer");
        btnInitDefaultLayer.Name = "btnInitDefaultLayer";
        btnInitDefaultLayer.UseVisualStyleBackColor = true;
        btnInitDefaultLayer.Click += btnInitDefaultLayer_Click;
        //
        // btnHelp
        //
        resources.ApplyResources(btnHelp, "btnHelp");
        btnHelp.Name = "btnHelp";
        btnHelp.UseVisualStyleBackColor = true;
        //
        // btnCancel
        //
        btnCancel.DialogResult = DialogResult.Cancel;
        resources.ApplyResources(btnCancel, "btnCancel");
        btnCancel.Name = "btnCancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        //
        // btnOK
        //
        resources.ApplyResources(btnOK, "btnOK");
        btnOK.Name = "btnOK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        //
        // ucVerschneidungAbflussparameterAuswahl1
        //
        resources.ApplyResources(ucVerschneidungAbflussparameterAuswahl1, "ucVerschneidungAbflussparameterAuswahl1");
        ucVerschneidungAbflussparameterAuswahl1.Name = "ucVerschneidungAbflussparameterAuswahl1";
        //
        // FrmLayerBefestigungsgrad
        //
        AcceptButton = btnOK;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        Controls.Add(ucVerschneidungAbflussparameterAuswahl1);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        Controls.Add(btnHelp);
        Controls.Add(groupBox1);
        Controls.Add(grpInputOrigin);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        Name = "FrmLayerBefestigungsgrad";
        grpInputOrigin.ResumeLayout(false);
        grpInputOrigin.PerformLayout();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        ((ISupportInitialize)numericUpDown1).EndInit();
        ResumeLayout(false);
    }
}
