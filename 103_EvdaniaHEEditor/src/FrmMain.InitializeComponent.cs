using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Timers;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.HE_Editor.Properties;
using HEManagerInterface;
using Evdania.Gips.Core;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.IO;
using Evdania.Laengsschnitt;
using NetTopologySuite;
using NetTopologySuite.Geometries;

namespace Evdania.HE_Editor
{
    public partial class FrmMain : Evdania.Gui.Controls.FrmBasis, Evdania.Gui.Forms.INetzansichtOwner, Evdania.Gui.Controls.IEvdaniaSucheInNetzansicht, Evdania.Gui.Forms.INetzansichtGruppe, Evdania.Gui.Forms.INetzansichtULF, Evdania.Gis.Editor.INetzansichtOwnerEditor, Evdania.Gui.Forms.INetzansichtOwnerEditorEinstellungen, Evdania.HE_Editor.Core.IFrmEditorMain_Ext, Evdania.HE_Editor.Core.IFrmEditorMain, Evdania.HE_Editor.Core.IAcad_GetCoords, Evdania.HE_Editor.Core.IGoDia_GetCoords, Evdania.HE_Editor.Core.IGetClickCoords, Evdania.Gui.Controls.IDockPageContainer, HEManagerInterface.IFrmMain, Evdania.Basestructures.IMainFormUpdateInfo, Evdania.Gui.Controls.IEvdaniaShowObjDialog
    {
        //Required designer variable.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripStatusView;
        private System.Windows.Forms.ToolStripLabel lblKoords;
        private System.Windows.Forms.ToolStripLabel lblKoordX;
        private System.Windows.Forms.ToolStripTextBox txtKoordX;
        private System.Windows.Forms.ToolStripLabel lblKoordY;
        private System.Windows.Forms.ToolStripTextBox txtKoordY;
        private C1.Win.Command.C1CommandDock dockBottom;
        private C1.Win.Command.C1DockingTab dockTabDiagramm;
        private System.Windows.Forms.MenuStrip menuStripMainV2;
        private ToolStripMenuItem mnuDateiv2;
        private ToolStripMenuItem mnuFileNewv2;
        private ToolStripMenuItem mnuFileOpenv2;
        private ToolStripMenuItem mnuGipsOpenv2;
        private ToolStripMenuItem mnuFileSavev2;
        private ToolStripMenuItem mnuFileSaveAsv2;
        private ToolStripMenuItem mnuFileClosev2;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem mnuFileExportv2;
        private ToolStripMenuItem mnuFileExportGruppev2;
        private ToolStripMenuItem mnuFileExportVariantev2;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem mnuFileExportIsybau24;
        private ToolStripMenuItem mnuFileExportIsybau17v2;
        private ToolStripMenuItem mnuFileExportIsybau13v2;
        private ToolStripMenuItem mnuFileExportIsybau06v2;
        private ToolStripMenuItem mnuFileExportIsybau96Kv2;
        private ToolStripMenuItem mnuFileExportSWMMv2;
        private ToolStripSeparator toolStripSeparator44;
        private ToolStripMenuItem mnuExportWeitereNotizen;
        private ToolStripMenuItem mnuFileExportKosimv2;
        private ToolStripMenuItem mnuFileExportRegenv2;
        private ToolStripSeparator toolStripSeparator46;
        private ToolStripMenuItem weitereExporteToolStripMenuItem;
        private ToolStripMenuItem mnuFileExportNetzdateiv2;
        private ToolStripMenuItem mnuFileExportMDBv2;
        private ToolStripSeparator toolStripSeparator45;
        private ToolStripMenuItem mnuFileExportLZHBv2;
        private ToolStripSeparator toolStripSeparator47;
        private ToolStripMenuItem mnuFileExportSonderprofildateiv2;
        private ToolStripMenuItem mnuFileExportSonderprofilMDBv2;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem dateipfadÖffnenToolStripMenuItem;
        private ToolStripMenuItem mnuFileLastv2;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripMenuItem mnuFileExitv2;
        private ToolStripMenuItem mnuImportv2;
        private ToolStripMenuItem mnuFileImportNetzv2;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem mnuFileImportShapev2;
        private ToolStripMenuItem mnuFileImportShapeAufneuenLayerv2;
        private ToolStripMenuItem mnuFileImportShapeDatenuebernahmev2;
        private ToolStripMenuItem mnuOnlinedienstev2;
        private ToolStripMenuItem mnuOnlinediensteTopPlusOpenv2;
        private ToolStripMenuItem mnuOnlinediensteTopPlusGrauv2;
        private ToolStripMenuItem mnuOnlinediensteAdvBasemapde;
        private ToolStripMenuItem mnuOnlinediensteWMSv2;
        private ToolStripMenuItem mnuOnlinediensteWFSv2;
        private ToolStripMenuItem mnuOnlinediensteOpenStreetMapv2;
        private ToolStripMenuItem mnuOnlinediensteBingv2;
        private ToolStripMenuItem mnuOnlinediensteBingLuftbildv2;
        private ToolStripMenuItem mnuOnlinediensteBingHybridv2;
        private ToolStripMenuItem mnuOnlinediensteBingStraßenv2;
        private ToolStripMenuItem hinweiskarteStarkregenHinzufügenToolStripMenuItem;
        private ToolStripMenuItem extremeEreignisseToolStripMenuItem;
        private ToolStripMenuItem außergewöhnlicheEreignisseToolStripMenuItem;
        private ToolStripMenuItem mnuFileImportHintergrundbilderv2;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem mnuFileImportStarkregenbibliothek;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripMenuItem mnuFileImportRegendateiv2;
        private ToolStripMenuItem mnuFileImportKostrav2;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripMenuItem mnuFileImportMessdatenv2;
        private ToolStripMenuItem mnuNotizenImportv2;
        private ToolStripSeparator toolStripSeparator32;
        private ToolStripMenuItem mnuFileImportTrockenwetterv2;
        private ToolStripSeparator toolStripSeparator37;
        private ToolStripMenuItem weitereImporteToolStripMenuItem1;
        private ToolStripMenuItem mnuFileImportHysparv2;
        private ToolStripMenuItem mnuFileImportExtparv2;
        private ToolStripMenuItem mnuFileImportZebparv2;
        private ToolStripSeparator toolStripSeparator38;
        private ToolStripMenuItem mnuFileImportLZHBv2;
        private ToolStripSeparator toolStripSeparator39;
        private ToolStripMenuItem mnuFileImportSonderprofildateiv2;
        private ToolStripMenuItem mnuAnalysev2;
        private ToolStripMenuItem mnuModelluebersichtv2;
        private ToolStripMenuItem mnuFehlerWartungenv2;
        private ToolStripMenuItem mnuModellpruefungv2;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripMenuItem mnuFlaechenzuordnungv2;
        private ToolStripMenuItem mnuFlaechenzuordnungalsKreisev2;
        private ToolStripMenuItem mnuFlaechenzuordnungalsRechteckev2;
        private ToolStripMenuItem mnuFlaechenzuordnungFlaechenmitGeometriev2;
        private ToolStripMenuItem mnuFlaechenzuordnungFlaechenohneAbflussv2;
        private ToolStripMenuItem mnuNetzShowZuordnungslinienv2;
        private ToolStripSeparator toolStripSeparator34;
        private ToolStripMenuItem mnuSubnetzev2;
        private ToolStripMenuItem mnuFließzeitv2;
        private ToolStripMenuItem mnuEinzugsgebietev2;
        private ToolStripMenuItem mnuKanalvolumenv2;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripMenuItem mnuLaengsschnittv2;
        private ToolStripMenuItem mnuBearbeitenv2;
        private ToolStripMenuItem mnuMehrfachzuweisungv2;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripMenuItem mnuKanalnetzv2;
        private ToolStripMenuItem mnuKanalnetzGrobnetzv2;
        private ToolStripMenuItem mnuKanalnetzPauschalkonzeptv2;
        private ToolStripMenuItem mnuKanalnetzIndividualkonzeptv2;
        private ToolStripMenuItem mnuKanalnetzFiktivesZentralbeckenv2;
        private ToolStripMenuItem mnuKanalnetzHaltungsstrangUmbenennenv2;
        private ToolStripMenuItem mnuKanalnetzObjekteUebertragenv2;
        private ToolStripMenuItem mnuKanalnetzGenerierenv2;
        private ToolStripMenuItem bemessungRegenrückhalteraumToolStripMenuItem;
        private ToolStripMenuItem ringraumeinschränkungToolStripMenuItem;
        private ToolStripMenuItem mnuTrockenwetterv2;
        private ToolStripMenuItem mnuTrockenwetterEinzeleinleiterv2;
        private ToolStripMenuItem mnuTrockenwetterTWEinzugsgebietv2;
        private ToolStripMenuItem mnuTrockenwetterZeitmusterv2;
        private ToolStripMenuItem mnuOberflaechenabflussv2;
        private ToolStripMenuItem mnuOberflaechenabflussEinzelflaechenv2;
        private ToolStripSeparator toolStripSeparator42;
        private ToolStripMenuItem mnuOberflaechenabflussAbflusskonzentrationsparameterv2;
        private ToolStripMenuItem mnuOberflaechenabflussAbflussparameterv2;
        private ToolStripMenuItem mnuOberflaechenabflussBodenklassenv2;
        private ToolStripMenuItem mnuAssistentSchmutzfrachtV2;
        private ToolStripMenuItem mnuBearbeitenSonstigeVerdunstungv2;
        private ToolStripSeparator toolStripSeparator43;
        private ToolStripMenuItem mnuOberflaechenabflussModellregenv2;
        private ToolStripMenuItem mnuOberflaechenabflussUeberregnungv2;
        private ToolStripMenuItem mnuA102;
        private ToolStripMenuItem mnuA102ErmittlungErforderlichesGesamtspeichervolumen;
        private ToolStripMenuItem mnuBearbeitenSonstigev2;
        private ToolStripMenuItem mnuBearbeitenSonstigeExtranzeitschrittv2;
        private ToolStripMenuItem mnuBearbeitenSonstigeKoordinatenverschiebungv2;
        private ToolStripMenuItem mnuBearbeitenSonstigeDarstellungsprofilev2;
        private ToolStripSeparator toolStripSeparator49;
        private ToolStripMenuItem mnuBearbeitenSonstigeGruppenv2;
        private ToolStripMenuItem mnuBearbeitenSonstigeRisikoklassenv2;
        private ToolStripSeparator toolStripSeparator72;
        private ToolStripMenuItem mnuWerkzeugev2;
        private ToolStripSeparator toolStripSeparator50;
        private ToolStripMenuItem mnuPapierkorbv2;
        private ToolStripMenuItem mnuSimulationv2;
        private ToolStripMenuItem mnuSimulationHystemv2;
        private ToolStripMenuItem mnuSimulationExtranv2;
        private ToolStripSeparator toolStripSeparator51;
        private ToolStripMenuItem mnuSimulationZebevv2;
        private ToolStripMenuItem mnuSimulationBemessungv2;
        private ToolStripSeparator toolStripSeparator52;
        private ToolStripMenuItem mnuSimulationLangzeitv2;
        private ToolStripMenuItem mnuSimulationOtterKoenigerv2;
        private ToolStripSeparator toolStripSeparator53;
        private ToolStripMenuItem mnuSimulationExtran2Dv2;
        private ToolStripSeparator toolStripSeparator54;
        private ToolStripMenuItem mnuSimulationHESimulationv2;
        private ToolStripMenuItem mnuSimulationHEViewerv2;
        private ToolStripMenuItem mnuSimulationJoblistev2;
        private ToolStripMenuItem mnuAnsichtv2;
        private ToolStripMenuItem mnuAnsichtSuchenv2;
        private ToolStripSeparator toolStripSeparator55;
        private ToolStripMenuItem mnuAnsichtEinfaerbenv2;
        private ToolStripMenuItem mnuAnsichtFavoriteneinfaerbungErgebnissev2;
        private ToolStripMenuItem mnuAnsichtElementauswahlNachFarbev2;
        private ToolStripSeparator toolStripSeparator56;
        private ToolStripMenuItem mnuNetzansichtDarstellungsprofilev2;
        private ToolStripMenuItem mnuNetzansichtKoordinatenIgnorierenv2;
        private ToolStripSeparator toolStripSeparator57;
        private ToolStripMenuItem mnuAnsichtSpeichernv2;
        private ToolStripMenuItem mnuAnsichtKopierenv2;
        private ToolStripMenuItem mnuAnsichtDruckenv2;
        private ToolStripMenuItem mnuExtrasv2;
        private ToolStripMenuItem mnuExtrasEinstellungenv2;
        private ToolStripMenuItem mnuExtrasAlleFensterSchließenv2;
        private ToolStripSeparator toolStripSeparator58;
        private ToolStripMenuItem mnuExtrasProblemberichtv2;
        private ToolStripMenuItem mnuExtrasLizenzassistentv2;
        private ToolStripMenuItem mnuExtrasNachUpdatesSuchenv2;
        private ToolStripMenuItem mnuHilfev2;
        private ToolStripMenuItem mnuHilfeInhaltv2;
        private ToolStripMenuItem mnuHilfeIndexv2;
        private ToolStripMenuItem mnuHilfeSuchenv2;
        private ToolStripSeparator toolStripSeparator59;
        private ToolStripMenuItem mnuHilfeDokumentationv2;
        private ToolStripSeparator toolStripSeparator60;
        private ToolStripMenuItem mnuHilfeAufzaehlungenv2;
        private ToolStripSeparator toolStripSeparator61;
        private ToolStripMenuItem mnuHilfeitwhHomepagev2;
        private ToolStripMenuItem mnuHilfeitwhProduktFAQv2;
        private ToolStripMenuItem mnuHilfepelraRodatenv2;
        private ToolStripMenuItem mnuHilfeitwhYoutubeKanalonlinev2;
        private ToolStripSeparator toolStripSeparator62;
        private ToolStripMenuItem mnuHilfeFehlerMeldenv2;
        private ToolStripSeparator toolStripSeparator63;
        private ToolStripMenuItem mnuHilfeInfoÜberHEv2;
        private AutocompleteTextbox mnuTextBoxSucheV2;
        private ToolStripMenuItem mnuEntwicklertoolsV2;
        private ToolStripMenuItem mnuEntwicklerWerkUlfKonfigV2;
        private ToolStripMenuItem mnuEntwicklerWerkUlfDefinV2;
        private ToolStripMenuItem mnuDevToolsSaveDarstellungsprofilV2;
        private ToolStripMenuItem mnuDevToolsLoadDarstellungsprofilV2;
        private ToolStripMenuItem mnuDevToolsShowSegmentklasse;
        private ToolStripMenuItem mnuDevToolsShowBodenklasse2D;
        private ToolStripMenuItem mnuDevToolsShowModellgrenze;
        private ToolStripMenuItem mnuDevToolsShowDetailgebiet;
        private ToolStripMenuItem mnuDevToolsShowBruchkante;
        private ToolStripMenuItem mnuDevToolsShowGelaendeaenderung;
        private ToolStripMenuItem mnuDevToolsObjektdialogAbflusshindernis;
        private ToolStripMenuItem mnuDevToolsObjektdialogRandbedingung;
        private ToolStripMenuItem mnuDevToolsObjektdialogKontrollquerschnitt;
        private ToolStripMenuItem mnuDevToolsShowStrassenablauf;
        private ToolStripMenuItem mnuDevToolsShowModellgeneratorParametersatz;
        private ToolStripMenuItem mnuDevToolsActivateFogPro;
        private ToolStripMenuItem mnuDeveloperTools2LicAssi;
        private ToolStripMenuItem mnuDeveloperTools2FogEinstellungen;
        private System.Windows.Forms.MenuStrip menuStripObjekte;
        private ToolStripMenuItem mnuKnoten;
        private ToolStripMenuItem mnuSchacht;
        private ToolStripMenuItem mnuSpeicherschacht;
        private ToolStripMenuItem mnuVersickerungselement;
        private ToolStripMenuItem mnuAuslass;
        private ToolStripMenuItem mnuAbzweig;
        private ToolStripMenuItem mnuKanten;
        private ToolStripMenuItem mnuHaltung;
        private ToolStripMenuItem mnuPumpe;
        private ToolStripMenuItem mnuWehr;
        private ToolStripMenuItem mnuGrundSeitenauslass;
        private ToolStripMenuItem mnuSchieber;
        private ToolStripMenuItem mnuDrossel;
        private ToolStripMenuItem mnuQRegler;
        private ToolStripMenuItem mnuHRegler;
        private ToolStripMenuItem mnuSonderprofile;
        private ToolStripMenuItem mnuElementeOffenSonderprofil;
        private ToolStripMenuItem mnuProfilliste;
        private ToolStripMenuItem mnuTrockenwetterabfluss;
        private ToolStripMenuItem mnuEinzeleinleiter;
        private ToolStripMenuItem mnuSiedlungstyp;
        private ToolStripMenuItem mnuFremdwasserparameterToolStripMenuItem;
        private ToolStripMenuItem mnuOberflaechenabfluss;
        private ToolStripMenuItem mnuFlaeche;
        private ToolStripMenuItem mnuFlurstueck;
        private ToolStripMenuItem mnuEinzugsflaeche;
        private ToolStripMenuItem mnuPauschalflaeche;
        private ToolStripMenuItem mnuAussengebiet;
        private ToolStripMenuItem mnuBodenklasse;
        private ToolStripMenuItem mnuAbflussparameter;
        private ToolStripMenuItem mnuRegenschreiber;
        private ToolStripMenuItem mnuRegenreihe;
        private ToolStripMenuItem mnuRegenraster;
        private ToolStripMenuItem mnuRegenwasserbehandlung;
        private ToolStripMenuItem mnuKostraDaten;
        private ToolStripMenuItem mnuSonstiges;
        private ToolStripMenuItem mnuGruppe;
        private ToolStripMenuItem mnuSammelgruppe;
        private ToolStripMenuItem mnuNotiz;
        private ToolStripMenuItem mnuBauwerk;
        private ToolStripMenuItem mnuStoffgroesse;
        private ToolStripMenuItem mnuRisikoklassen;
        private ToolStripMenuItem mnuMessdaten;
        private ToolStripMenuItem mnuStrasse;
        private ToolStripMenuItem mnuVariante;
        private ToolStripMenuItem mnuRegeln;
        private ToolStripMenuItem mnuVerdunstung;
        private ToolStripMenuItem mnuZeitmuster;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private ToolStripMenuItem mnuDatei;
        private ToolStripMenuItem mnuFileNew;
        private ToolStripMenuItem mnuFileOpen;
        private ToolStripMenuItem mnuFileSave;
        private ToolStripMenuItem mnuFileSaveAs;
        private ToolStripMenuItem mnuFileClose;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuFileImportNetz;
        private ToolStripMenuItem mnuFileImport;
        private ToolStripMenuItem mnuFileImportHysPar;
        private ToolStripMenuItem mnuFileImportExtPar;
        private ToolStripMenuItem mnuFileImportZebPar;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem mnuFileImportSonderprofil;
        private ToolStripMenuItem mnuFileImportRegendatei;
        private ToolStripMenuItem mnuFileImportKostra;
        private ToolStripMenuItem mnuFileImportLZHB;
        private ToolStripMenuItem mnuFileImportTrockenwetter;
        private ToolStripMenuItem mnuFileImportShape;
        private ToolStripMenuItem mnuFileImportShapeAufNeuenLayer;
        private ToolStripMenuItem mnuFileImortShapeDatenuebernahme;
        private ToolStripSeparator mnuFileImportCsvSeperator;
        private ToolStripMenuItem mnuFileImportMessdaten;
        private ToolStripMenuItem noitzenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuFileExport;
        private ToolStripMenuItem mnuFileExportNetzdatei;
        private ToolStripMenuItem mnuFileExportIsybau96K;
        private ToolStripMenuItem mnuFileExportIsy2006;
        private ToolStripMenuItem mnuFileExportIsy2013;
        private ToolStripMenuItem mnuFileExportIsy2017;
        private ToolStripMenuItem mnuFileExportGruppe;
        private ToolStripMenuItem mnuFileExportVariante;
        private ToolStripMenuItem mnuFileExportKosim;
        private ToolStripMenuItem mnuFileExportSWMM;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem mnuFileExportSonderprofildatei;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem mnuFileExportRegen;
        private ToolStripMenuItem mnuFileExportLZHB;
        private ToolStripMenuItem mnuFileExportSchachtkoordinaten;
        private ToolStripMenuItem mnuFileExportNotizen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuFileLast;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuFileExit;
        private ToolStripMenuItem mnuBearbeiten;
        private ToolStripMenuItem mnuElementLöschen;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem mnuMehrfachzuweisung;
        private ToolStripMenuItem mnuParameter;
        private ToolStripMenuItem mnuParameterHystem;
        private ToolStripMenuItem mnuParameterExtran;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem mnuParameterZebev;
        private ToolStripMenuItem mnuParameterBemessung;
        private ToolStripSeparator mnuParameterLZSeparator;
        private ToolStripMenuItem mnuParameterLangzeit;
        private ToolStripMenuItem mnuParameterOtterKoeniger;
        private ToolStripSeparator mnuParameter2DSeparator;
        private ToolStripMenuItem mnuParameter2D;
        private ToolStripMenuItem mnuNetzansicht;
        private ToolStripMenuItem mnuIgnore0Coords;
        private ToolStripMenuItem mnuNetzShowEinfaerbungen;
        private ToolStripMenuItem toolStripMenuItemFlaechenplan;
        private ToolStripMenuItem alsKreiseToolStripMenuItem;
        private ToolStripMenuItem alsRechteckeToolStripMenuItem;
        private ToolStripMenuItem flaechenMitGeometrieToolStripMenuItem;
        private ToolStripMenuItem flaechenOhneAbflussHervorhebenToolStripMenuItem;
        private ToolStripMenuItem mnuNetzShowZuordnungslinien;
        private ToolStripMenuItem mnuGeoRefHintergrundbilder;
        private ToolStripMenuItem testToolStripMenuItem;
        private ToolStripMenuItem topPlusWebOpenToolStripMenuItem;
        private ToolStripMenuItem webMapServiceWMSHinzufügenToolStripMenuItem;
        private ToolStripMenuItem wFSFeatureabrufToolStripMenuItem;
        private ToolStripMenuItem openStreetMapLayerHinzufügenToolStripMenuItem;
        private ToolStripMenuItem bingToolStripMenuItem;
        private ToolStripMenuItem aerialLayerHinzufügenToolStripMenuItem;
        private ToolStripMenuItem hybridLayerHinzufügenToolStripMenuItem;
        private ToolStripMenuItem roadsLayerHinzufügenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem mnuNetzansichtSuchen;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem mnuEinfaerben;
        private ToolStripMenuItem mnuNetzansichtAuswahlNachFarbe;
        private ToolStripMenuItem mnuNetzansichtDarstellungsprofile;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem mnuNetzansichtSpeichern;
        private ToolStripMenuItem mnuNetzansichtKopieren;
        private ToolStripMenuItem mnuNetzansichtDrucken;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem mnuLaengsschnitt;
        private ToolStripMenuItem mnuAssistenten;
        private ToolStripMenuItem mnuAbflussKonzParameterAssistent;
        private ToolStripMenuItem mnuAssistentAbflussparameter;
        private ToolStripMenuItem mnuAssistentBodenklassen;
        private ToolStripMenuItem mnuAssistentDarstellungsprofile;
        private ToolStripMenuItem mnuAssistentEinzeleinleiter;
        private ToolStripMenuItem mnuAssistentFlaechen;
        private ToolStripMenuItem eZGToolStripMenuItem;
        private ToolStripMenuItem mnuAssistentZeitschritt;
        private ToolStripMenuItem fiktivesZentralbeckenToolStripMenuItem;
        private ToolStripMenuItem längsteFließzeitToolStripMenuItem;
        private ToolStripMenuItem mnuAssistentGrobnetz;
        private ToolStripMenuItem mnuAssistentGruppen;
        private ToolStripMenuItem mnuAssistentenIndiKonzept;
        private ToolStripMenuItem mnuAssistentKanalvolumen;
        private ToolStripMenuItem mnuAssistentKoordTransform;
        private ToolStripMenuItem mnuModellregenAssist;
        private ToolStripMenuItem mnuAssistentSchmutzfracht;
        private ToolStripMenuItem mnuAssistentSubnetz;
        private ToolStripMenuItem mnuAssistentEinzugsgebiet;
        private ToolStripMenuItem mnuAssistentVerdunstung;
        private ToolStripMenuItem mnuAssistentZeitmuster;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem mnuAssistentWerkzeuge;
        private ToolStripMenuItem mnuExtras;
        private ToolStripMenuItem mnuExtrasMeldungen;
        private ToolStripMenuItem modellübersichtToolStripMenuItem;
        private ToolStripMenuItem mnuExtrasModellprüfung;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ImageList imageListFenster;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ToolStripMenuItem mnuExtrasEinstellungen;
        private ToolStripSeparator toolStripSeparator24;
        private C1.Win.Command.C1CommandDock c1CommandDockRight;
        private C1.Win.Command.C1DockingTab c1DockingTabRight;
        private C1.Win.Command.C1DockingTabPage tabPageOverview;
        private ToolStripMenuItem mnuExtrasJobListe;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem mnuExtrasPapierkorb;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuExtrasSimulation;
        private ToolStripMenuItem mnuExtrasViewer;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem mnuExtrasProblembericht;
        private ToolStripMenuItem mnuExtrasLizenzassistent;
        private ToolStripMenuItem mnuExtrasUpdates;
        private ToolStripMenuItem mnuFenster;
        private ToolStripMenuItem mnuViewBaumansicht;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem nmuFensterAlleSchliessen;
        private ToolStripMenuItem mnuHilfe;
        private ToolStripMenuItem mnuHilfeInhalt;
        private ToolStripMenuItem mnuHilfeIndex;
        private ToolStripMenuItem mnuHilfeSuchen;
        private ToolStripMenuItem mnuHilfeDoku;
        private ToolStripMenuItem aufzählungenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem mnuHilfeHomepage;
        private ToolStripMenuItem mnuHilfeFAQ;
        private ToolStripMenuItem mnuHilfeRegendaten;
        private ToolStripMenuItem mnuHilfeYoutube;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem mnuEmail;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem mnuHilfeAbout;
        private System.Windows.Forms.TabControl tabBaumansicht;
        private System.Windows.Forms.TabPage pageBaumansicht;
        private Evdania.HE_Editor.Core.UCEditorTreeView ucEditorTreeView1;
        private System.Windows.Forms.TabPage pageKartenansicht;
        private DotSpatial.Controls.Legend mapLegend;
        private System.Windows.Forms.TabPage pageFenster;
        private System.Windows.Forms.ListView listViewFenster;
        private ToolStripMenuItem mnuEntwicklertools;
        private ToolStripMenuItem mnuEntwicklerWerkUlfKonfog;
        private ToolStripMenuItem mnuEntwicklerWerkUlfDefin;
        private ToolStripMenuItem mnuDevToolsSaveDarstellungsprofil;
        private ToolStripMenuItem mnuDevToolsLoadDarstellungsprofil;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog exportFileDialog;
        private System.Windows.Forms.ImageList imageListFehler;
        private ToolStripLabel lblDocScale;
        private ToolStripTextBox txtboxDocScale;
        private ToolStripButton btnFehler;
        private System.Windows.Forms.SaveFileDialog saveBitmapDialog;
        private ToolStripMenuItem mnuElementeRegenreihe;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton btnKBSAuswahl;
        private ToolStripButton btnHBSAuswahl;
        private ToolStrip toolStripZoomPanV2;
        private ToolStripButton btnVorherigeAnsicht;
        private ToolStripButton btnNaechsteAnsicht;
        private ToolStripSeparator toolStripSeparator65;
        private ToolStripButton btnOpen;
        private ToolStripButton btnSave;
        private ToolStripSeparator toolStripSeparator66;
        private ToolStripButton btnToolDefault;
        private ToolStripButton btnUnselect;
        private ToolStripButton btnToolPan;
        private ToolStripSeparator toolStripSeparator40;
        private ToolStripButton btnZoomTool;
        private ToolStripButton btnZoomIn;
        private ToolStripButton btnZoomOut;
        private ToolStripButton btnZoomToFit;
        private ToolStripSeparator toolStripSeparator67;
        private ToolStripButton btnDarstellprofVerwalten;
        private ToolStripComboBox cbDarstellungsprofile;
        private ToolStripSeparator toolStripSeparator68;
        private ToolStripSplitButton btnGruppenfilter;
        private ToolStripTextBox txtFiltertext;
        private ToolStripButton btnGruppeAusSelection;
        private ToolStripSeparator toolStripSeparator69;
        private ToolStripButton btnEinfaerbenAnzeigen;
        private ToolStripButton btnNetzelementeEinfaereben;
        private ToolStripButton btnElemAuswahlNachFarbe;
        private ToolStripButton btnResetColoring;
        private ToolStripSeparator toolStripSeparator70;
        private ToolStripButton btnDelSelected;
        private C1.Win.SuperTooltip.C1SuperTooltip c1SuperTooltip1;
        private ToolStripTextBox toolStripTextboxGeosuche;
        private ToolStripButton toolStripButtonGeosucheExecute;
        private ContextMenuStrip contextMenuListFenster;
        private ToolStripMenuItem toolStripMenuItemAlleSchliessen;
        private OpenFileDialog openShapeDialog;
        private SaveFileDialog saveLayerDialog;
        private OpenFileDialog openLayerDialog;
        private System.ComponentModel.BackgroundWorker bgWorkerCopyUnzipBeispieldaten;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            C1.Win.Command.CentralTabMinimumSize centralTabMinimumSize1 = new C1.Win.Command.CentralTabMinimumSize();
            toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            toolStripStatusView = new System.Windows.Forms.ToolStrip();
            lblKoords = new System.Windows.Forms.ToolStripLabel();
            lblKoordX = new System.Windows.Forms.ToolStripLabel();
            txtKoordX = new System.Windows.Forms.ToolStripTextBox();
            lblKoordY = new System.Windows.Forms.ToolStripLabel();
            txtKoordY = new System.Windows.Forms.ToolStripTextBox();
            lblDocScale = new System.Windows.Forms.ToolStripLabel();
            txtboxDocScale = new System.Windows.Forms.ToolStripTextBox();
            btnFehler = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            btnKBSAuswahl = new System.Windows.Forms.ToolStripButton();
            btnHBSAuswahl = new System.Windows.Forms.ToolStripButton();
            dockBottom = new C1.Win.Command.C1CommandDock();
            dockTabDiagramm = new C1.Win.Command.C1DockingTab();
            menuStripMainV2 = new System.Windows.Forms.MenuStrip();
            mnuDateiv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileNewv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileOpenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuGipsOpenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileSavev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileSaveAsv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileClosev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExportv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportGruppev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportVariantev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExportIsybau24 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportIsybau17v2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportIsybau13v2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportIsybau06v2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportIsybau96Kv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportSWMMv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
            mnuExportWeitereNotizen = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportKosimv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportRegenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
            weitereExporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportNetzdateiv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportMDBv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExportLZHBv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExportSonderprofildateiv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportSonderprofilMDBv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            dateipfadÖffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileLastv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExitv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuImportv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportNetzv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportShapev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportShapeAufneuenLayerv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportShapeDatenuebernahmev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinedienstev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteTopPlusOpenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteTopPlusGrauv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteAdvBasemapde = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteWMSv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteWFSv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteOpenStreetMapv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteBingv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteBingLuftbildv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteBingHybridv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinediensteBingStraßenv2 = new System.Windows.Forms.ToolStripMenuItem();
            hinweiskarteStarkregenHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            extremeEreignisseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            außergewöhnlicheEreignisseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportHintergrundbilderv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportStarkregenbibliothek = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportRegendateiv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportKostrav2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportMessdatenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuNotizenImportv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportTrockenwetterv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            weitereImporteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportHysparv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportExtparv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportZebparv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportLZHBv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportSonderprofildateiv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnalysev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuModelluebersichtv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFehlerWartungenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuModellpruefungv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            mnuFlaechenzuordnungv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFlaechenzuordnungalsKreisev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFlaechenzuordnungalsRechteckev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFlaechenzuordnungFlaechenmitGeometriev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFlaechenzuordnungFlaechenohneAbflussv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzShowZuordnungslinienv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            mnuSubnetzev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFließzeitv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuEinzugsgebietev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanalvolumenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            mnuLaengsschnittv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuBearbeitenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuMehrfachzuweisungv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            mnuKanalnetzv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanalnetzGrobnetzv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanalnetzPauschalkonzeptv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanalnetzIndividualkonzeptv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanalnetzFiktivesZentralbeckenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanalnetzHaltungsstrangUmbenennenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanalnetzObjekteUebertragenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanalnetzGenerierenv2 = new System.Windows.Forms.ToolStripMenuItem();
            bemessungRegenrückhalteraumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ringraumeinschränkungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuTrockenwetterv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuTrockenwetterEinzeleinleiterv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuTrockenwetterTWEinzugsgebietv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuTrockenwetterZeitmusterv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOberflaechenabflussv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOberflaechenabflussEinzelflaechenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
            mnuOberflaechenabflussAbflusskonzentrationsparameterv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOberflaechenabflussAbflussparameterv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOberflaechenabflussBodenklassenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentSchmutzfrachtV2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuBearbeitenSonstigeVerdunstungv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
            mnuOberflaechenabflussModellregenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOberflaechenabflussUeberregnungv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuA102 = new System.Windows.Forms.ToolStripMenuItem();
            mnuA102ErmittlungErforderlichesGesamtspeichervolumen = new System.Windows.Forms.ToolStripMenuItem();
            mnuBearbeitenSonstigev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuBearbeitenSonstigeExtranzeitschrittv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuBearbeitenSonstigeKoordinatenverschiebungv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuBearbeitenSonstigeDarstellungsprofilev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator49 = new System.Windows.Forms.ToolStripSeparator();
            mnuBearbeitenSonstigeGruppenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuBearbeitenSonstigeRisikoklassenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator72 = new System.Windows.Forms.ToolStripSeparator();
            mnuWerkzeugev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
            mnuPapierkorbv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSimulationv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSimulationHystemv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSimulationExtranv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator51 = new System.Windows.Forms.ToolStripSeparator();
            mnuSimulationZebevv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSimulationBemessungv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator52 = new System.Windows.Forms.ToolStripSeparator();
            mnuSimulationLangzeitv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSimulationOtterKoenigerv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator53 = new System.Windows.Forms.ToolStripSeparator();
            mnuSimulationExtran2Dv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator54 = new System.Windows.Forms.ToolStripSeparator();
            mnuSimulationHESimulationv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSimulationHEViewerv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSimulationJoblistev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtSuchenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator55 = new System.Windows.Forms.ToolStripSeparator();
            mnuAnsichtEinfaerbenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtFavoriteneinfaerbungErgebnissev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtElementauswahlNachFarbev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator56 = new System.Windows.Forms.ToolStripSeparator();
            mnuNetzansichtDarstellungsprofilev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtKoordinatenIgnorierenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator57 = new System.Windows.Forms.ToolStripSeparator();
            mnuAnsichtSpeichernv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtKopierenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtDruckenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasEinstellungenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasAlleFensterSchließenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator58 = new System.Windows.Forms.ToolStripSeparator();
            mnuExtrasProblemberichtv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasLizenzassistentv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasNachUpdatesSuchenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeInhaltv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeIndexv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeSuchenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator59 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeDokumentationv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator60 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeAufzaehlungenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator61 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeitwhHomepagev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeitwhProduktFAQv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfepelraRodatenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeitwhYoutubeKanalonlinev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator62 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeFehlerMeldenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator63 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeInfoÜberHEv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuTextBoxSucheV2 = new Evdania.Gui.Controls.AutocompleteTextbox();
            mnuEntwicklertoolsV2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuEntwicklerWerkUlfKonfigV2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuEntwicklerWerkUlfDefinV2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsSaveDarstellungsprofilV2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsLoadDarstellungsprofilV2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsShowSegmentklasse = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsShowBodenklasse2D = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsShowModellgrenze = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsShowDetailgebiet = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsShowBruchkante = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsShowGelaendeaenderung = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsObjektdialogAbflusshindernis = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsObjektdialogRandbedingung = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsObjektdialogKontrollquerschnitt = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsShowStrassenablauf = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsShowModellgeneratorParametersatz = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsActivateFogPro = new System.Windows.Forms.ToolStripMenuItem();
            mnuDeveloperTools2LicAssi = new System.Windows.Forms.ToolStripMenuItem();
            mnuDeveloperTools2FogEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
            menuStripObjekte = new System.Windows.Forms.MenuStrip();
            mnuKnoten = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchacht = new System.Windows.Forms.ToolStripMenuItem();
            mnuSpeicherschacht = new System.Windows.Forms.ToolStripMenuItem();
            mnuVersickerungselement = new System.Windows.Forms.ToolStripMenuItem();
            mnuAuslass = new System.Windows.Forms.ToolStripMenuItem();
            mnuAbzweig = new System.Windows.Forms.ToolStripMenuItem();
            mnuKanten = new System.Windows.Forms.ToolStripMenuItem();
            mnuHaltung = new System.Windows.Forms.ToolStripMenuItem();
            mnuPumpe = new System.Windows.Forms.ToolStripMenuItem();
            mnuWehr = new System.Windows.Forms.ToolStripMenuItem();
            mnuGrundSeitenauslass = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchieber = new System.Windows.Forms.ToolStripMenuItem();
            mnuDrossel = new System.Windows.Forms.ToolStripMenuItem();
            mnuQRegler = new System.Windows.Forms.ToolStripMenuItem();
            mnuHRegler = new System.Windows.Forms.ToolStripMenuItem();
            mnuSonderprofile = new System.Windows.Forms.ToolStripMenuItem();
            mnuElementeOffenSonderprofil = new System.Windows.Forms.ToolStripMenuItem();
            mnuProfilliste = new System.Windows.Forms.ToolStripMenuItem();
            mnuTrockenwetterabfluss = new System.Windows.Forms.ToolStripMenuItem();
            mnuEinzeleinleiter = new System.Windows.Forms.ToolStripMenuItem();
            mnuSiedlungstyp = new System.Windows.Forms.ToolStripMenuItem();
            mnuFremdwasserparameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuOberflaechenabfluss = new System.Windows.Forms.ToolStripMenuItem();
            mnuFlaeche = new System.Windows.Forms.ToolStripMenuItem();
            mnuFlurstueck = new System.Windows.Forms.ToolStripMenuItem();
            mnuEinzugsflaeche = new System.Windows.Forms.ToolStripMenuItem();
            mnuPauschalflaeche = new System.Windows.Forms.ToolStripMenuItem();
            mnuAussengebiet = new System.Windows.Forms.ToolStripMenuItem();
            mnuBodenklasse = new System.Windows.Forms.ToolStripMenuItem();
            mnuAbflussparameter = new System.Windows.Forms.ToolStripMenuItem();
            mnuRegenschreiber = new System.Windows.Forms.ToolStripMenuItem();
            mnuRegenreihe = new System.Windows.Forms.ToolStripMenuItem();
            mnuRegenraster = new System.Windows.Forms.ToolStripMenuItem();
            mnuRegenwasserbehandlung = new System.Windows.Forms.ToolStripMenuItem();
            mnuKostraDaten = new System.Windows.Forms.ToolStripMenuItem();
            mnuSonstiges = new System.Windows.Forms.ToolStripMenuItem();
            mnuGruppe = new System.Windows.Forms.ToolStripMenuItem();
            mnuSammelgruppe = new System.Windows.Forms.ToolStripMenuItem();
            mnuNotiz = new System.Windows.Forms.ToolStripMenuItem();
            mnuBauwerk = new System.Windows.Forms.ToolStripMenuItem();
            mnuStoffgroesse = new System.Windows.Forms.ToolStripMenuItem();
            mnuRisikoklassen = new System.Windows.Forms.ToolStripMenuItem();
            mnuMessdaten = new System.Windows.Forms.ToolStripMenuItem();
            mnuStrasse = new System.Windows.Forms.ToolStripMenuItem();
            mnuVariante = new System.Windows.Forms.ToolStripMenuItem();
            mnuRegeln = new System.Windows.Forms.ToolStripMenuItem();
            mnuVerdunstung = new System.Windows.Forms.ToolStripMenuItem();
            mnuZeitmuster = new System.Windows.Forms.ToolStripMenuItem();
            menuStripMain = new System.Windows.Forms.MenuStrip();
            mnuDatei = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportNetz = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImport = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportHysPar = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportExtPar = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportZebPar = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportSonderprofil = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportRegendatei = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportKostra = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportLZHB = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportTrockenwetter = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportShape = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportShapeAufNeuenLayer = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImortShapeDatenuebernahme = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileImportCsvSeperator = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImportMessdaten = new System.Windows.Forms.ToolStripMenuItem();
            noitzenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExport = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportNetzdatei = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportIsybau96K = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportIsy2006 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportIsy2013 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportIsy2017 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportGruppe = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportVariante = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportKosim = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportSWMM = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExportSonderprofildatei = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExportRegen = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportLZHB = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportSchachtkoordinaten = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExportNotizen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileLast = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            mnuBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            mnuElementLöschen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            mnuMehrfachzuweisung = new System.Windows.Forms.ToolStripMenuItem();
            mnuParameter = new System.Windows.Forms.ToolStripMenuItem();
            mnuParameterHystem = new System.Windows.Forms.ToolStripMenuItem();
            mnuParameterExtran = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            mnuParameterZebev = new System.Windows.Forms.ToolStripMenuItem();
            mnuParameterBemessung = new System.Windows.Forms.ToolStripMenuItem();
            mnuParameterLZSeparator = new System.Windows.Forms.ToolStripSeparator();
            mnuParameterLangzeit = new System.Windows.Forms.ToolStripMenuItem();
            mnuParameterOtterKoeniger = new System.Windows.Forms.ToolStripMenuItem();
            mnuParameter2DSeparator = new System.Windows.Forms.ToolStripSeparator();
            mnuParameter2D = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansicht = new System.Windows.Forms.ToolStripMenuItem();
            mnuIgnore0Coords = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzShowEinfaerbungen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItemFlaechenplan = new System.Windows.Forms.ToolStripMenuItem();
            alsKreiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            alsRechteckeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            flaechenMitGeometrieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            flaechenOhneAbflussHervorhebenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzShowZuordnungslinien = new System.Windows.Forms.ToolStripMenuItem();
            mnuGeoRefHintergrundbilder = new System.Windows.Forms.ToolStripMenuItem();
            testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            topPlusWebOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            webMapServiceWMSHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            wFSFeatureabrufToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openStreetMapLayerHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            bingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aerialLayerHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            hybridLayerHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            roadsLayerHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            mnuNetzansichtSuchen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            mnuEinfaerben = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtAuswahlNachFarbe = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtDarstellungsprofile = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            mnuNetzansichtSpeichern = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtKopieren = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtDrucken = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            mnuLaengsschnitt = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistenten = new System.Windows.Forms.ToolStripMenuItem();
            mnuAbflussKonzParameterAssistent = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentAbflussparameter = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentBodenklassen = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentDarstellungsprofile = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentEinzeleinleiter = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentFlaechen = new System.Windows.Forms.ToolStripMenuItem();
            eZGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentZeitschritt = new System.Windows.Forms.ToolStripMenuItem();
            fiktivesZentralbeckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            längsteFließzeitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentGrobnetz = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentGruppen = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentenIndiKonzept = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentKanalvolumen = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentKoordTransform = new System.Windows.Forms.ToolStripMenuItem();
            mnuModellregenAssist = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentSchmutzfracht = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentSubnetz = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentEinzugsgebiet = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentVerdunstung = new System.Windows.Forms.ToolStripMenuItem();
            mnuAssistentZeitmuster = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            mnuAssistentWerkzeuge = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtras = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasMeldungen = new System.Windows.Forms.ToolStripMenuItem();
            modellübersichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasModellprüfung = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            mnuExtrasJobListe = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            mnuExtrasPapierkorb = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            mnuExtrasSimulation = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasViewer = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            mnuExtrasProblembericht = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasLizenzassistent = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasUpdates = new System.Windows.Forms.ToolStripMenuItem();
            mnuFenster = new System.Windows.Forms.ToolStripMenuItem();
            mnuViewBaumansicht = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            nmuFensterAlleSchliessen = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfe = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeInhalt = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeIndex = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeSuchen = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeDoku = new System.Windows.Forms.ToolStripMenuItem();
            aufzählungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeHomepage = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeFAQ = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeRegendaten = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeYoutube = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            mnuEmail = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeAbout = new System.Windows.Forms.ToolStripMenuItem();
            mnuEntwicklertools = new System.Windows.Forms.ToolStripMenuItem();
            mnuEntwicklerWerkUlfKonfog = new System.Windows.Forms.ToolStripMenuItem();
            mnuEntwicklerWerkUlfDefin = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsSaveDarstellungsprofil = new System.Windows.Forms.ToolStripMenuItem();
            mnuDevToolsLoadDarstellungsprofil = new System.Windows.Forms.ToolStripMenuItem();
            toolStripZoomPanV2 = new System.Windows.Forms.ToolStrip();
            btnVorherigeAnsicht = new System.Windows.Forms.ToolStripButton();
            btnNaechsteAnsicht = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator65 = new System.Windows.Forms.ToolStripSeparator();
            btnOpen = new System.Windows.Forms.ToolStripButton();
            btnSave = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator66 = new System.Windows.Forms.ToolStripSeparator();
            btnToolDefault = new System.Windows.Forms.ToolStripButton();
            btnUnselect = new System.Windows.Forms.ToolStripButton();
            btnToolPan = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
            btnZoomTool = new System.Windows.Forms.ToolStripButton();
            btnZoomIn = new System.Windows.Forms.ToolStripButton();
            btnZoomOut = new System.Windows.Forms.ToolStripButton();
            btnZoomToFit = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator67 = new System.Windows.Forms.ToolStripSeparator();
            btnDarstellprofVerwalten = new System.Windows.Forms.ToolStripButton();
            cbDarstellungsprofile = new System.Windows.Forms.ToolStripComboBox();
            toolStripSeparator68 = new System.Windows.Forms.ToolStripSeparator();
            btnGruppenfilter = new System.Windows.Forms.ToolStripSplitButton();
            txtFiltertext = new System.Windows.Forms.ToolStripTextBox();
            btnGruppeAusSelection = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator69 = new System.Windows.Forms.ToolStripSeparator();
            btnEinfaerbenAnzeigen = new System.Windows.Forms.ToolStripButton();
            btnNetzelementeEinfaereben = new System.Windows.Forms.ToolStripButton();
            btnElemAuswahlNachFarbe = new System.Windows.Forms.ToolStripButton();
            btnResetColoring = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator70 = new System.Windows.Forms.ToolStripSeparator();
            btnDelSelected = new System.Windows.Forms.ToolStripButton();
            toolStripTextboxGeosuche = new System.Windows.Forms.ToolStripTextBox();
            toolStripButtonGeosucheExecute = new System.Windows.Forms.ToolStripButton();
            contextMenuListFenster = new System.Windows.Forms.ContextMenuStrip(components);
            toolStripMenuItemAlleSchliessen = new System.Windows.Forms.ToolStripMenuItem();
            imageListFenster = new System.Windows.Forms.ImageList(components);
            mnuElementeRegenreihe = new System.Windows.Forms.ToolStripMenuItem();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            c1CommandDockRight = new C1.Win.Command.C1CommandDock();
            c1DockingTabRight = new C1.Win.Command.C1DockingTab();
            tabPageOverview = new C1.Win.Command.C1DockingTabPage();
            tabBaumansicht = new System.Windows.Forms.TabControl();
            pageBaumansicht = new System.Windows.Forms.TabPage();
            ucEditorTreeView1 = new UCEditorTreeView();
            pageKartenansicht = new System.Windows.Forms.TabPage();
            mapLegend = new Legend();
            pageFenster = new System.Windows.Forms.TabPage();
            listViewFenster = new System.Windows.Forms.ListView();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            exportFileDialog = new System.Windows.Forms.SaveFileDialog();
            imageListFehler = new System.Windows.Forms.ImageList(components);
            saveBitmapDialog = new System.Windows.Forms.SaveFileDialog();
            c1SuperTooltip1 = new C1.Win.SuperTooltip.C1SuperTooltip(components);
            openShapeDialog = new System.Windows.Forms.OpenFileDialog();
            saveLayerDialog = new System.Windows.Forms.SaveFileDialog();
            openLayerDialog = new System.Windows.Forms.OpenFileDialog();
            bgWorkerCopyUnzipBeispieldaten = new System.ComponentModel.BackgroundWorker();
            toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            toolStripStatusView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dockBottom).BeginInit();
            dockBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dockTabDiagramm).BeginInit();
            menuStripMainV2.SuspendLayout();
            menuStripObjekte.SuspendLayout();
            menuStripMain.SuspendLayout();
            toolStripZoomPanV2.SuspendLayout();
            contextMenuListFenster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1CommandDockRight).BeginInit();
            c1CommandDockRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1DockingTabRight).BeginInit();
            c1DockingTabRight.SuspendLayout();
            tabPageOverview.SuspendLayout();
            tabBaumansicht.SuspendLayout();
            pageBaumansicht.SuspendLayout();
            pageKartenansicht.SuspendLayout();
            pageFenster.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            toolStripContainer1.BottomToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            toolStripContainer1.BottomToolStripPanel.Controls.Add(toolStripStatusView);
            // 
            // toolStripContainer1.ContentPanel
            // 
            toolStripContainer1.ContentPanel.Controls.Add(dockBottom);
            resources.ApplyResources(toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(toolStripContainer1, "toolStripContainer1");
            toolStripContainer1.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            toolStripContainer1.TopToolStripPanel.Controls.Add(menuStripMainV2);
            toolStripContainer1.TopToolStripPanel.Controls.Add(menuStripObjekte);
            toolStripContainer1.TopToolStripPanel.Controls.Add(menuStripMain);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStripZoomPanV2);
            // 
            // toolStripStatusView
            // 
            toolStripStatusView.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(toolStripStatusView, "toolStripStatusView");
            toolStripStatusView.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStripStatusView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblKoords, lblKoordX, txtKoordX, lblKoordY, txtKoordY, lblDocScale, txtboxDocScale, btnFehler, toolStripSeparator12, btnKBSAuswahl, btnHBSAuswahl });
            toolStripStatusView.Name = "toolStripStatusView";
            toolStripStatusView.Stretch = true;
            // 
            // lblKoords
            // 
            lblKoords.Name = "lblKoords";
            resources.ApplyResources(lblKoords, "lblKoords");
            // 
            // lblKoordX
            // 
            lblKoordX.Name = "lblKoordX";
            resources.ApplyResources(lblKoordX, "lblKoordX");
            // 
            // txtKoordX
            // 
            txtKoordX.Name = "txtKoordX";
            txtKoordX.ReadOnly = true;
            resources.ApplyResources(txtKoordX, "txtKoordX");
            // 
            // lblKoordY
            // 
            lblKoordY.Name = "lblKoordY";
            resources.ApplyResources(lblKoordY, "lblKoordY");
            // 
            // txtKoordY
            // 
            txtKoordY.Name = "txtKoordY";
            txtKoordY.ReadOnly = true;
            resources.ApplyResources(txtKoordY, "txtKoordY");
            // 
            // lblDocScale
            // 
            lblDocScale.Name = "lblDocScale";
            resources.ApplyResources(lblDocScale, "lblDocScale");
            // 
            // txtboxDocScale
            // 
            txtboxDocScale.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(txtboxDocScale, "txtboxDocScale");
            txtboxDocScale.Name = "txtboxDocScale";
            txtboxDocScale.Validated += txtboxDocScale_Validated;
            txtboxDocScale.TextChanged += txtboxDocScale_TextChanged;
            // 
            // btnFehler
            // 
            btnFehler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnFehler, "btnFehler");
            btnFehler.Name = "btnFehler";
            btnFehler.Click += mnuExtrasMeldungen_Click;
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(toolStripSeparator12, "toolStripSeparator12");
            // 
            // btnKBSAuswahl
            // 
            resources.ApplyResources(btnKBSAuswahl, "btnKBSAuswahl");
            btnKBSAuswahl.Name = "btnKBSAuswahl";
            btnKBSAuswahl.Click += btnKBSAuswahl_Click;
            // 
            // btnHBSAuswahl
            // 
            resources.ApplyResources(btnHBSAuswahl, "btnHBSAuswahl");
            btnHBSAuswahl.Name = "btnHBSAuswahl";
            btnHBSAuswahl.Click += btnHBZAuswahl_Click;
            // 
            // dockBottom
            // 
            dockBottom.AutoDockLeft = false;
            dockBottom.AutoDockRight = false;
            centralTabMinimumSize1.Width = 20;
            centralTabMinimumSize1.WidthType = System.Windows.Forms.SizeType.AutoSize;
            dockBottom.CentralTabMinimumSize = centralTabMinimumSize1;
            dockBottom.Controls.Add(dockTabDiagramm);
            resources.ApplyResources(dockBottom, "dockBottom");
            dockBottom.Id = 2;
            dockBottom.Name = "dockBottom";
            // 
            // dockTabDiagramm
            // 
            dockTabDiagramm.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            dockTabDiagramm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dockTabDiagramm.CanAutoHide = true;
            dockTabDiagramm.CanCloseTabs = true;
            dockTabDiagramm.CanMoveTabs = true;
            dockTabDiagramm.KeepClosedPages = false;
            resources.ApplyResources(dockTabDiagramm, "dockTabDiagramm");
            dockTabDiagramm.MultiLine = true;
            dockTabDiagramm.Name = "dockTabDiagramm";
            dockTabDiagramm.ShowCaption = true;
            dockTabDiagramm.TabSizeMode = C1.Win.Command.TabSizeModeEnum.FillToEnd;
            dockTabDiagramm.SizeChanged += dockTabDiagramm_SizeChanged;
            // 
            // menuStripMainV2
            // 
            menuStripMainV2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(menuStripMainV2, "menuStripMainV2");
            menuStripMainV2.Items.AddRange(new ToolStripItem[] { mnuDateiv2, mnuImportv2, mnuAnalysev2, mnuBearbeitenv2, mnuSimulationv2, mnuAnsichtv2, mnuExtrasv2, mnuHilfev2, mnuTextBoxSucheV2, mnuEntwicklertoolsV2 });
            menuStripMainV2.Name = "menuStripMainV2";
            // 
            // mnuDateiv2
            // 
            mnuDateiv2.DropDownItems.AddRange(new ToolStripItem[] { mnuFileNewv2, mnuFileOpenv2, mnuGipsOpenv2, mnuFileSavev2, mnuFileSaveAsv2, mnuFileClosev2, toolStripSeparator25, mnuFileExportv2, toolStripSeparator27, dateipfadÖffnenToolStripMenuItem, mnuFileLastv2, toolStripSeparator28, mnuFileExitv2 });
            mnuDateiv2.Name = "mnuDateiv2";
            resources.ApplyResources(mnuDateiv2, "mnuDateiv2");
            // 
            // mnuFileNewv2
            // 
            resources.ApplyResources(mnuFileNewv2, "mnuFileNewv2");
            mnuFileNewv2.Name = "mnuFileNewv2";
            mnuFileNewv2.Click += mnuFileNew_Click;
            // 
            // mnuFileOpenv2
            // 
            resources.ApplyResources(mnuFileOpenv2, "mnuFileOpenv2");
            mnuFileOpenv2.Name = "mnuFileOpenv2";
            mnuFileOpenv2.Click += mnuFileOpen_Click;
            // 
            // mnuGipsOpenv2
            // 
            resources.ApplyResources(mnuGipsOpenv2, "mnuGipsOpenv2");
            mnuGipsOpenv2.Name = "mnuGipsOpenv2";
            mnuGipsOpenv2.Click += mnuGipsOpenv2_Click;
            // 
            // mnuFileSavev2
            // 
            resources.ApplyResources(mnuFileSavev2, "mnuFileSavev2");
            mnuFileSavev2.Name = "mnuFileSavev2";
            mnuFileSavev2.Click += mnuFileSave_Click;
            // 
            // mnuFileSaveAsv2
            // 
            resources.ApplyResources(mnuFileSaveAsv2, "mnuFileSaveAsv2");
            mnuFileSaveAsv2.Name = "mnuFileSaveAsv2";
            mnuFileSaveAsv2.Click += mnuFileSaveAs_Click;
            // 
            // mnuFileClosev2
            // 
            mnuFileClosev2.Name = "mnuFileClosev2";
            resources.ApplyResources(mnuFileClosev2, "mnuFileClosev2");
            mnuFileClosev2.Click += mnuFileClose_Click;
            // 
            // toolStripSeparator25
            // 
            toolStripSeparator25.Name = "toolStripSeparator25";
            resources.ApplyResources(toolStripSeparator25, "toolStripSeparator25");
            // 
            // mnuFileExportv2
            // 
            mnuFileExportv2.DropDownItems.AddRange(new ToolStripItem[] { mnuFileExportGruppev2, mnuFileExportVariantev2, toolStripSeparator26, mnuFileExportIsybau24, mnuFileExportIsybau17v2, mnuFileExportIsybau13v2, mnuFileExportIsybau06v2, mnuFileExportIsybau96Kv2, mnuFileExportSWMMv2, toolStripSeparator44, mnuExportWeitereNotizen, mnuFileExportKosimv2, mnuFileExportRegenv2, toolStripSeparator46, weitereExporteToolStripMenuItem });
            mnuFileExportv2.Name = "mnuFileExportv2";
            resources.ApplyResources(mnuFileExportv2, "mnuFileExportv2");
            // 
            // mnuFileExportGruppev2
            // 
            mnuFileExportGruppev2.Name = "mnuFileExportGruppev2";
            resources.ApplyResources(mnuFileExportGruppev2, "mnuFileExportGruppev2");
            mnuFileExportGruppev2.Click += mnuFileExportGruppe_Click;
            // 
            // mnuFileExportVariantev2
            // 
            mnuFileExportVariantev2.Name = "mnuFileExportVariantev2";
            resources.ApplyResources(mnuFileExportVariantev2, "mnuFileExportVariantev2");
            mnuFileExportVariantev2.Click += mnuFileExportVariante_Click;
            // 
            // toolStripSeparator26
            // 
            toolStripSeparator26.Name = "toolStripSeparator26";
            resources.ApplyResources(toolStripSeparator26, "toolStripSeparator26");
            // 
            // mnuFileExportIsybau24
            // 
            mnuFileExportIsybau24.Name = "mnuFileExportIsybau24";
            resources.ApplyResources(mnuFileExportIsybau24, "mnuFileExportIsybau24");
            mnuFileExportIsybau24.Click += mnuFileExportIsybau24_Click;
            // 
            // mnuFileExportIsybau17v2
            // 
            mnuFileExportIsybau17v2.Name = "mnuFileExportIsybau17v2";
            resources.ApplyResources(mnuFileExportIsybau17v2, "mnuFileExportIsybau17v2");
            mnuFileExportIsybau17v2.Click += mnuFileExportIsy2017_Click;
            // 
            // mnuFileExportIsybau13v2
            // 
            mnuFileExportIsybau13v2.Name = "mnuFileExportIsybau13v2";
            resources.ApplyResources(mnuFileExportIsybau13v2, "mnuFileExportIsybau13v2");
            mnuFileExportIsybau13v2.Click += mnuFileExportIsy2013_Click;
            // 
            // mnuFileExportIsybau06v2
            // 
            mnuFileExportIsybau06v2.Name = "mnuFileExportIsybau06v2";
            resources.ApplyResources(mnuFileExportIsybau06v2, "mnuFileExportIsybau06v2");
            mnuFileExportIsybau06v2.Click += mnuFileExportIsy2006_Click;
            // 
            // mnuFileExportIsybau96Kv2
            // 
            mnuFileExportIsybau96Kv2.Name = "mnuFileExportIsybau96Kv2";
            resources.ApplyResources(mnuFileExportIsybau96Kv2, "mnuFileExportIsybau96Kv2");
            mnuFileExportIsybau96Kv2.Click += mnuFileExportIsybau96K_Click;
            // 
            // mnuFileExportSWMMv2
            // 
            mnuFileExportSWMMv2.Name = "mnuFileExportSWMMv2";
            resources.ApplyResources(mnuFileExportSWMMv2, "mnuFileExportSWMMv2");
            mnuFileExportSWMMv2.Click += mnuFileExportSWMM_Click;
            // 
            // toolStripSeparator44
            // 
            toolStripSeparator44.Name = "toolStripSeparator44";
            resources.ApplyResources(toolStripSeparator44, "toolStripSeparator44");
            // 
            // mnuExportWeitereNotizen
            // 
            mnuExportWeitereNotizen.Name = "mnuExportWeitereNotizen";
            resources.ApplyResources(mnuExportWeitereNotizen, "mnuExportWeitereNotizen");
            mnuExportWeitereNotizen.Click += mnuExportWeitereNotizen_Click;
            // 
            // mnuFileExportKosimv2
            // 
            mnuFileExportKosimv2.Name = "mnuFileExportKosimv2";
            resources.ApplyResources(mnuFileExportKosimv2, "mnuFileExportKosimv2");
            mnuFileExportKosimv2.Click += mnuFileExportKosim_Click;
            // 
            // mnuFileExportRegenv2
            // 
            mnuFileExportRegenv2.Name = "mnuFileExportRegenv2";
            resources.ApplyResources(mnuFileExportRegenv2, "mnuFileExportRegenv2");
            mnuFileExportRegenv2.Click += mnuFileExportRegen_Click;
            // 
            // toolStripSeparator46
            // 
            toolStripSeparator46.Name = "toolStripSeparator46";
            resources.ApplyResources(toolStripSeparator46, "toolStripSeparator46");
            // 
            // weitereExporteToolStripMenuItem
            // 
            weitereExporteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuFileExportNetzdateiv2, mnuFileExportMDBv2, toolStripSeparator45, mnuFileExportLZHBv2, toolStripSeparator47, mnuFileExportSonderprofildateiv2, mnuFileExportSonderprofilMDBv2 });
            weitereExporteToolStripMenuItem.Name = "weitereExporteToolStripMenuItem";
            resources.ApplyResources(weitereExporteToolStripMenuItem, "weitereExporteToolStripMenuItem");
            // 
            // mnuFileExportNetzdateiv2
            // 
            mnuFileExportNetzdateiv2.Name = "mnuFileExportNetzdateiv2";
            resources.ApplyResources(mnuFileExportNetzdateiv2, "mnuFileExportNetzdateiv2");
            mnuFileExportNetzdateiv2.Click += mnuFileExportNetzdatei_Click;
            // 
            // mnuFileExportMDBv2
            // 
            mnuFileExportMDBv2.Name = "mnuFileExportMDBv2";
            resources.ApplyResources(mnuFileExportMDBv2, "mnuFileExportMDBv2");
            mnuFileExportMDBv2.Click += mnuFileExportMDB_Click;
            // 
            // toolStripSeparator45
            // 
            toolStripSeparator45.Name = "toolStripSeparator45";
            resources.ApplyResources(toolStripSeparator45, "toolStripSeparator45");
            // 
            // mnuFileExportLZHBv2
            // 
            mnuFileExportLZHBv2.Name = "mnuFileExportLZHBv2";
            resources.ApplyResources(mnuFileExportLZHBv2, "mnuFileExportLZHBv2");
            mnuFileExportLZHBv2.Click += mnuFileExportLZHB_Click;
            // 
            // toolStripSeparator47
            // 
            toolStripSeparator47.Name = "toolStripSeparator47";
            resources.ApplyResources(toolStripSeparator47, "toolStripSeparator47");
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
