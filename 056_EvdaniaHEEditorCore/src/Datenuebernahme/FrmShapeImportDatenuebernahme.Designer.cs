namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    partial class FrmShapeImportDatenuebernahme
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
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShapeImportDatenuebernahme));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblFilepath = new System.Windows.Forms.Label();
            this.tbFilepath = new System.Windows.Forms.TextBox();
            this.btnPickFile = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDataSourcePreview = new System.Windows.Forms.Button();
            this.lblOption = new System.Windows.Forms.Label();
            this.cmbOption = new System.Windows.Forms.ComboBox();
            this.ucDatenuebernahmeAttributZuordnung1 = new Evdania.HE_Editor.Core.Datenuebernahme.UCDatenuebernahmeAttributZuordnung();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkCreateGruppe = new System.Windows.Forms.CheckBox();
            this.tbGruppeName = new System.Windows.Forms.TextBox();
            this.lblGruppeName = new System.Windows.Forms.Label();
            this.tbGruppeKommentar = new System.Windows.Forms.TextBox();
            this.lblGruppeKommentar = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblFilepath
            // 
            resources.ApplyResources(this.lblFilepath, "lblFilepath");
            this.lblFilepath.Name = "lblFilepath";
            // 
            // tbFilepath
            // 
            resources.ApplyResources(this.tbFilepath, "tbFilepath");
            this.tbFilepath.Name = "tbFilepath";
            this.tbFilepath.ReadOnly = true;
            // 
            // btnPickFile
            // 
            resources.ApplyResources(this.btnPickFile, "btnPickFile");
            this.btnPickFile.Name = "btnPickFile";
            this.btnPickFile.UseVisualStyleBackColor = true;
            this.btnPickFile.Click += new System.EventHandler(this.btnPickFile_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ucDatenuebernahmeAttributZuordnung1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDataSourcePreview);
            this.panel1.Controls.Add(this.lblOption);
            this.panel1.Controls.Add(this.cmbOption);
            this.panel1.Controls.Add(this.lblFilepath);
            this.panel1.Controls.Add(this.btnPickFile);
            this.panel1.Controls.Add(this.tbFilepath);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnDataSourcePreview
            // 
            resources.ApplyResources(this.btnDataSourcePreview, "btnDataSourcePreview");
            this.btnDataSourcePreview.Image = global::Evdania.HE_Editor.Core.Properties.Resources.Table_16x;
            this.btnDataSourcePreview.Name = "btnDataSourcePreview";
            this.toolTip1.SetToolTip(this.btnDataSourcePreview, resources.GetString("btnDataSourcePreview.ToolTip"));
            this.btnDataSourcePreview.UseVisualStyleBackColor = true;
            this.btnDataSourcePreview.Click += new System.EventHandler(this.btnDataSourcePreview_Click);
            // 
            // lblOption
            // 
            resources.ApplyResources(this.lblOption, "lblOption");
            this.lblOption.Name = "lblOption";
            // 
            // cmbOption
            // 
            this.cmbOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbOption, "cmbOption");
            this.cmbOption.FormattingEnabled = true;
            this.cmbOption.Name = "cmbOption";
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // ucDatenuebernahmeAttributZuordnung1
            // 
            resources.ApplyResources(this.ucDatenuebernahmeAttributZuordnung1, "ucDatenuebernahmeAttributZuordnung1");
            this.ucDatenuebernahmeAttributZuordnung1.DummyElement = null;
            this.ucDatenuebernahmeAttributZuordnung1.Name = "ucDatenuebernahmeAttributZuordnung1";
            this.ucDatenuebernahmeAttributZuordnung1.Load += new System.EventHandler(this.ucDatenuebernahmeAttributZuordnung1_Load);
            // 
            // chkCreateGruppe
            // 
            resources.ApplyResources(this.chkCreateGruppe, "chkCreateGruppe");
            this.chkCreateGruppe.Name = "chkCreateGruppe";
            this.toolTip1.SetToolTip(this.chkCreateGruppe, resources.GetString("chkCreateGruppe.ToolTip"));
            this.chkCreateGruppe.UseVisualStyleBackColor = true;
            this.chkCreateGruppe.CheckedChanged += new System.EventHandler(this.chkCreateGruppe_CheckedChanged);
            // 
            // tbGruppeName
            // 
            resources.ApplyResources(this.tbGruppeName, "tbGruppeName");
            this.tbGruppeName.Name = "tbGruppeName";
            // 
            // lblGruppeName
            // 
            resources.ApplyResources(this.lblGruppeName, "lblGruppeName");
            this.lblGruppeName.Name = "lblGruppeName";
            // 
            // tbGruppeKommentar
            // 
            resources.ApplyResources(this.tbGruppeKommentar, "tbGruppeKommentar");
            this.tbGruppeKommentar.Name = "tbGruppeKommentar";
            // 
            // lblGruppeKommentar
            // 
            resources.ApplyResources(this.lblGruppeKommentar, "lblGruppeKommentar");
            this.lblGruppeKommentar.Name = "lblGruppeKommentar";
            // 
            // FrmShapeImportDatenuebernahme
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblGruppeKommentar);
            this.Controls.Add(this.tbGruppeKommentar);
            this.Controls.Add(this.lblGruppeName);
            this.Controls.Add(this.tbGruppeName);
            this.Controls.Add(this.chkCreateGruppe);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShapeImportDatenuebernahme";
            this.Load += new System.EventHandler(this.FrmGISUebernahmeFlaechenAttributZuordnung_Load);
            this.Shown += new System.EventHandler(this.FrmFlaechenUebernahmeAttributZuordnung_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblFilepath;
        private System.Windows.Forms.TextBox tbFilepath;
        private System.Windows.Forms.Button btnPickFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblOption;
        private System.Windows.Forms.ComboBox cmbOption;
        private UCDatenuebernahmeAttributZuordnung ucDatenuebernahmeAttributZuordnung1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkCreateGruppe;
        private System.Windows.Forms.TextBox tbGruppeName;
        private System.Windows.Forms.Label lblGruppeName;
        private System.Windows.Forms.TextBox tbGruppeKommentar;
        private System.Windows.Forms.Label lblGruppeKommentar;
        private System.Windows.Forms.Button btnDataSourcePreview;
    }
}
