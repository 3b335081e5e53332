namespace Evdania.HE_Editor.Core.Assistenten
{
    partial class FrmSubGraphAssistent
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSubGraphAssistent));
            this.grpGeschwindigkeit = new System.Windows.Forms.GroupBox();
            this.rbDurchflussvolumen = new System.Windows.Forms.RadioButton();
            this.rbPlanerischeRichtung = new System.Windows.Forms.RadioButton();
            this.rbTrockenwetterabfluss = new System.Windows.Forms.RadioButton();
            this.rbMaximum = new System.Windows.Forms.RadioButton();
            this.rbVoll = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnPickErgebnis = new System.Windows.Forms.Button();
            this.lblErgebnisdatenbank = new System.Windows.Forms.Label();
            this.tbResultDb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.flaecheBef = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbBauwerke = new System.Windows.Forms.RadioButton();
            this.rbAuslassschächte = new System.Windows.Forms.RadioButton();
            this.rbMesspunkte = new System.Windows.Forms.RadioButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnCopyToClipboard = new System.Windows.Forms.Button();
            this.tbNamePrefix = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStopAtSBW = new System.Windows.Forms.Label();
            this.chkStopAtSBW = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblElementeOhneDurchflussEinbeziehen = new System.Windows.Forms.Label();
            this.cbElementeOhneDurchflussEinbeziehen = new System.Windows.Forms.CheckBox();
            this.cbEindeutigeEinzugsgebiete = new System.Windows.Forms.CheckBox();
            this.lblEindeutigeEinzugsgebiete = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSammelgruppeName = new System.Windows.Forms.TextBox();
            this.grpGeschwindigkeit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpGeschwindigkeit
            // 
            this.grpGeschwindigkeit.Controls.Add(this.rbDurchflussvolumen);
            this.grpGeschwindigkeit.Controls.Add(this.rbPlanerischeRichtung);
            this.grpGeschwindigkeit.Controls.Add(this.rbTrockenwetterabfluss);
            this.grpGeschwindigkeit.Controls.Add(this.rbMaximum);
            this.grpGeschwindigkeit.Controls.Add(this.rbVoll);
            resources.ApplyResources(this.grpGeschwindigkeit, "grpGeschwindigkeit");
            this.grpGeschwindigkeit.Name = "grpGeschwindigkeit";
            this.grpGeschwindigkeit.TabStop = false;
            this.toolTip1.SetToolTip(this.grpGeschwindigkeit, resources.GetString("grpGeschwindigkeit.ToolTip"));
            // 
            // rbDurchflussvolumen
            // 
            resources.ApplyResources(this.rbDurchflussvolumen, "rbDurchflussvolumen");
            this.rbDurchflussvolumen.Name = "rbDurchflussvolumen";
            this.rbDurchflussvolumen.UseVisualStyleBackColor = true;
            // 
            // rbPlanerischeRichtung
            // 
            resources.ApplyResources(this.rbPlanerischeRichtung, "rbPlanerischeRichtung");
            this.rbPlanerischeRichtung.Checked = true;
            this.rbPlanerischeRichtung.Name = "rbPlanerischeRichtung";
            this.rbPlanerischeRichtung.TabStop = true;
            this.rbPlanerischeRichtung.UseVisualStyleBackColor = true;
            // 
            // rbTrockenwetterabfluss
            // 
            resources.ApplyResources(this.rbTrockenwetterabfluss, "rbTrockenwetterabfluss");
            this.rbTrockenwetterabfluss.Name = "rbTrockenwetterabfluss";
            this.rbTrockenwetterabfluss.UseVisualStyleBackColor = true;
            // 
            // rbMaximum
            // 
            resources.ApplyResources(this.rbMaximum, "rbMaximum");
            this.rbMaximum.Name = "rbMaximum";
            this.rbMaximum.UseVisualStyleBackColor = true;
            // 
            // rbVoll
            // 
            resources.ApplyResources(this.rbVoll, "rbVoll");
            this.rbVoll.Name = "rbVoll";
            this.rbVoll.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnPickErgebnis
            // 
            resources.ApplyResources(this.btnPickErgebnis, "btnPickErgebnis");
            this.btnPickErgebnis.Name = "btnPickErgebnis";
            this.toolTip1.SetToolTip(this.btnPickErgebnis, resources.GetString("btnPickErgebnis.ToolTip"));
            this.btnPickErgebnis.UseVisualStyleBackColor = true;
            this.btnPickErgebnis.Click += new System.EventHandler(this.btnPickErgebnis_Click);
            // 
            // lblErgebnisdatenbank
            // 
            resources.ApplyResources(this.lblErgebnisdatenbank, "lblErgebnisdatenbank");
            this.lblErgebnisdatenbank.Name = "lblErgebnisdatenbank";
            // 
            // tbResultDb
            // 
            resources.ApplyResources(this.tbResultDb, "tbResultDb");
            this.tbResultDb.Name = "tbResultDb";
            this.tbResultDb.ReadOnly = true;
            this.tbResultDb.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.flaecheBef,
            this.columnHeader4,
            this.columnHeader5});
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.ShowItemToolTips = true;
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // flaecheBef
            // 
            resources.ApplyResources(this.flaecheBef, "flaecheBef");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbBauwerke);
            this.groupBox1.Controls.Add(this.rbAuslassschächte);
            this.groupBox1.Controls.Add(this.rbMesspunkte);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // rbBauwerke
            // 
            resources.ApplyResources(this.rbBauwerke, "rbBauwerke");
            this.rbBauwerke.Name = "rbBauwerke";
            this.rbBauwerke.UseVisualStyleBackColor = true;
            this.rbBauwerke.CheckedChanged += new System.EventHandler(this.rbStartpunkte_CheckedChanged);
            // 
            // rbAuslassschächte
            // 
            resources.ApplyResources(this.rbAuslassschächte, "rbAuslassschächte");
            this.rbAuslassschächte.Checked = true;
            this.rbAuslassschächte.Name = "rbAuslassschächte";
            this.rbAuslassschächte.TabStop = true;
            this.rbAuslassschächte.UseVisualStyleBackColor = true;
            this.rbAuslassschächte.CheckedChanged += new System.EventHandler(this.rbStartpunkte_CheckedChanged);
            // 
            // rbMesspunkte
            // 
            resources.ApplyResources(this.rbMesspunkte, "rbMesspunkte");
            this.rbMesspunkte.Name = "rbMesspunkte";
            this.rbMesspunkte.UseVisualStyleBackColor = true;
            this.rbMesspunkte.CheckedChanged += new System.EventHandler(this.rbStartpunkte_CheckedChanged);
            // 
            // btnCopyToClipboard
            // 
            resources.ApplyResources(this.btnCopyToClipboard, "btnCopyToClipboard");
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            // 
            // tbNamePrefix
            // 
            resources.ApplyResources(this.tbNamePrefix, "tbNamePrefix");
            this.tbNamePrefix.Name = "tbNamePrefix";
            this.tbNamePrefix.TextChanged += new System.EventHandler(this.tbNamePrefix_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblStopAtSBW
            // 
            resources.ApplyResources(this.lblStopAtSBW, "lblStopAtSBW");
            this.lblStopAtSBW.Name = "lblStopAtSBW";
            // 
            // chkStopAtSBW
            // 
            resources.ApplyResources(this.chkStopAtSBW, "chkStopAtSBW");
            this.chkStopAtSBW.Name = "chkStopAtSBW";
            this.chkStopAtSBW.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblElementeOhneDurchflussEinbeziehen);
            this.groupBox2.Controls.Add(this.cbElementeOhneDurchflussEinbeziehen);
            this.groupBox2.Controls.Add(this.cbEindeutigeEinzugsgebiete);
            this.groupBox2.Controls.Add(this.lblEindeutigeEinzugsgebiete);
            this.groupBox2.Controls.Add(this.lblErgebnisdatenbank);
            this.groupBox2.Controls.Add(this.chkStopAtSBW);
            this.groupBox2.Controls.Add(this.lblStopAtSBW);
            this.groupBox2.Controls.Add(this.tbResultDb);
            this.groupBox2.Controls.Add(this.btnPickErgebnis);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblElementeOhneDurchflussEinbeziehen
            // 
            resources.ApplyResources(this.lblElementeOhneDurchflussEinbeziehen, "lblElementeOhneDurchflussEinbeziehen");
            this.lblElementeOhneDurchflussEinbeziehen.Name = "lblElementeOhneDurchflussEinbeziehen";
            // 
            // cbElementeOhneDurchflussEinbeziehen
            // 
            resources.ApplyResources(this.cbElementeOhneDurchflussEinbeziehen, "cbElementeOhneDurchflussEinbeziehen");
            this.cbElementeOhneDurchflussEinbeziehen.Name = "cbElementeOhneDurchflussEinbeziehen";
            this.cbElementeOhneDurchflussEinbeziehen.UseVisualStyleBackColor = true;
            // 
            // cbEindeutigeEinzugsgebiete
            // 
            resources.ApplyResources(this.cbEindeutigeEinzugsgebiete, "cbEindeutigeEinzugsgebiete");
            this.cbEindeutigeEinzugsgebiete.Checked = true;
            this.cbEindeutigeEinzugsgebiete.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEindeutigeEinzugsgebiete.Name = "cbEindeutigeEinzugsgebiete";
            this.cbEindeutigeEinzugsgebiete.UseVisualStyleBackColor = true;
            // 
            // lblEindeutigeEinzugsgebiete
            // 
            resources.ApplyResources(this.lblEindeutigeEinzugsgebiete, "lblEindeutigeEinzugsgebiete");
            this.lblEindeutigeEinzugsgebiete.Name = "lblEindeutigeEinzugsgebiete";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbSammelgruppeName
            // 
            resources.ApplyResources(this.tbSammelgruppeName, "tbSammelgruppeName");
            this.tbSammelgruppeName.Name = "tbSammelgruppeName";
            // 
            // FrmSubGraphAssistent
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbSammelgruppeName);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbNamePrefix);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCopyToClipboard);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpGeschwindigkeit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSubGraphAssistent";
            this.Load += new System.EventHandler(this.FrmLaengsteFliesszeitAssistent_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLaengsteFliesszeitAssistent_KeyDown);
            this.Resize += new System.EventHandler(this.FrmLaengsteFliesszeitAssistent_Resize);
            this.grpGeschwindigkeit.ResumeLayout(false);
            this.grpGeschwindigkeit.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpGeschwindigkeit;
        private System.Windows.Forms.RadioButton rbTrockenwetterabfluss;
        private System.Windows.Forms.RadioButton rbMaximum;
        private System.Windows.Forms.RadioButton rbVoll;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnPickErgebnis;
        private System.Windows.Forms.Label lblErgebnisdatenbank;
        private System.Windows.Forms.TextBox tbResultDb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnCopyToClipboard;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbBauwerke;
        private System.Windows.Forms.RadioButton rbAuslassschächte;
        private System.Windows.Forms.RadioButton rbMesspunkte;
        private System.Windows.Forms.TextBox tbNamePrefix;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Label lblStopAtSBW;
        private System.Windows.Forms.CheckBox chkStopAtSBW;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ColumnHeader flaecheBef;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbSammelgruppeName;
        private System.Windows.Forms.CheckBox cbEindeutigeEinzugsgebiete;
        private System.Windows.Forms.Label lblEindeutigeEinzugsgebiete;
        private System.Windows.Forms.RadioButton rbPlanerischeRichtung;
        private System.Windows.Forms.RadioButton rbDurchflussvolumen;
        private System.Windows.Forms.Label lblElementeOhneDurchflussEinbeziehen;
        private System.Windows.Forms.CheckBox cbElementeOhneDurchflussEinbeziehen;
    }
}
