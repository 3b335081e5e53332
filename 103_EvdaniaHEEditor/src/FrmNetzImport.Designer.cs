namespace Evdania.HE_Editor
{
    public partial class FrmNetzImport
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cbWas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Evdania.Gui.Controls.CtrlDateiname txtDateiname;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.ComboBox cbOption;
        private System.Windows.Forms.Label lblOption;
        private System.Windows.Forms.CheckBox chkExportOnly;
        private System.Windows.Forms.CheckBox chkDelete;
        private System.Windows.Forms.GroupBox gbWeiterOpt;
        private System.Windows.Forms.Button btnWeitereOptionen;
        private System.Windows.Forms.ListView lstObjekte;
        private System.Windows.Forms.Button cmdAlle;
        private System.Windows.Forms.Button cmdKeine;
        private Evdania.Extran.IsybauXML.UcIsybauImportOptionen ucIsybauOptionen;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNetzImport));
            this.cbWas = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.cbOption = new System.Windows.Forms.ComboBox();
            this.lblOption = new System.Windows.Forms.Label();
            this.chkExportOnly = new System.Windows.Forms.CheckBox();
            this.chkDelete = new System.Windows.Forms.CheckBox();
            this.gbWeiterOpt = new System.Windows.Forms.GroupBox();
            this.ucIsybauOptionen = new Evdania.Extran.IsybauXML.UcIsybauImportOptionen();
            this.cmdAlle = new System.Windows.Forms.Button();
            this.cmdKeine = new System.Windows.Forms.Button();
            this.lstObjekte = new System.Windows.Forms.ListView();
            this.btnWeitereOptionen = new System.Windows.Forms.Button();
            this.txtDateiname = new Evdania.Gui.Controls.CtrlDateiname();
            this.gbWeiterOpt.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbWas
            // 
            this.cbWas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWas.FormattingEnabled = true;
            resources.ApplyResources(this.cbWas, "cbWas");
            this.cbWas.Name = "cbWas";
            this.cbWas.SelectedIndexChanged += new System.EventHandler(this.cbWas_SelectedIndexChanged);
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
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // cbOption
            // 
            this.cbOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOption.FormattingEnabled = true;
            resources.ApplyResources(this.cbOption, "cbOption");
            this.cbOption.Name = "cbOption";
            // 
            // lblOption
            // 
            resources.ApplyResources(this.lblOption, "lblOption");
            this.lblOption.Name = "lblOption";
            // 
            // chkExportOnly
            // 
            resources.ApplyResources(this.chkExportOnly, "chkExportOnly");
            this.chkExportOnly.Name = "chkExportOnly";
            this.chkExportOnly.UseVisualStyleBackColor = true;
            // 
            // chkDelete
            // 
            resources.ApplyResources(this.chkDelete, "chkDelete");
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.UseVisualStyleBackColor = true;
            // 
            // gbWeiterOpt
            // 
            resources.ApplyResources(this.gbWeiterOpt, "gbWeiterOpt");
            this.gbWeiterOpt.Controls.Add(this.ucIsybauOptionen);
            this.gbWeiterOpt.Controls.Add(this.cmdAlle);
            this.gbWeiterOpt.Controls.Add(this.cmdKeine);
            this.gbWeiterOpt.Controls.Add(this.lstObjekte);
            this.gbWeiterOpt.Controls.Add(this.btnWeitereOptionen);
            this.gbWeiterOpt.Name = "gbWeiterOpt";
            this.gbWeiterOpt.TabStop = false;
            // 
            // ucIsybauOptionen
            // 
            resources.ApplyResources(this.ucIsybauOptionen, "ucIsybauOptionen");
            this.ucIsybauOptionen.Name = "ucIsybauOptionen";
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
            // lstObjekte
            // 
            this.lstObjekte.CheckBoxes = true;
            resources.ApplyResources(this.lstObjekte, "lstObjekte");
            this.lstObjekte.Items.AddRange(new System.Windows.Forms.ListViewItem[]
            {
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items1"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items2"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items3"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items4"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items5"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items6"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items7"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items8"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items9"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items10"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items11"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items12"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items13"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items14"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items15"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items16"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items17"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items18"))),
                ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items19")))
            });
            this.lstObjekte.Name = "lstObjekte";
            this.lstObjekte.UseCompatibleStateImageBehavior = false;
            this.lstObjekte.View = System.Windows.Forms.View.List;
            // 
            // btnWeitereOptionen
            // 
            resources.ApplyResources(this.btnWeitereOptionen, "btnWeitereOptionen");
            this.btnWeitereOptionen.Name = "btnWeitereOptionen";
            this.btnWeitereOptionen.UseVisualStyleBackColor = true;
            this.btnWeitereOptionen.Click += new System.EventHandler(this.btnWeitereOptionen_Click);
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Filename = "";
            this.txtDateiname.Filter = "";
            this.txtDateiname.Name = "txtDateiname";
            this.txtDateiname.Title = "";
            this.txtDateiname.Validated += new System.EventHandler(this.txtDateiname_Validated);
            // 
            // FrmNetzImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbWeiterOpt);
            this.Controls.Add(this.chkDelete);
            this.Controls.Add(this.chkExportOnly);
            this.Controls.Add(this.lblOption);
            this.Controls.Add(this.cbOption);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbWas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmNetzImport";
            this.Load += new System.EventHandler(this.FrmNetzImport_Load);
            this.Shown += new System.EventHandler(this.FrmNetzImport_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmNetzImport_FormClosed);
            this.gbWeiterOpt.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
