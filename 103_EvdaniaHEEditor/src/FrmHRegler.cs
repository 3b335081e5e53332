/*
 * Provides the edit dialog for a hydraulic regulator record, built on ObjectHReglerDO, which
 * supplies bindingSource1 and currentEntity. A name/comment control sits above five tab pages:
 * position (UCRohr), profile, connected areas, connected inlet elements and the regulator values.
 * After base initialization, and again on every position change and every enable or disable pass,
 * the form hands currentEntity to its child controls so they show the record currently selected.
 * The two list controls receive the entity cast to RohrDO, so they get null for any other entity
 * type.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.Net;
using Evdania.Gui;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Dialog für ein Objekt "Hydraulischer Regler". 
    /// </summary>
    public class FrmHRegler : ObjectHReglerDO
    {
        /// <summary>
        /// Holds the components created with it (hReglerDOBindingSource, refGridEEinleiter) so that
        /// Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCNameKommentar ucNameKommentar1;
        private TabControl tab;
        private TabPage tabPageLage;
        private TabPage tabProfil;
        private UCKanteProfil ucKanteProfil1;
        private TabPage tabPageFlaechen;
        /// <summary>
        /// Its DataSource is the HReglerDO type; ucMaximum and ucAenderungsmass bind their Tag to
        /// its Maximum and Aenderungsmass properties.
        /// </summary>
        private System.Windows.Forms.BindingSource hReglerDOBindingSource;
        private System.Windows.Forms.TabPage tabHReglerWerte;
        private EvdaniaUserControl ucMaximum;
        private EvdaniaUserControl ucAenderungsmass;
        private UCRohr ucRohr1;
        private UCListeAngeschlFlaechen ucListeAngeschlFlaechen1;
        private System.Windows.Forms.TabPage tabEEinleiter;
        private EvdaniaRefGrid refGridEEinleiter;
        private EvdaniaUserControl ucGesamtflaeche;
        private EvdaniaUserControl ucKonstanterZuflussTezg;
        private ucListeAngeschlEEinleiter ucListeAngeschlEEinleiter;

        public FrmHRegler()
        {
            InitializeComponent();           
        }

        /// <summary>
        /// Konkrete Initialisierung der Inhalte
        /// </summary>
        protected override void Init()
        {
            // The calls below read currentEntity and bindingSource1 from the base class, so the
            // base initialization runs before them.
            base.Init();

            //UserControl initialisieren
            ucKanteProfil1.EntityChanged(currentEntity);

            //DropDownmenu unbedingt nach Init... ausblenden.
            DropDownErweiterungen.Visible = false;

            //Init Liste angeschl. Flächen, angeschl. EinleiterElemente
            ucListeAngeschlFlaechen1.Init(currentEntity as RohrDO, ExtranSystem, bindingSource1);
            // Both lists share the same system and binding source; "as RohrDO" hands them null
            // when the current entity is not a RohrDO.
            ucListeAngeschlEEinleiter.Init(currentEntity as RohrDO, ExtranSystem, bindingSource1);

            // ucRohr1 is bound to the same bindingSource1 as the lists, so all tabs follow one
            // current record.
            ucRohr1.Init(false, bindingSource1);
        }

        /// <summary>
        /// Prüft das aktuelle Rohr mit dem Simulationsmanager.
        /// </summary>
        private void btnReCalc_Click(object sender, System.EventArgs e)
        {
            // A new simulation manager is created for each click, so no check state is carried
            // between clicks.
            ExtranSimulationManager esm = new ExtranSimulationManager();
            
            try
            {
                // Current is null when the source is empty or the item is not a RohrDO, and that
                // null is passed on to CheckRohr.
                esm.CheckRohr(bindingSource1.Current as RohrDO);
            }
            catch (Exception ex)
            {
                // Any exception from the check is shown as a message owned by this form with an
                // empty caption, and the dialog stays open.
                MessageBox.Show(this, ex.Message, string.Empty);
            }
        }
        /// <summary> 
        /// Von der Basisklasse überschriebene Methode.
        /// Aktiviert oder deaktiviert alle UserControls, die das Interface IEvdaniaUserControl implementieren.
        /// </summary>
        /// <param name="bEnable">Aktivierungszustand der UserControls</param>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            // After the base class has switched the controls, the profile and pipe controls are
            // given the current entity again so their state matches it.
            ucKanteProfil1.EntityChanged(currentEntity);
            ucRohr1.EntityChanged(currentEntity);
        }

        /// <summary>
        /// Überschriebene Methode.
        /// </summary>
        /// <param name="bSetLastPosition"></param>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // The child controls are refreshed only after the base handling of the position change
            // has run.
            ucKanteProfil1.EntityChanged(currentEntity);
            ucRohr1.EntityChanged(currentEntity);

            // Both lists are told of the new entity here.
            ucListeAngeschlFlaechen1.EntityChanged(currentEntity as RohrDO);
            ucListeAngeschlEEinleiter.EntityChanged(currentEntity as RohrDO);
        }

        public override void ShowHelp()
        {
            // Opens the help file at the regulator topic, with EvdaniaHelp.SecretHelpParentWindow
            // as the owning control.
            Help.ShowHelp((Control)EvdaniaHelp.SecretHelpParentWindow, 
                          Properties.Resources.HelpFile, 
                          HelpNavigator.TopicId,
                          (EvdaniaHelpTopicId_HystemExtran.HReglerDefinieren));
        }

        #region Windows Form-Designer Unterstützung

        private void ucListeAngeschlEEinleiter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on explicit disposal; base.Dispose runs in both cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHRegler));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.tab = new System.Windows.Forms.TabControl();
            this.tabPageLage = new System.Windows.Forms.TabPage();
            this.ucRohr1 = new UCRohr();
            this.tabProfil = new System.Windows.Forms.TabPage();
            this.ucKanteProfil1 = new UCKanteProfil();
            this.tabPageFlaechen = new System.Windows.Forms.TabPage();
            this.ucGesamtflaeche = new EvdaniaUserControl();
            this.ucListeAngeschlFlaechen1 = new UCListeAngeschlFlaechen();
            this.tabEEinleiter = new System.Windows.Forms.TabPage();
            this.ucListeAngeschlEEinleiter = new ucListeAngeschlEEinleiter();
            this.ucKonstanterZuflussTezg = new EvdaniaUserControl();
            this.tabHReglerWerte = new System.Windows.Forms.TabPage();
            this.ucMaximum = new EvdaniaUserControl();
            this.hReglerDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ucAenderungsmass = new EvdaniaUserControl();
            this.refGridEEinleiter = new EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tab.SuspendLayout();
            this.tabPageLage.SuspendLayout();
            this.tabProfil.SuspendLayout();
            this.tabPageFlaechen.SuspendLayout();
            this.tabEEinleiter.SuspendLayout();
            this.tabHReglerWerte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hReglerDOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refGridEEinleiter)).BeginInit();
            this.SuspendLayout();
            // 
            // warningProvider
            // 
            resources.ApplyResources(this.warningProvider, "warningProvider");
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
            this.tab.Controls.Add(this.tabHReglerWerte);
            resources.ApplyResources(this.tab, "tab");
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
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
            this.tabPageFlaechen.Controls.Add(this.ucGesamtflaeche);
            this.tabPageFlaechen.Controls.Add(this.ucListeAngeschlFlaechen1);
            resources.ApplyResources(this.tabPageFlaechen, "tabPageFlaechen");
            this.tabPageFlaechen.Name = "tabPageFlaechen";
            this.tabPageFlaechen.UseVisualStyleBackColor = true;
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
            this.tabEEinleiter.Controls.Add(this.ucListeAngeschlEEinleiter);
            this.tabEEinleiter.Controls.Add(this.ucKonstanterZuflussTezg);
            resources.ApplyResources(this.tabEEinleiter, "tabEEinleiter");
            this.tabEEinleiter.Name = "tabEEinleiter";
            this.tabEEinleiter.UseVisualStyleBackColor = true;
            // 
            // ucListeAngeschlEEinleiter
            // 
            resources.ApplyResources(this.ucListeAngeschlEEinleiter, "ucListeAngeschlEEinleiter");
            this.ucListeAngeschlEEinleiter.Name = "ucListeAngeschlEEinleiter";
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
            // tabHReglerWerte
            // 
            this.tabHReglerWerte.Controls.Add(this.ucMaximum);
            this.tabHReglerWerte.Controls.Add(this.ucAenderungsmass);
            resources.ApplyResources(this.tabHReglerWerte, "tabHReglerWerte");
            this.tabHReglerWerte.Name = "tabHReglerWerte";
            this.tabHReglerWerte.UseVisualStyleBackColor = true;
            // 
            // ucMaximum
            // 
            this.ucMaximum.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.hReglerDOBindingSource, "Maximum", true));
            this.ucMaximum.DataMember = "Maximum";
            this.ucMaximum.DisplayName = "Maximaler Wasserstand (unten)";
            this.ucMaximum.FillComboWithChild = false;
            this.ucMaximum.GesamteBreite = false;
            this.ucMaximum.IndexDataControl = 5;
            this.ucMaximum.IstDateinameExport = false;
            this.ucMaximum.IstDateinameImport = false;
            this.ucMaximum.KeineEinheit = false;
            resources.ApplyResources(this.ucMaximum, "ucMaximum");
            this.ucMaximum.Multiline = false;
            this.ucMaximum.Name = "ucMaximum";
            this.ucMaximum.RefCombo_EntityInListCondition = null;
            this.ucMaximum.ReferenzAlsCombobox = false;
            this.ucMaximum.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // hReglerDOBindingSource
            // 
            this.hReglerDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.HReglerDO);
            // 
            // ucAenderungsmass
            // 
            this.ucAenderungsmass.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.hReglerDOBindingSource, "Aenderungsmass", true));
            this.ucAenderungsmass.DataMember = "Aenderungsmass";
            this.ucAenderungsmass.DisplayName = null;
            this.ucAenderungsmass.FillComboWithChild = false;
            this.ucAenderungsmass.GesamteBreite = false;
            this.ucAenderungsmass.IndexDataControl = 5;
            this.ucAenderungsmass.IstDateinameExport = false;
            this.ucAenderungsmass.IstDateinameImport = false;
            this.ucAenderungsmass.KeineEinheit = false;
            resources.ApplyResources(this.ucAenderungsmass, "ucAenderungsmass");
            this.ucAenderungsmass.Multiline = false;
            this.ucAenderungsmass.Name = "ucAenderungsmass";
            this.ucAenderungsmass.RefCombo_EntityInListCondition = null;
            this.ucAenderungsmass.ReferenzAlsCombobox = false;
            this.ucAenderungsmass.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // refGridEEinleiter
            // 
            resources.ApplyResources(this.refGridEEinleiter, "refGridEEinleiter");
            this.refGridEEinleiter.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.refGridEEinleiter.GridsDataSource = null;
            this.refGridEEinleiter.Images.Add(((System.Drawing.Image)(resources.GetObject("refGridEEinleiter.Images"))));
            this.refGridEEinleiter.Name = "refGridEEinleiter";
            this.refGridEEinleiter.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refGridEEinleiter.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refGridEEinleiter.PreviewInfo.ZoomFactor = 75D;
            this.refGridEEinleiter.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("refGridEEinleiter.PrintInfo.PageSettings")));
            this.refGridEEinleiter.PropBag = resources.GetString("refGridEEinleiter.PropBag");
            // 
            // FrmHRegler
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmHRegler";
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.tab, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tab.ResumeLayout(false);
            this.tabPageLage.ResumeLayout(false);
            this.tabProfil.ResumeLayout(false);
            this.tabPageFlaechen.ResumeLayout(false);
            this.tabEEinleiter.ResumeLayout(false);
            this.tabHReglerWerte.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hReglerDOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refGridEEinleiter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
