namespace Evdania.Viewer
{
    partial class FrmProjekteinstellungen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProjekteinstellungen));
            this.lbDatei = new System.Windows.Forms.Label();
            this.tbDateiname = new System.Windows.Forms.TextBox();
            this.tbProjBezeichnung = new System.Windows.Forms.TextBox();
            this.lbProjBezeichnung = new System.Windows.Forms.Label();
            this.lbKommentar = new System.Windows.Forms.Label();
            this.tbKommentar = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lboxTabellen = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lboxLaengschnitte = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lboxGLsOffen = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnGo = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtnNachtraeglDefinierteGLs = new System.Windows.Forms.RadioButton();
            this.rbtnVordefinierteGLs = new System.Windows.Forms.RadioButton();
            this.lboxGLsBericht = new System.Windows.Forms.ListBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.gboxNetzdarst = new System.Windows.Forms.GroupBox();
            this.cbIgnoreKoordinate0 = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gboxNetzdarst.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbDatei
            // 
            resources.ApplyResources(this.lbDatei, "lbDatei");
            this.lbDatei.Name = "lbDatei";
            // 
            // tbDateiname
            // 
            resources.ApplyResources(this.tbDateiname, "tbDateiname");
            this.tbDateiname.Name = "tbDateiname";
            // 
            // tbProjBezeichnung
            // 
            resources.ApplyResources(this.tbProjBezeichnung, "tbProjBezeichnung");
            this.tbProjBezeichnung.Name = "tbProjBezeichnung";
            // 
            // lbProjBezeichnung
            // 
            resources.ApplyResources(this.lbProjBezeichnung, "lbProjBezeichnung");
            this.lbProjBezeichnung.Name = "lbProjBezeichnung";
            // 
            // lbKommentar
            // 
            resources.ApplyResources(this.lbKommentar, "lbKommentar");
            this.lbKommentar.Name = "lbKommentar";
            // 
            // tbKommentar
            // 
            resources.ApplyResources(this.tbKommentar, "tbKommentar");
            this.tbKommentar.Name = "tbKommentar";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lboxTabellen);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lboxLaengschnitte);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lboxGLsOffen);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lboxTabellen
            // 
            resources.ApplyResources(this.lboxTabellen, "lboxTabellen");
            this.lboxTabellen.FormattingEnabled = true;
            this.lboxTabellen.Name = "lboxTabellen";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lboxLaengschnitte
            // 
            resources.ApplyResources(this.lboxLaengschnitte, "lboxLaengschnitte");
            this.lboxLaengschnitte.FormattingEnabled = true;
            this.lboxLaengschnitte.Name = "lboxLaengschnitte";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lboxGLsOffen
            // 
            resources.ApplyResources(this.lboxGLsOffen, "lboxGLsOffen");
            this.lboxGLsOffen.FormattingEnabled = true;
            this.lboxGLsOffen.Name = "lboxGLsOffen";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // btnGo
            // 
            resources.ApplyResources(this.btnGo, "btnGo");
            this.btnGo.Name = "btnGo";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtnNachtraeglDefinierteGLs);
            this.groupBox2.Controls.Add(this.rbtnVordefinierteGLs);
            this.groupBox2.Controls.Add(this.lboxGLsBericht);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbtnNachtraeglDefinierteGLs
            // 
            resources.ApplyResources(this.rbtnNachtraeglDefinierteGLs, "rbtnNachtraeglDefinierteGLs");
            this.rbtnNachtraeglDefinierteGLs.Name = "rbtnNachtraeglDefinierteGLs";
            this.rbtnNachtraeglDefinierteGLs.TabStop = true;
            this.rbtnNachtraeglDefinierteGLs.UseVisualStyleBackColor = true;
            this.rbtnNachtraeglDefinierteGLs.CheckedChanged += new System.EventHandler(this.rbtnNachtraeglDefinierteGLs_CheckedChanged);
            // 
            // rbtnVordefinierteGLs
            // 
            resources.ApplyResources(this.rbtnVordefinierteGLs, "rbtnVordefinierteGLs");
            this.rbtnVordefinierteGLs.Name = "rbtnVordefinierteGLs";
            this.rbtnVordefinierteGLs.TabStop = true;
            this.rbtnVordefinierteGLs.UseVisualStyleBackColor = true;
            // 
            // lboxGLsBericht
            // 
            resources.ApplyResources(this.lboxGLsBericht, "lboxGLsBericht");
            this.lboxGLsBericht.FormattingEnabled = true;
            this.lboxGLsBericht.Name = "lboxGLsBericht";
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // gboxNetzdarst
            // 
            this.gboxNetzdarst.Controls.Add(this.cbIgnoreKoordinate0);
            resources.ApplyResources(this.gboxNetzdarst, "gboxNetzdarst");
            this.gboxNetzdarst.Name = "gboxNetzdarst";
            this.gboxNetzdarst.TabStop = false;
            // 
            // cbIgnoreKoordinate0
            // 
            resources.ApplyResources(this.cbIgnoreKoordinate0, "cbIgnoreKoordinate0");
            this.cbIgnoreKoordinate0.Name = "cbIgnoreKoordinate0";
            this.toolTip1.SetToolTip(this.cbIgnoreKoordinate0, resources.GetString("cbIgnoreKoordinate0.ToolTip"));
            this.cbIgnoreKoordinate0.UseVisualStyleBackColor = true;
            // 
            // FrmProjekteinstellungen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gboxNetzdarst);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tbKommentar);
            this.Controls.Add(this.lbKommentar);
            this.Controls.Add(this.tbProjBezeichnung);
            this.Controls.Add(this.lbProjBezeichnung);
            this.Controls.Add(this.tbDateiname);
            this.Controls.Add(this.lbDatei);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmProjekteinstellungen";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gboxNetzdarst.ResumeLayout(false);
            this.gboxNetzdarst.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.TextBox tbProjBezeichnung;
        protected System.Windows.Forms.Label lbProjBezeichnung;
        protected System.Windows.Forms.Label lbKommentar;
        protected System.Windows.Forms.Label lbDatei;
        protected System.Windows.Forms.TextBox tbDateiname;
        protected System.Windows.Forms.TextBox tbKommentar;
        protected System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lboxGLsOffen;
        protected System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        protected System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.ListBox lboxGLsBericht;
        private System.Windows.Forms.ListBox lboxLaengschnitte;
        protected System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.ListBox lboxTabellen;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.RadioButton rbtnVordefinierteGLs;
        protected System.Windows.Forms.RadioButton rbtnNachtraeglDefinierteGLs;
        protected System.Windows.Forms.CheckBox cbIgnoreKoordinate0;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox gboxNetzdarst;
    }
}
