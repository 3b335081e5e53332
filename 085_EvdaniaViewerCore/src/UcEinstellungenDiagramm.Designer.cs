#pragma warning disable

namespace Evdania.Viewer.Core;

partial class UcEinstellungenDiagramm
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcEinstellungenDiagramm));
        this.cmdSetDefault = new System.Windows.Forms.Button();
        this.gb = new System.Windows.Forms.GroupBox();
        this.label5 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.chkBenDefGroesseGLinieInClipboard = new System.Windows.Forms.CheckBox();
        this.label1 = new System.Windows.Forms.Label();
        this.txtClipboardHeight = new Evdania.Gui.Controls.NumericTextBox();
        this.txtClipboardWith = new Evdania.Gui.Controls.NumericTextBox();
        this.lblFont = new System.Windows.Forms.Label();
        this.lblLinienstaerke = new System.Windows.Forms.Label();
        this.cmbLine = new Evdania.Gui.Controls.ComboLineThickness();
        this.lblSchrift = new System.Windows.Forms.Label();
        this.cmdSelectFont = new System.Windows.Forms.Button();
        this.gb.SuspendLayout();
        this.SuspendLayout();
        // 
        // cmdSetDefault
        // 
        resources.ApplyResources(this.cmdSetDefault, "cmdSetDefault");
        this.cmdSetDefault.Name = "cmdSetDefault";
        this.cmdSetDefault.UseVisualStyleBackColor = true;
        this.cmdSetDefault.Click += new System.EventHandler(this.cmdSetDefaultFont_Click);
        // 
        // gb
        // 
        this.gb.Controls.Add(this.label5);
        this.gb.Controls.Add(this.label4);
        this.gb.Controls.Add(this.label3);
        this.gb.Controls.Add(this.label2);
        this.gb.Controls.Add(this.chkBenDefGroesseGLinieInClipboard);
        this.gb.Controls.Add(this.label1);
        this.gb.Controls.Add(this.txtClipboardHeight);
        this.gb.Controls.Add(this.txtClipboardWith);
        this.gb.Controls.Add(this.lblFont);
        this.gb.Controls.Add(this.lblLinienstaerke);
        this.gb.Controls.Add(this.cmdSetDefault);
        this.gb.Controls.Add(this.cmbLine);
        this.gb.Controls.Add(this.lblSchrift);
        this.gb.Controls.Add(this.cmdSelectFont);
        resources.ApplyResources(this.gb, "gb");
        this.gb.Name = "gb";
        this.gb.TabStop = false;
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
        // label3
        // 
        resources.ApplyResources(this.label3, "label3");
        this.label3.Name = "label3";
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, "label2");
        this.label2.Name = "label2";
        // 
        // chkBenDefGroesseGLinieInClipboard
        // 
        resources.ApplyResources(this.chkBenDefGroesseGLinieInClipboard, "chkBenDefGroesseGLinieInClipboard");
        this.chkBenDefGroesseGLinieInClipboard.Name = "chkBenDefGroesseGLinieInClipboard";
        this.chkBenDefGroesseGLinieInClipboard.UseVisualStyleBackColor = true;
        this.chkBenDefGroesseGLinieInClipboard.CheckedChanged += new System.EventHandler(this.chkBenDefGroesseGLinieInClipboard_CheckedChanged);
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // txtClipboardHeight
        // 
        this.txtClipboardHeight.AllowDigits = false;
        this.txtClipboardHeight.AllowGroupSeperator = false;
        this.txtClipboardHeight.AllowNegativ = false;
        this.txtClipboardHeight.FractionalDigits = -1;
        resources.ApplyResources(this.txtClipboardHeight, "txtClipboardHeight");
        this.txtClipboardHeight.Name = "txtClipboardHeight";
        // 
        // txtClipboardWith
        // 
        this.txtClipboardWith.AllowDigits = false;
        this.txtClipboardWith.AllowGroupSeperator = false;
        this.txtClipboardWith.AllowNegativ = false;
        this.txtClipboardWith.FractionalDigits = -1;
        resources.ApplyResources(this.txtClipboardWith, "txtClipboardWith");
        this.txtClipboardWith.Name = "txtClipboardWith";
        // 
        // lblFont
        // 
        this.lblFont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        resources.ApplyResources(this.lblFont, "lblFont");
        this.lblFont.Name = "lblFont";
        // 
        // lblLinienstaerke
        // 
        resources.ApplyResources(this.lblLinienstaerke, "lblLinienstaerke");
        this.lblLinienstaerke.Name = "lblLinienstaerke";
        // 
        // cmbLine
        // 
        this.cmbLine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cmbLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbLine.FormattingEnabled = true;
        this.cmbLine.Items.AddRange(new object[] {
            resources.GetObject("cmbLine.Items"),
            resources.GetObject("cmbLine.Items1"),
            resources.GetObject("cmbLine.Items2"),
            resources.GetObject("cmbLine.Items3"),
            resources.GetObject("cmbLine.Items4"),
            resources.GetObject("cmbLine.Items5"),
            resources.GetObject("cmbLine.Items6"),
            resources.GetObject("cmbLine.Items7"),
            resources.GetObject("cmbLine.Items8"),
            resources.GetObject("cmbLine.Items9")});
        resources.ApplyResources(this.cmbLine, "cmbLine");
        this.cmbLine.Name = "cmbLine";
        // 
        // lblSchrift
        // 
        resources.ApplyResources(this.lblSchrift, "lblSchrift");
        this.lblSchrift.Name = "lblSchrift";
        // 
        // cmdSelectFont
        // 
        resources.ApplyResources(this.cmdSelectFont, "cmdSelectFont");
        this.cmdSelectFont.Name = "cmdSelectFont";
        this.cmdSelectFont.UseVisualStyleBackColor = true;
        this.cmdSelectFont.Click += new System.EventHandler(this.cmdSelectFont_Click);
        // 
        // UcEinstellungenDiagramm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gb);
        this.Name = "UcEinstellungenDiagramm";
        this.Load += new System.EventHandler(this.UcEinstellungenDiagramm_Load);
        this.gb.ResumeLayout(false);
        this.gb.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button cmdSetDefault;
    private System.Windows.Forms.GroupBox gb;
    private System.Windows.Forms.Label lblLinienstaerke;
    private Evdania.Gui.Controls.ComboLineThickness cmbLine;
    private System.Windows.Forms.Label lblSchrift;
    private System.Windows.Forms.Button cmdSelectFont;
    private System.Windows.Forms.Label lblFont;
    private System.Windows.Forms.CheckBox chkBenDefGroesseGLinieInClipboard;
    private System.Windows.Forms.Label label1;
    private Evdania.Gui.Controls.NumericTextBox txtClipboardHeight;
    private Evdania.Gui.Controls.NumericTextBox txtClipboardWith;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
}
