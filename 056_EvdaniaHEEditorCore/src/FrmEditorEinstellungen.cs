/*
 * Builds the editor's settings dialog from a set of settings user controls and registers them as
 * pages with the FrmBasisEinstellungen base through the AddPages override. The constructor creates
 * the general pages from the network-view and editor settings objects. It creates the
 * database-related pages only when an EvdaniaSystem is supplied. AddPages then adds the general
 * pages under Category.Allgemein and each non-null database page under Category.Datenbank. The
 * online-services page reports a revoked consent, and the dialog answers by deleting all BasemapDO
 * records from the system. When the dialog is first shown it can jump straight to the checks page.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Gui.Forms;
using Evdania.Gis.UI;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
#endregion

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Einstellungsdialog für die Netzansicht (Special für EditorADV)
    /// </summary>
    public class FrmEditorEinstellungen : FrmBasisEinstellungen
    {
        #region Members
        /// <summary>
        /// Kept only so the consent-revoked handler can reach the system after construction; it
        /// stays null with the designer constructor.
        /// </summary>
        private EvdaniaSystem                  m_evdaniaSystem;

        /// <summary>
        /// m_ucAllg and m_ucKommandozeile are created by field initializers, so they exist even
        /// after the parameterless designer constructor; the other pages are created only in the
        /// main constructor.
        /// </summary>
        private UCEinstellungenAllgemein    m_ucAllg = new UCEinstellungenAllgemein();
        private UcEinstellungenNetzansichtAllg m_ucNetzViewAllg;
        private UCEinstellungenKommandozeile  m_ucKommandozeile = new UCEinstellungenKommandozeile();
        private UCEinstellungenUpdate         m_ucUpdate;
        private UCEinstellungenIndividualkonzept m_ucIndividualKonz;
        private UCEinstellungenProjektbezeichnung  m_ucProjektBezeichnung;
        private UCEinstellungenChecks         m_ucChecks;
        private UCEinstellungenEingabe        m_ucEingabe;
        private UCEinstellungenEreignisbilanz m_ucEreignisbilanz;
        private UCEinstellungenOnlinedienste  m_ucOnlinedienste;
        private UcEinstellungenProxy          m_ucProxy;
        private ucEinstellungenHoehenbezugssystem  m_ucHoehenbezugssystem;

        /// <summary>
        /// Read once in FrmBasisEinstellungen_Shown; readonly, and false when the designer
        /// constructor is used.
        /// </summary>
        private readonly bool               m_preferCheckPage;

        #endregion

        #region Constructor 
        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmEditorEinstellungen(ProduktabhaengigeEinstellung netzansichtEinstellungen,
                                      EditorEinstellungen          editorEinstellungen,
                                      EvdaniaSystem                   evdaniaSystem,
                                      bool                         preferCheckPage = false)
        {
            // System
            m_evdaniaSystem = evdaniaSystem;

            // Einstellungsobjekte merken
            Einstellungen = netzansichtEinstellungen;

            //Update
            m_ucUpdate = new UCEinstellungenUpdate();

           // Netzansicht (gemeinsam für Editor- und ViewerADV
            m_ucNetzViewAllg = new UcEinstellungenNetzansichtAllg(netzansichtEinstellungen,
                                                                      ProduktabhaengigeEinstellung.GetDefaults(Evdania.HE_Editor.Core.Properties.Settings.Default));
            
            // Allgemein (speziell für Editor)
            m_ucAllg.EditorEinst = editorEinstellungen;

            // Eingabe
            m_ucEingabe = new UCEinstellungenEingabe(editorEinstellungen);

            // Onlinedienste
            m_ucOnlinedienste = new UCEinstellungenOnlinedienste();

            // Proxy (Internet, WFS-Dienste)
            m_ucProxy = new UcEinstellungenProxy(netzansichtEinstellungen,
                                                     ProduktabhaengigeEinstellung.GetDefaults(Evdania.HE_Editor.Core.Properties.Settings.Default));

            // Eventhandler für den Widerruf der Zustimmung zu Onlinediensten (BasemapDOs löschen)
            m_ucOnlinedienste.WMSWFSConsentRevoked += MUcOnlinediensteOnWmswfsConsentRevoked;

            m_preferCheckPage = preferCheckPage;
            // The database pages all take the system in their constructors, so without one they
            // stay null and AddDatenbankPage leaves them out of the dialog.
            if (evdaniaSystem != null)
            {
                m_ucProjektBezeichnung = new UCEinstellungenProjektbezeichnung(evdaniaSystem);
                m_ucChecks = new UCEinstellungenChecks(evdaniaSystem);
                m_ucIndividualKonz = new UCEinstellungenIndividualkonzept(evdaniaSystem);
                m_ucEreignisbilanz = new UCEinstellungenEreignisbilanz(evdaniaSystem);
                m_ucHoehenbezugssystem = new ucEinstellungenHoehenbezugssystem(evdaniaSystem);
            }
            else
            {
                // Explicit nulls mark these pages as absent, which is what AddDatenbankPage and
                // AddPages test for.
                m_ucProjektBezeichnung = null;
                m_ucChecks = null;
                m_ucIndividualKonz = null;
                m_ucEreignisbilanz = null;
                m_ucHoehenbezugssystem = null;
            }
        }

        /// <summary>
        /// Runs when the online-services page raises WMSWFSConsentRevoked and removes the stored
        /// basemap data that depends on that consent.
        /// </summary>
        private void MUcOnlinediensteOnWmswfsConsentRevoked(object sender, EventArgs e)
        {
            // The as-cast yields null both for a system that is not an ExtranSystem and for a
            // missing system.
            var evdaniaSystemAsExtranSystem = m_evdaniaSystem as ExtranSystem;

            // With a null cast result the null-conditional call skips the deletion, so the handler
            // does nothing in those cases.
            evdaniaSystemAsExtranSystem?.DeleteAll<BasemapDO>();
        }

        /// <summary>
        /// Konstruktor für den Designer.
        /// </summary>
        public FrmEditorEinstellungen()
        {
            // The designer constructor leaves the pages that need settings objects unset, so only
            // the field-initialized pages exist for design-time display.
            m_ucNetzViewAllg       = null;
            m_ucUpdate             = null;
            m_ucProjektBezeichnung = null;
            m_ucChecks             = null;
            m_ucIndividualKonz     = null;
            m_ucEreignisbilanz     = null;
            m_ucHoehenbezugssystem = null;
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Seiten für die einzelnen Einstellungsgruppen
        /// hinzufügen
        /// </summary>
        protected override void AddPages()
        {
            // Allgemein
            AddPage(Category.Allgemein, Resources.EinstAllgemein, m_ucAllg);

            // Netzansicht
            if (m_ucNetzViewAllg != null)
            {
                // The network-view page is null after the designer constructor, hence the guard.
                AddPage(Category.Allgemein, Resources.EinstNetzansicht, m_ucNetzViewAllg);
            }

            // Kommandozeile
            AddPage(Category.Allgemein, Resources.EinstKommandozeile, m_ucKommandozeile);

            //Update
            AddPage(Category.Allgemein, Resources.EinstUpdate, m_ucUpdate);

            // Eingabe
            AddPage(Category.Allgemein, m_ucEingabe);

            // Onlinedienste
            AddPage(Category.Allgemein, Resources.EinstOnlinedienste, m_ucOnlinedienste);

            // Proxy
            AddPage(Category.Allgemein, Resources.EinstProxy, m_ucProxy);

            // Datenbankeinstellungen
            AddDatenbankPage(m_ucProjektBezeichnung);
            AddDatenbankPage(m_ucChecks);
            AddDatenbankPage(m_ucIndividualKonz);
            AddDatenbankPage(m_ucEreignisbilanz);
            AddDatenbankPage(m_ucHoehenbezugssystem);
        }


        /// <summary>
        /// Adds one database page under Category.Datenbank, titled by the control's own
        /// GetProgName, and skips a null page so callers need no checks of their own.
        /// </summary>
        void AddDatenbankPage(UCEinstellungenDatenbank ucPage)
        {
            if (ucPage != null)
            {
                AddPage(Category.Datenbank, ucPage.GetProgName(), ucPage);
            }
        }
        #endregion

	    #region Component Designer generated code
	    /// <summary>
	    /// Applies the form's localized resources under the "$this" key, with layout suspended
	    /// while they are set.
	    /// </summary>
	    private void InitializeComponent()
	    {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (FrmEditorEinstellungen));
            this.SuspendLayout();
            // 
            // FrmEditorEinstellungen
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FrmEditorEinstellungen";
            this.ResumeLayout(false);
        }


        #endregion

        /// <summary>
        /// The base Shown handler runs first, and only then is the checks page selected if the
        /// caller asked for it.
        /// </summary>
        protected override void FrmBasisEinstellungen_Shown(object sender, EventArgs e)
        {
            base.FrmBasisEinstellungen_Shown(sender, e);

            if (m_preferCheckPage)
            {
                // m_ucChecks is null when the dialog was built without a system, so in that case
                // null is passed to SelectPage.
                SelectPage(m_ucChecks);
            }
        }
    }
}
