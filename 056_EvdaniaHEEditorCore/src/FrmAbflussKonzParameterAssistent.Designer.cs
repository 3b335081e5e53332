#region Using directives

using Evdania.Gui.Forms;
using System.Windows.Forms;

#endregion

namespace Evdania.HE_Editor.Core
{
    partial class FrmAbflussKonzParameterAssistent
    {

        #region Windows Form Designer generated code
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCalculate;
        private ApkGrid grid;
        private System.Windows.Forms.Button cmdAlle;
        private System.Windows.Forms.Button cmdKeine;
        private System.Windows.Forms.Button cmdInvert;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblAnsatz;
        private ComboBox cmbAbflusskonzentration;
        private Label lblMin;
        private Label lblTf;
        private Evdania.Gui.Controls.NumericTextBox txtFließzeit;
        private PictureBox pictureBox1;
        private Label lblBreite;
        private Evdania.Gui.Controls.NumericTextBox ntxtBreite;
        private Label lblLaenge;
        private Evdania.Gui.Controls.NumericTextBox ntxtLaenge;
        private Label label2;
        private Label label1;
        private ComboBox cmbGruppe;
        private Label lblGruppen;
        private Label label3;
        private ComboBox cmbMethode;
        private Panel pnlGeometrisch;
        private Panel pnlEmpirisch;
        private Label label8;
        private Label label7;
        private Label label6;
        private Evdania.Gui.Controls.NumericTextBox nmFactor;
        private Evdania.Gui.Controls.NumericTextBox nmFlowVelocityInPipe;
        private Evdania.Gui.Controls.NumericTextBox nmFlowVelocityOnSurface;
        private Label label4;
        private Label label5;
        private Label label9;
        private System.Windows.Forms.Label lblDatensaetzeGefiltertAusgewaehlt;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbflussKonzParameterAssistent));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.cmdAlle = new System.Windows.Forms.Button();
            this.cmdKeine = new System.Windows.Forms.Button();
            this.cmdInvert = new System.Windows.Forms.Button();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmbAbflusskonzentration = new System.Windows.Forms.ComboBox();
            this.lblAnsatz = new System.Windows.Forms.Label();
            this.lblTf = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.txtFließzeit = new Evdania.Gui.Controls.NumericTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblLaenge = new System.Windows.Forms.Label();
            this.ntxtLaenge = new Evdania.Gui.Controls.NumericTextBox();
            this.lblBreite = new System.Windows.Forms.Label();
            this.ntxtBreite = new Evdania.Gui.Controls.NumericTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbGruppe = new System.Windows.Forms.ComboBox();
            this.lblGruppen = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbMethode = new System.Windows.Forms.ComboBox();
            this.pnlEmpirisch = new System.Windows.Forms.Panel();
            this.pnlGeometrisch = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nmFactor = new Evdania.Gui.Controls.NumericTextBox();
            this.nmFlowVelocityInPipe = new Evdania.Gui.Controls.NumericTextBox();
            this.nmFlowVelocityOnSurface = new Evdania.Gui.Controls.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.grid = new ApkGrid();
            this.lblDatensaetzeGefiltertAusgewaehlt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlEmpirisch.SuspendLayout();
            this.pnlGeometrisch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCalculate
            // 
            resources.ApplyResources(this.btnCalculate, "btnCalculate");
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // cmdAlle
            // 
            resources.ApplyResources(this.cmdAlle, "cmdAlle");
            this.cmdAlle.Name = "cmdAlle";
            this.cmdAlle.UseVisualStyleBackColor = true;
            this.cmdAlle.Click += new System.EventHandler(this.cmdAlle_Click);
            // 
            // cmdKeine
            // 
            resources.ApplyResources(this.cmdKeine, "cmdKeine");
            this.cmdKeine.Name = "cmdKeine";
            this.cmdKeine.UseVisualStyleBackColor = true;
            this.cmdKeine.Click += new System.EventHandler(this.cmdKeine_Click);
            // 
            // cmdInvert
            // 
            resources.ApplyResources(this.cmdInvert, "cmdInvert");
            this.cmdInvert.Name = "cmdInvert";
            this.cmdInvert.UseVisualStyleBackColor = true;
            this.cmdInvert.Click += new System.EventHandler(this.cmdInvert_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // cmbAbflusskonzentration
            // 
            resources.ApplyResources(this.cmbAbflusskonzentration, "cmbAbflusskonzentration");
            this.cmbAbflusskonzentration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAbflusskonzentration.FormattingEnabled = true;
            this.cmbAbflusskonzentration.Name = "cmbAbflusskonzentration";
            this.cmbAbflusskonzentration.SelectedIndexChanged += new System.EventHandler(this.cmbAbflusskonzentration_SelectedIndexChanged);
            // 
            // lblAnsatz
            // 
            resources.ApplyResources(this.lblAnsatz, "lblAnsatz");
            this.lblAnsatz.Name = "lblAnsatz";
            // 
            // lblTf
            // 
            resources.ApplyResources(this.lblTf, "lblTf");
            this.lblTf.Name = "lblTf";
            // 
            // lblMin
            // 
            resources.ApplyResources(this.lblMin, "lblMin");
            this.lblMin.Name = "lblMin";
            // 
            // txtFließzeit
            // 
            this.txtFließzeit.AllowDigits = true;
            this.txtFließzeit.AllowGroupSeperator = false;
            this.txtFließzeit.AllowNegativ = false;
            resources.ApplyResources(this.txtFließzeit, "txtFließzeit");
            this.txtFließzeit.FractionalDigits = -1;
            this.txtFließzeit.Name = "txtFließzeit";
            // 
            // lblLaenge
            // 
            resources.ApplyResources(this.lblLaenge, "lblLaenge");
            this.lblLaenge.Name = "lblLaenge";
            // 
            // ntxtLaenge
            // 
            this.ntxtLaenge.AllowDigits = true;
            this.ntxtLaenge.AllowGroupSeperator = false;
            this.ntxtLaenge.AllowNegativ = false;
            resources.ApplyResources(this.ntxtLaenge, "ntxtLaenge");
            this.ntxtLaenge.FractionalDigits = -1;
            this.ntxtLaenge.Name = "ntxtLaenge";
            // 
            // lblBreite
            // 
            resources.ApplyResources(this.lblBreite, "lblBreite");
            this.lblBreite.Name = "lblBreite";
            // 
            // ntxtBreite
            // 
            this.ntxtBreite.AllowDigits = true;
            this.ntxtBreite.AllowGroupSeperator = false;
            this.ntxtBreite.AllowNegativ = false;
            resources.ApplyResources(this.ntxtBreite, "ntxtBreite");
            this.ntxtBreite.FractionalDigits = -1;
            this.ntxtBreite.Name = "ntxtBreite";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Image = global::Evdania.HE_Editor.Core.Properties.Resources.Haltung1;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbGruppe
            // 
            this.cmbGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGruppe.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGruppe, "cmbGruppe");
            this.cmbGruppe.Name = "cmbGruppe";
            this.cmbGruppe.SelectedIndexChanged += new System.EventHandler(this.cmbGruppe_SelectedIndexChanged);
            // 
            // lblGruppen
            // 
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            this.lblGruppen.Name = "lblGruppen";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbMethode
            // 
            resources.ApplyResources(this.cmbMethode, "cmbMethode");
            this.cmbMethode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMethode.FormattingEnabled = true;
            this.cmbMethode.Name = "cmbMethode";
            this.cmbMethode.SelectedIndexChanged += new System.EventHandler(this.cmbMethode_SelectedIndexChanged);
            // 
            // pnlEmpirisch
            // 
            resources.ApplyResources(this.pnlEmpirisch, "pnlEmpirisch");
            this.pnlEmpirisch.Controls.Add(this.lblTf);
            this.pnlEmpirisch.Controls.Add(this.txtFließzeit);
            this.pnlEmpirisch.Controls.Add(this.lblMin);
            this.pnlEmpirisch.Controls.Add(this.ntxtLaenge);
            this.pnlEmpirisch.Controls.Add(this.lblLaenge);
            this.pnlEmpirisch.Controls.Add(this.label2);
            this.pnlEmpirisch.Controls.Add(this.lblAnsatz);
            this.pnlEmpirisch.Controls.Add(this.cmbAbflusskonzentration);
            this.pnlEmpirisch.Controls.Add(this.ntxtBreite);
            this.pnlEmpirisch.Controls.Add(this.label1);
            this.pnlEmpirisch.Controls.Add(this.lblBreite);
            this.pnlEmpirisch.Controls.Add(this.pictureBox1);
            this.pnlEmpirisch.Name = "pnlEmpirisch";
            // 
            // pnlGeometrisch
            // 
            resources.ApplyResources(this.pnlGeometrisch, "pnlGeometrisch");
            this.pnlGeometrisch.Controls.Add(this.label9);
            this.pnlGeometrisch.Controls.Add(this.label8);
            this.pnlGeometrisch.Controls.Add(this.label7);
            this.pnlGeometrisch.Controls.Add(this.label6);
            this.pnlGeometrisch.Controls.Add(this.nmFactor);
            this.pnlGeometrisch.Controls.Add(this.nmFlowVelocityInPipe);
            this.pnlGeometrisch.Controls.Add(this.nmFlowVelocityOnSurface);
            this.pnlGeometrisch.Controls.Add(this.label4);
            this.pnlGeometrisch.Controls.Add(this.label5);
            this.pnlGeometrisch.Name = "pnlGeometrisch";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // nmFactor
            // 
            this.nmFactor.AllowDigits = true;
            this.nmFactor.AllowGroupSeperator = false;
            this.nmFactor.AllowNegativ = false;
            this.nmFactor.FractionalDigits = -1;
            resources.ApplyResources(this.nmFactor, "nmFactor");
            this.nmFactor.Name = "nmFactor";
            // 
            // nmFlowVelocityInPipe
            // 
            this.nmFlowVelocityInPipe.AllowDigits = true;
            this.nmFlowVelocityInPipe.AllowGroupSeperator = false;
            this.nmFlowVelocityInPipe.AllowNegativ = false;
            this.nmFlowVelocityInPipe.FractionalDigits = -1;
            resources.ApplyResources(this.nmFlowVelocityInPipe, "nmFlowVelocityInPipe");
            this.nmFlowVelocityInPipe.Name = "nmFlowVelocityInPipe";
            // 
            // nmFlowVelocityOnSurface
            // 
            this.nmFlowVelocityOnSurface.AllowDigits = true;
            this.nmFlowVelocityOnSurface.AllowGroupSeperator = false;
            this.nmFlowVelocityOnSurface.AllowNegativ = false;
            this.nmFlowVelocityOnSurface.FractionalDigits = -1;
            resources.ApplyResources(this.nmFlowVelocityOnSurface, "nmFlowVelocityOnSurface");
            this.nmFlowVelocityOnSurface.Name = "nmFlowVelocityOnSurface";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.grid.DefaultEntity = null;
            this.grid.DefaultEntity2 = null;
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.KatalogdefinitionTabelle = null;
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.PropBag = resources.GetString("grid.PropBag");
            this.grid.ShowObjectType = false;
            this.grid.ShowState = false;
            this.grid.AfterUpdate += new System.EventHandler(this.grid_AfterUpdate);
            this.grid.UnboundColumnFetch += new C1.Win.TrueDBGrid.UnboundColumnFetchEventHandler(this.grid_UnboundColumnFetch);
            this.grid.UnboundColumnUpdated += new C1.Win.TrueDBGrid.UnboundColumnFetchEventHandler(this.grid_UnboundColumnUpdated);
            this.grid.FilterChange += new System.EventHandler(this.Grid_FilterChange);
            // 
            // lblDatensaetzeGefiltertAusgewaehlt
            // 
            resources.ApplyResources(this.lblDatensaetzeGefiltertAusgewaehlt, "lblDatensaetzeGefiltertAusgewaehlt");
            this.lblDatensaetzeGefiltertAusgewaehlt.Name = "lblDatensaetzeGefiltertAusgewaehlt";
            // 
            // FrmAbflussKonzParameterAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblDatensaetzeGefiltertAusgewaehlt);
            this.Controls.Add(this.pnlGeometrisch);
            this.Controls.Add(this.pnlEmpirisch);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbMethode);
            this.Controls.Add(this.lblGruppen);
            this.Controls.Add(this.cmbGruppe);
            this.Controls.Add(this.cmdAlle);
            this.Controls.Add(this.cmdKeine);
            this.Controls.Add(this.cmdInvert);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Name = "FrmAbflussKonzParameterAssistent";
            this.Shown += new System.EventHandler(this.FrmAbflussKonzParameterAssistent_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlEmpirisch.ResumeLayout(false);
            this.pnlEmpirisch.PerformLayout();
            this.pnlGeometrisch.ResumeLayout(false);
            this.pnlGeometrisch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
