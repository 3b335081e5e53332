namespace Evdania.HE_Editor.Core
{
    partial class UcOtterKoenigerErgebnis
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcOtterKoenigerErgebnis));
            this.btnErzeugen = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnAnzeigenInHv = new System.Windows.Forms.Button();
            this.progressAuswertung = new System.Windows.Forms.ProgressBar();
            this.lbStatusErgebnisse = new System.Windows.Forms.Label();
            this.progressEreignisse = new System.Windows.Forms.ProgressBar();
            this.lbInfo = new System.Windows.Forms.Label();
            this.ucErgebnisdatenbank = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.tboxStatusmeldung = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbMeldungen = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbAuswertgAlleVorhErgebnisse = new System.Windows.Forms.RadioButton();
            this.rbAuswertgNurSelektierte = new System.Windows.Forms.RadioButton();
            this.btnBatchBeenden = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnErzeugen
            // 
            resources.ApplyResources(this.btnErzeugen, "btnErzeugen");
            this.btnErzeugen.Name = "btnErzeugen";
            this.toolTip1.SetToolTip(this.btnErzeugen, resources.GetString("btnErzeugen.ToolTip"));
            this.btnErzeugen.UseVisualStyleBackColor = true;
            this.btnErzeugen.Click += new System.EventHandler(this.btnErzeugen_Click);
            // 
            // btnAnzeigenInHv
            // 
            resources.ApplyResources(this.btnAnzeigenInHv, "btnAnzeigenInHv");
            this.btnAnzeigenInHv.Name = "btnAnzeigenInHv";
            this.toolTip1.SetToolTip(this.btnAnzeigenInHv, resources.GetString("btnAnzeigenInHv.ToolTip"));
            this.btnAnzeigenInHv.UseVisualStyleBackColor = true;
            this.btnAnzeigenInHv.Click += new System.EventHandler(this.btnAnzeigenInHv_Click);
            // 
            // progressAuswertung
            // 
            resources.ApplyResources(this.progressAuswertung, "progressAuswertung");
            this.progressAuswertung.Name = "progressAuswertung";
            // 
            // lbStatusErgebnisse
            // 
            resources.ApplyResources(this.lbStatusErgebnisse, "lbStatusErgebnisse");
            this.lbStatusErgebnisse.Name = "lbStatusErgebnisse";
            // 
            // progressEreignisse
            // 
            resources.ApplyResources(this.progressEreignisse, "progressEreignisse");
            this.progressEreignisse.Name = "progressEreignisse";
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.Name = "lbInfo";
            // 
            // ucErgebnisdatenbank
            // 
            this.ucErgebnisdatenbank.DataClass = "OtterKoenigerParametersatzDO";
            this.ucErgebnisdatenbank.DataMember = "ErgebnisAusgabedatei";
            this.ucErgebnisdatenbank.DefaultExtMandatory = true;
            resources.ApplyResources(this.ucErgebnisdatenbank, "ucErgebnisdatenbank");
            this.ucErgebnisdatenbank.DisplayNameLabel = "Maximalwert Ergebnisdatenbank";
            this.ucErgebnisdatenbank.FillComboWithChild = false;
            this.ucErgebnisdatenbank.GesamteBreite = false;
            this.ucErgebnisdatenbank.IndexDataControl = 3;
            this.ucErgebnisdatenbank.IstDateinameExport = true;
            this.ucErgebnisdatenbank.IstDateinameImport = false;
            this.ucErgebnisdatenbank.Isy_DisplayMember = "WertBedeutung";
            this.ucErgebnisdatenbank.Isy_Nullable = true;
            this.ucErgebnisdatenbank.Isy_TypeName = null;
            this.ucErgebnisdatenbank.Isy_ValueMember = null;
            this.ucErgebnisdatenbank.KeineEinheit = false;
            this.ucErgebnisdatenbank.Multiline = false;
            this.ucErgebnisdatenbank.Name = "ucErgebnisdatenbank";
            this.ucErgebnisdatenbank.RefCombo_EntityInListCondition = null;
            this.ucErgebnisdatenbank.ReferenzAlsCombobox = false;
            this.ucErgebnisdatenbank.ReferenzAlsComboboxNullable = false;
            this.ucErgebnisdatenbank.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucErgebnisdatenbank.StringAlsCombobox = false;
            this.ucErgebnisdatenbank.UseCompatibleTextRendering = false;
            this.ucErgebnisdatenbank.Validated += new System.EventHandler(this.ucErgebnisdatenbank_Validated);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "HE-Viewer-Dis.ico");
            this.imageList1.Images.SetKeyName(1, "HE-V_150px.bmp");
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = false;
            this.fileSystemWatcher1.NotifyFilter = ((System.IO.NotifyFilters)(((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.LastWrite) 
            | System.IO.NotifyFilters.LastAccess)));
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher1_Renamed);
            // 
            // tboxStatusmeldung
            // 
            resources.ApplyResources(this.tboxStatusmeldung, "tboxStatusmeldung");
            this.tboxStatusmeldung.Name = "tboxStatusmeldung";
            this.tboxStatusmeldung.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbMeldungen
            // 
            resources.ApplyResources(this.lbMeldungen, "lbMeldungen");
            this.lbMeldungen.ForeColor = System.Drawing.Color.Red;
            this.lbMeldungen.Name = "lbMeldungen";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbAuswertgAlleVorhErgebnisse);
            this.groupBox1.Controls.Add(this.rbAuswertgNurSelektierte);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbAuswertgAlleVorhErgebnisse
            // 
            resources.ApplyResources(this.rbAuswertgAlleVorhErgebnisse, "rbAuswertgAlleVorhErgebnisse");
            this.rbAuswertgAlleVorhErgebnisse.Name = "rbAuswertgAlleVorhErgebnisse";
            this.rbAuswertgAlleVorhErgebnisse.UseVisualStyleBackColor = true;
            // 
            // rbAuswertgNurSelektierte
            // 
            resources.ApplyResources(this.rbAuswertgNurSelektierte, "rbAuswertgNurSelektierte");
            this.rbAuswertgNurSelektierte.Checked = true;
            this.rbAuswertgNurSelektierte.Name = "rbAuswertgNurSelektierte";
            this.rbAuswertgNurSelektierte.TabStop = true;
            this.rbAuswertgNurSelektierte.UseVisualStyleBackColor = true;
            this.rbAuswertgNurSelektierte.CheckedChanged += new System.EventHandler(this.rbAuswertgNurSelektierte_CheckedChanged);
            // 
            // btnBatchBeenden
            // 
            resources.ApplyResources(this.btnBatchBeenden, "btnBatchBeenden");
            this.btnBatchBeenden.Name = "btnBatchBeenden";
            this.btnBatchBeenden.UseVisualStyleBackColor = true;
            this.btnBatchBeenden.Click += new System.EventHandler(this.btnBatchBeenden_Click);
            // 
            // UcOtterKoenigerErgebnis
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnBatchBeenden);
            this.Controls.Add(this.btnAnzeigenInHv);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbMeldungen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tboxStatusmeldung);
            this.Controls.Add(this.ucErgebnisdatenbank);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.progressEreignisse);
            this.Controls.Add(this.lbStatusErgebnisse);
            this.Controls.Add(this.progressAuswertung);
            this.Controls.Add(this.btnErzeugen);
            this.Name = "UcOtterKoenigerErgebnis";
            this.VisibleChanged += new System.EventHandler(this.UcOtterKoenigerErgebnis_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnErzeugen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ProgressBar progressAuswertung;
        private System.Windows.Forms.Label lbStatusErgebnisse;
        private System.Windows.Forms.ProgressBar progressEreignisse;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.ImageList imageList1;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucErgebnisdatenbank;
        private System.Windows.Forms.RichTextBox tboxStatusmeldung;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbMeldungen;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbAuswertgAlleVorhErgebnisse;
        private System.Windows.Forms.RadioButton rbAuswertgNurSelektierte;
        private System.Windows.Forms.Button btnAnzeigenInHv;
        private System.Windows.Forms.Button btnBatchBeenden;
    }
}
