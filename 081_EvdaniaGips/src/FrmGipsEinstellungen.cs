/*
 * Builds the GIPS settings dialog on top of FrmBasisEinstellungen. The constructor creates one
 * user control per page; the project pages are created only when a project with Daten is passed.
 * AddPages hands each non-null control to the base class under a category, and InitCategoryNodes
 * adds the extra Projekt category. When the form is shown, it can jump straight to the checks
 * page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;

namespace Evdania.Gips
{
    public class FrmGipsEinstellungen : FrmBasisEinstellungen
    {
        /// <summary>
        /// Created by its field initializer, so it exists even when the parameterless constructor
        /// is used.
        /// </summary>
        private readonly UCEinstellungenAllgemeinGips m_ucAllg = new UCEinstellungenAllgemeinGips();

        private UCEinstellungenEvdaniaHub m_ucUpdate;

        private UCEinstellungenSession m_ucSession;

        private UCEinstellungenOnlinedienste m_ucOnlinedienste;
        
        private Gui.Controls.UcEinstellungenProxy m_ucProxy;

        private UCEinstellungenIndividualkonzept m_ucIndividualKonz;

        private UCEinstellungenProjektbezeichnung m_ucProjektBezeichnung;

        private UCEinstellungenChecks m_ucChecks;

        private UCEinstellungenEingabe m_ucEingabe;

        private UCEinstellungenGipsColoringObjectParts m_ucKonfigurationObjekteinfaerbung;

        private UCEinstellungenGipsProjektAllgemein m_ucGipsProjektAllgemein;

        private ucEinstellungenHoehenbezugssystem m_ucHoehenbezugssystem;

        /// <summary>
        /// Supplied from outside and public. AddPages casts it to ISettingsUserControl, so the
        /// control passed in must implement that interface.
        /// </summary>
        public System.Windows.Forms.UserControl m_ucEinstellungenViewerDiagramm; 

        /// <summary>
        /// preferCheckPage is stored and only used once the form is shown, where it decides whether
        /// the checks page is opened first.
        /// </summary>
        public FrmGipsEinstellungen(ProduktabhaengigeEinstellung netzansichtEinstellungen,
            EditorEinstellungen editorEinstellungen,
            GipsProject projekt,
            System.Windows.Forms.UserControl ucEinstellugenViewerDiagramm,
            bool preferCheckPage = false)
        {
            m_preferCheckPage = preferCheckPage;

            m_ucUpdate = new UCEinstellungenEvdaniaHub { Programm = "GIPS", Version = GipsManager.Version };
            m_ucAllg.EditorEinst = editorEinstellungen;
            m_ucSession = new UCEinstellungenSession();
            m_ucEingabe = new UCEinstellungenEingabe(editorEinstellungen);
            m_ucOnlinedienste = new UCEinstellungenOnlinedienste();
            m_ucOnlinedienste.IsGips = true;
            // The proxy page gets the current settings together with defaults read from this
            // application's Settings.Default.
            m_ucProxy = new Evdania.Gui.Controls.UcEinstellungenProxy(netzansichtEinstellungen, Evdania.Gui.Controls.ProduktabhaengigeEinstellung.GetDefaults(Evdania.Gips.Properties.Settings.Default));

            m_ucEinstellungenViewerDiagramm = ucEinstellugenViewerDiagramm;
            // Project-dependent pages need project data. Without a project, or with a project
            // whose Daten is null, these six fields stay null and AddPages leaves their pages out.
            if (projekt?.Daten != null)
            {
                m_ucProjektBezeichnung = new UCEinstellungenProjektbezeichnung(projekt.Daten);
                m_ucChecks = new UCEinstellungenChecks(projekt.Daten);
                m_ucIndividualKonz = new UCEinstellungenIndividualkonzept(projekt.Daten);
                m_ucKonfigurationObjekteinfaerbung = new UCEinstellungenGipsColoringObjectParts(projekt);
                m_ucGipsProjektAllgemein = new UCEinstellungenGipsProjektAllgemein(projekt);
                m_ucHoehenbezugssystem = new ucEinstellungenHoehenbezugssystem(projekt.Daten);

            }
        }
        /// <summary>
        /// Creates no page controls except m_ucAllg, which comes from its field initializer. Every
        /// other page field stays null and is either skipped by AddPages or passed to AddPage as
        /// null.
        /// </summary>
        public FrmGipsEinstellungen()
        {
            m_ucEingabe = null;
            m_ucUpdate = null;
            m_ucProjektBezeichnung = null;
            m_ucChecks = null;
            m_ucIndividualKonz = null;
            m_ucKonfigurationObjekteinfaerbung = null;
            m_ucGipsProjektAllgemein = null;

        }
        /// <summary>
        /// The Umgebung pages come first in a fixed order, followed by the project pages. The
        /// diagram page is added only when a control was supplied.
        /// </summary>
        protected override void AddPages()
        {
            AddPage(Category.Umgebung, Resources.EinstAllgemein, m_ucAllg);
            AddPage(Category.Umgebung, Resources.EinstUpdate, m_ucUpdate);
            AddPage(Category.Umgebung, Resources.EinstSession, m_ucSession);
            AddPage(Category.Umgebung, Resources.EinstEingabe, m_ucEingabe);
            AddPage(Category.Umgebung, Resources.EinstOnlinedienste, m_ucOnlinedienste);
            AddPage(Category.Umgebung, Resources.EinstProxy, m_ucProxy);
            if (m_ucEinstellungenViewerDiagramm != null) AddPage(Category.Umgebung, Resources.EinstDiagramme, (ISettingsUserControl)m_ucEinstellungenViewerDiagramm);
            

            // Projekt
            if (m_ucProjektBezeichnung != null) AddPage(Category.System, m_ucProjektBezeichnung.GetProgName(), m_ucProjektBezeichnung);
            // The checks and individual-concept pages are guarded by the Projektbezeichnung field.
            // The constructor creates all three together, so either all three exist or none does.
            if (m_ucProjektBezeichnung != null) AddPage(Category.System, m_ucChecks.GetProgName(), m_ucChecks);
            if (m_ucProjektBezeichnung != null) AddPage(Category.System, m_ucIndividualKonz.GetProgName(), m_ucIndividualKonz);
            // These two pages go under Category.Projekt, which exists only because
            // InitCategoryNodes adds it.
            if (m_ucGipsProjektAllgemein != null) AddPage(Category.Projekt, m_ucGipsProjektAllgemein.GetProgName(), m_ucGipsProjektAllgemein);
            if (m_ucKonfigurationObjekteinfaerbung != null) AddPage(Category.Projekt, m_ucKonfigurationObjekteinfaerbung.GetProgName(), m_ucKonfigurationObjekteinfaerbung);
            if (m_ucHoehenbezugssystem != null) AddPage(Category.System, m_ucHoehenbezugssystem.GetProgName(), m_ucHoehenbezugssystem);

        }

        //Private Attribute
        private bool m_preferCheckPage;

        /// <summary>
        /// The base categories are set up first, then Projekt is added after them.
        /// </summary>
        protected override void InitCategoryNodes()
        {
            //Erst Benennung aus Basis
            base.InitCategoryNodes();

            //Weitere Kategorien
            AddCategoryNode(Category.Projekt);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.Einstellungen);
        }

        #region Visual Studio Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGipsEinstellungen));
            this.SuspendLayout();
            // 
            // FrmGipsEinstellungen
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FrmGipsEinstellungen";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The base Shown handling runs first, so the pages already exist before one is selected.
        /// </summary>
        protected override void FrmBasisEinstellungen_Shown(object sender, EventArgs e)
        {
            base.FrmBasisEinstellungen_Shown(sender, e);

            // Set from the constructor's preferCheckPage. When it is true, the checks page is
            // selected in place of the base default.
            if (m_preferCheckPage)
            {
                SelectPage(m_ucChecks);
            }
        }

        #endregion
    }
}
