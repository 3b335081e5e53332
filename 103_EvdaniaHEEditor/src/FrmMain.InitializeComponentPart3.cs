/*
 * Sets up the main form's menu strips and their drop-down items, applying localized resources and
 * wiring click handlers; many object items share mnuObjektDialog_Click and differ only in their
 * Tag string.
 */
using Evdania.Basestructures;
using Evdania.Gis.Editor;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using System;
using System.Windows.Forms;


namespace Evdania.HE_Editor
{
	public partial class FrmMain : FrmBasis, INetzansichtOwner, IEvdaniaSucheInNetzansicht, INetzansichtGruppe, INetzansichtULF, INetzansichtOwnerEditor, INetzansichtOwnerEditorEinstellungen, IFrmEditorMain_Ext, IFrmEditorMain, IAcad_GetCoords, IGoDia_GetCoords, IGetClickCoords, IDockPageContainer, HEManagerInterface.IFrmMain, IMainFormUpdateInfo, IEvdaniaShowObjDialog
	{
		/// <summary>
		/// Every menu field used here must already be constructed, since the method only configures
		/// and links existing items.
		/// </summary>
		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			mnuHilfeInfoÜberHEv2.Click += new System.EventHandler(mnuHilfeAbout_Click);
			mnuTextBoxSucheV2.AutoCompleteSourceNetzObjekte = null;
			mnuTextBoxSucheV2.AutoToolTip = true;
			mnuTextBoxSucheV2.ForeColor = System.Drawing.SystemColors.WindowFrame;
			mnuTextBoxSucheV2.Name = "mnuTextBoxSucheV2";
			mnuTextBoxSucheV2.ShowFormAction = null;
			componentResourceManager.ApplyResources(mnuTextBoxSucheV2, "mnuTextBoxSucheV2");
			mnuTextBoxSucheV2.SelectEvent += new Evdania.Gui.Controls.AutocompleteTextbox.SelectEventHandler(mnuTextBoxSucheV2_SelectEvent);
			mnuTextBoxSucheV2.Enter += new System.EventHandler(mnuTextBoxSucheV2_Enter);
			mnuEntwicklertoolsV2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuEntwicklerWerkUlfKonfigV2,
				mnuEntwicklerWerkUlfDefinV2,
				mnuDevToolsSaveDarstellungsprofilV2,
				mnuDevToolsLoadDarstellungsprofilV2,
				mnuDevToolsShowSegmentklasse,
				mnuDevToolsShowBodenklasse2D,
				mnuDevToolsShowModellgrenze,
				mnuDevToolsShowDetailgebiet,
				mnuDevToolsShowBruchkante,
				mnuDevToolsShowGelaendeaenderung,
				mnuDevToolsObjektdialogAbflusshindernis,
				mnuDevToolsObjektdialogRandbedingung,
				mnuDevToolsObjektdialogKontrollquerschnitt,
				mnuDevToolsShowStrassenablauf,
				mnuDevToolsShowModellgeneratorParametersatz,
				mnuDevToolsActivateFogPro,
				mnuDeveloperTools2LicAssi,
				mnuDeveloperTools2FogEinstellungen
			});
			mnuEntwicklertoolsV2.Name = "mnuEntwicklertoolsV2";
			componentResourceManager.ApplyResources(mnuEntwicklertoolsV2, "mnuEntwicklertoolsV2");
			mnuEntwicklerWerkUlfKonfigV2.Name = "mnuEntwicklerWerkUlfKonfigV2";
			componentResourceManager.ApplyResources(mnuEntwicklerWerkUlfKonfigV2, "mnuEntwicklerWerkUlfKonfigV2");
			mnuEntwicklerWerkUlfKonfigV2.Click += new System.EventHandler(mnuEntwicklerWerkUlfKonfig_Click);
			mnuEntwicklerWerkUlfDefinV2.Name = "mnuEntwicklerWerkUlfDefinV2";
			componentResourceManager.ApplyResources(mnuEntwicklerWerkUlfDefinV2, "mnuEntwicklerWerkUlfDefinV2");
			mnuEntwicklerWerkUlfDefinV2.Click += new System.EventHandler(mnuEntwicklerWerkUlfDefin_Click);
			mnuDevToolsSaveDarstellungsprofilV2.Name = "mnuDevToolsSaveDarstellungsprofilV2";
			componentResourceManager.ApplyResources(mnuDevToolsSaveDarstellungsprofilV2, "mnuDevToolsSaveDarstellungsprofilV2");
			mnuDevToolsSaveDarstellungsprofilV2.Click += new System.EventHandler(mnuDevToolsSaveDarstellungsprofil_Click);
			mnuDevToolsLoadDarstellungsprofilV2.Name = "mnuDevToolsLoadDarstellungsprofilV2";
			componentResourceManager.ApplyResources(mnuDevToolsLoadDarstellungsprofilV2, "mnuDevToolsLoadDarstellungsprofilV2");
			mnuDevToolsLoadDarstellungsprofilV2.Click += new System.EventHandler(mnuDevToolsLoadDarstellungsprofil_Click);
			mnuDevToolsShowSegmentklasse.Name = "mnuDevToolsShowSegmentklasse";
			componentResourceManager.ApplyResources(mnuDevToolsShowSegmentklasse, "mnuDevToolsShowSegmentklasse");
			mnuDevToolsShowSegmentklasse.Tag = "FrmSegmentklasse";
			mnuDevToolsShowSegmentklasse.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsShowBodenklasse2D.Name = "mnuDevToolsShowBodenklasse2D";
			componentResourceManager.ApplyResources(mnuDevToolsShowBodenklasse2D, "mnuDevToolsShowBodenklasse2D");
			mnuDevToolsShowBodenklasse2D.Tag = "FrmBodenklasse2D";
			mnuDevToolsShowBodenklasse2D.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsShowModellgrenze.Name = "mnuDevToolsShowModellgrenze";
			componentResourceManager.ApplyResources(mnuDevToolsShowModellgrenze, "mnuDevToolsShowModellgrenze");
			mnuDevToolsShowModellgrenze.Tag = "Modellgrenze2DDO";
			mnuDevToolsShowModellgrenze.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsShowDetailgebiet.Name = "mnuDevToolsShowDetailgebiet";
			componentResourceManager.ApplyResources(mnuDevToolsShowDetailgebiet, "mnuDevToolsShowDetailgebiet");
			mnuDevToolsShowDetailgebiet.Tag = "DetailgebietDO";
			mnuDevToolsShowDetailgebiet.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsShowBruchkante.Name = "mnuDevToolsShowBruchkante";
			componentResourceManager.ApplyResources(mnuDevToolsShowBruchkante, "mnuDevToolsShowBruchkante");
			mnuDevToolsShowBruchkante.Tag = "BruchkanteDO";
			mnuDevToolsShowBruchkante.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsShowGelaendeaenderung.Name = "mnuDevToolsShowGelaendeaenderung";
			componentResourceManager.ApplyResources(mnuDevToolsShowGelaendeaenderung, "mnuDevToolsShowGelaendeaenderung");
			mnuDevToolsShowGelaendeaenderung.Tag = "GelaendeaenderungDO";
			mnuDevToolsShowGelaendeaenderung.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsObjektdialogAbflusshindernis.Name = "mnuDevToolsObjektdialogAbflusshindernis";
			componentResourceManager.ApplyResources(mnuDevToolsObjektdialogAbflusshindernis, "mnuDevToolsObjektdialogAbflusshindernis");
			mnuDevToolsObjektdialogAbflusshindernis.Tag = "Abflusshindernis2DDO";
			mnuDevToolsObjektdialogAbflusshindernis.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsObjektdialogRandbedingung.Name = "mnuDevToolsObjektdialogRandbedingung";
			componentResourceManager.ApplyResources(mnuDevToolsObjektdialogRandbedingung, "mnuDevToolsObjektdialogRandbedingung");
			mnuDevToolsObjektdialogRandbedingung.Tag = "RandbedingungDO";
			mnuDevToolsObjektdialogRandbedingung.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsObjektdialogKontrollquerschnitt.Name = "mnuDevToolsObjektdialogKontrollquerschnitt";
			componentResourceManager.ApplyResources(mnuDevToolsObjektdialogKontrollquerschnitt, "mnuDevToolsObjektdialogKontrollquerschnitt");
			mnuDevToolsObjektdialogKontrollquerschnitt.Tag = "KontrollquerschnittDO";
			mnuDevToolsObjektdialogKontrollquerschnitt.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsShowStrassenablauf.Name = "mnuDevToolsShowStrassenablauf";
			componentResourceManager.ApplyResources(mnuDevToolsShowStrassenablauf, "mnuDevToolsShowStrassenablauf");
			mnuDevToolsShowStrassenablauf.Tag = "StrassenablaufDO";
			mnuDevToolsShowStrassenablauf.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsShowModellgeneratorParametersatz.Name = "mnuDevToolsShowModellgeneratorParametersatz";
			componentResourceManager.ApplyResources(mnuDevToolsShowModellgeneratorParametersatz, "mnuDevToolsShowModellgeneratorParametersatz");
			mnuDevToolsShowModellgeneratorParametersatz.Tag = "FrmModellgeneratorparametersatz";
			mnuDevToolsShowModellgeneratorParametersatz.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDevToolsActivateFogPro.Name = "mnuDevToolsActivateFogPro";
			componentResourceManager.ApplyResources(mnuDevToolsActivateFogPro, "mnuDevToolsActivateFogPro");
			mnuDevToolsActivateFogPro.Click += new System.EventHandler(mnuDevToolsActivateFogPro_Click);
			mnuDeveloperTools2LicAssi.Name = "mnuDeveloperTools2LicAssi";
			componentResourceManager.ApplyResources(mnuDeveloperTools2LicAssi, "mnuDeveloperTools2LicAssi");
			mnuDeveloperTools2LicAssi.Click += new System.EventHandler(mnuDeveloperTools2LicAssi_Click);
			mnuDeveloperTools2FogEinstellungen.Name = "mnuDeveloperTools2FogEinstellungen";
			componentResourceManager.ApplyResources(mnuDeveloperTools2FogEinstellungen, "mnuDeveloperTools2FogEinstellungen");
			mnuDeveloperTools2FogEinstellungen.Click += new System.EventHandler(mnuDeveloperTools2FogEinstellungen_Click);
			menuStripObjekte.BackColor = System.Drawing.SystemColors.Control;
			componentResourceManager.ApplyResources(menuStripObjekte, "menuStripObjekte");
			menuStripObjekte.ImageScalingSize = new System.Drawing.Size(20, 20);
			menuStripObjekte.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuKnoten,
				mnuKanten,
				mnuTrockenwetterabfluss,
				mnuOberflaechenabfluss,
				mnuSonstiges
			});
			menuStripObjekte.Name = "menuStripObjekte";
			mnuKnoten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuSchacht,
				mnuSpeicherschacht,
				mnuVersickerungselement,
				mnuAuslass,
				mnuAbzweig
			});
			mnuKnoten.Name = "mnuKnoten";
			componentResourceManager.ApplyResources(mnuKnoten, "mnuKnoten");
			mnuSchacht.Name = "mnuSchacht";
			componentResourceManager.ApplyResources(mnuSchacht, "mnuSchacht");
			mnuSchacht.Tag = "SchachtDO";
			mnuSchacht.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuSpeicherschacht.Name = "mnuSpeicherschacht";
			componentResourceManager.ApplyResources(mnuSpeicherschacht, "mnuSpeicherschacht");
			mnuSpeicherschacht.Tag = "SpeicherschachtDO";
			mnuSpeicherschacht.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuVersickerungselement.Name = "mnuVersickerungselement";
			componentResourceManager.ApplyResources(mnuVersickerungselement, "mnuVersickerungselement");
			mnuVersickerungselement.Tag = "VersickerungselementDO";
			mnuVersickerungselement.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuAuslass.Name = "mnuAuslass";
			componentResourceManager.ApplyResources(mnuAuslass, "mnuAuslass");
			mnuAuslass.Tag = "AuslassDO";
			mnuAuslass.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuAbzweig.Name = "mnuAbzweig";
			componentResourceManager.ApplyResources(mnuAbzweig, "mnuAbzweig");
			mnuAbzweig.Tag = "FrmAbzweig";
			mnuAbzweig.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuKanten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuHaltung,
				mnuPumpe,
				mnuWehr,
				mnuGrundSeitenauslass,
				mnuSchieber,
				mnuDrossel,
				mnuQRegler,
				mnuHRegler,
				mnuSonderprofile,
				mnuElementeOffenSonderprofil,
				mnuProfilliste
			});
			mnuKanten.Name = "mnuKanten";
			componentResourceManager.ApplyResources(mnuKanten, "mnuKanten");
			mnuHaltung.Name = "mnuHaltung";
			componentResourceManager.ApplyResources(mnuHaltung, "mnuHaltung");
			mnuHaltung.Tag = "RohrDO";
			mnuHaltung.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuPumpe.Name = "mnuPumpe";
			componentResourceManager.ApplyResources(mnuPumpe, "mnuPumpe");
			mnuPumpe.Tag = "PumpeDO";
			mnuPumpe.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuWehr.Name = "mnuWehr";
			componentResourceManager.ApplyResources(mnuWehr, "mnuWehr");
			mnuWehr.Tag = "WehrDO";
			mnuWehr.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuGrundSeitenauslass.Name = "mnuGrundSeitenauslass";
			componentResourceManager.ApplyResources(mnuGrundSeitenauslass, "mnuGrundSeitenauslass");
			mnuGrundSeitenauslass.Tag = "GrundSeitenauslassDO";
			mnuGrundSeitenauslass.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuSchieber.Name = "mnuSchieber";
			componentResourceManager.ApplyResources(mnuSchieber, "mnuSchieber");
			mnuSchieber.Tag = "SchieberDO";
			mnuSchieber.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuDrossel.Name = "mnuDrossel";
			componentResourceManager.ApplyResources(mnuDrossel, "mnuDrossel");
			mnuDrossel.Tag = "DrosselDO";
			mnuDrossel.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuQRegler.Name = "mnuQRegler";
			componentResourceManager.ApplyResources(mnuQRegler, "mnuQRegler");
			mnuQRegler.Tag = "QReglerDO";
			mnuQRegler.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuHRegler.Name = "mnuHRegler";
			componentResourceManager.ApplyResources(mnuHRegler, "mnuHRegler");
			mnuHRegler.Tag = "HReglerDO";
			mnuHRegler.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuSonderprofile.Name = "mnuSonderprofile";
			componentResourceManager.ApplyResources(mnuSonderprofile, "mnuSonderprofile");
			mnuSonderprofile.Tag = "FrmProfil";
			mnuSonderprofile.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuElementeOffenSonderprofil.Name = "mnuElementeOffenSonderprofil";
			componentResourceManager.ApplyResources(mnuElementeOffenSonderprofil, "mnuElementeOffenSonderprofil");
			mnuElementeOffenSonderprofil.Tag = "FrmGerinne";
			mnuElementeOffenSonderprofil.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuProfilliste.Name = "mnuProfilliste";
			componentResourceManager.ApplyResources(mnuProfilliste, "mnuProfilliste");
			mnuProfilliste.Tag = "FrmProfilListe";
			mnuProfilliste.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuTrockenwetterabfluss.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuEinzeleinleiter,
				mnuSiedlungstyp,
				mnuFremdwasserparameterToolStripMenuItem
			});
			mnuTrockenwetterabfluss.Name = "mnuTrockenwetterabfluss";
			componentResourceManager.ApplyResources(mnuTrockenwetterabfluss, "mnuTrockenwetterabfluss");
			mnuEinzeleinleiter.Name = "mnuEinzeleinleiter";
			componentResourceManager.ApplyResources(mnuEinzeleinleiter, "mnuEinzeleinleiter");
			mnuEinzeleinleiter.Tag = "EinzeleinleiterDO";
			mnuEinzeleinleiter.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuSiedlungstyp.Name = "mnuSiedlungstyp";
			componentResourceManager.ApplyResources(mnuSiedlungstyp, "mnuSiedlungstyp");
			mnuSiedlungstyp.Tag = "FrmTeileinzugsgebiet";
			mnuSiedlungstyp.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuFremdwasserparameterToolStripMenuItem.Name = "mnuFremdwasserparameterToolStripMenuItem";
			componentResourceManager.ApplyResources(mnuFremdwasserparameterToolStripMenuItem, "mnuFremdwasserparameterToolStripMenuItem");
			mnuFremdwasserparameterToolStripMenuItem.Tag = "FremdwasserParameterDO";
			mnuFremdwasserparameterToolStripMenuItem.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuOberflaechenabfluss.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuFlaeche,
				mnuFlurstueck,
				mnuEinzugsflaeche,
				mnuPauschalflaeche,
				mnuAussengebiet,
				mnuBodenklasse,
				mnuAbflussparameter,
				mnuRegenschreiber,
				mnuRegenreihe,
				mnuRegenraster,
				mnuRegenwasserbehandlung,
				mnuKostraDaten
			});
			mnuOberflaechenabfluss.Name = "mnuOberflaechenabfluss";
			componentResourceManager.ApplyResources(mnuOberflaechenabfluss, "mnuOberflaechenabfluss");
			mnuFlaeche.Name = "mnuFlaeche";
			componentResourceManager.ApplyResources(mnuFlaeche, "mnuFlaeche");
			mnuFlaeche.Tag = "FlaecheDO";
			mnuFlaeche.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuFlurstueck.Name = "mnuFlurstueck";
			componentResourceManager.ApplyResources(mnuFlurstueck, "mnuFlurstueck");
			mnuFlurstueck.Tag = "FrmFlurstueck";
			mnuFlurstueck.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuEinzugsflaeche.Name = "mnuEinzugsflaeche";
			componentResourceManager.ApplyResources(mnuEinzugsflaeche, "mnuEinzugsflaeche");
			mnuEinzugsflaeche.Tag = "GipsEinzugsflaecheDO";
			mnuEinzugsflaeche.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuPauschalflaeche.Name = "mnuPauschalflaeche";
			componentResourceManager.ApplyResources(mnuPauschalflaeche, "mnuPauschalflaeche");
			mnuPauschalflaeche.Tag = "PauschalflaecheDO";
			mnuPauschalflaeche.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuAussengebiet.Name = "mnuAussengebiet";
			componentResourceManager.ApplyResources(mnuAussengebiet, "mnuAussengebiet");
			mnuAussengebiet.Tag = "AussengebietDO";
			mnuAussengebiet.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuBodenklasse.Name = "mnuBodenklasse";
			componentResourceManager.ApplyResources(mnuBodenklasse, "mnuBodenklasse");
			mnuBodenklasse.Tag = "BodenklasseDO";
			mnuBodenklasse.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuAbflussparameter.Name = "mnuAbflussparameter";
			componentResourceManager.ApplyResources(mnuAbflussparameter, "mnuAbflussparameter");
			mnuAbflussparameter.Tag = "AbflussParameterDO";
			mnuAbflussparameter.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuRegenschreiber.Name = "mnuRegenschreiber";
			componentResourceManager.ApplyResources(mnuRegenschreiber, "mnuRegenschreiber");
			mnuRegenschreiber.Tag = "RegenschreiberDO";
			mnuRegenschreiber.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuRegenreihe.Name = "mnuRegenreihe";
			componentResourceManager.ApplyResources(mnuRegenreihe, "mnuRegenreihe");
			mnuRegenreihe.Tag = "FrmRegenreihe";
			mnuRegenreihe.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuRegenraster.Name = "mnuRegenraster";
			componentResourceManager.ApplyResources(mnuRegenraster, "mnuRegenraster");
			mnuRegenraster.Tag = "FrmRegenraster";
			mnuRegenraster.Click += new System.EventHandler(mnuRegenraster_Click);
			mnuRegenwasserbehandlung.Name = "mnuRegenwasserbehandlung";
			componentResourceManager.ApplyResources(mnuRegenwasserbehandlung, "mnuRegenwasserbehandlung");
			mnuRegenwasserbehandlung.Tag = "RegenwasserbehandlungDO";
			mnuRegenwasserbehandlung.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuKostraDaten.Name = "mnuKostraDaten";
			componentResourceManager.ApplyResources(mnuKostraDaten, "mnuKostraDaten");
			mnuKostraDaten.Tag = "KostraDO";
			mnuKostraDaten.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuSonstiges.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuGruppe,
				mnuSammelgruppe,
				mnuNotiz,
				mnuBauwerk,
				mnuStoffgroesse,
				mnuRisikoklassen,
				mnuMessdaten,
				mnuStrasse,
				mnuVariante,
				mnuRegeln,
				mnuVerdunstung,
				mnuZeitmuster
			});
			mnuSonstiges.Name = "mnuSonstiges";
			componentResourceManager.ApplyResources(mnuSonstiges, "mnuSonstiges");
			mnuGruppe.Name = "mnuGruppe";
			componentResourceManager.ApplyResources(mnuGruppe, "mnuGruppe");
			mnuGruppe.Tag = "GruppeDO";
			mnuGruppe.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuSammelgruppe.Name = "mnuSammelgruppe";
			componentResourceManager.ApplyResources(mnuSammelgruppe, "mnuSammelgruppe");
			mnuSammelgruppe.Tag = "MetagruppeDO";
			mnuSammelgruppe.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuNotiz.Name = "mnuNotiz";
			componentResourceManager.ApplyResources(mnuNotiz, "mnuNotiz");
			mnuNotiz.Tag = "NotizDO";
			mnuNotiz.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuBauwerk.Name = "mnuBauwerk";
			componentResourceManager.ApplyResources(mnuBauwerk, "mnuBauwerk");
			mnuBauwerk.Tag = "BauwerkDO";
			mnuBauwerk.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuStoffgroesse.Name = "mnuStoffgroesse";
			componentResourceManager.ApplyResources(mnuStoffgroesse, "mnuStoffgroesse");
			mnuStoffgroesse.Tag = "StoffgroesseDO";
			mnuStoffgroesse.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuRisikoklassen.Name = "mnuRisikoklassen";
			componentResourceManager.ApplyResources(mnuRisikoklassen, "mnuRisikoklassen");
			mnuRisikoklassen.Tag = "FrmRisikoklasse";
			mnuRisikoklassen.Click += new System.EventHandler(mnuRisikoklassen_Click);
			mnuMessdaten.Name = "mnuMessdaten";
			componentResourceManager.ApplyResources(mnuMessdaten, "mnuMessdaten");
			mnuMessdaten.Tag = "MessdatenDO";
			mnuMessdaten.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuStrasse.Name = "mnuStrasse";
			componentResourceManager.ApplyResources(mnuStrasse, "mnuStrasse");
			mnuStrasse.Tag = "StrasseDO";
			mnuStrasse.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuVariante.Name = "mnuVariante";
			componentResourceManager.ApplyResources(mnuVariante, "mnuVariante");
			mnuVariante.Tag = "MetagruppeVarianteDO";
			mnuVariante.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuRegeln.Name = "mnuRegeln";
			componentResourceManager.ApplyResources(mnuRegeln, "mnuRegeln");
			mnuRegeln.Tag = "RegelDO";
			mnuRegeln.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuVerdunstung.Name = "mnuVerdunstung";
			componentResourceManager.ApplyResources(mnuVerdunstung, "mnuVerdunstung");
			mnuVerdunstung.Tag = "VerdunstungDO";
			mnuVerdunstung.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuZeitmuster.Name = "mnuZeitmuster";
			componentResourceManager.ApplyResources(mnuZeitmuster, "mnuZeitmuster");
			mnuZeitmuster.Tag = "FrmZeitmuster";
			mnuZeitmuster.Click += new System.EventHandler(mnuObjektDialog_Click);
			menuStripMain.BackColor = System.Drawing.SystemColors.Control;
			componentResourceManager.ApplyResources(menuStripMain, "menuStripMain");
			menuStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuDatei,
				mnuBearbeiten,
				mnuParameter,
				mnuNetzansicht,
				mnuAssistenten,
				mnuExtras,
				mnuFenster,
				mnuHilfe,
				mnuEntwicklertools
			});
			menuStripMain.Name = "menuStripMain";
			menuStripMain.MenuActivate += new System.EventHandler(menuStrip1_MenuActivate);
			mnuDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuFileNew,
				mnuFileOpen,
				mnuFileSave,
				mnuFileSaveAs,
				mnuFileClose,
				toolStripSeparator2,
				mnuFileImportNetz,
				mnuFileImport,
				toolStripSeparator4,
				mnuFileExport,
				toolStripSeparator1,
				mnuFileLast,
				toolStripSeparator3,
				mnuFileExit
			});
			mnuDatei.Name = "mnuDatei";
			componentResourceManager.ApplyResources(mnuDatei, "mnuDatei");
			mnuDatei.DropDownOpening += new System.EventHandler(dateiToolStripMenuItem_DropDownOpening);
			mnuFileNew.Name = "mnuFileNew";
			componentResourceManager.ApplyResources(mnuFileNew, "mnuFileNew");
			mnuFileNew.Click += new System.EventHandler(mnuFileNew_Click);
			mnuFileOpen.Name = "mnuFileOpen";
			componentResourceManager.ApplyResources(mnuFileOpen, "mnuFileOpen");
			mnuFileOpen.Click += new System.EventHandler(mnuFileOpen_Click);
			mnuFileSave.Name = "mnuFileSave";
			componentResourceManager.ApplyResources(mnuFileSave, "mnuFileSave");
			mnuFileSave.Click += new System.EventHandler(mnuFileSave_Click);
			mnuFileSaveAs.Name = "mnuFileSaveAs";
			componentResourceManager.ApplyResources(mnuFileSaveAs, "mnuFileSaveAs");
			mnuFileSaveAs.Click += new System.EventHandler(mnuFileSaveAs_Click);
			mnuFileClose.Name = "mnuFileClose";
			componentResourceManager.ApplyResources(mnuFileClose, "mnuFileClose");
			mnuFileClose.Click += new System.EventHandler(mnuFileClose_Click);
			toolStripSeparator2.Name = "toolStripSeparator2";
			componentResourceManager.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			mnuFileImportNetz.Name = "mnuFileImportNetz";
			componentResourceManager.ApplyResources(mnuFileImportNetz, "mnuFileImportNetz");
			mnuFileImportNetz.Click += new System.EventHandler(mnuFileImportNetz_Click);
			mnuFileImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuFileImportHysPar,
				mnuFileImportExtPar,
				mnuFileImportZebPar,
				toolStripSeparator19,
				mnuFileImportSonderprofil,
				mnuFileImportRegendatei,
				mnuFileImportKostra,
				mnuFileImportLZHB,
				mnuFileImportTrockenwetter,
				mnuFileImportShape,
				mnuFileImportCsvSeperator,
				mnuFileImportMessdaten,
				noitzenToolStripMenuItem
			});
			mnuFileImport.Name = "mnuFileImport";
			componentResourceManager.ApplyResources(mnuFileImport, "mnuFileImport");
			mnuFileImportHysPar.Name = "mnuFileImportHysPar";
			componentResourceManager.ApplyResources(mnuFileImportHysPar, "mnuFileImportHysPar");
			mnuFileImportHysPar.Click += new System.EventHandler(mnuFileImportHysPar_Click);
			mnuFileImportExtPar.Name = "mnuFileImportExtPar";
			componentResourceManager.ApplyResources(mnuFileImportExtPar, "mnuFileImportExtPar");
			mnuFileImportExtPar.Click += new System.EventHandler(mnuFileImportExtPar_Click);
			mnuFileImportZebPar.Name = "mnuFileImportZebPar";
			componentResourceManager.ApplyResources(mnuFileImportZebPar, "mnuFileImportZebPar");
			mnuFileImportZebPar.Click += new System.EventHandler(mnuFileImportZebPar_Click);
			toolStripSeparator19.Name = "toolStripSeparator19";
			componentResourceManager.ApplyResources(toolStripSeparator19, "toolStripSeparator19");
			mnuFileImportSonderprofil.Name = "mnuFileImportSonderprofil";
			componentResourceManager.ApplyResources(mnuFileImportSonderprofil, "mnuFileImportSonderprofil");
			mnuFileImportSonderprofil.Click += new System.EventHandler(mnuFileImportSonderprofil_Click);
			mnuFileImportRegendatei.Name = "mnuFileImportRegendatei";
			componentResourceManager.ApplyResources(mnuFileImportRegendatei, "mnuFileImportRegendatei");
			mnuFileImportRegendatei.Click += new System.EventHandler(mnuFileImportRegendatei_Click);
			mnuFileImportKostra.Name = "mnuFileImportKostra";
			componentResourceManager.ApplyResources(mnuFileImportKostra, "mnuFileImportKostra");
			mnuFileImportKostra.Click += new System.EventHandler(mnuFileImportKostra_Click);
			mnuFileImportLZHB.Name = "mnuFileImportLZHB";
			componentResourceManager.ApplyResources(mnuFileImportLZHB, "mnuFileImportLZHB");
			mnuFileImportLZHB.Click += new System.EventHandler(mnuFileImportLZHB_Click);
			mnuFileImportTrockenwetter.Name = "mnuFileImportTrockenwetter";
			componentResourceManager.ApplyResources(mnuFileImportTrockenwetter, "mnuFileImportTrockenwetter");
			mnuFileImportTrockenwetter.Click += new System.EventHandler(mnuFileImportTrockenwetter_Click);
			mnuFileImportShape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuFileImportShapeAufNeuenLayer,
				mnuFileImortShapeDatenuebernahme
			});
			mnuFileImportShape.Name = "mnuFileImportShape";
			componentResourceManager.ApplyResources(mnuFileImportShape, "mnuFileImportShape");
			mnuFileImportShapeAufNeuenLayer.Name = "mnuFileImportShapeAufNeuenLayer";
			componentResourceManager.ApplyResources(mnuFileImportShapeAufNeuenLayer, "mnuFileImportShapeAufNeuenLayer");
			mnuFileImportShapeAufNeuenLayer.Click += new System.EventHandler(mnuFileImportShape_Click);
			mnuFileImortShapeDatenuebernahme.Name = "mnuFileImortShapeDatenuebernahme";
			componentResourceManager.ApplyResources(mnuFileImortShapeDatenuebernahme, "mnuFileImortShapeDatenuebernahme");
			mnuFileImortShapeDatenuebernahme.Click += new System.EventHandler(mnuFileImportShapeDatenuebernahme_Click);
			mnuFileImportCsvSeperator.Name = "mnuFileImportCsvSeperator";
			componentResourceManager.ApplyResources(mnuFileImportCsvSeperator, "mnuFileImportCsvSeperator");
			mnuFileImportMessdaten.Name = "mnuFileImportMessdaten";
			componentResourceManager.ApplyResources(mnuFileImportMessdaten, "mnuFileImportMessdaten");
			mnuFileImportMessdaten.Click += new System.EventHandler(mnuFileImportMessdaten_Click);
			noitzenToolStripMenuItem.Name = "noitzenToolStripMenuItem";
			componentResourceManager.ApplyResources(noitzenToolStripMenuItem, "noitzenToolStripMenuItem");
			noitzenToolStripMenuItem.Click += new System.EventHandler(mnuFileImportNotizen);
			toolStripSeparator4.Name = "toolStripSeparator4";
			componentResourceManager.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
			mnuFileExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuFileExportNetzdatei,
				mnuFileExportIsybau96K,
				mnuFileExportIsy2006,
				mnuFileExportIsy2013,
				mnuFileExportIsy2017,
				mnuFileExportGruppe,
				mnuFileExportVariante,
				mnuFileExportKosim,
				mnuFileExportSWMM,
				toolStripSeparator8,
				mnuFileExportSonderprofildatei,
				toolStripSeparator20,
				mnuFileExportRegen,
				mnuFileExportLZHB,
				mnuFileExportSchachtkoordinaten,
				mnuFileExportNotizen
			});
			mnuFileExport.Name = "mnuFileExport";
			componentResourceManager.ApplyResources(mnuFileExport, "mnuFileExport");
			mnuFileExportNetzdatei.Name = "mnuFileExportNetzdatei";
			componentResourceManager.ApplyResources(mnuFileExportNetzdatei, "mnuFileExportNetzdatei");
			mnuFileExportNetzdatei.Click += new System.EventHandler(mnuFileExportNetzdatei_Click);
			mnuFileExportIsybau96K.Name = "mnuFileExportIsybau96K";
			componentResourceManager.ApplyResources(mnuFileExportIsybau96K, "mnuFileExportIsybau96K");
			mnuFileExportIsybau96K.Click += new System.EventHandler(mnuFileExportIsybau96K_Click);
			mnuFileExportIsy2006.Name = "mnuFileExportIsy2006";
			componentResourceManager.ApplyResources(mnuFileExportIsy2006, "mnuFileExportIsy2006");
			mnuFileExportIsy2006.Click += new System.EventHandler(mnuFileExportIsy2006_Click);
			mnuFileExportIsy2013.Name = "mnuFileExportIsy2013";
			componentResourceManager.ApplyResources(mnuFileExportIsy2013, "mnuFileExportIsy2013");
			mnuFileExportIsy2013.Click += new System.EventHandler(mnuFileExportIsy2013_Click);
			mnuFileExportIsy2017.Name = "mnuFileExportIsy2017";
			componentResourceManager.ApplyResources(mnuFileExportIsy2017, "mnuFileExportIsy2017");
			mnuFileExportIsy2017.Click += new System.EventHandler(mnuFileExportIsy2017_Click);
			mnuFileExportGruppe.Name = "mnuFileExportGruppe";
			componentResourceManager.ApplyResources(mnuFileExportGruppe, "mnuFileExportGruppe");
			mnuFileExportGruppe.Click += new System.EventHandler(mnuFileExportGruppe_Click);
			mnuFileExportVariante.Name = "mnuFileExportVariante";
			componentResourceManager.ApplyResources(mnuFileExportVariante, "mnuFileExportVariante");
			mnuFileExportVariante.Click += new System.EventHandler(mnuFileExportVariante_Click);
			mnuFileExportKosim.Name = "mnuFileExportKosim";
			componentResourceManager.ApplyResources(mnuFileExportKosim, "mnuFileExportKosim");
			mnuFileExportKosim.Click += new System.EventHandler(mnuFileExportKosim_Click);
			mnuFileExportSWMM.Name = "mnuFileExportSWMM";
			componentResourceManager.ApplyResources(mnuFileExportSWMM, "mnuFileExportSWMM");
			mnuFileExportSWMM.Click += new System.EventHandler(mnuFileExportSWMM_Click);
			toolStripSeparator8.Name = "toolStripSeparator8";
			componentResourceManager.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
			mnuFileExportSonderprofildatei.Name = "mnuFileExportSonderprofildatei";
			componentResourceManager.ApplyResources(mnuFileExportSonderprofildatei, "mnuFileExportSonderprofildatei");
			mnuFileExportSonderprofildatei.Click += new System.EventHandler(mnuFileExportSonderprofildatei_Click);
			toolStripSeparator20.Name = "toolStripSeparator20";
			componentResourceManager.ApplyResources(toolStripSeparator20, "toolStripSeparator20");
			mnuFileExportRegen.Name = "mnuFileExportRegen";
			componentResourceManager.ApplyResources(mnuFileExportRegen, "mnuFileExportRegen");
			mnuFileExportRegen.Click += new System.EventHandler(mnuFileExportRegen_Click);
			mnuFileExportLZHB.Name = "mnuFileExportLZHB";
			componentResourceManager.ApplyResources(mnuFileExportLZHB, "mnuFileExportLZHB");
			mnuFileExportLZHB.Click += new System.EventHandler(mnuFileExportLZHB_Click);
			mnuFileExportSchachtkoordinaten.Name = "mnuFileExportSchachtkoordinaten";
			componentResourceManager.ApplyResources(mnuFileExportSchachtkoordinaten, "mnuFileExportSchachtkoordinaten");
			mnuFileExportSchachtkoordinaten.Click += new System.EventHandler(mnuFileExportSchachtkoordinaten_Click);
			mnuFileExportNotizen.Name = "mnuFileExportNotizen";
			componentResourceManager.ApplyResources(mnuFileExportNotizen, "mnuFileExportNotizen");
			mnuFileExportNotizen.Click += new System.EventHandler(mnuFileExportNotizen_Click);
			toolStripSeparator1.Name = "toolStripSeparator1";
			componentResourceManager.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
			mnuFileLast.Name = "mnuFileLast";
			componentResourceManager.ApplyResources(mnuFileLast, "mnuFileLast");
			toolStripSeparator3.Name = "toolStripSeparator3";
			componentResourceManager.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
			mnuFileExit.Name = "mnuFileExit";
			componentResourceManager.ApplyResources(mnuFileExit, "mnuFileExit");
			mnuFileExit.Click += new System.EventHandler(mnuFileExit_Click);
			mnuBearbeiten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuElementLöschen,
				toolStripSeparator9,
				mnuMehrfachzuweisung
			});
			mnuBearbeiten.Name = "mnuBearbeiten";
			componentResourceManager.ApplyResources(mnuBearbeiten, "mnuBearbeiten");
			mnuElementLöschen.Name = "mnuElementLöschen";
			componentResourceManager.ApplyResources(mnuElementLöschen, "mnuElementLöschen");
			mnuElementLöschen.Click += new System.EventHandler(mnuElementLöschen_Click);
			toolStripSeparator9.Name = "toolStripSeparator9";
			componentResourceManager.ApplyResources(toolStripSeparator9, "toolStripSeparator9");
			mnuMehrfachzuweisung.Name = "mnuMehrfachzuweisung";
			componentResourceManager.ApplyResources(mnuMehrfachzuweisung, "mnuMehrfachzuweisung");
			mnuMehrfachzuweisung.Click += new System.EventHandler(mnuMehrfachzuweisung_Click);
			mnuParameter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuParameterHystem,
				mnuParameterExtran,
				toolStripSeparator21,
				mnuParameterZebev,
				mnuParameterBemessung,
				mnuParameterLZSeparator,
				mnuParameterLangzeit,
				mnuParameterOtterKoeniger,
				mnuParameter2DSeparator,
				mnuParameter2D
			});
			mnuParameter.Name = "mnuParameter";
			componentResourceManager.ApplyResources(mnuParameter, "mnuParameter");
			mnuParameterHystem.Name = "mnuParameterHystem";
			componentResourceManager.ApplyResources(mnuParameterHystem, "mnuParameterHystem");
			mnuParameterHystem.Tag = "FrmHystemParametersatz";
			mnuParameterHystem.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuParameterExtran.Name = "mnuParameterExtran";
			componentResourceManager.ApplyResources(mnuParameterExtran, "mnuParameterExtran");
			mnuParameterExtran.Tag = "FrmExtranParametersatz";
			mnuParameterExtran.Click += new System.EventHandler(mnuObjektDialog_Click);
			toolStripSeparator21.Name = "toolStripSeparator21";
			componentResourceManager.ApplyResources(toolStripSeparator21, "toolStripSeparator21");
			mnuParameterZebev.Name = "mnuParameterZebev";
			componentResourceManager.ApplyResources(mnuParameterZebev, "mnuParameterZebev");
			mnuParameterZebev.Tag = "FrmZebevParametersatz";
			mnuParameterZebev.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuParameterBemessung.Name = "mnuParameterBemessung";
			componentResourceManager.ApplyResources(mnuParameterBemessung, "mnuParameterBemessung");
			mnuParameterBemessung.Tag = "FrmBemessungParametersatz";
			mnuParameterBemessung.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuParameterLZSeparator.Name = "mnuParameterLZSeparator";
			componentResourceManager.ApplyResources(mnuParameterLZSeparator, "mnuParameterLZSeparator");
			mnuParameterLangzeit.Name = "mnuParameterLangzeit";
			componentResourceManager.ApplyResources(mnuParameterLangzeit, "mnuParameterLangzeit");
			mnuParameterLangzeit.Tag = "FrmLangzeitParametersatz";
			mnuParameterLangzeit.Click += new System.EventHandler(mnuParameterLangzeit_Click);
			mnuParameterOtterKoeniger.Name = "mnuParameterOtterKoeniger";
			componentResourceManager.ApplyResources(mnuParameterOtterKoeniger, "mnuParameterOtterKoeniger");
			mnuParameterOtterKoeniger.Tag = "FrmOtterKoenigerParametersatz";
			mnuParameterOtterKoeniger.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuParameter2DSeparator.Name = "mnuParameter2DSeparator";
			componentResourceManager.ApplyResources(mnuParameter2DSeparator, "mnuParameter2DSeparator");
			mnuParameter2D.Name = "mnuParameter2D";
			componentResourceManager.ApplyResources(mnuParameter2D, "mnuParameter2D");
			mnuParameter2D.Tag = "FrmExtran2DParametersatz";
			mnuParameter2D.Click += new System.EventHandler(mnuObjektDialog_Click);
			mnuNetzansicht.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				mnuIgnore0Coords,
				mnuNetzShowEinfaerbungen,
				toolStripMenuItemFlaechenplan,
				mnuNetzShowZuordnungslinien,
				mnuGeoRefHintergrundbilder,
				testToolStripMenuItem,
				toolStripSeparator13,
				mnuNetzansichtSuchen,
				toolStripSeparator14,
				mnuEinfaerben,
				mnuNetzansichtAuswahlNachFarbe,
				mnuNetzansichtDarstellungsprofile,
				toolStripSeparator16,
				mnuNetzansichtSpeichern,
				mnuNetzansichtKopieren,
				mnuNetzansichtDrucken,
				toolStripSeparator23,
				mnuLaengsschnitt
			});
			mnuNetzansicht.Name = "mnuNetzansicht";
			componentResourceManager.ApplyResources(mnuNetzansicht, "mnuNetzansicht");
			mnuNetzansicht.DropDownOpened += new System.EventHandler(mnuNetzansicht_DropDownOpened);
			mnuIgnore0Coords.CheckOnClick = true;
			mnuIgnore0Coords.Name = "mnuIgnore0Coords";
			componentResourceManager.ApplyResources(mnuIgnore0Coords, "mnuIgnore0Coords");
			mnuIgnore0Coords.Click += new System.EventHandler(mnuIgnore0Coords_Click);
			mnuNetzShowEinfaerbungen.Checked = true;
			mnuNetzShowEinfaerbungen.CheckOnClick = true;
			mnuNetzShowEinfaerbungen.CheckState = System.Windows.Forms.CheckState.Checked;
			mnuNetzShowEinfaerbungen.Name = "mnuNetzShowEinfaerbungen";
			componentResourceManager.ApplyResources(mnuNetzShowEinfaerbungen, "mnuNetzShowEinfaerbungen");
			mnuNetzShowEinfaerbungen.Click += new System.EventHandler(mnuNetzShowEinfaerbungen_Click);
			toolStripMenuItemFlaechenplan.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				alsKreiseToolStripMenuItem,
				alsRechteckeToolStripMenuItem,
				flaechenMitGeometrieToolStripMenuItem,
				flaechenOhneAbflussHervorhebenToolStripMenuItem
			});
			toolStripMenuItemFlaechenplan.Name = "toolStripMenuItemFlaechenplan";
			componentResourceManager.ApplyResources(toolStripMenuItemFlaechenplan, "toolStripMenuItemFlaechenplan");
			alsKreiseToolStripMenuItem.CheckOnClick = true;
			alsKreiseToolStripMenuItem.Name = "alsKreiseToolStripMenuItem";
			componentResourceManager.ApplyResources(alsKreiseToolStripMenuItem, "alsKreiseToolStripMenuItem");
			alsKreiseToolStripMenuItem.Click += new System.EventHandler(alsKreiseToolStripMenuItem_Click);
			alsRechteckeToolStripMenuItem.CheckOnClick = true;
			alsRechteckeToolStripMenuItem.Name = "alsRechteckeToolStripMenuItem";
			componentResourceManager.ApplyResources(alsRechteckeToolStripMenuItem, "alsRechteckeToolStripMenuItem");
			alsRechteckeToolStripMenuItem.Click += new System.EventHandler(alsRechteckeToolStripMenuItem_Click);
			flaechenMitGeometrieToolStripMenuItem.Checked = true;
			flaechenMitGeometrieToolStripMenuItem.CheckOnClick = true;
			flaechenMitGeometrieToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			flaechenMitGeometrieToolStripMenuItem.Name = "flaechenMitGeometrieToolStripMenuItem";
			componentResourceManager.ApplyResources(flaechenMitGeometrieToolStripMenuItem, "flaechenMitGeometrieToolStripMenuItem");
			flaechenMitGeometrieToolStripMenuItem.Click += new System.EventHandler(flaechenplanSettings_Click);
			flaechenOhneAbflussHervorhebenToolStripMenuItem.Checked = true;
			flaechenOhneAbflussHervorhebenToolStripMenuItem.CheckOnClick = true;
			flaechenOhneAbflussHervorhebenToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			flaechenOhneAbflussHervorhebenToolStripMenuItem.Name = "flaechenOhneAbflussHervorhebenToolStripMenuItem";
			componentResourceManager.ApplyResources(flaechenOhneAbflussHervorhebenToolStripMenuItem, "flaechenOhneAbflussHervorhebenToolStripMenuItem");
			flaechenOhneAbflussHervorhebenToolStripMenuItem.Click += new System.EventHandler(flaechenplanSettings_Click);
			mnuNetzShowZuordnungslinien.CheckOnClick = true;
			mnuNetzShowZuordnungslinien.Name = "mnuNetzShowZuordnungslinien";
			componentResourceManager.ApplyResources(mnuNetzShowZuordnungslinien, "mnuNetzShowZuordnungslinien");
			mnuNetzShowZuordnungslinien.Click += new System.EventHandler(mnuNetzShowZuordnungslinien_Click);
			mnuGeoRefHintergrundbilder.Name = "mnuGeoRefHintergrundbilder";
			componentResourceManager.ApplyResources(mnuGeoRefHintergrundbilder, "mnuGeoRefHintergrundbilder");
			mnuGeoRefHintergrundbilder.Click += new System.EventHandler(mnuGeoRefHintergrundbilder_Click);
			testToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				topPlusWebOpenToolStripMenuItem,
				webMapServiceWMSHinzufügenToolStripMenuItem,
				wFSFeatureabrufToolStripMenuItem,
				openStreetMapLayerHinzufügenToolStripMenuItem,
				bingToolStripMenuItem
			});
			testToolStripMenuItem.Name = "testToolStripMenuItem";
			componentResourceManager.ApplyResources(testToolStripMenuItem, "testToolStripMenuItem");
			topPlusWebOpenToolStripMenuItem.Name = "topPlusWebOpenToolStripMenuItem";
			componentResourceManager.ApplyResources(topPlusWebOpenToolStripMenuItem, "topPlusWebOpenToolStripMenuItem");
			topPlusWebOpenToolStripMenuItem.Click += new System.EventHandler(topPlusWebOpenToolStripMenuItem_Click);
			webMapServiceWMSHinzufügenToolStripMenuItem.Name = "webMapServiceWMSHinzufügenToolStripMenuItem";
			componentResourceManager.ApplyResources(webMapServiceWMSHinzufügenToolStripMenuItem, "webMapServiceWMSHinzufügenToolStripMenuItem");
			webMapServiceWMSHinzufügenToolStripMenuItem.Click += new System.EventHandler(webMapServiceWMSHinzufügenToolStripMenuItem_Click);
			wFSFeatureabrufToolStripMenuItem.Name = "wFSFeatureabrufToolStripMenuItem";
			componentResourceManager.ApplyResources(wFSFeatureabrufToolStripMenuItem, "wFSFeatureabrufToolStripMenuItem");
			wFSFeatureabrufToolStripMenuItem.Click += new System.EventHandler(wFSFeatureabrufToolStripMenuItem_Click);
			openStreetMapLayerHinzufügenToolStripMenuItem.Name = "openStreetMapLayerHinzufügenToolStripMenuItem";
			componentResourceManager.ApplyResources(openStreetMapLayerHinzufügenToolStripMenuItem, "openStreetMapLayerHinzufügenToolStripMenuItem");
			openStreetMapLayerHinzufügenToolStripMenuItem.Tag = "OpenStreetMap";
			openStreetMapLayerHinzufügenToolStripMenuItem.Click += new System.EventHandler(layerHinzufügenToolStripMenuItem_Click);
			bingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				aerialLayerHinzufügenToolStripMenuItem,
				hybridLayerHinzufügenToolStripMenuItem,
				roadsLayerHinzufügenToolStripMenuItem
			});
			bingToolStripMenuItem.Name = "bingToolStripMenuItem";
			componentResourceManager.ApplyResources(bingToolStripMenuItem, "bingToolStripMenuItem");
		}
	}
}
