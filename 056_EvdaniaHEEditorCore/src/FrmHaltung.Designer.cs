using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    partial class FrmHaltung
    {
        private System.ComponentModel.IContainer components;
        private BindingSource rohrDOBindingSource;
        private UCNameKommentar ucNameKommentar1;
        private TabControl tab;
        private TabPage tabPageLage;
        private TabPage tabProfil;
        private TabPage tabPageFlaechen;
        private UCKanteProfil ucKanteProfil1;
        private C1.Win.Sizer.C1Sizer c1Sizer1;
        private TabPage tabPageVerluste;
        private CheckBox chkIndividualkonzept;
        private TabPage tabHydZustand;
        private EvdaniaUserControl ucRegenspende;
        private UCRohr ucRohr1;
        private Panel panelIndividualkonzept;
        private Button cmdWinkelSchacht;
        private Button cmdAnzStrassenEinl;
        private Button cmdAnzHausanschluss;
        private Button cmdAnzRohrverb;
        private Button cmdAnzEinzelrohr;
        private Button cmdRauheit;
        private Button cmdVerlustbeiwAll;
        private Button cmdAnzahlAll;
        private Button cmdSetzen;
        private EvdaniaUserControl ucSummerauheit;
        private EvdaniaUserControl ucVerlustBeiwWinkel;
        private EvdaniaUserControl ucVerlBeiwStrassenEinl;
        private EvdaniaUserControl ucVerlBeiwHausanschluss;
        private EvdaniaUserControl ucVerlustbeiwRohrverb;
        private EvdaniaUserControl ucVerlustbeiwEinzelrohr;
        private EvdaniaUserControl ucRauheitVerlustbeiw;
        private EvdaniaUserControl ucStrassenEinlAnzahl;
        private EvdaniaUserControl ucSchachtwinkel;
        private EvdaniaUserControl ucHausanschlAnzahl;
        private EvdaniaUserControl ucRohrverbAnzahl;
        private Label lblRohrverbindungen;
        private EvdaniaUserControl ucEinzelrohrAnzahl;
        private Label label3;
        private Label label2;
        private Label label1;
        private EvdaniaUserControl ucRegelschacht;
        private EvdaniaUserControl ucDNStrasseneinlauf;
        private EvdaniaUserControl ucEinzelrohr;
        private EvdaniaUserControl ucDNHausanschluss;
        private EvdaniaUserControl ucRauheit;
        private Label lblSchachtverlust;
        private EvdaniaUserControl ucFaktorVVoll;
        private Label label5;
        private Label label4;
        private Label lblRohrinnenwandung;
        private Label lblLageun1;
        private Label lblLageun2;
        private Label lblHausanschluesse;
        private Label lblStrasseneinlaeufe;
        private UCListeAngeschlFlaechen ucListeAngeschlFlaechen1;
        private Label lbRegenspende2;
        private EvdaniaUserControl ucBebauungsklasse;
        private Label lblVerustStroemungszusammenfuehrung;
        private EvdaniaUserControl ucVerlBeiwertStroemungszus;
        private Panel panelVerlustbeiwerte;
        private EvdaniaUserControl ucEintrittsVerlust;
        private Label lblVerlustbeiwerte;
        private EvdaniaUserControl ucAustrittsverlust;
        private EvdaniaUserControl ucWandreibungsverlust;
        private TabPage tabEEinleiter;
        private ucListeAngeschlEEinleiter ucListeAngeschlEEinleiter;
        private EvdaniaUserControl ucGesamtflaeche;
        private EvdaniaUserControl ucKonstanterZuflussTezg;
        private EvdaniaUserControl evdaniaUserControl1;

        #region Windows Form Designer generated code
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHaltung));
            this.rohrDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabPageLage = new System.Windows.Forms.TabPage();
            this.ucRohr1 = new Evdania.HE_Editor.Core.UCRohr();
            this.tabProfil = new System.Windows.Forms.TabPage();
            this.ucKanteProfil1 = new Evdania.HE_Editor.Core.UCKanteProfil();
            this.tabPageFlaechen = new System.Windows.Forms.TabPage();
            this.c1Sizer1 = new C1.Win.Sizer.C1Sizer();
            this.ucGesamtflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucListeAngeschlFlaechen1 = new Evdania.HE_Editor.Core.UCListeAngeschlFlaechen();
            this.tabEEinleiter = new System.Windows.Forms.TabPage();
            this.ucKonstanterZuflussTezg = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucListeAngeschlEEinleiter = new Evdania.HE_Editor.Core.ucListeAngeschlEEinleiter();
            this.tabPageVerluste = new System.Windows.Forms.TabPage();
            this.panelVerlustbeiwerte = new System.Windows.Forms.Panel();
            this.ucAustrittsverlust = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucWandreibungsverlust = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEintrittsVerlust = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblVerlustbeiwerte = new System.Windows.Forms.Label();
            this.panelIndividualkonzept = new System.Windows.Forms.Panel();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerlBeiwertStroemungszus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblVerustStroemungszusammenfuehrung = new System.Windows.Forms.Label();
            this.lblStrasseneinlaeufe = new System.Windows.Forms.Label();
            this.lblHausanschluesse = new System.Windows.Forms.Label();
            this.lblLageun2 = new System.Windows.Forms.Label();
            this.lblLageun1 = new System.Windows.Forms.Label();
            this.lblRohrinnenwandung = new System.Windows.Forms.Label();
            this.cmdWinkelSchacht = new System.Windows.Forms.Button();
            this.cmdAnzStrassenEinl = new System.Windows.Forms.Button();
            this.cmdAnzHausanschluss = new System.Windows.Forms.Button();
            this.cmdAnzRohrverb = new System.Windows.Forms.Button();
            this.cmdAnzEinzelrohr = new System.Windows.Forms.Button();
            this.cmdRauheit = new System.Windows.Forms.Button();
            this.cmdVerlustbeiwAll = new System.Windows.Forms.Button();
            this.cmdAnzahlAll = new System.Windows.Forms.Button();
            this.cmdSetzen = new System.Windows.Forms.Button();
            this.ucSummerauheit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerlustBeiwWinkel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerlBeiwStrassenEinl = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerlBeiwHausanschluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerlustbeiwRohrverb = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerlustbeiwEinzelrohr = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRauheitVerlustbeiw = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStrassenEinlAnzahl = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtwinkel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHausanschlAnzahl = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRohrverbAnzahl = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblRohrverbindungen = new System.Windows.Forms.Label();
            this.ucEinzelrohrAnzahl = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ucRegelschacht = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDNStrasseneinlauf = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEinzelrohr = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDNHausanschluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRauheit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblSchachtverlust = new System.Windows.Forms.Label();
            this.ucFaktorVVoll = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkIndividualkonzept = new CheckBox();
            this.tabHydZustand = new System.Windows.Forms.TabPage();
            this.ucBebauungsklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lbRegenspende2 = new System.Windows.Forms.Label();
            this.ucRegenspende = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rohrDOBindingSource)).BeginInit();
            this.tab.SuspendLayout();
            this.tabPageLage.SuspendLayout();
            this.tabProfil.SuspendLayout();
            this.tabPageFlaechen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            this.tabEEinleiter.SuspendLayout();
            this.tabPageVerluste.SuspendLayout();
            this.panelVerlustbeiwerte.SuspendLayout();
            this.panelIndividualkonzept.SuspendLayout();
            this.tabHydZustand.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(Evdania.Extran.Data.DataObjects.RohrDO);
            // 
            // rohrDOBindingSource
            // 
            this.rohrDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.RohrDO);
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tabPageLage);
            this.tab.Controls.Add(this.tabProfil);
            this.tab.Controls.Add(this.tabPageFlaechen);
            this.tab.Controls.Add(this.tabEEinleiter);
            this.tab.Controls.Add(this.tabPageVerluste);
            this.tab.Controls.Add(this.tabHydZustand);
            resources.ApplyResources(this.tab, "tab");
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);
            // 
            // tabPageLage
            // 
            this.tabPageLage.Controls.Add(this.ucRohr1);
            resources.ApplyResources(this.tabPageLage, "tabPageLage");
            this.tabPageLage.Name = "tabPageLage";
            this.tabPageLage.UseVisualStyleBackColor = true;
            // 
            // ucRohr1
            // 
            resources.ApplyResources(this.ucRohr1, "ucRohr1");
            this.ucRohr1.Name = "ucRohr1";
            // 
            // tabProfil
            // 
            this.tabProfil.Controls.Add(this.ucKanteProfil1);
            resources.ApplyResources(this.tabProfil, "tabProfil");
            this.tabProfil.Name = "tabProfil";
            this.tabProfil.UseVisualStyleBackColor = true;
            // 
            // ucKanteProfil1
            // 
            resources.ApplyResources(this.ucKanteProfil1, "ucKanteProfil1");
            this.ucKanteProfil1.Name = "ucKanteProfil1";
            // 
            // tabPageFlaechen
            // 
            this.tabPageFlaechen.Controls.Add(this.c1Sizer1);
            resources.ApplyResources(this.tabPageFlaechen, "tabPageFlaechen");
            this.tabPageFlaechen.Name = "tabPageFlaechen";
            this.tabPageFlaechen.UseVisualStyleBackColor = true;
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.ucGesamtflaeche);
            this.c1Sizer1.Controls.Add(this.ucListeAngeschlFlaechen1);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            this.c1Sizer1.GridDefinition = "88.2352941176471:False:False;\t95.6989247311828:False:False;";
            this.c1Sizer1.Name = "c1Sizer1";
            // 
            // ucGesamtflaeche
            // 
            this.ucGesamtflaeche.DataClass = "RohrDO";
            this.ucGesamtflaeche.DataMember = "Gesamtflaeche";
            this.ucGesamtflaeche.DisplayName = null;
            this.ucGesamtflaeche.FillComboWithChild = false;
            this.ucGesamtflaeche.GesamteBreite = false;
            this.ucGesamtflaeche.IndexDataControl = 4;
            this.ucGesamtflaeche.IstDateinameExport = false;
            this.ucGesamtflaeche.IstDateinameImport = false;
            this.ucGesamtflaeche.KeineEinheit = false;
            resources.ApplyResources(this.ucGesamtflaeche, "ucGesamtflaeche");
            this.ucGesamtflaeche.Multiline = false;
            this.ucGesamtflaeche.Name = "ucGesamtflaeche";
            this.ucGesamtflaeche.RefCombo_EntityInListCondition = null;
            this.ucGesamtflaeche.ReferenzAlsCombobox = false;
            this.ucGesamtflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucListeAngeschlFlaechen1
            // 
            resources.ApplyResources(this.ucListeAngeschlFlaechen1, "ucListeAngeschlFlaechen1");
            this.ucListeAngeschlFlaechen1.Name = "ucListeAngeschlFlaechen1";
            // 
            // tabEEinleiter
            // 
            this.tabEEinleiter.Controls.Add(this.ucKonstanterZuflussTezg);
            this.tabEEinleiter.Controls.Add(this.ucListeAngeschlEEinleiter);
            resources.ApplyResources(this.tabEEinleiter, "tabEEinleiter");
            this.tabEEinleiter.Name = "tabEEinleiter";
            this.tabEEinleiter.UseVisualStyleBackColor = true;
            // 
            // ucKonstanterZuflussTezg
            // 
            this.ucKonstanterZuflussTezg.DataClass = "RohrDO";
            this.ucKonstanterZuflussTezg.DataMember = "KonstanterZuflussTezg";
            this.ucKonstanterZuflussTezg.DisplayName = null;
            this.ucKonstanterZuflussTezg.FillComboWithChild = false;
            this.ucKonstanterZuflussTezg.GesamteBreite = false;
            this.ucKonstanterZuflussTezg.IndexDataControl = 4;
            this.ucKonstanterZuflussTezg.IstDateinameExport = false;
            this.ucKonstanterZuflussTezg.IstDateinameImport = false;
            this.ucKonstanterZuflussTezg.KeineEinheit = false;
            resources.ApplyResources(this.ucKonstanterZuflussTezg, "ucKonstanterZuflussTezg");
            this.ucKonstanterZuflussTezg.Multiline = false;
            this.ucKonstanterZuflussTezg.Name = "ucKonstanterZuflussTezg";
            this.ucKonstanterZuflussTezg.RefCombo_EntityInListCondition = null;
            this.ucKonstanterZuflussTezg.ReferenzAlsCombobox = false;
            this.ucKonstanterZuflussTezg.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucListeAngeschlEEinleiter
            // 
            resources.ApplyResources(this.ucListeAngeschlEEinleiter, "ucListeAngeschlEEinleiter");
            this.ucListeAngeschlEEinleiter.Name = "ucListeAngeschlEEinleiter";
            this.ucListeAngeschlEEinleiter.Load += new System.EventHandler(this.ucListeAngeschlEEinleiter_Load);
            // 
            // tabPageVerluste
            // 
            this.tabPageVerluste.Controls.Add(this.panelVerlustbeiwerte);
            this.tabPageVerluste.Controls.Add(this.panelIndividualkonzept);
            this.tabPageVerluste.Controls.Add(this.chkIndividualkonzept);
            resources.ApplyResources(this.tabPageVerluste, "tabPageVerluste");
            this.tabPageVerluste.Name = "tabPageVerluste";
            this.tabPageVerluste.UseVisualStyleBackColor = true;
            // 
            // panelVerlustbeiwerte
            // 
            this.panelVerlustbeiwerte.Controls.Add(this.ucAustrittsverlust);
            this.panelVerlustbeiwerte.Controls.Add(this.ucWandreibungsverlust);
            this.panelVerlustbeiwerte.Controls.Add(this.ucEintrittsVerlust);
            this.panelVerlustbeiwerte.Controls.Add(this.lblVerlustbeiwerte);
            resources.ApplyResources(this.panelVerlustbeiwerte, "panelVerlustbeiwerte");
            this.panelVerlustbeiwerte.Name = "panelVerlustbeiwerte";
            // 
            // ucAustrittsverlust
            // 
            this.ucAustrittsverlust.DataClass = "RohrDO";
            this.ucAustrittsverlust.DataMember = "Austrittsverlust";
            this.ucAustrittsverlust.DisplayName = "Austritt";
            this.ucAustrittsverlust.FillComboWithChild = false;
            this.ucAustrittsverlust.GesamteBreite = false;
            this.ucAustrittsverlust.IndexDataControl = 4;
            this.ucAustrittsverlust.IstDateinameExport = false;
            this.ucAustrittsverlust.IstDateinameImport = false;
            this.ucAustrittsverlust.KeineEinheit = false;
            resources.ApplyResources(this.ucAustrittsverlust, "ucAustrittsverlust");
            this.ucAustrittsverlust.Multiline = false;
            this.ucAustrittsverlust.Name = "ucAustrittsverlust";
            this.ucAustrittsverlust.RefCombo_EntityInListCondition = null;
            this.ucAustrittsverlust.ReferenzAlsCombobox = false;
            this.ucAustrittsverlust.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucWandreibungsverlust
            // 
            this.ucWandreibungsverlust.DataClass = "RohrDO";
            this.ucWandreibungsverlust.DataMember = "Wandreibungsverlust";
            this.ucWandreibungsverlust.DisplayName = "Wandreibung";
            this.ucWandreibungsverlust.FillComboWithChild = false;
            this.ucWandreibungsverlust.GesamteBreite = false;
            this.ucWandreibungsverlust.IndexDataControl = 5;
            this.ucWandreibungsverlust.IstDateinameExport = false;
            this.ucWandreibungsverlust.IstDateinameImport = false;
            this.ucWandreibungsverlust.KeineEinheit = false;
            resources.ApplyResources(this.ucWandreibungsverlust, "ucWandreibungsverlust");
            this.ucWandreibungsverlust.Multiline = false;
            this.ucWandreibungsverlust.Name = "ucWandreibungsverlust";
            this.ucWandreibungsverlust.RefCombo_EntityInListCondition = null;
            this.ucWandreibungsverlust.ReferenzAlsCombobox = false;
            this.ucWandreibungsverlust.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucEintrittsVerlust
            // 
            this.ucEintrittsVerlust.DataClass = "RohrDO";
            this.ucEintrittsVerlust.DataMember = "Eintrittsverlust";
            this.ucEintrittsVerlust.DisplayName = "Eintritt";
            this.ucEintrittsVerlust.FillComboWithChild = false;
            this.ucEintrittsVerlust.GesamteBreite = false;
            this.ucEintrittsVerlust.IndexDataControl = 4;
            this.ucEintrittsVerlust.IstDateinameExport = false;
            this.ucEintrittsVerlust.IstDateinameImport = false;
            this.ucEintrittsVerlust.KeineEinheit = false;
            resources.ApplyResources(this.ucEintrittsVerlust, "ucEintrittsVerlust");
            this.ucEintrittsVerlust.Multiline = false;
            this.ucEintrittsVerlust.Name = "ucEintrittsVerlust";
            this.ucEintrittsVerlust.RefCombo_EntityInListCondition = null;
            this.ucEintrittsVerlust.ReferenzAlsCombobox = false;
            this.ucEintrittsVerlust.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // lblVerlustbeiwerte
            // 
            resources.ApplyResources(this.lblVerlustbeiwerte, "lblVerlustbeiwerte");
            this.lblVerlustbeiwerte.Name = "lblVerlustbeiwerte";
            // 
            // panelIndividualkonzept
            // 
            this.panelIndividualkonzept.Controls.Add(this.evdaniaUserControl1);
            this.panelIndividualkonzept.Controls.Add(this.ucVerlBeiwertStroemungszus);
            this.panelIndividualkonzept.Controls.Add(this.lblVerustStroemungszusammenfuehrung);
            this.panelIndividualkonzept.Controls.Add(this.lblStrasseneinlaeufe);
            this.panelIndividualkonzept.Controls.Add(this.lblHausanschluesse);
            this.panelIndividualkonzept.Controls.Add(this.lblLageun2);
            this.panelIndividualkonzept.Controls.Add(this.lblLageun1);
            this.panelIndividualkonzept.Controls.Add(this.lblRohrinnenwandung);
            this.panelIndividualkonzept.Controls.Add(this.cmdWinkelSchacht);
            this.panelIndividualkonzept.Controls.Add(this.cmdAnzStrassenEinl);
            this.panelIndividualkonzept.Controls.Add(this.cmdAnzHausanschluss);
            this.panelIndividualkonzept.Controls.Add(this.cmdAnzRohrverb);
            this.panelIndividualkonzept.Controls.Add(this.cmdAnzEinzelrohr);
            this.panelIndividualkonzept.Controls.Add(this.cmdRauheit);
            this.panelIndividualkonzept.Controls.Add(this.cmdVerlustbeiwAll);
            this.panelIndividualkonzept.Controls.Add(this.cmdAnzahlAll);
            this.panelIndividualkonzept.Controls.Add(this.cmdSetzen);
            this.panelIndividualkonzept.Controls.Add(this.ucSummerauheit);
            this.panelIndividualkonzept.Controls.Add(this.ucVerlustBeiwWinkel);
            this.panelIndividualkonzept.Controls.Add(this.ucVerlBeiwStrassenEinl);
            this.panelIndividualkonzept.Controls.Add(this.ucVerlBeiwHausanschluss);
            this.panelIndividualkonzept.Controls.Add(this.ucVerlustbeiwRohrverb);
            this.panelIndividualkonzept.Controls.Add(this.ucVerlustbeiwEinzelrohr);
            this.panelIndividualkonzept.Controls.Add(this.ucRauheitVerlustbeiw);
            this.panelIndividualkonzept.Controls.Add(this.ucStrassenEinlAnzahl);
            this.panelIndividualkonzept.Controls.Add(this.ucSchachtwinkel);
            this.panelIndividualkonzept.Controls.Add(this.ucHausanschlAnzahl);
            this.panelIndividualkonzept.Controls.Add(this.ucRohrverbAnzahl);
            this.panelIndividualkonzept.Controls.Add(this.lblRohrverbindungen);
            this.panelIndividualkonzept.Controls.Add(this.ucEinzelrohrAnzahl);
            this.panelIndividualkonzept.Controls.Add(this.label3);
            this.panelIndividualkonzept.Controls.Add(this.label2);
            this.panelIndividualkonzept.Controls.Add(this.label1);
            this.panelIndividualkonzept.Controls.Add(this.ucRegelschacht);
            this.panelIndividualkonzept.Controls.Add(this.ucDNStrasseneinlauf);
            this.panelIndividualkonzept.Controls.Add(this.ucEinzelrohr);
            this.panelIndividualkonzept.Controls.Add(this.ucDNHausanschluss);
            this.panelIndividualkonzept.Controls.Add(this.ucRauheit);
            this.panelIndividualkonzept.Controls.Add(this.lblSchachtverlust);
            this.panelIndividualkonzept.Controls.Add(this.ucFaktorVVoll);
            this.panelIndividualkonzept.Controls.Add(this.label5);
            this.panelIndividualkonzept.Controls.Add(this.label4);
            resources.ApplyResources(this.panelIndividualkonzept, "panelIndividualkonzept");
            this.panelIndividualkonzept.Name = "panelIndividualkonzept";
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.DataClass = "RohrDO";
            this.evdaniaUserControl1.DataMember = "HaltungVerlustExt_VerwendeVBWStroemungsZF";
            this.evdaniaUserControl1.DisplayName = null;
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 6;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.KeineEinheit = false;
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerlBeiwertStroemungszus
            // 
            this.ucVerlBeiwertStroemungszus.DataClass = "RohrDO";
            this.ucVerlBeiwertStroemungszus.DataMember = "HaltungVerlustExt_VerlBeiwStroemZusammenfrng";
            this.ucVerlBeiwertStroemungszus.DisplayName = null;
            this.ucVerlBeiwertStroemungszus.FillComboWithChild = false;
            this.ucVerlBeiwertStroemungszus.GesamteBreite = true;
            this.ucVerlBeiwertStroemungszus.IndexDataControl = 7;
            this.ucVerlBeiwertStroemungszus.IstDateinameExport = false;
            this.ucVerlBeiwertStroemungszus.IstDateinameImport = false;
            this.ucVerlBeiwertStroemungszus.KeineEinheit = true;
            resources.ApplyResources(this.ucVerlBeiwertStroemungszus, "ucVerlBeiwertStroemungszus");
            this.ucVerlBeiwertStroemungszus.Multiline = false;
            this.ucVerlBeiwertStroemungszus.Name = "ucVerlBeiwertStroemungszus";
            this.ucVerlBeiwertStroemungszus.RefCombo_EntityInListCondition = null;
            this.ucVerlBeiwertStroemungszus.ReferenzAlsCombobox = false;
            this.ucVerlBeiwertStroemungszus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // lblVerustStroemungszusammenfuehrung
            // 
            resources.ApplyResources(this.lblVerustStroemungszusammenfuehrung, "lblVerustStroemungszusammenfuehrung");
            this.lblVerustStroemungszusammenfuehrung.Name = "lblVerustStroemungszusammenfuehrung";
            // 
            // lblStrasseneinlaeufe
            // 
            resources.ApplyResources(this.lblStrasseneinlaeufe, "lblStrasseneinlaeufe");
            this.lblStrasseneinlaeufe.Name = "lblStrasseneinlaeufe";
            // 
            // lblHausanschluesse
            // 
            resources.ApplyResources(this.lblHausanschluesse, "lblHausanschluesse");
            this.lblHausanschluesse.Name = "lblHausanschluesse";
            // 
            // lblLageun2
            // 
            resources.ApplyResources(this.lblLageun2, "lblLageun2");
            this.lblLageun2.Name = "lblLageun2";
            // 
            // lblLageun1
            // 
            resources.ApplyResources(this.lblLageun1, "lblLageun1");
            this.lblLageun1.Name = "lblLageun1";
            // 
            // lblRohrinnenwandung
            // 
            resources.ApplyResources(this.lblRohrinnenwandung, "lblRohrinnenwandung");
            this.lblRohrinnenwandung.Name = "lblRohrinnenwandung";
            // 
            // cmdWinkelSchacht
            // 
            resources.ApplyResources(this.cmdWinkelSchacht, "cmdWinkelSchacht");
            this.cmdWinkelSchacht.Name = "cmdWinkelSchacht";
            this.cmdWinkelSchacht.UseVisualStyleBackColor = true;
            this.cmdWinkelSchacht.Click += new System.EventHandler(this.cmdWinkelSchacht_Click);
            // 
            // cmdAnzStrassenEinl
            // 
            resources.ApplyResources(this.cmdAnzStrassenEinl, "cmdAnzStrassenEinl");
            this.cmdAnzStrassenEinl.Name = "cmdAnzStrassenEinl";
            this.cmdAnzStrassenEinl.UseVisualStyleBackColor = true;
            this.cmdAnzStrassenEinl.Click += new System.EventHandler(this.cmdAnzStrassenEinl_Click);
            // 
            // cmdAnzHausanschluss
            // 
            resources.ApplyResources(this.cmdAnzHausanschluss, "cmdAnzHausanschluss");
            this.cmdAnzHausanschluss.Name = "cmdAnzHausanschluss";
            this.cmdAnzHausanschluss.UseVisualStyleBackColor = true;
            this.cmdAnzHausanschluss.Click += new System.EventHandler(this.cmdAnzHausanschluss_Click);
            // 
            // cmdAnzRohrverb
            // 
            resources.ApplyResources(this.cmdAnzRohrverb, "cmdAnzRohrverb");
            this.cmdAnzRohrverb.Name = "cmdAnzRohrverb";
            this.cmdAnzRohrverb.UseVisualStyleBackColor = true;
            this.cmdAnzRohrverb.Click += new System.EventHandler(this.cmdAnzRohrverb_Click);
            // 
            // cmdAnzEinzelrohr
            // 
            resources.ApplyResources(this.cmdAnzEinzelrohr, "cmdAnzEinzelrohr");
            this.cmdAnzEinzelrohr.Name = "cmdAnzEinzelrohr";
            this.cmdAnzEinzelrohr.UseVisualStyleBackColor = true;
            this.cmdAnzEinzelrohr.Click += new System.EventHandler(this.cmdAnzEinzelrohr_Click);
            // 
            // cmdRauheit
            // 
            resources.ApplyResources(this.cmdRauheit, "cmdRauheit");
            this.cmdRauheit.Name = "cmdRauheit";
            this.cmdRauheit.UseVisualStyleBackColor = true;
            this.cmdRauheit.Click += new System.EventHandler(this.cmdRauheit_Click);
            // 
            // cmdVerlustbeiwAll
            // 
            resources.ApplyResources(this.cmdVerlustbeiwAll, "cmdVerlustbeiwAll");
            this.cmdVerlustbeiwAll.Name = "cmdVerlustbeiwAll";
            this.cmdVerlustbeiwAll.UseVisualStyleBackColor = true;
            this.cmdVerlustbeiwAll.Click += new System.EventHandler(this.cmdVerlustbeiwAll_Click);
            // 
            // cmdAnzahlAll
            // 
            resources.ApplyResources(this.cmdAnzahlAll, "cmdAnzahlAll");
            this.cmdAnzahlAll.Name = "cmdAnzahlAll";
            this.cmdAnzahlAll.UseVisualStyleBackColor = true;
            this.cmdAnzahlAll.Click += new System.EventHandler(this.cmdAnzahlAll_Click);
            // 
            // cmdSetzen
            // 
            resources.ApplyResources(this.cmdSetzen, "cmdSetzen");
            this.cmdSetzen.Name = "cmdSetzen";
            this.cmdSetzen.UseVisualStyleBackColor = true;
            this.cmdSetzen.Click += new System.EventHandler(this.cmdSetzen_Click);
            // 
            // ucSummerauheit
            // 
            this.ucSummerauheit.DataClass = "RohrDO";
            this.ucSummerauheit.DataMember = "HaltungVerlustExt_SummeRaubeiwert";
            this.ucSummerauheit.DisplayName = null;
            this.ucSummerauheit.FillComboWithChild = false;
            this.ucSummerauheit.GesamteBreite = true;
            this.ucSummerauheit.IndexDataControl = 5;
            this.ucSummerauheit.IstDateinameExport = false;
            this.ucSummerauheit.IstDateinameImport = false;
            this.ucSummerauheit.KeineEinheit = true;
            resources.ApplyResources(this.ucSummerauheit, "ucSummerauheit");
            this.ucSummerauheit.Multiline = false;
            this.ucSummerauheit.Name = "ucSummerauheit";
            this.ucSummerauheit.RefCombo_EntityInListCondition = null;
            this.ucSummerauheit.ReferenzAlsCombobox = false;
            this.ucSummerauheit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerlustBeiwWinkel
            // 
            this.ucVerlustBeiwWinkel.DataClass = "RohrDO";
            this.ucVerlustBeiwWinkel.DataMember = "HaltungVerlustExt_VerlBeiwertSchacht";
            this.ucVerlustBeiwWinkel.DisplayName = null;
            this.ucVerlustBeiwWinkel.FillComboWithChild = false;
            this.ucVerlustBeiwWinkel.GesamteBreite = true;
            this.ucVerlustBeiwWinkel.IndexDataControl = 4;
            this.ucVerlustBeiwWinkel.IstDateinameExport = false;
            this.ucVerlustBeiwWinkel.IstDateinameImport = false;
            this.ucVerlustBeiwWinkel.KeineEinheit = true;
            resources.ApplyResources(this.ucVerlustBeiwWinkel, "ucVerlustBeiwWinkel");
            this.ucVerlustBeiwWinkel.Multiline = false;
            this.ucVerlustBeiwWinkel.Name = "ucVerlustBeiwWinkel";
            this.ucVerlustBeiwWinkel.RefCombo_EntityInListCondition = null;
            this.ucVerlustBeiwWinkel.ReferenzAlsCombobox = false;
            this.ucVerlustBeiwWinkel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerlBeiwStrassenEinl
            // 
            this.ucVerlBeiwStrassenEinl.DataClass = "RohrDO";
            this.ucVerlBeiwStrassenEinl.DataMember = "HaltungVerlustExt_VerlBeiWertStrEinlauf";
            this.ucVerlBeiwStrassenEinl.DisplayName = null;
            this.ucVerlBeiwStrassenEinl.FillComboWithChild = false;
            this.ucVerlBeiwStrassenEinl.GesamteBreite = true;
            this.ucVerlBeiwStrassenEinl.IndexDataControl = 5;
            this.ucVerlBeiwStrassenEinl.IstDateinameExport = false;
            this.ucVerlBeiwStrassenEinl.IstDateinameImport = false;
            this.ucVerlBeiwStrassenEinl.KeineEinheit = true;
            resources.ApplyResources(this.ucVerlBeiwStrassenEinl, "ucVerlBeiwStrassenEinl");
            this.ucVerlBeiwStrassenEinl.Multiline = false;
            this.ucVerlBeiwStrassenEinl.Name = "ucVerlBeiwStrassenEinl";
            this.ucVerlBeiwStrassenEinl.RefCombo_EntityInListCondition = null;
            this.ucVerlBeiwStrassenEinl.ReferenzAlsCombobox = false;
            this.ucVerlBeiwStrassenEinl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerlBeiwHausanschluss
            // 
            this.ucVerlBeiwHausanschluss.DataClass = "RohrDO";
            this.ucVerlBeiwHausanschluss.DataMember = "HaltungVerlustExt_VerlBeiwertHausAnschl";
            this.ucVerlBeiwHausanschluss.DisplayName = null;
            this.ucVerlBeiwHausanschluss.FillComboWithChild = false;
            this.ucVerlBeiwHausanschluss.GesamteBreite = true;
            this.ucVerlBeiwHausanschluss.IndexDataControl = 7;
            this.ucVerlBeiwHausanschluss.IstDateinameExport = false;
            this.ucVerlBeiwHausanschluss.IstDateinameImport = false;
            this.ucVerlBeiwHausanschluss.KeineEinheit = true;
            resources.ApplyResources(this.ucVerlBeiwHausanschluss, "ucVerlBeiwHausanschluss");
            this.ucVerlBeiwHausanschluss.Multiline = false;
            this.ucVerlBeiwHausanschluss.Name = "ucVerlBeiwHausanschluss";
            this.ucVerlBeiwHausanschluss.RefCombo_EntityInListCondition = null;
            this.ucVerlBeiwHausanschluss.ReferenzAlsCombobox = false;
            this.ucVerlBeiwHausanschluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerlustbeiwRohrverb
            // 
            this.ucVerlustbeiwRohrverb.DataClass = "RohrDO";
            this.ucVerlustbeiwRohrverb.DataMember = "HaltungVerlustExt_VerlBeiwertRohrverb";
            this.ucVerlustbeiwRohrverb.DisplayName = null;
            this.ucVerlustbeiwRohrverb.FillComboWithChild = false;
            this.ucVerlustbeiwRohrverb.GesamteBreite = true;
            this.ucVerlustbeiwRohrverb.IndexDataControl = 6;
            this.ucVerlustbeiwRohrverb.IstDateinameExport = false;
            this.ucVerlustbeiwRohrverb.IstDateinameImport = false;
            this.ucVerlustbeiwRohrverb.KeineEinheit = true;
            resources.ApplyResources(this.ucVerlustbeiwRohrverb, "ucVerlustbeiwRohrverb");
            this.ucVerlustbeiwRohrverb.Multiline = false;
            this.ucVerlustbeiwRohrverb.Name = "ucVerlustbeiwRohrverb";
            this.ucVerlustbeiwRohrverb.RefCombo_EntityInListCondition = null;
            this.ucVerlustbeiwRohrverb.ReferenzAlsCombobox = false;
            this.ucVerlustbeiwRohrverb.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerlustbeiwEinzelrohr
            // 
            this.ucVerlustbeiwEinzelrohr.DataClass = "RohrDO";
            this.ucVerlustbeiwEinzelrohr.DataMember = "HaltungVerlustExt_VerlBeiwEinzelrohr";
            this.ucVerlustbeiwEinzelrohr.DisplayName = null;
            this.ucVerlustbeiwEinzelrohr.FillComboWithChild = false;
            this.ucVerlustbeiwEinzelrohr.GesamteBreite = true;
            this.ucVerlustbeiwEinzelrohr.IndexDataControl = 5;
            this.ucVerlustbeiwEinzelrohr.IstDateinameExport = false;
            this.ucVerlustbeiwEinzelrohr.IstDateinameImport = false;
            this.ucVerlustbeiwEinzelrohr.KeineEinheit = true;
            resources.ApplyResources(this.ucVerlustbeiwEinzelrohr, "ucVerlustbeiwEinzelrohr");
            this.ucVerlustbeiwEinzelrohr.Multiline = false;
            this.ucVerlustbeiwEinzelrohr.Name = "ucVerlustbeiwEinzelrohr";
            this.ucVerlustbeiwEinzelrohr.RefCombo_EntityInListCondition = null;
            this.ucVerlustbeiwEinzelrohr.ReferenzAlsCombobox = false;
            this.ucVerlustbeiwEinzelrohr.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucRauheitVerlustbeiw
            // 
            this.ucRauheitVerlustbeiw.DataClass = "RohrDO";
            this.ucRauheitVerlustbeiw.DataMember = "HaltungVerlustExt_VerlBeiwertRohr";
            this.ucRauheitVerlustbeiw.DisplayName = null;
            this.ucRauheitVerlustbeiw.FillComboWithChild = false;
            this.ucRauheitVerlustbeiw.GesamteBreite = true;
            this.ucRauheitVerlustbeiw.IndexDataControl = 4;
            this.ucRauheitVerlustbeiw.IstDateinameExport = false;
            this.ucRauheitVerlustbeiw.IstDateinameImport = false;
            this.ucRauheitVerlustbeiw.KeineEinheit = true;
            resources.ApplyResources(this.ucRauheitVerlustbeiw, "ucRauheitVerlustbeiw");
            this.ucRauheitVerlustbeiw.Multiline = false;
            this.ucRauheitVerlustbeiw.Name = "ucRauheitVerlustbeiw";
            this.ucRauheitVerlustbeiw.RefCombo_EntityInListCondition = null;
            this.ucRauheitVerlustbeiw.ReferenzAlsCombobox = false;
            this.ucRauheitVerlustbeiw.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucStrassenEinlAnzahl
            // 
            this.ucStrassenEinlAnzahl.DataClass = "RohrDO";
            this.ucStrassenEinlAnzahl.DataMember = "HaltungVerlustExt_StrassenEinlAnzahl";
            this.ucStrassenEinlAnzahl.DisplayName = null;
            this.ucStrassenEinlAnzahl.FillComboWithChild = false;
            this.ucStrassenEinlAnzahl.GesamteBreite = true;
            this.ucStrassenEinlAnzahl.IndexDataControl = 4;
            this.ucStrassenEinlAnzahl.IstDateinameExport = false;
            this.ucStrassenEinlAnzahl.IstDateinameImport = false;
            this.ucStrassenEinlAnzahl.KeineEinheit = true;
            resources.ApplyResources(this.ucStrassenEinlAnzahl, "ucStrassenEinlAnzahl");
            this.ucStrassenEinlAnzahl.Multiline = false;
            this.ucStrassenEinlAnzahl.Name = "ucStrassenEinlAnzahl";
            this.ucStrassenEinlAnzahl.RefCombo_EntityInListCondition = null;
            this.ucStrassenEinlAnzahl.ReferenzAlsCombobox = false;
            this.ucStrassenEinlAnzahl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSchachtwinkel
            // 
            this.ucSchachtwinkel.DataClass = "RohrDO";
            this.ucSchachtwinkel.DataMember = "HaltungVerlustExt_WinkelSchacht";
            this.ucSchachtwinkel.DisplayName = null;
            this.ucSchachtwinkel.FillComboWithChild = false;
            this.ucSchachtwinkel.GesamteBreite = true;
            this.ucSchachtwinkel.IndexDataControl = 5;
            this.ucSchachtwinkel.IstDateinameExport = false;
            this.ucSchachtwinkel.IstDateinameImport = false;
            this.ucSchachtwinkel.KeineEinheit = true;
            resources.ApplyResources(this.ucSchachtwinkel, "ucSchachtwinkel");
            this.ucSchachtwinkel.Multiline = false;
            this.ucSchachtwinkel.Name = "ucSchachtwinkel";
            this.ucSchachtwinkel.RefCombo_EntityInListCondition = null;
            this.ucSchachtwinkel.ReferenzAlsCombobox = false;
            this.ucSchachtwinkel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucHausanschlAnzahl
            // 
            this.ucHausanschlAnzahl.DataClass = "RohrDO";
            this.ucHausanschlAnzahl.DataMember = "HaltungVerlustExt_HausAnschlAnzahl";
            this.ucHausanschlAnzahl.DisplayName = null;
            this.ucHausanschlAnzahl.FillComboWithChild = false;
            this.ucHausanschlAnzahl.GesamteBreite = true;
            this.ucHausanschlAnzahl.IndexDataControl = 5;
            this.ucHausanschlAnzahl.IstDateinameExport = false;
            this.ucHausanschlAnzahl.IstDateinameImport = false;
            this.ucHausanschlAnzahl.KeineEinheit = true;
            resources.ApplyResources(this.ucHausanschlAnzahl, "ucHausanschlAnzahl");
            this.ucHausanschlAnzahl.Multiline = false;
            this.ucHausanschlAnzahl.Name = "ucHausanschlAnzahl";
            this.ucHausanschlAnzahl.RefCombo_EntityInListCondition = null;
            this.ucHausanschlAnzahl.ReferenzAlsCombobox = false;
            this.ucHausanschlAnzahl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucRohrverbAnzahl
            // 
            this.ucRohrverbAnzahl.DataClass = "RohrDO";
            this.ucRohrverbAnzahl.DataMember = "HaltungVerlustExt_RohrverbAnzahl";
            this.ucRohrverbAnzahl.DisplayName = null;
            this.ucRohrverbAnzahl.FillComboWithChild = false;
            this.ucRohrverbAnzahl.GesamteBreite = true;
            this.ucRohrverbAnzahl.IndexDataControl = 5;
            this.ucRohrverbAnzahl.IstDateinameExport = false;
            this.ucRohrverbAnzahl.IstDateinameImport = false;
            this.ucRohrverbAnzahl.KeineEinheit = true;
            resources.ApplyResources(this.ucRohrverbAnzahl, "ucRohrverbAnzahl");
            this.ucRohrverbAnzahl.Multiline = false;
            this.ucRohrverbAnzahl.Name = "ucRohrverbAnzahl";
            this.ucRohrverbAnzahl.RefCombo_EntityInListCondition = null;
            this.ucRohrverbAnzahl.ReferenzAlsCombobox = false;
            this.ucRohrverbAnzahl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // lblRohrverbindungen
            // 
            resources.ApplyResources(this.lblRohrverbindungen, "lblRohrverbindungen");
            this.lblRohrverbindungen.Name = "lblRohrverbindungen";
            // 
            // ucEinzelrohrAnzahl
            // 
            this.ucEinzelrohrAnzahl.DataClass = "RohrDO";
            this.ucEinzelrohrAnzahl.DataMember = "HaltungVerlustExt_EinzelrohrAnzahl";
            this.ucEinzelrohrAnzahl.DisplayName = null;
            this.ucEinzelrohrAnzahl.FillComboWithChild = false;
            this.ucEinzelrohrAnzahl.GesamteBreite = true;
            this.ucEinzelrohrAnzahl.IndexDataControl = 4;
            this.ucEinzelrohrAnzahl.IstDateinameExport = false;
            this.ucEinzelrohrAnzahl.IstDateinameImport = false;
            this.ucEinzelrohrAnzahl.KeineEinheit = true;
            resources.ApplyResources(this.ucEinzelrohrAnzahl, "ucEinzelrohrAnzahl");
            this.ucEinzelrohrAnzahl.Multiline = false;
            this.ucEinzelrohrAnzahl.Name = "ucEinzelrohrAnzahl";
            this.ucEinzelrohrAnzahl.RefCombo_EntityInListCondition = null;
            this.ucEinzelrohrAnzahl.ReferenzAlsCombobox = false;
            this.ucEinzelrohrAnzahl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucRegelschacht
            // 
            this.ucRegelschacht.DataClass = "RohrDO";
            this.ucRegelschacht.DataMember = "HaltungVerlustExt_Regelschacht";
            this.ucRegelschacht.DisplayName = null;
            this.ucRegelschacht.FillComboWithChild = false;
            this.ucRegelschacht.GesamteBreite = false;
            this.ucRegelschacht.IndexDataControl = 6;
            this.ucRegelschacht.IstDateinameExport = false;
            this.ucRegelschacht.IstDateinameImport = false;
            this.ucRegelschacht.KeineEinheit = false;
            resources.ApplyResources(this.ucRegelschacht, "ucRegelschacht");
            this.ucRegelschacht.Multiline = false;
            this.ucRegelschacht.Name = "ucRegelschacht";
            this.ucRegelschacht.RefCombo_EntityInListCondition = null;
            this.ucRegelschacht.ReferenzAlsCombobox = false;
            this.ucRegelschacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucDNStrasseneinlauf
            // 
            this.ucDNStrasseneinlauf.DataClass = "RohrDO";
            this.ucDNStrasseneinlauf.DataMember = "HaltungVerlustExt_StrassenEinlDurchmesser";
            this.ucDNStrasseneinlauf.DisplayName = "Durchmesser";
            this.ucDNStrasseneinlauf.FillComboWithChild = false;
            this.ucDNStrasseneinlauf.GesamteBreite = false;
            this.ucDNStrasseneinlauf.IndexDataControl = 4;
            this.ucDNStrasseneinlauf.IstDateinameExport = false;
            this.ucDNStrasseneinlauf.IstDateinameImport = false;
            this.ucDNStrasseneinlauf.KeineEinheit = false;
            resources.ApplyResources(this.ucDNStrasseneinlauf, "ucDNStrasseneinlauf");
            this.ucDNStrasseneinlauf.Multiline = false;
            this.ucDNStrasseneinlauf.Name = "ucDNStrasseneinlauf";
            this.ucDNStrasseneinlauf.RefCombo_EntityInListCondition = null;
            this.ucDNStrasseneinlauf.ReferenzAlsCombobox = false;
            this.ucDNStrasseneinlauf.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucEinzelrohr
            // 
            this.ucEinzelrohr.DataClass = "RohrDO";
            this.ucEinzelrohr.DataMember = "HaltungVerlustExt_EinzelrohrLaenge";
            this.ucEinzelrohr.DisplayName = null;
            this.ucEinzelrohr.FillComboWithChild = false;
            this.ucEinzelrohr.GesamteBreite = false;
            this.ucEinzelrohr.IndexDataControl = 4;
            this.ucEinzelrohr.IstDateinameExport = false;
            this.ucEinzelrohr.IstDateinameImport = false;
            this.ucEinzelrohr.KeineEinheit = false;
            resources.ApplyResources(this.ucEinzelrohr, "ucEinzelrohr");
            this.ucEinzelrohr.Multiline = false;
            this.ucEinzelrohr.Name = "ucEinzelrohr";
            this.ucEinzelrohr.RefCombo_EntityInListCondition = null;
            this.ucEinzelrohr.ReferenzAlsCombobox = false;
            this.ucEinzelrohr.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucDNHausanschluss
            // 
            this.ucDNHausanschluss.DataClass = "RohrDO";
            this.ucDNHausanschluss.DataMember = "HaltungVerlustExt_HausAnschlDurchmesser";
            this.ucDNHausanschluss.DisplayName = "Durchmesser";
            this.ucDNHausanschluss.FillComboWithChild = false;
            this.ucDNHausanschluss.GesamteBreite = false;
            this.ucDNHausanschluss.IndexDataControl = 4;
            this.ucDNHausanschluss.IstDateinameExport = false;
            this.ucDNHausanschluss.IstDateinameImport = false;
            this.ucDNHausanschluss.KeineEinheit = false;
            resources.ApplyResources(this.ucDNHausanschluss, "ucDNHausanschluss");
            this.ucDNHausanschluss.Multiline = false;
            this.ucDNHausanschluss.Name = "ucDNHausanschluss";
            this.ucDNHausanschluss.RefCombo_EntityInListCondition = null;
            this.ucDNHausanschluss.ReferenzAlsCombobox = false;
            this.ucDNHausanschluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucRauheit
            // 
            this.ucRauheit.DataClass = "RohrDO";
            this.ucRauheit.DataMember = "HaltungVerlustExt_RauheitRohr";
            this.ucRauheit.DisplayName = null;
            this.ucRauheit.FillComboWithChild = false;
            this.ucRauheit.GesamteBreite = false;
            this.ucRauheit.IndexDataControl = 4;
            this.ucRauheit.IstDateinameExport = false;
            this.ucRauheit.IstDateinameImport = false;
            this.ucRauheit.KeineEinheit = false;
            resources.ApplyResources(this.ucRauheit, "ucRauheit");
            this.ucRauheit.Multiline = false;
            this.ucRauheit.Name = "ucRauheit";
            this.ucRauheit.RefCombo_EntityInListCondition = null;
            this.ucRauheit.ReferenzAlsCombobox = false;
            this.ucRauheit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // lblSchachtverlust
            // 
            resources.ApplyResources(this.lblSchachtverlust, "lblSchachtverlust");
            this.lblSchachtverlust.Name = "lblSchachtverlust";
            // 
            // ucFaktorVVoll
            // 
            this.ucFaktorVVoll.DataClass = "RohrDO";
            this.ucFaktorVVoll.DataMember = "HaltungVerlustExt_FaktorVoll";
            this.ucFaktorVVoll.DisplayName = null;
            this.ucFaktorVVoll.FillComboWithChild = false;
            this.ucFaktorVVoll.GesamteBreite = false;
            this.ucFaktorVVoll.IndexDataControl = 3;
            this.ucFaktorVVoll.IstDateinameExport = false;
            this.ucFaktorVVoll.IstDateinameImport = false;
            this.ucFaktorVVoll.KeineEinheit = false;
            resources.ApplyResources(this.ucFaktorVVoll, "ucFaktorVVoll");
            this.ucFaktorVVoll.Multiline = false;
            this.ucFaktorVVoll.Name = "ucFaktorVVoll";
            this.ucFaktorVVoll.RefCombo_EntityInListCondition = null;
            this.ucFaktorVVoll.ReferenzAlsCombobox = false;
            this.ucFaktorVVoll.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkIndividualkonzept
            // 
            resources.ApplyResources(chkIndividualkonzept, "chkIndividualkonzept");
            chkIndividualkonzept.Name = "chkIndividualkonzept";
            chkIndividualkonzept.UseVisualStyleBackColor = true;
            chkIndividualkonzept.Click += new System.EventHandler(this.chkIndividualkonzept_Click);
            chkIndividualkonzept.CheckedChanged += new System.EventHandler(this.chkIndividualkonzept_CheckedChanged);
            // 
            // tabHydZustand
            // 
            this.tabHydZustand.Controls.Add(this.ucBebauungsklasse);
            this.tabHydZustand.Controls.Add(this.lbRegenspende2);
            this.tabHydZustand.Controls.Add(this.ucRegenspende);
            resources.ApplyResources(this.tabHydZustand, "tabHydZustand");
            this.tabHydZustand.Name = "tabHydZustand";
            this.tabHydZustand.UseVisualStyleBackColor = true;
            // 
            // ucBebauungsklasse
            // 
            this.ucBebauungsklasse.DataClass = "RohrDO";
            this.ucBebauungsklasse.DataMember = "HaltungLangzeitExt_Bebauungsklasse";
            this.ucBebauungsklasse.DisplayName = null;
            this.ucBebauungsklasse.FillComboWithChild = false;
            this.ucBebauungsklasse.GesamteBreite = false;
            this.ucBebauungsklasse.IndexDataControl = 2;
            this.ucBebauungsklasse.IstDateinameExport = false;
            this.ucBebauungsklasse.IstDateinameImport = false;
            this.ucBebauungsklasse.KeineEinheit = false;
            resources.ApplyResources(this.ucBebauungsklasse, "ucBebauungsklasse");
            this.ucBebauungsklasse.Multiline = false;
            this.ucBebauungsklasse.Name = "ucBebauungsklasse";
            this.ucBebauungsklasse.RefCombo_EntityInListCondition = null;
            this.ucBebauungsklasse.ReferenzAlsCombobox = false;
            this.ucBebauungsklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // lbRegenspende2
            // 
            resources.ApplyResources(this.lbRegenspende2, "lbRegenspende2");
            this.lbRegenspende2.Name = "lbRegenspende2";
            // 
            // ucRegenspende
            // 
            this.ucRegenspende.DataClass = "RohrDO";
            this.ucRegenspende.DataMember = "HaltungLangzeitExt_RegenspendeHaeufigkeit";
            this.ucRegenspende.DisplayName = null;
            this.ucRegenspende.FillComboWithChild = false;
            this.ucRegenspende.GesamteBreite = false;
            this.ucRegenspende.IndexDataControl = 3;
            this.ucRegenspende.IstDateinameExport = false;
            this.ucRegenspende.IstDateinameImport = false;
            this.ucRegenspende.KeineEinheit = false;
            resources.ApplyResources(this.ucRegenspende, "ucRegenspende");
            this.ucRegenspende.Multiline = false;
            this.ucRegenspende.Name = "ucRegenspende";
            this.ucRegenspende.RefCombo_EntityInListCondition = null;
            this.ucRegenspende.ReferenzAlsCombobox = false;
            this.ucRegenspende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmHaltung";
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.tab, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rohrDOBindingSource)).EndInit();
            this.tab.ResumeLayout(false);
            this.tabPageLage.ResumeLayout(false);
            this.tabProfil.ResumeLayout(false);
            this.tabPageFlaechen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.tabEEinleiter.ResumeLayout(false);
            this.tabPageVerluste.ResumeLayout(false);
            this.tabPageVerluste.PerformLayout();
            this.panelVerlustbeiwerte.ResumeLayout(false);
            this.panelVerlustbeiwerte.PerformLayout();
            this.panelIndividualkonzept.ResumeLayout(false);
            this.panelIndividualkonzept.PerformLayout();
            this.tabHydZustand.ResumeLayout(false);
            this.tabHydZustand.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
