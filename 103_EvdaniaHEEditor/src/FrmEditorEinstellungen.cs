/*
 * Settings dialog for the editor, built on FrmBasisEinstellungen. The main constructor creates one
 * settings page per area. Pages that depend on a project database are created only when an
 * EvdaniaSystem is passed, and stay null otherwise. The base class's AddPages override registers
 * the general pages under the main category and the non-null database pages under the database
 * category. When the dialog is shown, it can optionally jump straight to the checks page.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using System;
using System.Windows.Forms;

// ReSharper disable InconsistentNaming

namespace Evdania.HE_Editor
{
  // ReSharper restore InconsistentNaming

  public class FrmEditorEinstellungen : FrmBasisEinstellungen
  {
    /// <summary>
    /// These two pages are created by field initializers, so they exist whichever constructor runs.
    /// </summary>
    private UCEinstellungenAllgemein m_ucAllg = new UCEinstellungenAllgemein();
    private Core.UCEinstellungenKommandozeile m_ucKommandozeile = new Core.UCEinstellungenKommandozeile();
    private EvdaniaSystem m_evdaniaSystem;
    private UcEinstellungenNetzansichtAllg m_ucNetzViewAllg;
    private Core.UCEinstellungenEvdaniaHub m_ucUpdate;
    private UCEinstellungenIndividualkonzept m_ucIndividualKonz;
    private Core.UCEinstellungenProjektbezeichnung m_ucProjektBezeichnung;
    private Core.UCEinstellungenChecks m_ucChecks;
    private Core.UCEinstellungenEingabe m_ucEingabe;
    private Core.UCEinstellungenEreignisbilanz m_ucEreignisbilanz;
    private UCEinstellungenOnlinedienste m_ucOnlinedienste;
    /// <summary>
    /// Set only by the main constructor, so it stays false when the parameterless constructor is
    /// used.
    /// </summary>
    private readonly bool m_preferCheckPage;
    private UcEinstellungenProxy m_ucProxy;
    private Core.ucEinstellungenHoehenbezugssystem m_ucHoehenbezugssystem;
    private Core.ucEinstellungenZeitbezugssystem m_ucZeitbezugssystem;

    public FrmEditorEinstellungen(ProduktabhaengigeEinstellung netzansichtEinstellungen, EditorEinstellungen editorEinstellungen, EvdaniaSystem evdaniaSystem, bool preferCheckPage = false)
    {
      m_evdaniaSystem = evdaniaSystem;
      Einstellungen = netzansichtEinstellungen;

      m_ucUpdate = new Core.UCEinstellungenEvdaniaHub();
      // The network-view page and the proxy page both receive the edited settings plus defaults
      // read from Core.SettingsProvider.Settings.
      m_ucNetzViewAllg = new UcEinstellungenNetzansichtAllg(netzansichtEinstellungen, Gui.Controls.ProduktabhaengigeEinstellung.GetDefaults(Core.SettingsProvider.Settings));
      m_ucAllg.EditorEinst = editorEinstellungen;
      m_ucEingabe = new Core.UCEinstellungenEingabe(editorEinstellungen);
      m_ucOnlinedienste = new UCEinstellungenOnlinedienste();
      m_ucProxy = new UcEinstellungenProxy(netzansichtEinstellungen, Gui.Controls.ProduktabhaengigeEinstellung.GetDefaults(Core.SettingsProvider.Settings));
      // The handler reads m_evdaniaSystem when it fires, so assign that field before the dialog
      // is used.
      m_ucOnlinedienste.WMSWFSConsentRevoked += MUcOnlinediensteOnWmswfsConsentRevoked;
      m_preferCheckPage = preferCheckPage;

      // Without a system there is no database to configure, so every database page is left null
      // and AddDatenbankPage later skips it.
      if (evdaniaSystem != null)
      {
        m_ucProjektBezeichnung = new Core.UCEinstellungenProjektbezeichnung(evdaniaSystem);
        m_ucChecks = new Core.UCEinstellungenChecks(evdaniaSystem);
        m_ucIndividualKonz = new UCEinstellungenIndividualkonzept { EditorEinst = editorEinstellungen };
        m_ucEreignisbilanz = new Core.UCEinstellungenEreignisbilanz(evdaniaSystem);
        m_ucHoehenbezugssystem = new Core.ucEinstellungenHoehenbezugssystem(evdaniaSystem);
        m_ucZeitbezugssystem = new Core.ucEinstellungenZeitbezugssystem(evdaniaSystem);
      }
      else
      {
        m_ucProjektBezeichnung = null;
        m_ucChecks = null;
        m_ucIndividualKonz = null;
        m_ucEreignisbilanz = null;
        m_ucHoehenbezugssystem = null;
        m_ucZeitbezugssystem = null;
      }
    }

    /// <summary>
    /// Deletes every stored BasemapDO record when the online-service consent is revoked. Nothing
    /// happens if the system is null or is not an ExtranSystem.
    /// </summary>
    private void MUcOnlinediensteOnWmswfsConsentRevoked(object sender, EventArgs e)
    {
      var extranSystem = m_evdaniaSystem as ExtranSystem;
      if (extranSystem != null)
        extranSystem.DeleteAll<BasemapDO>();
    }

    /// <summary>
    /// Creates only the field-initialized general and command-line pages; every other page field
    /// stays null.
    /// </summary>
    public FrmEditorEinstellungen()
    {
      m_ucNetzViewAllg = null;
      m_ucUpdate = null;
      m_ucProjektBezeichnung = null;
      m_ucChecks = null;
      m_ucIndividualKonz = null;
      m_ucEreignisbilanz = null;
      m_ucHoehenbezugssystem = null;
      m_ucZeitbezugssystem = null;
    }

    /// <summary>
    /// Main-category pages are registered first, then the database pages, each in the order written
    /// here.
    /// </summary>
    protected override void AddPages()
    {
      AddPage(Category.MainCategory, Resources.EinstAllgemein, m_ucAllg);
      // Null only after the parameterless constructor, in which case the network-view page is not
      // shown.
      if (m_ucNetzViewAllg != null)
      AddPage(Category.MainCategory, Resources.EinstNetzansicht, m_ucNetzViewAllg);

      AddPage(Category.MainCategory, Resources.EinstKommandozeile, m_ucKommandozeile);
      AddPage(Category.MainCategory, Resources.EinstUpdate, m_ucUpdate);
      // This overload takes no title argument, unlike the surrounding calls.
      AddPage(Category.MainCategory, m_ucEingabe);
      AddPage(Category.MainCategory, Resources.EinstOnlinedienste, m_ucOnlinedienste);
      AddPage(Category.MainCategory, Resources.EinstProxy, m_ucProxy);

      AddDatenbankPage(m_ucProjektBezeichnung);
      AddDatenbankPage(m_ucChecks);
      AddDatenbankPage(m_ucIndividualKonz);
      AddDatenbankPage(m_ucEreignisbilanz);
      AddDatenbankPage(m_ucHoehenbezugssystem);
      AddDatenbankPage(m_ucZeitbezugssystem);
    }

    /// <summary>
    /// Lets the optional database pages be passed as-is: a null page is ignored, and a non-null one
    /// is titled by its own GetProgName.
    /// </summary>
    private void AddDatenbankPage(ISettingsUserControl ucPage)
    {
      if (ucPage == null)
        return;

      AddPage(Category.DbCategory, ucPage.GetProgName(), ucPage);
    }

    /// <summary>
    /// Applies the form's localized resources and its name, keeping layout suspended while the
    /// resources are applied.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditorEinstellungen));
      SuspendLayout();
      //
      // $this
      //
      resources.ApplyResources(this, "$this");
      Name = "FrmEditorEinstellungen";
      ResumeLayout(false);
    }

    /// <summary>
    /// The base handler runs first; the checks page is then selected only if the caller asked for
    /// it.
    /// </summary>
    protected override void FrmBasisEinstellungen_Shown(object sender, EventArgs e)
    {
      base.FrmBasisEinstellungen_Shown(sender, e);
      if (m_preferCheckPage)
        SelectPage(m_ucChecks);
    }
  }
}
