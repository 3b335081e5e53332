namespace Evdania.Viewer.Core
{
   partial class FrmMaximalauswertg
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label lbRemark;
      private System.Windows.Forms.Label lbAnzFoundDBs;
      private System.Windows.Forms.ProgressBar progressBar1;
      private System.Windows.Forms.ListBox lboxFoundDbs;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.ToolTip toolTip1;
      private System.Windows.Forms.TextBox tbDateiExtension;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Button btnHelp;
      private System.Windows.Forms.Button btnAbort;
      protected System.Windows.Forms.Button btnOk;
      private System.Windows.Forms.Button btnSelectDirectory;
      private System.Windows.Forms.TextBox tbDirectory;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.ComboBox cbDBTyp;
      private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
      private System.Windows.Forms.Button btnVorherigesVerz;
      private System.Windows.Forms.Label lbHinweis;
      private System.Windows.Forms.Button btnDelViews;
      private System.Windows.Forms.ErrorProvider errorProvider1;
      private System.Windows.Forms.ErrorProvider warningProvider;
      private System.Windows.Forms.Button btnSelectZiel;
      private System.Windows.Forms.TextBox tbZieldatenbank;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.SaveFileDialog saveFileDialog1;
      private System.Windows.Forms.GroupBox gbFunktion;
      private System.Windows.Forms.RadioButton rbSumme;
      private System.Windows.Forms.RadioButton rbMinimum;
      private System.Windows.Forms.RadioButton rbMaximum;
      private System.Windows.Forms.TextBox textBoxKommentar;
      private System.Windows.Forms.Label labelKommentar;

      /// <summary>
      /// Verwendete Ressourcen bereinigen.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMaximalauswertg));
         this.btnDelViews = new System.Windows.Forms.Button();
         this.lbHinweis = new System.Windows.Forms.Label();
         this.btnVorherigesVerz = new System.Windows.Forms.Button();
         this.lbRemark = new System.Windows.Forms.Label();
         this.lbAnzFoundDBs = new System.Windows.Forms.Label();
         this.progressBar1 = new System.Windows.Forms.ProgressBar();
         this.lboxFoundDbs = new System.Windows.Forms.ListBox();
         this.label1 = new System.Windows.Forms.Label();
         this.tbDateiExtension = new System.Windows.Forms.TextBox();
         this.label3 = new System.Windows.Forms.Label();
         this.btnHelp = new System.Windows.Forms.Button();
         this.btnAbort = new System.Windows.Forms.Button();
         this.btnOk = new System.Windows.Forms.Button();
         this.btnSelectDirectory = new System.Windows.Forms.Button();
         this.tbDirectory = new System.Windows.Forms.TextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.cbDBTyp = new System.Windows.Forms.ComboBox();
         this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.btnSelectZiel = new System.Windows.Forms.Button();
         this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
         this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
         this.label4 = new System.Windows.Forms.Label();
         this.tbZieldatenbank = new System.Windows.Forms.TextBox();
         this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
         this.gbFunktion = new System.Windows.Forms.GroupBox();
         this.rbSumme = new System.Windows.Forms.RadioButton();
         this.rbMinimum = new System.Windows.Forms.RadioButton();
         this.rbMaximum = new System.Windows.Forms.RadioButton();
         this.textBoxKommentar = new System.Windows.Forms.TextBox();
         this.labelKommentar = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
         this.gbFunktion.SuspendLayout();
         this.SuspendLayout();
         // 
         // btnDelViews
         // 
         resources.ApplyResources(this.btnDelViews, "btnDelViews");
         this.btnDelViews.Name = "btnDelViews";
         this.btnDelViews.UseVisualStyleBackColor = true;
         this.btnDelViews.Click += new System.EventHandler(this.btnDelViews_Click);
         // 
         // lbHinweis
         // 
         resources.ApplyResources(this.lbHinweis, "lbHinweis");
         this.lbHinweis.Name = "lbHinweis";
         // 
         // btnVorherigesVerz
         // 
         resources.ApplyResources(this.btnVorherigesVerz, "btnVorherigesVerz");
         this.btnVorherigesVerz.Name = "btnVorherigesVerz";
         this.btnVorherigesVerz.UseVisualStyleBackColor = true;
         this.btnVorherigesVerz.Click += new System.EventHandler(this.btnVorherigesVerz_Click);
         // 
         // lbRemark
         // 
         resources.ApplyResources(this.lbRemark, "lbRemark");
         this.lbRemark.Name = "lbRemark";
         // 
         // lbAnzFoundDBs
         // 
         resources.ApplyResources(this.lbAnzFoundDBs, "lbAnzFoundDBs");
         this.lbAnzFoundDBs.Name = "lbAnzFoundDBs";
         // 
         // progressBar1
         // 
         resources.ApplyResources(this.progressBar1, "progressBar1");
         this.progressBar1.Name = "progressBar1";
         // 
         // lboxFoundDbs
         // 
         this.lboxFoundDbs.BackColor = System.Drawing.SystemColors.Control;
         this.lboxFoundDbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.lboxFoundDbs.FormattingEnabled = true;
         resources.ApplyResources(this.lboxFoundDbs, "lboxFoundDbs");
         this.lboxFoundDbs.Name = "lboxFoundDbs";
         this.lboxFoundDbs.SelectionMode = System.Windows.Forms.SelectionMode.None;
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // tbDateiExtension
         // 
         resources.ApplyResources(this.tbDateiExtension, "tbDateiExtension");
         this.tbDateiExtension.Name = "tbDateiExtension";
         this.tbDateiExtension.Leave += new System.EventHandler(this.tbDateiExtension_Leave);
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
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
         // btnOk
         // 
         resources.ApplyResources(this.btnOk, "btnOk");
         this.btnOk.Name = "btnOk";
         this.btnOk.UseVisualStyleBackColor = true;
         this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
         // 
         // btnSelectDirectory
         // 
         resources.ApplyResources(this.btnSelectDirectory, "btnSelectDirectory");
         this.btnSelectDirectory.Name = "btnSelectDirectory";
         this.toolTip1.SetToolTip(this.btnSelectDirectory, resources.GetString("btnSelectDirectory.ToolTip"));
         this.btnSelectDirectory.UseVisualStyleBackColor = true;
         this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
         // 
         // tbDirectory
         // 
         resources.ApplyResources(this.tbDirectory, "tbDirectory");
         this.tbDirectory.Name = "tbDirectory";
         this.tbDirectory.Validating += new System.ComponentModel.CancelEventHandler(this.tbDirectory_Validating);
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // cbDBTyp
         // 
         this.cbDBTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbDBTyp.FormattingEnabled = true;
         resources.ApplyResources(this.cbDBTyp, "cbDBTyp");
         this.cbDBTyp.Name = "cbDBTyp";
         this.cbDBTyp.SelectedIndexChanged += new System.EventHandler(this.cbDBTyp_SelectedIndexChanged);
         // 
         // folderBrowserDialog1
         // 
         resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
         this.folderBrowserDialog1.ShowNewFolderButton = false;
         // 
         // btnSelectZiel
         // 
         resources.ApplyResources(this.btnSelectZiel, "btnSelectZiel");
         this.btnSelectZiel.Name = "btnSelectZiel";
         this.toolTip1.SetToolTip(this.btnSelectZiel, resources.GetString("btnSelectZiel.ToolTip"));
         this.btnSelectZiel.UseVisualStyleBackColor = true;
         this.btnSelectZiel.Click += new System.EventHandler(this.btnSelectZiel_Click);
         // 
         // errorProvider1
         // 
         this.errorProvider1.ContainerControl = this;
         // 
         // warningProvider
         // 
         this.warningProvider.ContainerControl = this;
         resources.ApplyResources(this.warningProvider, "warningProvider");
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // tbZieldatenbank
         // 
         resources.ApplyResources(this.tbZieldatenbank, "tbZieldatenbank");
         this.tbZieldatenbank.Name = "tbZieldatenbank";
         this.tbZieldatenbank.TextChanged += new System.EventHandler(this.tbZieldatenbank_TextChanged);
         // 
         // saveFileDialog1
         // 
         this.saveFileDialog1.RestoreDirectory = true;
         resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
         // 
         // gbFunktion
         // 
         this.gbFunktion.Controls.Add(this.rbSumme);
         this.gbFunktion.Controls.Add(this.rbMinimum);
         this.gbFunktion.Controls.Add(this.rbMaximum);
         resources.ApplyResources(this.gbFunktion, "gbFunktion");
         this.gbFunktion.Name = "gbFunktion";
         this.gbFunktion.TabStop = false;
         // 
         // rbSumme
         // 
         resources.ApplyResources(this.rbSumme, "rbSumme");
         this.rbSumme.Name = "rbSumme";
         this.rbSumme.UseVisualStyleBackColor = true;
         // 
         // rbMinimum
         // 
         resources.ApplyResources(this.rbMinimum, "rbMinimum");
         this.rbMinimum.Name = "rbMinimum";
         this.rbMinimum.UseVisualStyleBackColor = true;
         // 
         // rbMaximum
         // 
         resources.ApplyResources(this.rbMaximum, "rbMaximum");
         this.rbMaximum.Checked = true;
         this.rbMaximum.Name = "rbMaximum";
         this.rbMaximum.TabStop = true;
         this.rbMaximum.UseVisualStyleBackColor = true;
         // 
         // textBoxKommentar
         // 
         resources.ApplyResources(this.textBoxKommentar, "textBoxKommentar");
         this.textBoxKommentar.Name = "textBoxKommentar";
         // 
         // labelKommentar
         // 
         resources.ApplyResources(this.labelKommentar, "labelKommentar");
         this.labelKommentar.Name = "labelKommentar";
         // 
         // FrmMaximalauswertg
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.textBoxKommentar);
         this.Controls.Add(this.labelKommentar);
         this.Controls.Add(this.gbFunktion);
         this.Controls.Add(this.btnSelectZiel);
         this.Controls.Add(this.tbZieldatenbank);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.btnDelViews);
         this.Controls.Add(this.lbHinweis);
         this.Controls.Add(this.btnVorherigesVerz);
         this.Controls.Add(this.lbRemark);
         this.Controls.Add(this.lbAnzFoundDBs);
         this.Controls.Add(this.progressBar1);
         this.Controls.Add(this.lboxFoundDbs);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.tbDateiExtension);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.btnHelp);
         this.Controls.Add(this.btnAbort);
         this.Controls.Add(this.btnOk);
         this.Controls.Add(this.btnSelectDirectory);
         this.Controls.Add(this.tbDirectory);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.cbDBTyp);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.Name = "FrmMaximalauswertg";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMassenauswertg_FormClosing);
         this.Load += new System.EventHandler(this.FrmMassenauswertg_Load);
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
         this.gbFunktion.ResumeLayout(false);
         this.gbFunktion.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
