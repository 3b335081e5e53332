namespace Evdania.Viewer
{
    partial class FrmSelectVergleichsTabelle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectVergleichsTabelle));
            this.btnShow = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lbDiffAnzeigeModus = new System.Windows.Forms.Label();
            this.cboxVerglArt = new System.Windows.Forms.ComboBox();
            this.cbDatenbankliste = new System.Windows.Forms.ComboBox();
            this.lbVergleich = new System.Windows.Forms.Label();
            this.cboxFilter = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lbDiffAnzeigeModus
            // 
            resources.ApplyResources(this.lbDiffAnzeigeModus, "lbDiffAnzeigeModus");
            this.lbDiffAnzeigeModus.Name = "lbDiffAnzeigeModus";
            // 
            // cboxVerglArt
            // 
            this.cboxVerglArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxVerglArt, "cboxVerglArt");
            this.cboxVerglArt.FormattingEnabled = true;
            this.cboxVerglArt.Name = "cboxVerglArt";
            // 
            // cbDatenbankliste
            // 
            this.cbDatenbankliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDatenbankliste, "cbDatenbankliste");
            this.cbDatenbankliste.FormattingEnabled = true;
            this.cbDatenbankliste.Name = "cbDatenbankliste";
            this.cbDatenbankliste.SelectedIndexChanged += new System.EventHandler(this.cbDatenbankliste_SelectedIndexChanged);
            // 
            // lbVergleich
            // 
            resources.ApplyResources(this.lbVergleich, "lbVergleich");
            this.lbVergleich.Name = "lbVergleich";
            // 
            // cboxFilter
            // 
            resources.ApplyResources(this.cboxFilter, "cboxFilter");
            this.cboxFilter.Checked = true;
            this.cboxFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxFilter.Name = "cboxFilter";
            this.cboxFilter.UseVisualStyleBackColor = true;
            // 
            // FrmSelectVergleichsTabelle
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboxFilter);
            this.Controls.Add(this.lbDiffAnzeigeModus);
            this.Controls.Add(this.cboxVerglArt);
            this.Controls.Add(this.cbDatenbankliste);
            this.Controls.Add(this.lbVergleich);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnShow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmSelectVergleichsTabelle";
            this.Load += new System.EventHandler(this.FrmSelectVergleichsTabelle_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lbDiffAnzeigeModus;
        private System.Windows.Forms.ComboBox cboxVerglArt;
        private System.Windows.Forms.ComboBox cbDatenbankliste;
        private System.Windows.Forms.Label lbVergleich;
        private System.Windows.Forms.CheckBox cboxFilter;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
