namespace Evdania.Extran.Gui
{
    partial class FrmExportGruppe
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportGruppe));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.lblDateiname = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lstObjekte = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.mnuListeObjekte = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMarkAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveSel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInvertSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.lblOption = new System.Windows.Forms.Label();
            this.lblGruppe = new System.Windows.Forms.Label();
            this.cmbGruppe = new System.Windows.Forms.ComboBox();
            this.cmdAlle = new System.Windows.Forms.Button();
            this.cmdKeine = new System.Windows.Forms.Button();
            this.cmdInvert = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.mnuListeObjekte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Name = "txtDateiname";
            // 
            // lblDateiname
            // 
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            this.lblDateiname.Name = "lblDateiname";
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lstObjekte
            // 
            resources.ApplyResources(this.lstObjekte, "lstObjekte");
            this.lstObjekte.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstObjekte.ContextMenuStrip = this.mnuListeObjekte;
            this.lstObjekte.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("lstObjekte.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("lstObjekte.Groups1")))});
            this.lstObjekte.HideSelection = false;
            this.lstObjekte.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lstObjekte.Items1")))});
            this.lstObjekte.Name = "lstObjekte";
            this.lstObjekte.UseCompatibleStateImageBehavior = false;
            this.lstObjekte.View = System.Windows.Forms.View.List;
            // 
            // mnuListeObjekte
            // 
            this.mnuListeObjekte.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMarkAll,
            this.mnuRemoveSel,
            this.mnuInvertSelect});
            this.mnuListeObjekte.Name = "mnuListeObjekte";
            resources.ApplyResources(this.mnuListeObjekte, "mnuListeObjekte");
            // 
            // mnuMarkAll
            // 
            this.mnuMarkAll.Name = "mnuMarkAll";
            resources.ApplyResources(this.mnuMarkAll, "mnuMarkAll");
            this.mnuMarkAll.Click += new System.EventHandler(this.mnuMarkAll_Click);
            // 
            // mnuRemoveSel
            // 
            this.mnuRemoveSel.Name = "mnuRemoveSel";
            resources.ApplyResources(this.mnuRemoveSel, "mnuRemoveSel");
            this.mnuRemoveSel.Click += new System.EventHandler(this.mnuRemoveSel_Click);
            // 
            // mnuInvertSelect
            // 
            this.mnuInvertSelect.Name = "mnuInvertSelect";
            resources.ApplyResources(this.mnuInvertSelect, "mnuInvertSelect");
            this.mnuInvertSelect.Click += new System.EventHandler(this.mnuInvertSelect_Click);
            // 
            // lblOption
            // 
            resources.ApplyResources(this.lblOption, "lblOption");
            this.lblOption.Name = "lblOption";
            // 
            // lblGruppe
            // 
            resources.ApplyResources(this.lblGruppe, "lblGruppe");
            this.lblGruppe.Name = "lblGruppe";
            // 
            // cmbGruppe
            // 
            resources.ApplyResources(this.cmbGruppe, "cmbGruppe");
            this.cmbGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGruppe.FormattingEnabled = true;
            this.cmbGruppe.Items.AddRange(new object[] {
            resources.GetString("cmbGruppe.Items")});
            this.cmbGruppe.Name = "cmbGruppe";
            this.cmbGruppe.Sorted = true;
            this.cmbGruppe.SelectedIndexChanged += new System.EventHandler(this.cmbGruppe_SelectedIndexChanged);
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
            // FrmExportGruppe
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnAbort;
            this.Controls.Add(this.cmdAlle);
            this.Controls.Add(this.cmdKeine);
            this.Controls.Add(this.cmdInvert);
            this.Controls.Add(this.lblGruppe);
            this.Controls.Add(this.cmbGruppe);
            this.Controls.Add(this.lblOption);
            this.Controls.Add(this.lstObjekte);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnOK);
            this.Name = "FrmExportGruppe";
            this.ShowIcon = false;
            this.mnuListeObjekte.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnSelect;
        internal System.Windows.Forms.TextBox txtDateiname;
        private System.Windows.Forms.Label lblDateiname;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListView lstObjekte;
        private System.Windows.Forms.Label lblOption;
        private System.Windows.Forms.Label lblGruppe;
        private System.Windows.Forms.ComboBox cmbGruppe;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ContextMenuStrip mnuListeObjekte;
        private System.Windows.Forms.ToolStripMenuItem mnuMarkAll;
        private System.Windows.Forms.ToolStripMenuItem mnuInvertSelect;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoveSel;
        private System.Windows.Forms.Button cmdAlle;
        private System.Windows.Forms.Button cmdKeine;
        private System.Windows.Forms.Button cmdInvert;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
