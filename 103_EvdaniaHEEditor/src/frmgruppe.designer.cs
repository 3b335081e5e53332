using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
  

  partial class FrmGruppe
  {

    #region Component Designer generated code



    #region CD

    private System.ComponentModel.IContainer components;
    private Evdania.HE_Editor.Core.UCNameKommentar ucNameKommentar1;
    private System.Windows.Forms.Panel pnlEditieren;
    private Evdania.HE_Editor.Core.UCNetzelementListe ucNetzelementListe1;
    private System.Windows.Forms.GroupBox gboxEditQuelle;
    private System.Windows.Forms.GroupBox gboxEditTyp;
    private System.Windows.Forms.Button btnAddElems;
    private System.Windows.Forms.RadioButton rbEditSelTabellen;
    private System.Windows.Forms.RadioButton rbEditSelNetz;
    private System.Windows.Forms.CheckBox cboxSchacht;
    private System.Windows.Forms.CheckBox cboxTypAlle;
    private System.Windows.Forms.CheckBox cboxHaltung;
    private System.Windows.Forms.Button btnSelectInNetz;
    private System.Windows.Forms.CheckBox cboxSpeicherschacht;
    private System.Windows.Forms.CheckBox cboxAuslass;
    private System.Windows.Forms.CheckBox cboxGSAuslass;
    private System.Windows.Forms.CheckBox cboxPumpe;
    private System.Windows.Forms.CheckBox cboxWehr;
    private System.Windows.Forms.CheckBox cboxQRegler;
    private System.Windows.Forms.CheckBox cboxDrossel;
    private System.Windows.Forms.Label lblStatistik;
    private C1.Win.TrueDBGrid.C1TrueDBGrid gridStatistik;

    #endregion


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel pnlCheckboxesElemtyps;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.CheckBox cboxMitAngschlElementen;
    private System.Windows.Forms.Button btnEinfaerben;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.CheckBox cboxKeiner;
    private System.Windows.Forms.CheckBox cboxSchieber;
    private System.Windows.Forms.CheckBox cboxHRegler;
    private System.Windows.Forms.CheckBox cboxMitAngschlFlaechen;
    private System.Windows.Forms.CheckBox cboxAbzweig;
    private System.Windows.Forms.CheckBox cboxMitAussengebieten;
    private System.Windows.Forms.CheckBox cboxEinzeleinleiter;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGruppe));
      ucNameKommentar1 = new UCNameKommentar();
      pnlEditieren = new System.Windows.Forms.Panel();
      label1 = new System.Windows.Forms.Label();
      gboxEditQuelle = new System.Windows.Forms.GroupBox();
      cboxMitAussengebieten = new System.Windows.Forms.CheckBox();
      cboxMitAngschlFlaechen = new System.Windows.Forms.CheckBox();
      cboxMitAngschlElementen = new System.Windows.Forms.CheckBox();
      rbEditSelTabellen = new System.Windows.Forms.RadioButton();
      rbEditSelNetz = new System.Windows.Forms.RadioButton();
      gboxEditTyp = new System.Windows.Forms.GroupBox();
      cboxKeiner = new System.Windows.Forms.CheckBox();
      pnlCheckboxesElemtyps = new System.Windows.Forms.Panel();
      cboxEinzeleinleiter = new System.Windows.Forms.CheckBox();
      cboxAbzweig = new System.Windows.Forms.CheckBox();
      cboxHRegler = new System.Windows.Forms.CheckBox();
      cboxSchieber = new System.Windows.Forms.CheckBox();
      cboxQRegler = new System.Windows.Forms.CheckBox();
      cboxWehr = new System.Windows.Forms.CheckBox();
      cboxDrossel = new System.Windows.Forms.CheckBox();
      cboxPumpe = new System.Windows.Forms.CheckBox();
      cboxGSAuslass = new System.Windows.Forms.CheckBox();
      cboxAuslass = new System.Windows.Forms.CheckBox();
      cboxSpeicherschacht = new System.Windows.Forms.CheckBox();
      cboxHaltung = new System.Windows.Forms.CheckBox();
      cboxSchacht = new System.Windows.Forms.CheckBox();
      cboxTypAlle = new System.Windows.Forms.CheckBox();
      btnAddElems = new System.Windows.Forms.Button();
      ucNetzelementListe1 = new UCNetzelementListe();
      btnSelectInNetz = new System.Windows.Forms.Button();
      lblStatistik = new System.Windows.Forms.Label();
      gridStatistik = new C1.Win.TrueDBGrid.C1TrueDBGrid();
      btnRemove = new System.Windows.Forms.Button();
      btnEinfaerben = new System.Windows.Forms.Button();
      panel2 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(warningProvider)).BeginInit();
      pnlEditieren.SuspendLayout();
      gboxEditQuelle.SuspendLayout();
      gboxEditTyp.SuspendLayout();
      pnlCheckboxesElemtyps.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(gridStatistik)).BeginInit();
      panel2.SuspendLayout();
      SuspendLayout();
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
      ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // pnlEditieren
      // 
      pnlEditieren.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      pnlEditieren.Controls.Add(label1);
      pnlEditieren.Controls.Add(gboxEditQuelle);
      pnlEditieren.Controls.Add(gboxEditTyp);
      pnlEditieren.Controls.Add(btnAddElems);
      resources.ApplyResources(pnlEditieren, "pnlEditieren");
      pnlEditieren.Name = "pnlEditieren";
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // gboxEditQuelle
      // 
      gboxEditQuelle.Controls.Add(cboxMitAussengebieten);
      gboxEditQuelle.Controls.Add(cboxMitAngschlFlaechen);
      gboxEditQuelle.Controls.Add(cboxMitAngschlElementen);
      gboxEditQuelle.Controls.Add(rbEditSelTabellen);
      gboxEditQuelle.Controls.Add(rbEditSelNetz);
      resources.ApplyResources(gboxEditQuelle, "gboxEditQuelle");
      gboxEditQuelle.Name = "gboxEditQuelle";
      gboxEditQuelle.TabStop = false;
      // 
      // cboxMitAussengebieten
      // 
      resources.ApplyResources(cboxMitAussengebieten, "cboxMitAussengebieten");
      cboxMitAussengebieten.Name = "cboxMitAussengebieten";
      cboxMitAussengebieten.UseVisualStyleBackColor = true;
      // 
      // cboxMitAngschlFlaechen
      // 
      resources.ApplyResources(cboxMitAngschlFlaechen, "cboxMitAngschlFlaechen");
      cboxMitAngschlFlaechen.Name = "cboxMitAngschlFlaechen";
      cboxMitAngschlFlaechen.UseVisualStyleBackColor = true;
      // 
      // cboxMitAngschlElementen
      // 
      resources.ApplyResources(cboxMitAngschlElementen, "cboxMitAngschlElementen");
      cboxMitAngschlElementen.Name = "cboxMitAngschlElementen";
      cboxMitAngschlElementen.Tag = Evdania.HE_Editor.Properties.Resources.AboutText;
      cboxMitAngschlElementen.UseVisualStyleBackColor = true;
      // 
      // rbEditSelTabellen
      // 
      resources.ApplyResources(rbEditSelTabellen, "rbEditSelTabellen");
      rbEditSelTabellen.Name = "rbEditSelTabellen";
      rbEditSelTabellen.UseVisualStyleBackColor = true;
      // 
      // rbEditSelNetz
      // 
      resources.ApplyResources(rbEditSelNetz, "rbEditSelNetz");
      rbEditSelNetz.Checked = true;
      rbEditSelNetz.Name = "rbEditSelNetz";
      rbEditSelNetz.TabStop = true;
      rbEditSelNetz.UseVisualStyleBackColor = true;
      rbEditSelNetz.CheckedChanged += new System.EventHandler(rbEditSelNetz_CheckedChanged);
      // 
      // gboxEditTyp
      // 
      gboxEditTyp.Controls.Add(cboxKeiner);
      gboxEditTyp.Controls.Add(pnlCheckboxesElemtyps);
      gboxEditTyp.Controls.Add(cboxTypAlle);
      resources.ApplyResources(gboxEditTyp, "gboxEditTyp");
      gboxEditTyp.Name = "gboxEditTyp";
      gboxEditTyp.TabStop = false;
      // 
      // cboxKeiner
      // 
      resources.ApplyResources(cboxKeiner, "cboxKeiner");
      cboxKeiner.Name = "cboxKeiner";
      cboxKeiner.Tag = Evdania.HE_Editor.Properties.Resources.AboutText;
      cboxKeiner.UseVisualStyleBackColor = true;
      cboxKeiner.CheckedChanged += new System.EventHandler(cboxKeiner_CheckedChanged);
      // 
      // pnlCheckboxesElemtyps
      // 
      pnlCheckboxesElemtyps.Controls.Add(cboxEinzeleinleiter);
      pnlCheckboxesElemtyps.Controls.Add(cboxAbzweig);
      pnlCheckboxesElemtyps.Controls.Add(cboxHRegler);
      pnlCheckboxesElemtyps.Controls.Add(cboxSchieber);
      pnlCheckboxesElemtyps.Controls.Add(cboxQRegler);
      pnlCheckboxesElemtyps.Controls.Add(cboxWehr);
      pnlCheckboxesElemtyps.Controls.Add(cboxDrossel);
      pnlCheckboxesElemtyps.Controls.Add(cboxPumpe);
      pnlCheckboxesElemtyps.Controls.Add(cboxGSAuslass);
      pnlCheckboxesElemtyps.Controls.Add(cboxAuslass);
      pnlCheckboxesElemtyps.Controls.Add(cboxSpeicherschacht);
      pnlCheckboxesElemtyps.Controls.Add(cboxHaltung);
      pnlCheckboxesElemtyps.Controls.Add(cboxSchacht);
      resources.ApplyResources(pnlCheckboxesElemtyps, "pnlCheckboxesElemtyps");
      pnlCheckboxesElemtyps.Name = "pnlCheckboxesElemtyps";
      // 
      // cboxEinzeleinleiter
      // 
      resources.ApplyResources(cboxEinzeleinleiter, "cboxEinzeleinleiter");
      cboxEinzeleinleiter.Name = "cboxEinzeleinleiter";
      cboxEinzeleinleiter.Tag = "EinzeleinleiterDO";
      cboxEinzeleinleiter.UseVisualStyleBackColor = true;
      // 
      // cboxAbzweig
      // 
      resources.ApplyResources(cboxAbzweig, "cboxAbzweig");
      cboxAbzweig.Name = "cboxAbzweig";
      cboxAbzweig.Tag = "AbzweigDO";
      cboxAbzweig.UseVisualStyleBackColor = true;
      // 
      // cboxHRegler
      // 
      resources.ApplyResources(cboxHRegler, "cboxHRegler");
      cboxHRegler.Name = "cboxHRegler";
      cboxHRegler.Tag = "HReglerDO";
      cboxHRegler.UseVisualStyleBackColor = true;
      cboxHRegler.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxSchieber
      // 
      resources.ApplyResources(cboxSchieber, "cboxSchieber");
      cboxSchieber.Name = "cboxSchieber";
      cboxSchieber.Tag = "SchieberDO";
      cboxSchieber.UseVisualStyleBackColor = true;
      cboxSchieber.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxQRegler
      // 
      resources.ApplyResources(cboxQRegler, "cboxQRegler");
      cboxQRegler.Name = "cboxQRegler";
      cboxQRegler.Tag = "QReglerDO";
      cboxQRegler.UseVisualStyleBackColor = true;
      cboxQRegler.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxWehr
      // 
      resources.ApplyResources(cboxWehr, "cboxWehr");
      cboxWehr.Name = "cboxWehr";
      cboxWehr.Tag = "WehrDO";
      cboxWehr.UseVisualStyleBackColor = true;
      cboxWehr.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxDrossel
      // 
      resources.ApplyResources(cboxDrossel, "cboxDrossel");
      cboxDrossel.Name = "cboxDrossel";
      cboxDrossel.Tag = "DrosselDO";
      cboxDrossel.UseVisualStyleBackColor = true;
      cboxDrossel.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxPumpe
      // 
      resources.ApplyResources(cboxPumpe, "cboxPumpe");
      cboxPumpe.Name = "cboxPumpe";
      cboxPumpe.Tag = "PumpeDO";
      cboxPumpe.UseVisualStyleBackColor = true;
      cboxPumpe.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxGSAuslass
      // 
      resources.ApplyResources(cboxGSAuslass, "cboxGSAuslass");
      cboxGSAuslass.Name = "cboxGSAuslass";
      cboxGSAuslass.Tag = "GSAuslassDO";
      cboxGSAuslass.UseVisualStyleBackColor = true;
      cboxGSAuslass.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxAuslass
      // 
      resources.ApplyResources(cboxAuslass, "cboxAuslass");
      cboxAuslass.Name = "cboxAuslass";
      cboxAuslass.Tag = "AuslassDO";
      cboxAuslass.UseVisualStyleBackColor = true;
      cboxAuslass.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxSpeicherschacht
      // 
      resources.ApplyResources(cboxSpeicherschacht, "cboxSpeicherschacht");
      cboxSpeicherschacht.Name = "cboxSpeicherschacht";
      cboxSpeicherschacht.Tag = "SpeicherschachtDO";
      cboxSpeicherschacht.UseVisualStyleBackColor = true;
      cboxSpeicherschacht.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxHaltung
      // 
      resources.ApplyResources(cboxHaltung, "cboxHaltung");
      cboxHaltung.Name = "cboxHaltung";
      cboxHaltung.Tag = "RohrDO";
      cboxHaltung.UseVisualStyleBackColor = true;
      cboxHaltung.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxSchacht
      // 
      resources.ApplyResources(cboxSchacht, "cboxSchacht");
      cboxSchacht.Name = "cboxSchacht";
      cboxSchacht.Tag = "SchachtDO";
      cboxSchacht.UseVisualStyleBackColor = true;
      cboxSchacht.CheckedChanged += new System.EventHandler(cboxElemTyp_CheckedChanged);
      // 
      // cboxTypAlle
      // 
      resources.ApplyResources(cboxTypAlle, "cboxTypAlle");
      cboxTypAlle.Name = "cboxTypAlle";
      cboxTypAlle.Tag = Evdania.HE_Editor.Properties.Resources.AboutText;
      cboxTypAlle.UseVisualStyleBackColor = true;
      cboxTypAlle.CheckedChanged += new System.EventHandler(cboxEditTypAlle_CheckedChanged);
      // 
      // btnAddElems
      // 
      resources.ApplyResources(btnAddElems, "btnAddElems");
      btnAddElems.Name = "btnAddElems";
      btnAddElems.UseVisualStyleBackColor = true;
      btnAddElems.Click += new System.EventHandler(btnAddElems_Click);
      // 
      // ucNetzelementListe1
      // 
      ucNetzelementListe1.IsLabeltextBold = true;
      ucNetzelementListe1.Labeltext = "Elemente der Gruppe";
      resources.ApplyResources(ucNetzelementListe1, "ucNetzelementListe1");
      ucNetzelementListe1.Name = "ucNetzelementListe1";
      // 
      // btnSelectInNetz
      // 
      resources.ApplyResources(btnSelectInNetz, "btnSelectInNetz");
      btnSelectInNetz.Name = "btnSelectInNetz";
      toolTip1.SetToolTip(btnSelectInNetz, resources.GetString("btnSelectInNetz.ToolTip"));
      btnSelectInNetz.UseVisualStyleBackColor = true;
      btnSelectInNetz.Click += new System.EventHandler(btnSelectInNetz_Click);
      // 
      // lblStatistik
      // 
      resources.ApplyResources(lblStatistik, "lblStatistik");
      lblStatistik.Name = "lblStatistik";
      // 
      // gridStatistik
      // 
      resources.ApplyResources(gridStatistik, "gridStatistik");
      gridStatistik.Images.Add((System.Drawing.Image)resources.GetObject("gridStatistik.Images"));
      gridStatistik.Name = "gridStatistik";
      gridStatistik.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      gridStatistik.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      gridStatistik.PreviewInfo.ZoomFactor = 75D;
      gridStatistik.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("gridStatistik.PrintInfo.PageSettings");
      gridStatistik.PropBag = resources.GetString("gridStatistik.PropBag");
      // 
      // btnRemove
      // 
      resources.ApplyResources(btnRemove, "btnRemove");
      btnRemove.Name = "btnRemove";
      toolTip1.SetToolTip(btnRemove, resources.GetString("btnRemove.ToolTip"));
      btnRemove.UseVisualStyleBackColor = true;
      btnRemove.Click += new System.EventHandler(btnRemove_Click);
      // 
      // btnEinfaerben
      // 
      resources.ApplyResources(btnEinfaerben, "btnEinfaerben");
      btnEinfaerben.Name = "btnEinfaerben";
      toolTip1.SetToolTip(btnEinfaerben, resources.GetString("btnEinfaerben.ToolTip"));
      btnEinfaerben.UseVisualStyleBackColor = true;
      btnEinfaerben.Click += new System.EventHandler(btnEinfaerben_Click);
      // 
      // panel2
      // 
      resources.ApplyResources(panel2, "panel2");
      panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      panel2.Controls.Add(ucNetzelementListe1);
      panel2.Controls.Add(btnEinfaerben);
      panel2.Controls.Add(btnSelectInNetz);
      panel2.Controls.Add(btnRemove);
      panel2.Controls.Add(lblStatistik);
      panel2.Controls.Add(gridStatistik);

      panel2.Name = "panel2";
      // 
      // FrmGruppe
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(panel2);
      Controls.Add(pnlEditieren);
      Controls.Add(ucNameKommentar1);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      Name = "FrmGruppe";
      Load += new System.EventHandler(FrmGruppe_Load);
      Controls.SetChildIndex(ucNameKommentar1, 0);
      Controls.SetChildIndex(pnlEditieren, 0);
      Controls.SetChildIndex(panel2, 0);
      ((System.ComponentModel.ISupportInitialize)(bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(warningProvider)).EndInit();
      pnlEditieren.ResumeLayout(false);
      pnlEditieren.PerformLayout();
      gboxEditQuelle.ResumeLayout(false);
      gboxEditQuelle.PerformLayout();
      gboxEditTyp.ResumeLayout(false);
      gboxEditTyp.PerformLayout();
      pnlCheckboxesElemtyps.ResumeLayout(false);
      pnlCheckboxesElemtyps.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(gridStatistik)).EndInit();
      panel2.ResumeLayout(false);
      panel2.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    #endregion

  }
}
