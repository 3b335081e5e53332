using System;

namespace Evdania.HE_Editor
{
  partial class UCEinstellungenIndividualkonzept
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
      this.gbIndividualkonzept = new System.Windows.Forms.GroupBox();
      this.txtStrassenEinlaufPro100m = new Evdania.Gui.Controls.NumericTextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.lblHausanschluesse = new System.Windows.Forms.Label();
      this.txtHausanschluessePro100m = new Evdania.Gui.Controls.NumericTextBox();
      this.gbIndividualkonzept.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbIndividualkonzept
      // 
      this.gbIndividualkonzept.Controls.Add(this.txtStrassenEinlaufPro100m);
      this.gbIndividualkonzept.Controls.Add(this.label1);
      this.gbIndividualkonzept.Controls.Add(this.lblHausanschluesse);
      this.gbIndividualkonzept.Controls.Add(this.txtHausanschluessePro100m);
      this.gbIndividualkonzept.Location = new System.Drawing.Point(24, 25);
      this.gbIndividualkonzept.Name = "gbIndividualkonzept";
      this.gbIndividualkonzept.Size = new System.Drawing.Size(336, 113);
      this.gbIndividualkonzept.TabIndex = 2;
      this.gbIndividualkonzept.TabStop = false;
      this.gbIndividualkonzept.Text = "Individualkonzept";
      // 
      // txtStrassenEinlaufPro100m
      // 
      this.txtStrassenEinlaufPro100m.AllowDigits = false;
      this.txtStrassenEinlaufPro100m.AllowGroupSeperator = false;
      this.txtStrassenEinlaufPro100m.AllowNegativ = false;
      this.txtStrassenEinlaufPro100m.Location = new System.Drawing.Point(230, 66);
      this.txtStrassenEinlaufPro100m.Name = "txtStrassenEinlaufPro100m";
      this.txtStrassenEinlaufPro100m.Size = new System.Drawing.Size(60, 20);
      this.txtStrassenEinlaufPro100m.TabIndex = 3;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(17, 69);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(166, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "Anzahl Straßeneinläufe auf 100 m";
      // 
      // lblHausanschluesse
      // 
      this.lblHausanschluesse.AutoSize = true;
      this.lblHausanschluesse.Location = new System.Drawing.Point(17, 29);
      this.lblHausanschluesse.Name = "lblHausanschluesse";
      this.lblHausanschluesse.Size = new System.Drawing.Size(170, 13);
      this.lblHausanschluesse.TabIndex = 1;
      this.lblHausanschluesse.Text = "Anzahl Hausanschlüsse auf 100 m";
      // 
      // txtHausanschluessePro100m
      // 
      this.txtHausanschluessePro100m.AllowDigits = false;
      this.txtHausanschluessePro100m.AllowGroupSeperator = false;
      this.txtHausanschluessePro100m.AllowNegativ = false;
      this.txtHausanschluessePro100m.Location = new System.Drawing.Point(230, 29);
      this.txtHausanschluessePro100m.Name = "txtHausanschluessePro100m";
      this.txtHausanschluessePro100m.Size = new System.Drawing.Size(60, 20);
      this.txtHausanschluessePro100m.TabIndex = 0;
      // 
      // UCEinstellungenIndividualkonzept
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbIndividualkonzept);
      this.Name = "UCEinstellungenIndividualkonzept";
      this.Size = new System.Drawing.Size(392, 383);
      this.Load += new System.EventHandler(this.UCEinstellungenIndividualkonzept_Load);
      this.gbIndividualkonzept.ResumeLayout(false);
      this.gbIndividualkonzept.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox gbIndividualkonzept;
    private Evdania.Gui.Controls.NumericTextBox txtStrassenEinlaufPro100m;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblHausanschluesse;
    private Evdania.Gui.Controls.NumericTextBox txtHausanschluessePro100m;
  }
}
