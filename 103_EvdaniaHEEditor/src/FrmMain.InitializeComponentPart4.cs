/*
 * Applies names, localized resources and event handlers to the menus, the zoom toolbar, the right
 * dock panel and the file dialogs, then ends with EndInit and ResumeLayout calls on the containers
 * and on the form itself.
 */
using C1.Win.Command;
using Evdania.Basestructures;
using Evdania.Gis.Editor;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.HE_Editor;

public partial class FrmMain
    : FrmBasis, INetzansichtOwner, INetzansichtOwnerEditor, INetzansichtOwnerEditorEinstellungen,
    IFrmEditorMain_Ext, IFrmEditorMain, IAcad_GetCoords, IGoDia_GetCoords, IGetClickCoords,
    IDockPageContainer, HEManagerInterface.IFrmMain, IMainFormUpdateInfo,
    IEvdaniaShowObjDialog, IEvdaniaSucheInNetzansicht, INetzansichtGruppe, INetzansichtULF
{
    #region Methods

    /// <summary>
    /// The three layer items share one click handler and differ only by their Tag, and several
    /// toolbar buttons reuse the menu click handlers.
    /// </summary>
    private void InitializeComponentPart4()
    {
        var resources = new ComponentResourceManager(typeof(FrmMain));
        var gen_inital_tabwidth_fenster = new CentralTabMinimumSize();
        aerialLayerHinzufügenToolStripMenuItem.Name = "aerialLayerHinzufügenToolStripMenuItem";
        resources.ApplyResources(aerialLayerHinzufügenToolStripMenuItem,
                                 "aerialLayerHinzufügenToolStripMenuItem");
        aerialLayerHinzufügenToolStripMenuItem.Tag = "BingAerial";
        aerialLayerHinzufügenToolStripMenuItem.Click += layerHinzufügenToolStripMenuItem_Click;
        hybridLayerHinzufügenToolStripMenuItem.Name = "hybridLayerHinzufügenToolStripMenuItem";
        resources.ApplyResources(hybridLayerHinzufügenToolStripMenuItem,
                                 "hybridLayerHinzufügenToolStripMenuItem");
        hybridLayerHinzufügenToolStripMenuItem.Tag = "BingHybrid";
        hybridLayerHinzufügenToolStripMenuItem.Click += layerHinzufügenToolStripMenuItem_Click;
        roadsLayerHinzufügenToolStripMenuItem.Name = "roadsLayerHinzufügenToolStripMenuItem";
        resources.ApplyResources(roadsLayerHinzufügenToolStripMenuItem,
                                 "roadsLayerHinzufügenToolStripMenuItem");
        roadsLayerHinzufügenToolStripMenuItem.Tag = "BingRoads";
        roadsLayerHinzufügenToolStripMenuItem.Click += layerHinzufügenToolStripMenuItem_Click;
        toolStripSeparator13.Name = "toolStripSeparator13";
        resources.ApplyResources(toolStripSeparator13, "toolStripSeparator13");

        //mnuNetzansicht
        mnuNetzansichtSuchen.Name = "mnuNetzansichtSuchen";
        resources.ApplyResources(mnuNetzansichtSuchen, "mnuNetzansichtSuchen");
        mnuNetzansichtSuchen.Click += mnuNetzansichtSuchen_Click;
        toolStripSeparator14.Name = "toolStripSeparator14";
        resources.ApplyResources(toolStripSeparator14, "toolStripSeparator14");
        mnuEinfaerben.Name = "mnuEinfaerben";
        resources.ApplyResources(mnuEinfaerben, "mnuEinfaerben");
        mnuEinfaerben.Click += mnuEinfaerben_Click;
        mnuNetzansichtAuswahlNachFarbe.Name = "mnuNetzansichtAuswahlNachFarbe";
        resources.ApplyResources(mnuNetzansichtAuswahlNachFarbe,
                                 "mnuNetzansichtAuswahlNachFarbe");
        mnuNetzansichtAuswahlNachFarbe.Click += mnuNetzansichtAuswahlNachFarbe_Click;
        mnuNetzansichtDarstellungsprofile.Name = "mnuNetzansichtDarstellungsprofile";
        resources.ApplyResources(mnuNetzansichtDarstellungsprofile,
                                 "mnuNetzansichtDarstellungsprofile");
        mnuNetzansichtDarstellungsprofile.Tag = "FrmDarstellungsprofil";
        mnuNetzansichtDarstellungsprofile.Click += mnuNetzansichtDarstellungsprofile_Click;
        toolStripSeparator16.Name = "toolStripSeparator16";
        resources.ApplyResources(toolStripSeparator16, "toolStripSeparator16");
        mnuNetzansichtSpeichern.Name = "mnuNetzansichtSpeichern";
        resources.ApplyResources(mnuNetzansichtSpeichern, "mnuNetzansichtSpeichern");
        mnuNetzansichtSpeichern.Click += mnuNetzansichtSpeichern_Click;
        mnuNetzansichtKopieren.Name = "mnuNetzansichtKopieren";
        resources.ApplyResources(mnuNetzansichtKopieren, "mnuNetzansichtKopieren");
        mnuNetzansichtKopieren.Click += mnuNetzansichtKopieren_Click;
        mnuNetzansichtDrucken.Name = "mnuNetzansichtDrucken";
        resources.ApplyResources(mnuNetzansichtDrucken, "mnuNetzansichtDrucken");
        mnuNetzansichtDrucken.Click += mnuNetzansichtDrucken_Click;
        toolStripSeparator23.Name = "toolStripSeparator23";
        resources.ApplyResources(toolStripSeparator23, "toolStripSeparator23");

        mnuLaengsschnitt.Name = "mnuLaengsschnitt";
        resources.ApplyResources(mnuLaengsschnitt, "mnuLaengsschnitt");
        mnuLaengsschnitt.Click += mnuLaengsschnitt_Click;

        //mnuAssistenten
        mnuAssistenten.DropDownItems.AddRange(new ToolStripItem[]
                                              {
                                                  mnuAbflussKonzParameterAssistent,
                                                  mnuAssistentAbflussparameter,
                                                  mnuAssistentBodenklassen,
                                                  mnuAssistentDarstellungsprofile,
                                                  mnuAssistentEinzeleinleiter,
                                                  mnuAssistentFlaechen,
                                                  eZGToolStripMenuItem,
                                                  mnuAssistentZeitschritt,
                                                  fiktivesZentralbeckenToolStripMenuItem,
                                                  längsteFließzeitToolStripMenuItem,
                                                  mnuAssistentGrobnetz,
                                                  mnuAssistentGruppen,
                                                  mnuAssistentenIndiKonzept,
                                                  mnuAssistentKanalvolumen,
                                                  mnuAssistentKoordTransform,
                                                  mnuModellregenAssist,
                                                  mnuAssistentSchmutzfracht,
                                                  mnuAssistentSubnetz,
                                                  mnuAssistentEinzugsgebiet,
                                                  mnuAssistentVerdunstung,
                                                  mnuAssistentZeitmuster,
                                                  toolStripSeparator18,
                                                  mnuAssistentWerkzeuge
                                              });
        mnuAssistenten.Name = "mnuAssistenten";
        resources.ApplyResources(mnuAssistenten, "mnuAssistenten");
        mnuAssistenten.DropDownOpening += mnuAssistenten_DropDownOpening;
        mnuAbflussKonzParameterAssistent.Name = "mnuAbflussKonzParameterAssistent";
        resources.ApplyResources(mnuAbflussKonzParameterAssistent,
                                 "mnuAbflussKonzParameterAssistent");
        mnuAbflussKonzParameterAssistent.Click += mnuAbflussKonzParameterAssistent_Click;
        mnuAssistentAbflussparameter.Name = "mnuAssistentAbflussparameter";
        resources.ApplyResources(mnuAssistentAbflussparameter, "mnuAssistentAbflussparameter");
        mnuAssistentAbflussparameter.Click += mnuAssistentAbflussparameter_Click;
        mnuAssistentBodenklassen.Name = "mnuAssistentBodenklassen";
        resources.ApplyResources(mnuAssistentBodenklassen, "mnuAssistentBodenklassen");
        mnuAssistentBodenklassen.Click += mnuAssistentBodenklassen_Click;
        mnuAssistentDarstellungsprofile.Name = "mnuAssistentDarstellungsprofile";
        resources.ApplyResources(mnuAssistentDarstellungsprofile,
                                 "mnuAssistentDarstellungsprofile");
        mnuAssistentDarstellungsprofile.Click += mnuAssistentDarstelungsprofile_Click;
        mnuAssistentEinzeleinleiter.Name = "mnuAssistentEinzeleinleiter";
        resources.ApplyResources(mnuAssistentEinzeleinleiter, "mnuAssistentEinzeleinleiter");
        mnuAssistentEinzeleinleiter.Click += mnuAssistentEinzeleinleiter_Click;
        mnuAssistentFlaechen.Name = "mnuAssistentFlaechen";
        resources.ApplyResources(mnuAssistentFlaechen, "mnuAssistentFlaechen");
        mnuAssistentFlaechen.Click += mnuAssistentFlaechen_Click;
        eZGToolStripMenuItem.Name = "eZGToolStripMenuItem";
        resources.ApplyResources(eZGToolStripMenuItem, "eZGToolStripMenuItem");
        eZGToolStripMenuItem.Click += eZGToolStripMenuItem_Click;
        mnuAssistentZeitschritt.Name = "mnuAssistentZeitschritt";
        resources.ApplyResources(mnuAssistentZeitschritt, "mnuAssistentZeitschritt");
        mnuAssistentZeitschritt.Click += mnuAssistentZeitschritt_Click;
        fiktivesZentralbeckenToolStripMenuItem.Name = "fiktivesZentralbeckenToolStripMenuItem";
        resources.ApplyResources(fiktivesZentralbeckenToolStripMenuItem,
                                 "fiktivesZentralbeckenToolStripMenuItem");
        fiktivesZentralbeckenToolStripMenuItem.Click += fiktivesZentralbeckenToolStripMenuItem_Click;
        längsteFließzeitToolStripMenuItem.Name = "längsteFließzeitToolStripMenuItem";
        resources.ApplyResources(längsteFließzeitToolStripMenuItem, "längsteFließzeitToolStripMenuItem");
        längsteFließzeitToolStripMenuItem.Click += längsteFließzeitToolStripMenuItem_Click;
        mnuAssistentGrobnetz.Name = "mnuAssistentGrobnetz";
        resources.ApplyResources(mnuAssistentGrobnetz, "mnuAssistentGrobnetz");
        mnuAssistentGrobnetz.Click += mnuAssistentGrobnetz_Click;
        mnuAssistentGruppen.Name = "mnuAssistentGruppen";
        resources.ApplyResources(mnuAssistentGruppen, "mnuAssistentGruppen");
        mnuAssistentGruppen.Click += mnuAssistentGruppen_Click;
        mnuAssistentenIndiKonzept.Name = "mnuAssistentenIndiKonzept";
        resources.ApplyResources(mnuAssistentenIndiKonzept, "mnuAssistentenIndiKonzept");
        mnuAssistentenIndiKonzept.Click += mnuAssistentenIndiKonzept_Click;
        mnuAssistentKanalvolumen.Name = "mnuAssistentKanalvolumen";
        resources.ApplyResources(mnuAssistentKanalvolumen, "mnuAssistentKanalvolumen");
        mnuAssistentKanalvolumen.Click += mnuAssistentKanalvolumen_Click;
        mnuAssistentKoordTransform.Name = "mnuAssistentKoordTransform";
        resources.ApplyResources(mnuAssistentKoordTransform, "mnuAssistentKoordTransform");
        mnuAssistentKoordTransform.Click += mnuAssistentKoordTransform_Click;
        mnuModellregenAssist.Name = "mnuModellregenAssist";
        resources.ApplyResources(mnuModellregenAssist, "mnuModellregenAssist");
        mnuModellregenAssist.Tag = "FrmMainAssistent";
        mnuModellregenAssist.Click += mnuModellregenAssist_Click;
        mnuAssistentSchmutzfracht.Name = "mnuAssistentSchmutzfracht";
        resources.ApplyResources(mnuAssistentSchmutzfracht, "mnuAssistentSchmutzfracht");
        mnuAssistentSchmutzfracht.Click += mnuAssistentSchmutzfracht_Click;
        mnuAssistentSubnetz.Name = "mnuAssistentSubnetz";
        resources.ApplyResources(mnuAssistentSubnetz, "mnuAssistentSubnetz");
        mnuAssistentSubnetz.Click += mnuAssistentSubnetz_Click;
        mnuAssistentEinzugsgebiet.Name = "mnuAssistentEinzugsgebiet";
        resources.ApplyResources(mnuAssistentEinzugsgebiet, "mnuAssistentEinzugsgebiet");
        mnuAssistentEinzugsgebiet.Click += mnuAssistentEinzugsgebiet_Click;
        mnuAssistentVerdunstung.Name = "mnuAssistentVerdunstung";
        resources.ApplyResources(mnuAssistentVerdunstung, "mnuAssistentVerdunstung");
        mnuAssistentVerdunstung.Click += mnuAssistentVerdunstung_Click;
        mnuAssistentZeitmuster.Name = "mnuAssistentZeitmuster";
        resources.ApplyResources(mnuAssistentZeitmuster, "mnuAssistentZeitmuster");
        mnuAssistentZeitmuster.Click += mnuAssistentZeitmuster_Click;
        toolStripSeparator18.Name = "toolStripSeparator18";
        resources.ApplyResources(toolStripSeparator18, "toolStripSeparator18");
        mnuAssistentWerkzeuge.Name = "mnuAssistentWerkzeuge";
        resources.ApplyResources(mnuAssistentWerkzeuge, "mnuAssistentWerkzeuge");
        mnuAssistentWerkzeuge.Click += mnuAssistentWerkzeuge_Click;

        //mnuExtras
        mnuExtras.DropDownItems.AddRange(new ToolStripItem[]
                                         {
                                             mnuExtrasMeldungen,
                                             modellübersichtToolStripMenuItem,
                                             mnuExtrasModellprüfung,
                                             mnuExtrasEinstellungen,
                                             toolStripSeparator24,
                                             mnuExtrasJobListe,
                                             toolStripSeparator17,
                                             mnuExtrasPapierkorb,
                                             toolStripSeparator5,
                                             mnuExtrasSimulation,
                                             mnuExtrasViewer,
                                             toolStripSeparator6,
                                             mnuExtrasProblembericht,
                                             mnuExtrasLizenzassistent,
                                             mnuExtrasUpdates
                                         });
        mnuExtras.Name = "mnuExtras";
        resources.ApplyResources(mnuExtras, "mnuExtras");
        mnuExtras.DropDownOpening += mnuExtras_DropDownOpening;
        mnuExtrasMeldungen.Name = "mnuExtrasMeldungen";
        resources.ApplyResources(mnuExtrasMeldungen, "mnuExtrasMeldungen");
        mnuExtrasMeldungen.Click += mnuExtrasMeldungen_Click;
        modellübersichtToolStripMenuItem.Name = "modellübersichtToolStripMenuItem";
        resources.ApplyResources(modellübersichtToolStripMenuItem,
                                 "modellübersichtToolStripMenuItem");
        modellübersichtToolStripMenuItem.Click += mnuUebersicht_Click;
        mnuExtrasModellprüfung.Name = "mnuExtrasModellprüfung";
        resources.ApplyResources(mnuExtrasModellprüfung, "mnuExtrasModellprüfung");
        mnuExtrasModellprüfung.Click += mnuExtrasModellprüfung_Click;
        mnuExtrasEinstellungen.Name = "mnuExtrasEinstellungen";
        resources.ApplyResources(mnuExtrasEinstellungen, "mnuExtrasEinstellungen");
        mnuExtrasEinstellungen.Click += mnuExtrasEinstellungen_Click;
        toolStripSeparator24.Name = "toolStripSeparator24";
        resources.ApplyResources(toolStripSeparator24, "toolStripSeparator24");
        mnuExtrasJobListe.Name = "mnuExtrasJobListe";
        resources.ApplyResources(mnuExtrasJobListe, "mnuExtrasJobListe");
        mnuExtrasJobListe.Click += mnuExtrasJobListe_Click;
        toolStripSeparator17.Name = "toolStripSeparator17";
        resources.ApplyResources(toolStripSeparator17, "toolStripSeparator17");
        mnuExtrasPapierkorb.Name = "mnuExtrasPapierkorb";
        resources.ApplyResources(mnuExtrasPapierkorb, "mnuExtrasPapierkorb");
        mnuExtrasPapierkorb.Click += mnuExtrasPapierkorb_Click;
        toolStripSeparator5.Name = "toolStripSeparator5";
        resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
        mnuExtrasSimulation.Name = "mnuExtrasSimulation";
        resources.ApplyResources(mnuExtrasSimulation, "mnuExtrasSimulation");
        mnuExtrasSimulation.Click += mnuExtrasSimulation_Click;
        mnuExtrasViewer.Name = "mnuExtrasViewer";
        resources.ApplyResources(mnuExtrasViewer, "mnuExtrasViewer");
        mnuExtrasViewer.Click += mnuExtrasViewer_Click;
        toolStripSeparator6.Name = "toolStripSeparator6";
        resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
        mnuExtrasProblembericht.Name = "mnuExtrasProblembericht";
        resources.ApplyResources(mnuExtrasProblembericht, "mnuExtrasProblembericht");
        mnuExtrasProblembericht.Click += mnuExtrasProblembericht_Click;
        mnuExtrasLizenzassistent.Name = "mnuExtrasLizenzassistent";
        resources.ApplyResources(mnuExtrasLizenzassistent, "mnuExtrasLizenzassistent");
        mnuExtrasLizenzassistent.Click += mnuExtrasLizenzassistent_Click;
        mnuExtrasUpdates.Name = "mnuExtrasUpdates";
        resources.ApplyResources(mnuExtrasUpdates, "mnuExtrasUpdates");
        mnuExtrasUpdates.Click += mnuExtrasUpdates_Click;

        //mnuFenster
        mnuFenster.DropDownItems.AddRange(new ToolStripItem[]
                                          {
                                              mnuViewBaumansicht,
                                              toolStripSeparator7,
                                              nmuFensterAlleSchliessen
                                          });
        mnuFenster.Name = "mnuFenster";
        resources.ApplyResources(mnuFenster, "mnuFenster");
        mnuViewBaumansicht.Checked = true;
        mnuViewBaumansicht.CheckOnClick = true;
        mnuViewBaumansicht.CheckState = CheckState.Checked;
        mnuViewBaumansicht.Name = "mnuViewBaumansicht";
        resources.ApplyResources(mnuViewBaumansicht, "mnuViewBaumansicht");
        mnuViewBaumansicht.Click += mnuViewBaumansicht_Click;
        toolStripSeparator7.Name = "toolStripSeparator7";
        resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
        nmuFensterAlleSchliessen.Name = "nmuFensterAlleSchliessen";
        resources.ApplyResources(nmuFensterAlleSchliessen, "nmuFensterAlleSchliessen");
        nmuFensterAlleSchliessen.Click += toolStripMenuItemAlleSchliessen_Click;

        //mnuHilfe
        mnuHilfe.DropDownItems.AddRange(new ToolStripItem[]
                                        {
                                            mnuHilfeInhalt,
                                            mnuHilfeIndex,
                                            mnuHilfeSuchen,
                                            mnuHilfeDoku,
                                            aufzählungenToolStripMenuItem,
                                            toolStripSeparator10,
                                            mnuHilfeHomepage,
                                            mnuHilfeFAQ,
                                            mnuHilfeRegendaten,
                                            mnuHilfeYoutube,
                                            toolStripSeparator15,
                                            mnuEmail,
                                            toolStripSeparator11,
                                            mnuHilfeAbout
                                        });
        mnuHilfe.Name = "mnuHilfe";
        resources.ApplyResources(mnuHilfe, "mnuHilfe");
        resources.ApplyResources(mnuHilfeInhalt, "mnuHilfeInhalt");
        mnuHilfeInhalt.Name = "mnuHilfeInhalt";
        mnuHilfeInhalt.Click += mnuHilfeInhalt_Click;
        resources.ApplyResources(mnuHilfeIndex, "mnuHilfeIndex");
        mnuHilfeIndex.Name = "mnuHilfeIndex";
        mnuHilfeIndex.Click += mnuHilfeIndex_Click;
        resources.ApplyResources(mnuHilfeSuchen, "mnuHilfeSuchen");
        mnuHilfeSuchen.Name = "mnuHilfeSuchen";
        mnuHilfeSuchen.Click += mnuHilfeSuchen_Click;
        resources.ApplyResources(mnuHilfeDoku, "mnuHilfeDoku");
        mnuHilfeDoku.Name = "mnuHilfeDoku";
        mnuHilfeDoku.Click += mnuHilfeDoku_Click;
        aufzählungenToolStripMenuItem.Name = "aufzählungenToolStripMenuItem";
        resources.ApplyResources(aufzählungenToolStripMenuItem, "aufzählungenToolStripMenuItem");
        aufzählungenToolStripMenuItem.Click += aufzählungenToolStripMenuItem_Click;
        toolStripSeparator10.Name = "toolStripSeparator10";
        resources.ApplyResources(toolStripSeparator10, "toolStripSeparator10");
        resources.ApplyResources(mnuHilfeHomepage, "mnuHilfeHomepage");
        mnuHilfeHomepage.Name = "mnuHilfeHomepage";
        mnuHilfeHomepage.Click += mnuHilfeHomepage_Click;
        resources.ApplyResources(mnuHilfeFAQ, "mnuHilfeFAQ");
        mnuHilfeFAQ.Name = "mnuHilfeFAQ";
        mnuHilfeFAQ.Click += mnuHilfeFAQ_Click;
        resources.ApplyResources(mnuHilfeRegendaten, "mnuHilfeRegendaten");
        mnuHilfeRegendaten.Name = "mnuHilfeRegendaten";
        mnuHilfeRegendaten.Click += mnuHilfeRegendaten_Click;
        resources.ApplyResources(mnuHilfeYoutube, "mnuHilfeYoutube");
        mnuHilfeYoutube.Name = "mnuHilfeYoutube";
        mnuHilfeYoutube.Click += mnuHilfeYoutube_Click;
        toolStripSeparator15.Name = "toolStripSeparator15";
        resources.ApplyResources(toolStripSeparator15, "toolStripSeparator15");
        resources.ApplyResources(mnuEmail, "mnuEmail");
        mnuEmail.Name = "mnuEmail";
        mnuEmail.Click += mnuEmail_Click;
        toolStripSeparator11.Name = "toolStripSeparator11";
        resources.ApplyResources(toolStripSeparator11, "toolStripSeparator11");
        resources.ApplyResources(mnuHilfeAbout, "mnuHilfeAbout");
        mnuHilfeAbout.Name = "mnuHilfeAbout";
        mnuHilfeAbout.Click += mnuHilfeAbout_Click;

        //mnuEntwicklertools
        mnuEntwicklertools.DropDownItems.AddRange(new ToolStripItem[]
                                                 {
                                                     mnuEntwicklerWerkUlfKonfog,
                                                     mnuEntwicklerWerkUlfDefin,
                                                     mnuDevToolsSaveDarstellungsprofil,
                                                     mnuDevToolsLoadDarstellungsprofil
                                                 });
        mnuEntwicklertools.Name = "mnuEntwicklertools";
        resources.ApplyResources(mnuEntwicklertools, "mnuEntwicklertools");

        mnuEntwicklerWerkUlfKonfog.Name = "mnuEntwicklerWerkUlfKonfog";
        resources.ApplyResources(mnuEntwicklerWerkUlfKonfog, "mnuEntwicklerWerkUlfKonfog");
        mnuEntwicklerWerkUlfKonfog.Click += mnuEntwicklerWerkUlfKonfig_Click;
        mnuEntwicklerWerkUlfDefin.Name = "mnuEntwicklerWerkUlfDefin";
        resources.ApplyResources(mnuEntwicklerWerkUlfDefin, "mnuEntwicklerWerkUlfDefin");
        mnuEntwicklerWerkUlfDefin.Click += mnuEntwicklerWerkUlfDefin_Click;
        mnuDevToolsSaveDarstellungsprofil.Name = "mnuDevToolsSaveDarstellungsprofil";
        resources.ApplyResources(mnuDevToolsSaveDarstellungsprofil, "mnuDevToolsSaveDarstellungsprofil");
        mnuDevToolsSaveDarstellungsprofil.Click += mnuDevToolsSaveDarstellungsprofil_Click;
        mnuDevToolsLoadDarstellungsprofil.Name = "mnuDevToolsLoadDarstellungsprofil";
        resources.ApplyResources(mnuDevToolsLoadDarstellungsprofil, "mnuDevToolsLoadDarstellungsprofil");
        mnuDevToolsLoadDarstellungsprofil.Click += mnuDevToolsLoadDarstellungsprofil_Click;

        //toolStripZoomPanV2
        toolStripZoomPanV2.AllowMerge = false;
        toolStripZoomPanV2.BackColor = SystemColors.Control;
        resources.ApplyResources(toolStripZoomPanV2, "toolStripZoomPanV2");
        toolStripZoomPanV2.Items.AddRange(new ToolStripItem[]
                                          {
                                              btnVorherigeAnsicht,
                                              btnNaechsteAnsicht,
                                              toolStripSeparator65,
                                              btnOpen,
                                              btnSave,
                                              toolStripSeparator66,
                                              btnToolDefault,
                                              btnUnselect,
                                              btnToolPan,
                                              toolStripSeparator40,
                                              btnZoomTool,
                                              btnZoomIn,
                                              btnZoomOut,
                                              btnZoomToFit,
                                              toolStripSeparator67,
                                              btnDarstellprofVerwalten,
                                              cbDarstellungsprofile,
                                              toolStripSeparator68,
                                              btnGruppenfilter,
                                              txtFiltertext,
                                              btnGruppeAusSelection,
                                              toolStripSeparator69,
                                              btnEinfaerbenAnzeigen,
                                              btnNetzelementeEinfaereben,
                                              btnElemAuswahlNachFarbe,
                                              btnResetColoring,
                                              toolStripSeparator70,
                                              btnDelSelected,
                                              toolStripTextboxGeosuche,
                                              toolStripButtonGeosucheExecute
                                          });
        toolStripZoomPanV2.Name = "toolStripZoomPanV2";

        //btnVorherigeAnsicht
        btnVorherigeAnsicht.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnVorherigeAnsicht, "btnVorherigeAnsicht");
        btnVorherigeAnsicht.Name = "btnVorherigeAnsicht";
        btnVorherigeAnsicht.Click += btnVorherigeAnsicht_Click;

        //btnNaechsteAnsicht
        btnNaechsteAnsicht.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnNaechsteAnsicht, "btnNaechsteAnsicht");
        btnNaechsteAnsicht.Name = "btnNaechsteAnsicht";
        btnNaechsteAnsicht.Click += btnNaechsteAnsicht_Click;
        toolStripSeparator65.Name = "toolStripSeparator65";
        resources.ApplyResources(toolStripSeparator65, "toolStripSeparator65");

        //btnOpen
        btnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnOpen, "btnOpen");
        btnOpen.Name = "btnOpen";
        btnOpen.Click += mnuFileOpen_Click;

        //btnSave
        btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnSave, "btnSave");
        btnSave.Name = "btnSave";
        btnSave.Click += mnuFileSave_Click;

        toolStripSeparator66.Name = "toolStripSeparator66";
        resources.ApplyResources(toolStripSeparator66, "toolStripSeparator66");

        //btnToolDefault
        btnToolDefault.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnToolDefault, "btnToolDefault");
        btnToolDefault.Name = "btnToolDefault";
        btnToolDefault.Click += btnToolDefault_Click;

        //btnUnselect
        btnUnselect.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnUnselect, "btnUnselect");
        btnUnselect.Name = "btnUnselect";
        btnUnselect.Click += btnUnselectV2_Click;

        //btnToolPan
        btnToolPan.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnToolPan, "btnToolPan");
        btnToolPan.Name = "btnToolPan";
        btnToolPan.Click += btnToolPan_Click;

        toolStripSeparator40.Name = "toolStripSeparator40";
        resources.ApplyResources(toolStripSeparator40, "toolStripSeparator40");

        //btnZoomTool
        resources.ApplyResources(btnZoomTool, "btnZoomTool");
        btnZoomTool.CheckOnClick = true;
        btnZoomTool.DisplayStyle = ToolStripItemDisplayStyle.Image;
        btnZoomTool.Name = "btnZoomTool";
        btnZoomTool.Click += btnZoomTool_Click;

        //btnZoomIn
        btnZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnZoomIn, "btnZoomIn");
        btnZoomIn.Name = "btnZoomIn";
        btnZoomIn.Click += btnToolZoomIn_Click;

        //btnZoomOut
        btnZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnZoomOut, "btnZoomOut");
        btnZoomOut.Name = "btnZoomOut";
        btnZoomOut.Click += btnZoomOut_Click;

        //btnZoomToFit
        btnZoomToFit.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnZoomToFit, "btnZoomToFit");
        btnZoomToFit.Name = "btnZoomToFit";
        btnZoomToFit.Click += btnZoomToFit_Click;

        toolStripSeparator67.Name = "toolStripSeparator67";
        resources.ApplyResources(toolStripSeparator67, "toolStripSeparator67");

        //btnDarstellprofVerwalten
        btnDarstellprofVerwalten.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnDarstellprofVerwalten, "btnDarstellprofVerwalten");
        btnDarstellprofVerwalten.Name = "btnDarstellprofVerwalten";
        btnDarstellprofVerwalten.Tag = "FrmDarstellungsprofil";
        btnDarstellprofVerwalten.Click += mnuNetzansichtDarstellungsprofile_Click;

        //cbDarstellungsprofile
        cbDarstellungsprofile.BackColor = SystemColors.Window;
        cbDarstellungsprofile.DropDownStyle = ComboBoxStyle.DropDownList;
        cbDarstellungsprofile.Name = "cbDarstellungsprofile";
        resources.ApplyResources(cbDarstellungsprofile, "cbDarstellungsprofile");
        cbDarstellungsprofile.DropDown += cbDarstellungsprofil_DropDown;
        cbDarstellungsprofile.SelectedIndexChanged += cbDarstellungsprofil_SelectedIndexChanged;

        toolStripSeparator68.Name = "toolStripSeparator68";
        resources.ApplyResources(toolStripSeparator68, "toolStripSeparator68");

        //btnGruppenfilter
        btnGruppenfilter.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnGruppenfilter, "btnGruppenfilter");
        btnGruppenfilter.Name = "btnGruppenfilter";

        btnGruppenfilter.DropDownOpening += btnGruppenfilter_DropDownOpening;

        //txtFiltertext
        txtFiltertext.BackColor = SystemColors.Window;
        txtFiltertext.Name = "txtFiltertext";
        txtFiltertext.ReadOnly = true;
        resources.ApplyResources(txtFiltertext, "txtFiltertext");

        //btnGruppeAusSelection
        btnGruppeAusSelection.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnGruppeAusSelection, "btnGruppeAusSelection");
        btnGruppeAusSelection.Name = "btnGruppeAusSelection";
        btnGruppeAusSelection.Click += btnGruppeAusSelectionV2_Click;

        toolStripSeparator69.Name = "toolStripSeparator69";
        resources.ApplyResources(toolStripSeparator69, "toolStripSeparator69");

        //btnEinfaerbenAnzeigen
        btnEinfaerbenAnzeigen.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnEinfaerbenAnzeigen, "btnEinfaerbenAnzeigen");
        btnEinfaerbenAnzeigen.Name = "btnEinfaerbenAnzeigen";
        btnEinfaerbenAnzeigen.Click += btnEinfaerbenAnzeigen_Click;

        //btnNetzelementeEinfaereben
        btnNetzelementeEinfaereben.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnNetzelementeEinfaereben, "btnNetzelementeEinfaereben");
        btnNetzelementeEinfaereben.Name = "btnNetzelementeEinfaereben";
        btnNetzelementeEinfaereben.Click += mnuEinfaerben_Click;

        //btnElemAuswahlNachFarbe
        btnElemAuswahlNachFarbe.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnElemAuswahlNachFarbe, "btnElemAuswahlNachFarbe");
        btnElemAuswahlNachFarbe.Name = "btnElemAuswahlNachFarbe";
        btnElemAuswahlNachFarbe.Click += mnuNetzansichtAuswahlNachFarbe_Click;

        //btnResetColoring
        btnResetColoring.BackColor = SystemColors.Control;
        btnResetColoring.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnResetColoring, "btnResetColoring");
        btnResetColoring.Name = "btnResetColoring";
        btnResetColoring.Click += btnResetColoringV2_Click;

        toolStripSeparator70.Name = "toolStripSeparator70";
        resources.ApplyResources(toolStripSeparator70, "toolStripSeparator70");

        //btnDelSelected
        btnDelSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(btnDelSelected, "btnDelSelected");
        btnDelSelected.Name = "btnDelSelected";
        btnDelSelected.Click += btnDeleteEntities_Click;

        //toolStripTextboxGeosuche
        toolStripTextboxGeosuche.Name = "toolStripTextboxGeosuche";
        resources.ApplyResources(toolStripTextboxGeosuche, "toolStripTextboxGeosuche");

        //toolStripButtonGeosucheExecute
        toolStripButtonGeosucheExecute.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(toolStripButtonGeosucheExecute, "toolStripButtonGeosucheExecute");
        toolStripButtonGeosucheExecute.Name = "toolStripButtonGeosucheExecute";

        //contextMenuListFenster
        contextMenuListFenster.ImageScalingSize = new Size(20, 20);
        contextMenuListFenster.Items.AddRange(new ToolStripItem[]
                                              {
                                                  toolStripMenuItemAlleSchliessen
                                              });
        contextMenuListFenster.Name = "contextMenuListFenster";
        resources.ApplyResources(contextMenuListFenster, "contextMenuListFenster");

        //toolStripMenuItemAlleSchliessen
        toolStripMenuItemAlleSchliessen.Name = "toolStripMenuItemAlleSchliessen";
        resources.ApplyResources(toolStripMenuItemAlleSchliessen, "toolStripMenuItemAlleSchliessen");
        toolStripMenuItemAlleSchliessen.Click += toolStripMenuItemAlleSchliessen_Click;

        //imageListFenster
        imageListFenster.ColorDepth = ColorDepth.Depth8Bit;
        imageListFenster.ImageStream = (ImageListStreamer)resources.GetObject("imageListFenster.ImageStream");
        imageListFenster.TransparentColor = Color.Transparent;
        imageListFenster.Images.SetKeyName(0, "Formular.bmp");
        imageListFenster.Images.SetKeyName(1, "Table.bmp");

        //mnuElementeRegenreihe
        mnuElementeRegenreihe.Name = "mnuElementeRegenreihe";
        resources.ApplyResources(mnuElementeRegenreihe, "mnuElementeRegenreihe");
        mnuElementeRegenreihe.Click += mnuObjektDialog_Click;

        //C1CommandDockRight
        c1CommandDockRight.AutoDockBottom = false;
        c1CommandDockRight.AutoDockTop = false;
        c1CommandDockRight.BorderStyle = BorderStyle.FixedSingle;
        gen_inital_tabwidth_fenster.Width = 20;
        gen_inital_tabwidth_fenster.WidthType = SizeType.AutoSize;
        c1CommandDockRight.CentralTabMinimumSize = gen_inital_tabwidth_fenster;
        c1CommandDockRight.Controls.Add(c1DockingTabRight);
        resources.ApplyResources(c1CommandDockRight, "c1CommandDockRight");
        c1CommandDockRight.Id = 1;
        c1CommandDockRight.Name = "c1CommandDockRight";

        //C1DockingTabRight
        c1DockingTabRight.Alignment = TabAlignment.Right;
        c1DockingTabRight.BorderStyle = BorderStyle.None;
        c1DockingTabRight.CanAutoHide = true;
        c1DockingTabRight.Controls.Add(tabPageOverview);
        c1DockingTabRight.KeepClosedPages = false;
        resources.ApplyResources(c1DockingTabRight, "c1DockingTabRight");
        c1DockingTabRight.Name = "c1DockingTabRight";
        c1DockingTabRight.ShowCaption = true;
        c1DockingTabRight.ShowSingleTab = false;
        c1DockingTabRight.TabSizeMode = TabSizeModeEnum.FillToEnd;
        c1DockingTabRight.ControlAdded += c1DockingTabRight_ControlAdded;
        c1DockingTabRight.ControlRemoved += c1DockingTabRight_ControlRemoved;

        //tabPageOverview
        tabPageOverview.CaptionVisible = true;
        tabPageOverview.Controls.Add(tabBaumansicht);
        resources.ApplyResources(tabPageOverview, "tabPageOverview");
        tabPageOverview.Name = "tabPageOverview";
        tabPageOverview.Move += tabPageBaumansicht_Move;

        //tabBaumansicht
        resources.ApplyResources(tabBaumansicht, "tabBaumansicht");
        tabBaumansicht.Controls.Add(pageBaumansicht);
        tabBaumansicht.Controls.Add(pageKartenansicht);
        tabBaumansicht.Controls.Add(pageFenster);
        tabBaumansicht.Multiline = true;
        tabBaumansicht.Name = "tabBaumansicht";
        tabBaumansicht.SelectedIndex = 0;
        pageBaumansicht.Controls.Add(ucEditorTreeView1);
        resources.ApplyResources(pageBaumansicht, "pageBaumansicht");
        pageBaumansicht.Name = "pageBaumansicht";
        pageBaumansicht.UseVisualStyleBackColor = true;
        resources.ApplyResources(ucEditorTreeView1, "ucEditorTreeView1");
        ucEditorTreeView1.Name = "ucEditorTreeView1";
        pageKartenansicht.Controls.Add(mapLegend);
        resources.ApplyResources(pageKartenansicht, "pageKartenansicht");
        pageKartenansicht.Name = "pageKartenansicht";
        pageKartenansicht.UseVisualStyleBackColor = true;

        //mapLegend
        mapLegend.BackColor = Color.White;
        mapLegend.ControlRectangle = new Rectangle(0, 0, 212, 587);
        resources.ApplyResources(mapLegend, "mapLegend");
        mapLegend.DocumentRectangle = new Rectangle(0, 0, 187, 428);
        mapLegend.HorizontalScrollEnabled = true;
        mapLegend.Indentation = 30;
        mapLegend.IsInitialized = false;
        mapLegend.Name = "mapLegend";
        mapLegend.ProgressHandler = null;
        mapLegend.ResetOnResize = false;
        mapLegend.SelectionFontColor = Color.Black;
        mapLegend.SelectionHighlight = Color.FromArgb(215, 238, 252);
        mapLegend.UseLegendForSelection = true;
        mapLegend.VerticalScrollEnabled = true;
        pageFenster.Controls.Add(listViewFenster);
        resources.ApplyResources(pageFenster, "pageFenster");
        pageFenster.Name = "pageFenster";
        pageFenster.UseVisualStyleBackColor = true;

        //listViewFenster
        listViewFenster.ContextMenuStrip = contextMenuListFenster;
        resources.ApplyResources(listViewFenster, "listViewFenster");
        listViewFenster.LargeImageList = imageListFenster;
        listViewFenster.Name = "listViewFenster";
        listViewFenster.SmallImageList = imageListFenster;
        listViewFenster.UseCompatibleStateImageBehavior = false;
        listViewFenster.View = View.SmallIcon;

        //ExportFileDialog
        resources.ApplyResources(exportFileDialog, "exportFileDialog");

        //imageListFehler
        imageListFehler.ColorDepth = ColorDepth.Depth8Bit;
        imageListFehler.ImageStream = (ImageListStreamer)resources.GetObject("imageListFehler.ImageStream");
        imageListFehler.TransparentColor = Color.Transparent;
        imageListFehler.Images.SetKeyName(0, "Validate1.png");
        imageListFehler.Images.SetKeyName(1, "Warning.png");
        imageListFehler.Images.SetKeyName(2, "SeriousWarning1.png");

        //saveBitmapDialog
        saveBitmapDialog.DefaultExt = "png";
        resources.ApplyResources(saveBitmapDialog, "saveBitmapDialog");
        c1SuperTooltip1.Font = new Font("Tahoma", 8F);
        c1SuperTooltip1.RightToLeft = RightToLeft.Inherit;
        openShapeDialog.DefaultExt = "shp";
        resources.ApplyResources(openShapeDialog, "openShapeDialog");
        saveLayerDialog.DefaultExt = "layer";
        resources.ApplyResources(saveLayerDialog, "saveLayerDialog");
        openLayerDialog.DefaultExt = "layer";
        resources.ApplyResources(openLayerDialog, "openLayerDialog");
        bgWorkerCopyUnzipBeispieldaten.DoWork += bgWorkerCopyUnzipBeispieldaten_DoWork;

        //FrmMain
        resources.ApplyResources(this, "$this");
        Controls.Add(toolStripContainer1);
        Controls.Add(c1CommandDockRight);
        Name = "FrmMain";
        FormClosing += FrmMain_FormClosing;
        Load += FrmMain_Load;
        DragDrop += FrmMain_DragDrop;
        DragEnter += FrmMain_DragEnter;
        KeyDown += FrmMain_KeyDown;

        toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
        toolStripContainer1.BottomToolStripPanel.PerformLayout();
        toolStripContainer1.ContentPanel.ResumeLayout(false);
        toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
        toolStripContainer1.TopToolStripPanel.PerformLayout();
        toolStripContainer1.ResumeLayout(false);
        toolStripContainer1.PerformLayout();
        toolStripStatusView.ResumeLayout(false);
        toolStripStatusView.PerformLayout();
        ((ISupportInitialize)dockBottom).EndInit();
        dockBottom.ResumeLayout(false);
        ((ISupportInitialize)dockTabDiagramm).EndInit();
        menuStripMainV2.ResumeLayout(false);
        menuStripMainV2.PerformLayout();
        menuStripObjekte.ResumeLayout(false);
        menuStripObjekte.PerformLayout();
        menuStripMain.ResumeLayout(false);
        menuStripMain.PerformLayout();
        toolStripZoomPanV2.ResumeLayout(false);
        toolStripZoomPanV2.PerformLayout();
        contextMenuListFenster.ResumeLayout(false);
        ((ISupportInitialize)c1CommandDockRight).EndInit();
        c1CommandDockRight.ResumeLayout(false);
        ((ISupportInitialize)c1DockingTabRight).EndInit();
        c1DockingTabRight.ResumeLayout(false);
        tabPageOverview.ResumeLayout(false);
        tabBaumansicht.ResumeLayout(false);
        pageBaumansicht.ResumeLayout(false);
        pageKartenansicht.ResumeLayout(false);
        pageFenster.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion Methods
}
