namespace Evdania.Gips.Core
{
    using System;
    using System.Windows.Forms;

    partial class FrmHaltungsstrangUmbenennen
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
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHaltungsstrangUmbenennen));
            this.grpAuswahl = new System.Windows.Forms.GroupBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblPathStatic = new System.Windows.Forms.Label();
            this.btnDiscard = new System.Windows.Forms.Button();
            this.btnPickStartEnd = new System.Windows.Forms.Button();
            this.btnHaltungen = new System.Windows.Forms.Button();
            this.chkSchaechte = new System.Windows.Forms.CheckBox();
            this.chkHaltungen = new System.Windows.Forms.CheckBox();
            this.grpWas = new System.Windows.Forms.GroupBox();
            this.grpNamensgenerierung = new System.Windows.Forms.GroupBox();
            this.chkLinks = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkGegenLaufrichtung = new System.Windows.Forms.CheckBox();
            this.txtPostfix = new System.Windows.Forms.TextBox();
            this.txtAuffuellzeichen = new System.Windows.Forms.TextBox();
            this.txtLaenge = new System.Windows.Forms.TextBox();
            this.txtInkrement = new System.Windows.Forms.TextBox();
            this.txtStartwert = new System.Windows.Forms.TextBox();
            this.txtPraefix = new System.Windows.Forms.TextBox();
            this.lblPostfix = new System.Windows.Forms.Label();
            this.lblAuffuellzeichen = new System.Windows.Forms.Label();
            this.lblLaenge = new System.Windows.Forms.Label();
            this.lblInkrement = new System.Windows.Forms.Label();
            this.lblStartwert = new System.Windows.Forms.Label();
            this.lblPraefix = new System.Windows.Forms.Label();
            this.btnSchliessen = new System.Windows.Forms.Button();
            this.btnAusfuehren = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.btnPruefen = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.c1TrueDBGrid1 = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.grpAuswahl.SuspendLayout();
            this.grpWas.SuspendLayout();
            this.grpNamensgenerierung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpAuswahl
            // 
            this.grpAuswahl.Controls.Add(this.lblPath);
            this.grpAuswahl.Controls.Add(this.lblPathStatic);
            this.grpAuswahl.Controls.Add(this.btnDiscard);
            this.grpAuswahl.Controls.Add(this.btnPickStartEnd);
            this.grpAuswahl.Controls.Add(this.btnHaltungen);
            resources.ApplyResources(this.grpAuswahl, "grpAuswahl");
            this.grpAuswahl.Name = "grpAuswahl";
            this.grpAuswahl.TabStop = false;
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            // 
            // lblPathStatic
            // 
            resources.ApplyResources(this.lblPathStatic, "lblPathStatic");
            this.lblPathStatic.Name = "lblPathStatic";
            // 
            // btnDiscard
            // 
            resources.ApplyResources(this.btnDiscard, "btnDiscard");
            this.btnDiscard.Name = "btnDiscard";
            this.btnDiscard.UseVisualStyleBackColor = true;
            this.btnDiscard.Click += new System.EventHandler(this.btnDiscard_Click);
            // 
            // btnPickStartEnd
            // 
            resources.ApplyResources(this.btnPickStartEnd, "btnPickStartEnd");
            this.btnPickStartEnd.Name = "btnPickStartEnd";
            this.btnPickStartEnd.UseVisualStyleBackColor = true;
            this.btnPickStartEnd.Click += new System.EventHandler(this.btnPickStartEnd_Click);
            // 
            // btnHaltungen
            // 
            resources.ApplyResources(this.btnHaltungen, "btnHaltungen");
            this.btnHaltungen.Name = "btnHaltungen";
            this.toolTip1.SetToolTip(this.btnHaltungen, resources.GetString("btnHaltungen.ToolTip"));
            this.btnHaltungen.UseVisualStyleBackColor = true;
            this.btnHaltungen.Click += new System.EventHandler(this.btnHaltungen_Click);
            // 
            // chkSchaechte
            // 
            resources.ApplyResources(this.chkSchaechte, "chkSchaechte");
            this.chkSchaechte.Name = "chkSchaechte";
            this.chkSchaechte.UseVisualStyleBackColor = true;
            this.chkSchaechte.CheckedChanged += new System.EventHandler(this.chkSchaechteHaltungen_CheckedChanged);
            // 
            // chkHaltungen
            // 
            resources.ApplyResources(this.chkHaltungen, "chkHaltungen");
            this.chkHaltungen.Name = "chkHaltungen";
            this.chkHaltungen.UseVisualStyleBackColor = true;
            this.chkHaltungen.CheckedChanged += new System.EventHandler(this.chkSchaechteHaltungen_CheckedChanged);
            // 
            // grpWas
            // 
            this.grpWas.Controls.Add(this.chkSchaechte);
            this.grpWas.Controls.Add(this.chkHaltungen);
            resources.ApplyResources(this.grpWas, "grpWas");
            this.grpWas.Name = "grpWas";
            this.grpWas.TabStop = false;
            // 
            // grpNamensgenerierung
            // 
            this.grpNamensgenerierung.Controls.Add(this.chkLinks);
            this.grpNamensgenerierung.Controls.Add(this.label3);
            this.grpNamensgenerierung.Controls.Add(this.label2);
            this.grpNamensgenerierung.Controls.Add(this.label1);
            this.grpNamensgenerierung.Controls.Add(this.chkGegenLaufrichtung);
            this.grpNamensgenerierung.Controls.Add(this.txtPostfix);
            this.grpNamensgenerierung.Controls.Add(this.txtAuffuellzeichen);
            this.grpNamensgenerierung.Controls.Add(this.txtLaenge);
            this.grpNamensgenerierung.Controls.Add(this.txtInkrement);
            this.grpNamensgenerierung.Controls.Add(this.txtStartwert);
            this.grpNamensgenerierung.Controls.Add(this.txtPraefix);
            this.grpNamensgenerierung.Controls.Add(this.lblPostfix);
            this.grpNamensgenerierung.Controls.Add(this.lblAuffuellzeichen);
            this.grpNamensgenerierung.Controls.Add(this.lblLaenge);
            this.grpNamensgenerierung.Controls.Add(this.lblInkrement);
            this.grpNamensgenerierung.Controls.Add(this.lblStartwert);
            this.grpNamensgenerierung.Controls.Add(this.lblPraefix);
            resources.ApplyResources(this.grpNamensgenerierung, "grpNamensgenerierung");
            this.grpNamensgenerierung.Name = "grpNamensgenerierung";
            this.grpNamensgenerierung.TabStop = false;
            // 
            // chkLinks
            // 
            resources.ApplyResources(this.chkLinks, "chkLinks");
            this.chkLinks.Name = "chkLinks";
            this.chkLinks.UseVisualStyleBackColor = true;
            this.chkLinks.CheckedChanged += new System.EventHandler(this.chkLinks_CheckedChanged);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkGegenLaufrichtung
            // 
            resources.ApplyResources(this.chkGegenLaufrichtung, "chkGegenLaufrichtung");
            this.chkGegenLaufrichtung.Name = "chkGegenLaufrichtung";
            this.chkGegenLaufrichtung.UseVisualStyleBackColor = true;
            // 
            // txtPostfix
            // 
            resources.ApplyResources(this.txtPostfix, "txtPostfix");
            this.txtPostfix.Name = "txtPostfix";
            this.txtPostfix.TextChanged += new System.EventHandler(this.txtParameter_TextChanged);
            // 
            // txtAuffuellzeichen
            // 
            resources.ApplyResources(this.txtAuffuellzeichen, "txtAuffuellzeichen");
            this.txtAuffuellzeichen.Name = "txtAuffuellzeichen";
            this.txtAuffuellzeichen.TextChanged += new System.EventHandler(this.txtParameter_TextChanged);
            // 
            // txtLaenge
            // 
            resources.ApplyResources(this.txtLaenge, "txtLaenge");
            this.txtLaenge.Name = "txtLaenge";
            this.toolTip1.SetToolTip(this.txtLaenge, resources.GetString("txtLaenge.ToolTip"));
            this.txtLaenge.TextChanged += new System.EventHandler(this.txtLaenge_TextChanged);
            this.txtLaenge.Validated += new System.EventHandler(this.txtLaenge_Validated);
            // 
            // txtInkrement
            // 
            resources.ApplyResources(this.txtInkrement, "txtInkrement");
            this.txtInkrement.Name = "txtInkrement";
            this.txtInkrement.TextChanged += new System.EventHandler(this.txtParameter_TextChanged);
            // 
            // txtStartwert
            // 
            resources.ApplyResources(this.txtStartwert, "txtStartwert");
            this.txtStartwert.Name = "txtStartwert";
            this.txtStartwert.TextChanged += new System.EventHandler(this.txtParameter_TextChanged);
            // 
            // txtPraefix
            // 
            resources.ApplyResources(this.txtPraefix, "txtPraefix");
            this.txtPraefix.Name = "txtPraefix";
            this.txtPraefix.TextChanged += new System.EventHandler(this.txtParameter_TextChanged);
            // 
            // lblPostfix
            // 
            resources.ApplyResources(this.lblPostfix, "lblPostfix");
            this.lblPostfix.Name = "lblPostfix";
            // 
            // lblAuffuellzeichen
            // 
            resources.ApplyResources(this.lblAuffuellzeichen, "lblAuffuellzeichen");
            this.lblAuffuellzeichen.Name = "lblAuffuellzeichen";
            // 
            // lblLaenge
            // 
            resources.ApplyResources(this.lblLaenge, "lblLaenge");
            this.lblLaenge.Name = "lblLaenge";
            // 
            // lblInkrement
            // 
            resources.ApplyResources(this.lblInkrement, "lblInkrement");
            this.lblInkrement.Name = "lblInkrement";
            // 
            // lblStartwert
            // 
            resources.ApplyResources(this.lblStartwert, "lblStartwert");
            this.lblStartwert.Name = "lblStartwert";
            // 
            // lblPraefix
            // 
            resources.ApplyResources(this.lblPraefix, "lblPraefix");
            this.lblPraefix.Name = "lblPraefix";
            // 
            // btnSchliessen
            // 
            resources.ApplyResources(this.btnSchliessen, "btnSchliessen");
            this.btnSchliessen.Name = "btnSchliessen";
            this.btnSchliessen.UseVisualStyleBackColor = true;
            this.btnSchliessen.Click += new System.EventHandler(this.btnSchliessen_Click);
            // 
            // btnAusfuehren
            // 
            resources.ApplyResources(this.btnAusfuehren, "btnAusfuehren");
            this.btnAusfuehren.Name = "btnAusfuehren";
            this.btnAusfuehren.UseVisualStyleBackColor = true;
            this.btnAusfuehren.Click += new System.EventHandler(this.btnAusfuehren_Click);
            // 
            // btnHilfe
            // 
            resources.ApplyResources(this.btnHilfe, "btnHilfe");
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // btnPruefen
            // 
            resources.ApplyResources(this.btnPruefen, "btnPruefen");
            this.btnPruefen.Name = "btnPruefen";
            this.btnPruefen.UseVisualStyleBackColor = true;
            this.btnPruefen.Click += new System.EventHandler(this.btnPruefen_Click);
            // 
            // c1TrueDBGrid1
            // 
            resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
            this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.High_Resolution;
            this.c1TrueDBGrid1.PrintInfo.MeasurementPrinterName = null;
            this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            this.c1TrueDBGrid1.UseCompatibleTextRendering = false;
            // 
            // FrmHaltungsstrangUmbenennen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1TrueDBGrid1);
            this.Controls.Add(this.btnPruefen);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.btnAusfuehren);
            this.Controls.Add(this.btnSchliessen);
            this.Controls.Add(this.grpNamensgenerierung);
            this.Controls.Add(this.grpWas);
            this.Controls.Add(this.grpAuswahl);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.Name = "FrmHaltungsstrangUmbenennen";
            this.grpAuswahl.ResumeLayout(false);
            this.grpAuswahl.PerformLayout();
            this.grpWas.ResumeLayout(false);
            this.grpWas.PerformLayout();
            this.grpNamensgenerierung.ResumeLayout(false);
            this.grpNamensgenerierung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox grpAuswahl;
        private System.Windows.Forms.Button btnHaltungen;
        private System.Windows.Forms.CheckBox chkSchaechte;
        private System.Windows.Forms.CheckBox chkHaltungen;
        private System.Windows.Forms.GroupBox grpWas;
        private System.Windows.Forms.GroupBox grpNamensgenerierung;
        private System.Windows.Forms.Label lblPostfix;
        private System.Windows.Forms.Label lblAuffuellzeichen;
        private System.Windows.Forms.Label lblLaenge;
        private System.Windows.Forms.Label lblInkrement;
        private System.Windows.Forms.Label lblStartwert;
        private System.Windows.Forms.Label lblPraefix;
        private System.Windows.Forms.TextBox txtPostfix;
        private System.Windows.Forms.TextBox txtAuffuellzeichen;
        private System.Windows.Forms.TextBox txtLaenge;
        private System.Windows.Forms.TextBox txtInkrement;
        private System.Windows.Forms.TextBox txtStartwert;
        private System.Windows.Forms.TextBox txtPraefix;
        private System.Windows.Forms.Button btnSchliessen;
        private System.Windows.Forms.Button btnAusfuehren;
        private System.Windows.Forms.Button btnHilfe;
        private System.Windows.Forms.CheckBox chkGegenLaufrichtung;
        private System.Windows.Forms.Button btnPruefen;
        private System.Windows.Forms.Button btnPickStartEnd;
        private System.Windows.Forms.Button btnDiscard;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Label lblPathStatic;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private C1.Win.TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
        private System.Windows.Forms.CheckBox chkLinks;
    }
}
