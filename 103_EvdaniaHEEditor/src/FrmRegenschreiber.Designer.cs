namespace Evdania.HE_Editor
{
    partial class FrmRegenschreiber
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegenschreiber));
            this.regenschreiberDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ucNameKommentar1 = new Evdania.HE_Editor.UCNameKommentar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucStation = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlaecheGes = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlaecheUndurchl = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlaecheDurchl = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZKoord = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.lblFlaechen = new System.Windows.Forms.Label();
            this.btnZuordngLoeschen = new System.Windows.Forms.Button();
            this.ucxyKoordinate1 = new Evdania.HE_Editor.UCXYKoordinate();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regenschreiberDOBindingSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // regenschreiberDOBindingSource
            // 
            this.regenschreiberDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.RegenschreiberDO);
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucStation);
            this.groupBox1.Controls.Add(this.ucFlaecheGes);
            this.groupBox1.Controls.Add(this.ucFlaecheUndurchl);
            this.groupBox1.Controls.Add(this.ucFlaecheDurchl);
            this.groupBox1.Controls.Add(this.ucZKoord);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ucStation
            // 
            this.ucStation.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regenschreiberDOBindingSource, "Station", true));
            this.ucStation.DataMember = "Station";
            this.ucStation.DisplayName = null;
            this.ucStation.FillComboWithChild = false;
            this.ucStation.GesamteBreite = false;
            this.ucStation.IndexDataControl = 3;
            this.ucStation.IstDateinameExport = false;
            this.ucStation.IstDateinameImport = false;
            this.ucStation.KeineEinheit = false;
            resources.ApplyResources(this.ucStation, "ucStation");
            this.ucStation.Multiline = false;
            this.ucStation.Name = "ucStation";
            this.ucStation.RefCombo_EntityInListCondition = null;
            this.ucStation.ReferenzAlsCombobox = false;
            this.ucStation.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucFlaecheGes
            // 
            this.ucFlaecheGes.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regenschreiberDOBindingSource, "FlaecheGesamt", true));
            this.ucFlaecheGes.DataMember = "FlaecheGesamt";
            this.ucFlaecheGes.DisplayName = null;
            this.ucFlaecheGes.FillComboWithChild = false;
            this.ucFlaecheGes.GesamteBreite = false;
            this.ucFlaecheGes.IndexDataControl = 3;
            this.ucFlaecheGes.IstDateinameExport = false;
            this.ucFlaecheGes.IstDateinameImport = false;
            this.ucFlaecheGes.KeineEinheit = false;
            resources.ApplyResources(this.ucFlaecheGes, "ucFlaecheGes");
            this.ucFlaecheGes.Multiline = false;
            this.ucFlaecheGes.Name = "ucFlaecheGes";
            this.ucFlaecheGes.RefCombo_EntityInListCondition = null;
            this.ucFlaecheGes.ReferenzAlsCombobox = false;
            this.ucFlaecheGes.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucFlaecheUndurchl
            // 
            this.ucFlaecheUndurchl.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regenschreiberDOBindingSource, "FlaecheUndurchlaessig", true));
            this.ucFlaecheUndurchl.DataMember = "FlaecheUndurchlaessig";
            this.ucFlaecheUndurchl.DisplayName = null;
            this.ucFlaecheUndurchl.FillComboWithChild = false;
            this.ucFlaecheUndurchl.GesamteBreite = false;
            this.ucFlaecheUndurchl.IndexDataControl = 3;
            this.ucFlaecheUndurchl.IstDateinameExport = false;
            this.ucFlaecheUndurchl.IstDateinameImport = false;
            this.ucFlaecheUndurchl.KeineEinheit = false;
            resources.ApplyResources(this.ucFlaecheUndurchl, "ucFlaecheUndurchl");
            this.ucFlaecheUndurchl.Multiline = false;
            this.ucFlaecheUndurchl.Name = "ucFlaecheUndurchl";
            this.ucFlaecheUndurchl.RefCombo_EntityInListCondition = null;
            this.ucFlaecheUndurchl.ReferenzAlsCombobox = false;
            this.ucFlaecheUndurchl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucFlaecheDurchl
            // 
            this.ucFlaecheDurchl.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regenschreiberDOBindingSource, "FlaecheDurchlaessig", true));
            this.ucFlaecheDurchl.DataMember = "FlaecheDurchlaessig";
            this.ucFlaecheDurchl.DisplayName = null;
            this.ucFlaecheDurchl.FillComboWithChild = false;
            this.ucFlaecheDurchl.GesamteBreite = false;
            this.ucFlaecheDurchl.IndexDataControl = 3;
            this.ucFlaecheDurchl.IstDateinameExport = false;
            this.ucFlaecheDurchl.IstDateinameImport = false;
            this.ucFlaecheDurchl.KeineEinheit = false;
            resources.ApplyResources(this.ucFlaecheDurchl, "ucFlaecheDurchl");
            this.ucFlaecheDurchl.Multiline = false;
            this.ucFlaecheDurchl.Name = "ucFlaecheDurchl";
            this.ucFlaecheDurchl.RefCombo_EntityInListCondition = null;
            this.ucFlaecheDurchl.ReferenzAlsCombobox = false;
            this.ucFlaecheDurchl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucZKoord
            // 
            this.ucZKoord.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.regenschreiberDOBindingSource, "ZKoordinate", true));
            this.ucZKoord.DataMember = "ZKoordinate";
            this.ucZKoord.DisplayName = null;
            this.ucZKoord.FillComboWithChild = false;
            this.ucZKoord.GesamteBreite = false;
            this.ucZKoord.IndexDataControl = 3;
            this.ucZKoord.IstDateinameExport = false;
            this.ucZKoord.IstDateinameImport = false;
            this.ucZKoord.KeineEinheit = false;
            resources.ApplyResources(this.ucZKoord, "ucZKoord");
            this.ucZKoord.Multiline = false;
            this.ucZKoord.Name = "ucZKoord";
            this.ucZKoord.RefCombo_EntityInListCondition = null;
            this.ucZKoord.ReferenzAlsCombobox = false;
            this.ucZKoord.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.Name = "grid";
            // 
            // 
            // 
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("grid.PrintInfo.PageSettings")));
            this.grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grid_MouseUp);
            this.grid.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.grid_SelChange);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // lblFlaechen
            // 
            resources.ApplyResources(this.lblFlaechen, "lblFlaechen");
            this.lblFlaechen.Name = "lblFlaechen";
            // 
            // btnZuordngLoeschen
            // 
            resources.ApplyResources(this.btnZuordngLoeschen, "btnZuordngLoeschen");
            this.btnZuordngLoeschen.Name = "btnZuordngLoeschen";
            this.btnZuordngLoeschen.UseVisualStyleBackColor = true;
            this.btnZuordngLoeschen.Click += new System.EventHandler(this.btnZuordngLoeschen_Click);
            // 
            // ucxyKoordinate1
            // 
            resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            // 
            // FrmRegenschreiber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucxyKoordinate1);
            this.Controls.Add(this.btnZuordngLoeschen);
            this.Controls.Add(this.lblFlaechen);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmRegenschreiber";
            this.Load += new System.EventHandler(this.FrmRegenschreiber_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRegenschreiber_FormClosing);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.lblFlaechen, 0);
            this.Controls.SetChildIndex(this.btnZuordngLoeschen, 0);
            this.Controls.SetChildIndex(this.ucxyKoordinate1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regenschreiberDOBindingSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource regenschreiberDOBindingSource;
        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZKoord;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.Label lblFlaechen;
        private System.Windows.Forms.Button btnZuordngLoeschen;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFlaecheGes;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFlaecheUndurchl;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFlaecheDurchl;
        private Evdania.Gui.Forms.EvdaniaUserControl ucStation;
        private UCXYKoordinate ucxyKoordinate1;
    }
}
