using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    partial class UcIsybauImportOptionen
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcIsybauImportOptionen));
            this.label2 = new System.Windows.Forms.Label();
            this.txtInfoHydraulikdaten = new System.Windows.Forms.TextBox();
            this.lblInfoStammdaten = new System.Windows.Forms.Label();
            this.txtInfoStammdaten = new System.Windows.Forms.TextBox();
            this.lblHydraulikdatenkollektive = new System.Windows.Forms.Label();
            this.cmbHydraulikdatenkollektive = new System.Windows.Forms.ComboBox();
            this.lblStammdatenkollektive = new System.Windows.Forms.Label();
            this.cmbStammdatenkollektive = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDateiInfo = new System.Windows.Forms.TextBox();
            this.cmdCheckFile = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkKeepProfilIds = new System.Windows.Forms.CheckBox();
            this.grpOhneAg = new System.Windows.Forms.GroupBox();
            this.chkHoGImportSammelflaechen = new System.Windows.Forms.CheckBox();
            this.chkHoGImportEinzelflaechen = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkHmGImportBefSammelflaechenAg = new System.Windows.Forms.CheckBox();
            this.chkHmGImportBefEinzelflaechenAg = new System.Windows.Forms.CheckBox();
            this.gbHautflaechen = new System.Windows.Forms.GroupBox();
            this.chkHauptImportSammel = new System.Windows.Forms.CheckBox();
            this.chkHauptImportEinzel = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbIsybauVersion = new System.Windows.Forms.Label();
            this.chkImportAPsAnKanten = new System.Windows.Forms.CheckBox();
            this.chkCreateAbflussparameter = new System.Windows.Forms.CheckBox();
            this.chkRealeProfilgeometrien = new System.Windows.Forms.CheckBox();
            this.grpOhneAg.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbHautflaechen.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtInfoHydraulikdaten
            // 
            resources.ApplyResources(this.txtInfoHydraulikdaten, "txtInfoHydraulikdaten");
            this.txtInfoHydraulikdaten.Name = "txtInfoHydraulikdaten";
            this.txtInfoHydraulikdaten.ReadOnly = true;
            // 
            // lblInfoStammdaten
            // 
            resources.ApplyResources(this.lblInfoStammdaten, "lblInfoStammdaten");
            this.lblInfoStammdaten.Name = "lblInfoStammdaten";
            // 
            // txtInfoStammdaten
            // 
            resources.ApplyResources(this.txtInfoStammdaten, "txtInfoStammdaten");
            this.txtInfoStammdaten.Name = "txtInfoStammdaten";
            this.txtInfoStammdaten.ReadOnly = true;
            // 
            // lblHydraulikdatenkollektive
            // 
            resources.ApplyResources(this.lblHydraulikdatenkollektive, "lblHydraulikdatenkollektive");
            this.lblHydraulikdatenkollektive.Name = "lblHydraulikdatenkollektive";
            // 
            // cmbHydraulikdatenkollektive
            // 
            this.cmbHydraulikdatenkollektive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHydraulikdatenkollektive.FormattingEnabled = true;
            resources.ApplyResources(this.cmbHydraulikdatenkollektive, "cmbHydraulikdatenkollektive");
            this.cmbHydraulikdatenkollektive.Name = "cmbHydraulikdatenkollektive";
            this.cmbHydraulikdatenkollektive.SelectedIndexChanged += new System.EventHandler(this.cmbHydraulikdatenkollektive_SelectedIndexChanged);
            // 
            // lblStammdatenkollektive
            // 
            resources.ApplyResources(this.lblStammdatenkollektive, "lblStammdatenkollektive");
            this.lblStammdatenkollektive.Name = "lblStammdatenkollektive";
            // 
            // cmbStammdatenkollektive
            // 
            this.cmbStammdatenkollektive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStammdatenkollektive.FormattingEnabled = true;
            resources.ApplyResources(this.cmbStammdatenkollektive, "cmbStammdatenkollektive");
            this.cmbStammdatenkollektive.Name = "cmbStammdatenkollektive";
            this.cmbStammdatenkollektive.SelectedIndexChanged += new System.EventHandler(this.cmbStammdatenkollektive_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtDateiInfo
            // 
            resources.ApplyResources(this.txtDateiInfo, "txtDateiInfo");
            this.txtDateiInfo.Name = "txtDateiInfo";
            this.txtDateiInfo.ReadOnly = true;
            // 
            // cmdCheckFile
            // 
            resources.ApplyResources(this.cmdCheckFile, "cmdCheckFile");
            this.cmdCheckFile.ImageList = this.imageList1;
            this.cmdCheckFile.Name = "cmdCheckFile";
            this.toolTip1.SetToolTip(this.cmdCheckFile, resources.GetString("cmdCheckFile.ToolTip"));
            this.cmdCheckFile.UseVisualStyleBackColor = true;
            this.cmdCheckFile.Click += new System.EventHandler(this.cmdCheckFile_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "validate.ico");
            // 
            // chkKeepProfilIds
            // 
            resources.ApplyResources(this.chkKeepProfilIds, "chkKeepProfilIds");
            this.chkKeepProfilIds.Checked = true;
            this.chkKeepProfilIds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKeepProfilIds.Name = "chkKeepProfilIds";
            this.chkKeepProfilIds.UseVisualStyleBackColor = true;
            // 
            // grpOhneAg
            // 
            this.grpOhneAg.Controls.Add(this.chkHoGImportSammelflaechen);
            this.grpOhneAg.Controls.Add(this.chkHoGImportEinzelflaechen);
            resources.ApplyResources(this.grpOhneAg, "grpOhneAg");
            this.grpOhneAg.Name = "grpOhneAg";
            this.grpOhneAg.TabStop = false;
            // 
            // chkHoGImportSammelflaechen
            // 
            resources.ApplyResources(this.chkHoGImportSammelflaechen, "chkHoGImportSammelflaechen");
            this.chkHoGImportSammelflaechen.Checked = true;
            this.chkHoGImportSammelflaechen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHoGImportSammelflaechen.Name = "chkHoGImportSammelflaechen";
            this.chkHoGImportSammelflaechen.UseVisualStyleBackColor = true;
            this.chkHoGImportSammelflaechen.CheckedChanged += new System.EventHandler(this.chkHoGImportSammelflaechen_CheckedChanged);
            // 
            // chkHoGImportEinzelflaechen
            // 
            resources.ApplyResources(this.chkHoGImportEinzelflaechen, "chkHoGImportEinzelflaechen");
            this.chkHoGImportEinzelflaechen.Checked = true;
            this.chkHoGImportEinzelflaechen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHoGImportEinzelflaechen.Name = "chkHoGImportEinzelflaechen";
            this.chkHoGImportEinzelflaechen.UseVisualStyleBackColor = true;
            this.chkHoGImportEinzelflaechen.CheckedChanged += new System.EventHandler(this.chkHoGImportEinzelflaechen_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkHmGImportBefSammelflaechenAg);
            this.groupBox2.Controls.Add(this.chkHmGImportBefEinzelflaechenAg);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkHmGImportBefSammelflaechenAg
            // 
            this.chkHmGImportBefSammelflaechenAg.Checked = true;
            this.chkHmGImportBefSammelflaechenAg.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkHmGImportBefSammelflaechenAg, "chkHmGImportBefSammelflaechenAg");
            this.chkHmGImportBefSammelflaechenAg.Name = "chkHmGImportBefSammelflaechenAg";
            this.chkHmGImportBefSammelflaechenAg.UseVisualStyleBackColor = true;
            this.chkHmGImportBefSammelflaechenAg.CheckedChanged += new System.EventHandler(this.chkHmGImportBefSammelflaechenAg_CheckedChanged);
            // 
            // chkHmGImportBefEinzelflaechenAg
            // 
            this.chkHmGImportBefEinzelflaechenAg.Checked = true;
            this.chkHmGImportBefEinzelflaechenAg.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkHmGImportBefEinzelflaechenAg, "chkHmGImportBefEinzelflaechenAg");
            this.chkHmGImportBefEinzelflaechenAg.Name = "chkHmGImportBefEinzelflaechenAg";
            this.chkHmGImportBefEinzelflaechenAg.UseVisualStyleBackColor = true;
            this.chkHmGImportBefEinzelflaechenAg.CheckedChanged += new System.EventHandler(this.chkHmGImportBefEinzelflaechenAg_CheckedChanged);
            // 
            // gbHautflaechen
            // 
            this.gbHautflaechen.Controls.Add(this.chkHauptImportSammel);
            this.gbHautflaechen.Controls.Add(this.chkHauptImportEinzel);
            resources.ApplyResources(this.gbHautflaechen, "gbHautflaechen");
            this.gbHautflaechen.Name = "gbHautflaechen";
            this.gbHautflaechen.TabStop = false;
            // 
            // chkHauptImportSammel
            // 
            resources.ApplyResources(this.chkHauptImportSammel, "chkHauptImportSammel");
            this.chkHauptImportSammel.Checked = true;
            this.chkHauptImportSammel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHauptImportSammel.Name = "chkHauptImportSammel";
            this.chkHauptImportSammel.UseVisualStyleBackColor = true;
            this.chkHauptImportSammel.CheckedChanged += new System.EventHandler(this.chkHauptImportSammel_CheckedChanged);
            // 
            // chkHauptImportEinzel
            // 
            resources.ApplyResources(this.chkHauptImportEinzel, "chkHauptImportEinzel");
            this.chkHauptImportEinzel.Checked = true;
            this.chkHauptImportEinzel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHauptImportEinzel.Name = "chkHauptImportEinzel";
            this.chkHauptImportEinzel.UseVisualStyleBackColor = true;
            this.chkHauptImportEinzel.CheckedChanged += new System.EventHandler(this.chkHauptImportEinzel_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lbIsybauVersion
            // 
            resources.ApplyResources(this.lbIsybauVersion, "lbIsybauVersion");
            this.lbIsybauVersion.Name = "lbIsybauVersion";
            // 
            // chkImportAPsAnKanten
            // 
            resources.ApplyResources(this.chkImportAPsAnKanten, "chkImportAPsAnKanten");
            this.chkImportAPsAnKanten.Name = "chkImportAPsAnKanten";
            this.chkImportAPsAnKanten.UseVisualStyleBackColor = true;
            // 
            // chkCreateAbflussparameter
            // 
            resources.ApplyResources(this.chkCreateAbflussparameter, "chkCreateAbflussparameter");
            this.chkCreateAbflussparameter.Name = "chkCreateAbflussparameter";
            this.chkCreateAbflussparameter.UseVisualStyleBackColor = true;
            // 
            // chkRealeProfilgeometrien
            // 
            resources.ApplyResources(this.chkRealeProfilgeometrien, "chkRealeProfilgeometrien");
            this.chkRealeProfilgeometrien.Name = "chkRealeProfilgeometrien";
            this.chkRealeProfilgeometrien.UseVisualStyleBackColor = true;
            // 
            // UcIsybauImportOptionen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chkRealeProfilgeometrien);
            this.Controls.Add(this.chkCreateAbflussparameter);
            this.Controls.Add(this.chkImportAPsAnKanten);
            this.Controls.Add(this.lbIsybauVersion);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.gbHautflaechen);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpOhneAg);
            this.Controls.Add(this.chkKeepProfilIds);
            this.Controls.Add(this.cmdCheckFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtInfoHydraulikdaten);
            this.Controls.Add(this.lblInfoStammdaten);
            this.Controls.Add(this.txtInfoStammdaten);
            this.Controls.Add(this.lblHydraulikdatenkollektive);
            this.Controls.Add(this.cmbHydraulikdatenkollektive);
            this.Controls.Add(this.lblStammdatenkollektive);
            this.Controls.Add(this.cmbStammdatenkollektive);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDateiInfo);
            this.Name = "UcIsybauImportOptionen";
            this.grpOhneAg.ResumeLayout(false);
            this.grpOhneAg.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.gbHautflaechen.ResumeLayout(false);
            this.gbHautflaechen.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		private Label label2;
		private TextBox txtInfoHydraulikdaten;
		private Label lblInfoStammdaten;
		private TextBox txtInfoStammdaten;
		private Label lblHydraulikdatenkollektive;
		private ComboBox cmbHydraulikdatenkollektive;
		private Label lblStammdatenkollektive;
		private ComboBox cmbStammdatenkollektive;
		private Label label1;
		private TextBox txtDateiInfo;
		private Button cmdCheckFile;
		private ImageList imageList1;
		private ToolTip toolTip1;
		private CheckBox chkKeepProfilIds;
		private GroupBox grpOhneAg;
		private GroupBox groupBox2;
		private CheckBox chkHoGImportSammelflaechen;
		private CheckBox chkHoGImportEinzelflaechen;
		private CheckBox chkHmGImportBefSammelflaechenAg;
		private CheckBox chkHmGImportBefEinzelflaechenAg;
		private GroupBox gbHautflaechen;
		private CheckBox chkHauptImportSammel;
		private CheckBox chkHauptImportEinzel;
		private Label label3;
		private Label lbIsybauVersion;
		private CheckBox chkImportAPsAnKanten;
		private CheckBox chkCreateAbflussparameter;
		private CheckBox chkRealeProfilgeometrien;
    }
}
