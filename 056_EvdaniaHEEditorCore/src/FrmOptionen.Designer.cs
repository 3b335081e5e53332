namespace Evdania.HE_Editor.Core
{
  partial class FrmOptionen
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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOptionen));
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.txtProjektbezeichnung = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.txtKommentar = new System.Windows.Forms.TextBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.chkAnfangsgefaelle = new System.Windows.Forms.CheckBox();
      this.chkAbsturz = new System.Windows.Forms.CheckBox();
      this.chkTiefpunkt = new System.Windows.Forms.CheckBox();
      this.chkHochpunkt = new System.Windows.Forms.CheckBox();
      this.chkEndpunkt = new System.Windows.Forms.CheckBox();
      this.chkLaenge = new System.Windows.Forms.CheckBox();
      this.chkHystemExperte = new System.Windows.Forms.CheckBox();
      this.chkExtranExperte = new System.Windows.Forms.CheckBox();
      this.chkTiefliegendeSchachtsohle = new System.Windows.Forms.CheckBox();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tabPruefungMeldung = new System.Windows.Forms.TabPage();
      this.label3 = new System.Windows.Forms.Label();
      this.chkGefaelle = new System.Windows.Forms.CheckBox();
      this.lblWarnung = new System.Windows.Forms.Label();
      this.lblInfo = new System.Windows.Forms.Label();
      this.txtGefaelle = new System.Windows.Forms.TextBox();
      this.tabEingabe = new System.Windows.Forms.TabPage();
      this.chkShowErweiterungen = new System.Windows.Forms.CheckBox();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPruefungMeldung.SuspendLayout();
      this.tabEingabe.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.Name = "btnAbort";
      this.toolTip1.SetToolTip(this.btnAbort, resources.GetString("btnAbort.ToolTip"));
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
      // 
      // txtProjektbezeichnung
      // 
      resources.ApplyResources(this.txtProjektbezeichnung, "txtProjektbezeichnung");
      this.txtProjektbezeichnung.Name = "txtProjektbezeichnung";
      this.toolTip1.SetToolTip(this.txtProjektbezeichnung, resources.GetString("txtProjektbezeichnung.ToolTip"));
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
      // 
      // txtKommentar
      // 
      resources.ApplyResources(this.txtKommentar, "txtKommentar");
      this.txtKommentar.Name = "txtKommentar";
      this.toolTip1.SetToolTip(this.txtKommentar, resources.GetString("txtKommentar.ToolTip"));
      // 
      // chkAnfangsgefaelle
      // 
      resources.ApplyResources(this.chkAnfangsgefaelle, "chkAnfangsgefaelle");
      this.chkAnfangsgefaelle.Name = "chkAnfangsgefaelle";
      this.toolTip1.SetToolTip(this.chkAnfangsgefaelle, resources.GetString("chkAnfangsgefaelle.ToolTip"));
      this.chkAnfangsgefaelle.UseVisualStyleBackColor = true;
      // 
      // chkAbsturz
      // 
      resources.ApplyResources(this.chkAbsturz, "chkAbsturz");
      this.chkAbsturz.Name = "chkAbsturz";
      this.toolTip1.SetToolTip(this.chkAbsturz, resources.GetString("chkAbsturz.ToolTip"));
      this.chkAbsturz.UseVisualStyleBackColor = true;
      // 
      // chkTiefpunkt
      // 
      resources.ApplyResources(this.chkTiefpunkt, "chkTiefpunkt");
      this.chkTiefpunkt.Name = "chkTiefpunkt";
      this.toolTip1.SetToolTip(this.chkTiefpunkt, resources.GetString("chkTiefpunkt.ToolTip"));
      this.chkTiefpunkt.UseVisualStyleBackColor = true;
      // 
      // chkHochpunkt
      // 
      resources.ApplyResources(this.chkHochpunkt, "chkHochpunkt");
      this.chkHochpunkt.Name = "chkHochpunkt";
      this.toolTip1.SetToolTip(this.chkHochpunkt, resources.GetString("chkHochpunkt.ToolTip"));
      this.chkHochpunkt.UseVisualStyleBackColor = true;
      // 
      // chkEndpunkt
      // 
      resources.ApplyResources(this.chkEndpunkt, "chkEndpunkt");
      this.chkEndpunkt.Name = "chkEndpunkt";
      this.toolTip1.SetToolTip(this.chkEndpunkt, resources.GetString("chkEndpunkt.ToolTip"));
      this.chkEndpunkt.UseVisualStyleBackColor = true;
      // 
      // chkLaenge
      // 
      resources.ApplyResources(this.chkLaenge, "chkLaenge");
      this.chkLaenge.Name = "chkLaenge";
      this.toolTip1.SetToolTip(this.chkLaenge, resources.GetString("chkLaenge.ToolTip"));
      this.chkLaenge.UseVisualStyleBackColor = true;
      // 
      // chkHystemExperte
      // 
      resources.ApplyResources(this.chkHystemExperte, "chkHystemExperte");
      this.chkHystemExperte.Name = "chkHystemExperte";
      this.toolTip1.SetToolTip(this.chkHystemExperte, resources.GetString("chkHystemExperte.ToolTip"));
      this.chkHystemExperte.UseVisualStyleBackColor = true;
      // 
      // chkExtranExperte
      // 
      resources.ApplyResources(this.chkExtranExperte, "chkExtranExperte");
      this.chkExtranExperte.Name = "chkExtranExperte";
      this.toolTip1.SetToolTip(this.chkExtranExperte, resources.GetString("chkExtranExperte.ToolTip"));
      this.chkExtranExperte.UseVisualStyleBackColor = true;
      // 
      // chkTiefliegendeSchachtsohle
      // 
      resources.ApplyResources(this.chkTiefliegendeSchachtsohle, "chkTiefliegendeSchachtsohle");
      this.chkTiefliegendeSchachtsohle.Name = "chkTiefliegendeSchachtsohle";
      this.toolTip1.SetToolTip(this.chkTiefliegendeSchachtsohle, resources.GetString("chkTiefliegendeSchachtsohle.ToolTip"));
      this.chkTiefliegendeSchachtsohle.UseVisualStyleBackColor = true;
      // 
      // tabControl1
      // 
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPruefungMeldung);
      this.tabControl1.Controls.Add(this.tabEingabe);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.toolTip1.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
      // 
      // tabPage1
      // 
      resources.ApplyResources(this.tabPage1, "tabPage1");
      this.tabPage1.Controls.Add(this.txtKommentar);
      this.tabPage1.Controls.Add(this.label2);
      this.tabPage1.Controls.Add(this.label1);
      this.tabPage1.Controls.Add(this.txtProjektbezeichnung);
      this.tabPage1.Name = "tabPage1";
      this.toolTip1.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // tabPruefungMeldung
      // 
      resources.ApplyResources(this.tabPruefungMeldung, "tabPruefungMeldung");
      this.tabPruefungMeldung.Controls.Add(this.chkTiefliegendeSchachtsohle);
      this.tabPruefungMeldung.Controls.Add(this.label3);
      this.tabPruefungMeldung.Controls.Add(this.chkGefaelle);
      this.tabPruefungMeldung.Controls.Add(this.lblWarnung);
      this.tabPruefungMeldung.Controls.Add(this.lblInfo);
      this.tabPruefungMeldung.Controls.Add(this.chkLaenge);
      this.tabPruefungMeldung.Controls.Add(this.chkEndpunkt);
      this.tabPruefungMeldung.Controls.Add(this.chkAnfangsgefaelle);
      this.tabPruefungMeldung.Controls.Add(this.chkAbsturz);
      this.tabPruefungMeldung.Controls.Add(this.chkTiefpunkt);
      this.tabPruefungMeldung.Controls.Add(this.chkHochpunkt);
      this.tabPruefungMeldung.Controls.Add(this.txtGefaelle);
      this.tabPruefungMeldung.Name = "tabPruefungMeldung";
      this.toolTip1.SetToolTip(this.tabPruefungMeldung, resources.GetString("tabPruefungMeldung.ToolTip"));
      this.tabPruefungMeldung.UseVisualStyleBackColor = true;
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
      // 
      // chkGefaelle
      // 
      resources.ApplyResources(this.chkGefaelle, "chkGefaelle");
      this.chkGefaelle.Name = "chkGefaelle";
      this.toolTip1.SetToolTip(this.chkGefaelle, resources.GetString("chkGefaelle.ToolTip"));
      this.chkGefaelle.UseVisualStyleBackColor = true;
      this.chkGefaelle.CheckedChanged += new System.EventHandler(this.chkGefaelle_CheckedChanged);
      // 
      // lblWarnung
      // 
      resources.ApplyResources(this.lblWarnung, "lblWarnung");
      this.lblWarnung.Name = "lblWarnung";
      this.toolTip1.SetToolTip(this.lblWarnung, resources.GetString("lblWarnung.ToolTip"));
      // 
      // lblInfo
      // 
      resources.ApplyResources(this.lblInfo, "lblInfo");
      this.lblInfo.Name = "lblInfo";
      this.toolTip1.SetToolTip(this.lblInfo, resources.GetString("lblInfo.ToolTip"));
      // 
      // txtGefaelle
      // 
      resources.ApplyResources(this.txtGefaelle, "txtGefaelle");
      this.txtGefaelle.Name = "txtGefaelle";
      this.toolTip1.SetToolTip(this.txtGefaelle, resources.GetString("txtGefaelle.ToolTip"));
      // 
      // tabEingabe
      // 
      resources.ApplyResources(this.tabEingabe, "tabEingabe");
      this.tabEingabe.Controls.Add(this.chkShowErweiterungen);
      this.tabEingabe.Controls.Add(this.chkExtranExperte);
      this.tabEingabe.Controls.Add(this.chkHystemExperte);
      this.tabEingabe.Name = "tabEingabe";
      this.toolTip1.SetToolTip(this.tabEingabe, resources.GetString("tabEingabe.ToolTip"));
      this.tabEingabe.UseVisualStyleBackColor = true;
      // 
      // chkShowErweiterungen
      // 
      resources.ApplyResources(this.chkShowErweiterungen, "chkShowErweiterungen");
      this.chkShowErweiterungen.Name = "chkShowErweiterungen";
      this.toolTip1.SetToolTip(this.chkShowErweiterungen, resources.GetString("chkShowErweiterungen.ToolTip"));
      this.chkShowErweiterungen.UseVisualStyleBackColor = true;
      // 
      // FrmOptionen
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "FrmOptionen";
      this.ShowInTaskbar = false;
      this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage1.PerformLayout();
      this.tabPruefungMeldung.ResumeLayout(false);
      this.tabPruefungMeldung.PerformLayout();
      this.tabEingabe.ResumeLayout(false);
      this.tabEingabe.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtProjektbezeichnung;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtKommentar;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPruefungMeldung;
    private System.Windows.Forms.TextBox txtGefaelle;
    private System.Windows.Forms.CheckBox chkHochpunkt;
    private System.Windows.Forms.CheckBox chkTiefpunkt;
    private System.Windows.Forms.CheckBox chkAbsturz;
    private System.Windows.Forms.CheckBox chkAnfangsgefaelle;
    private System.Windows.Forms.CheckBox chkEndpunkt;
    private System.Windows.Forms.CheckBox chkLaenge;
    private System.Windows.Forms.TabPage tabEingabe;
    private System.Windows.Forms.CheckBox chkHystemExperte;
    private System.Windows.Forms.Label lblWarnung;
    private System.Windows.Forms.Label lblInfo;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox chkGefaelle;
    private System.Windows.Forms.CheckBox chkExtranExperte;
    private System.Windows.Forms.CheckBox chkTiefliegendeSchachtsohle;
    private System.Windows.Forms.CheckBox chkShowErweiterungen;
  }
}
