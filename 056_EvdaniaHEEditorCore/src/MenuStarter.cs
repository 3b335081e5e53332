// Written for the build from its callers (103's FrmMain, 119's and 118's commands, 056's risk class wizard): the
// editor's menu jobs. Each job hands on to the EditorManager, the dialog or the wizard that does it; only the members
// the callers use. Dialogs that only HE-Editor.exe holds are opened by their type name, as the EditorManager opens
// the object dialogs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Projections;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gips.Core.Interface;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Assistenten;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Startet die Menüfunktionen des Editors (Assistenten, Dialoge, Hilfe) für das Hauptfenster.
    /// </summary>
    public class MenuStarter
    {
        /// <summary>Der zuletzt angelegte Starter; Assistenten des Kerns nutzen ihn mit.</summary>
        public static MenuStarter Starter { get; private set; }

        /// <summary>Umbenennen von Haltungssträngen (GIPS-Kern, von Program gesetzt).</summary>
        public static IHaltungsstrangsUmbenennen HaltungsstrangUmbennenen { get; set; }

        /// <summary>Übertragen von Objekten (GIPS-Kern, von Program gesetzt).</summary>
        public static IObjekteUebertragen ObjekteUebertragen { get; set; }

        /// <summary>Der KOSIM-Export (von Program gesetzt).</summary>
        public static IKosimExportFactory KosimExportFactory { get; set; }

        private readonly Form mainForm;

        private FrmBodenklassenAssistent frmBodenklassenAssistent;
        private FrmEinleiterZuordnungAssistent frmEinleiterZuordnungAssistent;
        private FrmEinzugsgebietAssistent frmEinzugsgebietAssistent;
        private FrmGruppenAssistent frmGruppenAssistent;
        private FrmSubnetzAssistent frmSubnetzAssistent;
        private FrmDarstellungsprofilAssistent frmDarstellungsprofilAssistent;
        private FrmRisikoklassenAssistent frmRisikoklassenAssistent;
        private FrmMeldungen frmMeldungen;
        private Form frmKoordTransform;
        private Form frmWerkzeuge;
        private Form frmVerdunstung;
        private Form frmZeitmuster;
        private Form frmMehrfachzuweisung;
        private Form frmNetzImport;
        private Form frmLangzeitParametersatz;
        private FrmFiktivesZentralbeckenAssistent frmFiktivesZentralbeckenAssistent;
        private FrmAbflussParameterAssistent frmAbflussParameterAssistent;
        private Evdania.HE_Editor.Core.MessdatenImport.FrmImportMessdatenAssistent frmImportMessdatenAssistent;
        private FrmFlaechenAssistent frmFlaechenAssistent;
        private FrmGrobnetzAssistent frmGrobnetzAssistent;
        private FrmKanalvolumenAssistent frmKanalvolumenAssistent;
        private FrmSubGraphAssistent frmSubGraphAssistent;
        private FrmEinleiterAssistent frmEinleiterAssistent;
        private FrmSfPotentialAssistent frmSfPotentialAssistent;
        private Evdania.HE_Editor.Core.Assistenten.Ueberregnung.FrmUeberregnungAssistent frmUeberregnungAssistent;

        public MenuStarter(Form mainForm)
        {
            this.mainForm = mainForm;
            Starter = this;
        }

        private static EditorManager Manager => EditorManager.GetInstance();

        private static EvdaniaSystem Modell => Manager.ExtranSystem;

        /// <summary>
        /// Öffnet einen Assistenten mit dem Modell; ohne geöffnetes Modell geschieht nichts.
        /// </summary>
        public void ShowAssistent<T>(ref T frm) where T : Form
        {
            if (Modell == null)
            {
                return;
            }
            Manager.ShowAssistent(ref frm);
        }

        /// <summary>
        /// Öffnet einen Dialog, den nur das Editor-Programm (HE-Editor.exe) hält, über seinen Typnamen.
        /// </summary>
        private void ShowEditorForm(ref Form frm, string name, params object[] parameter)
        {
            if (Modell == null)
            {
                return;
            }
            if (frm == null || frm.IsDisposed)
            {
                Type type = Type.GetType("Evdania.HE_Editor." + name + ", HE-Editor");
                if (type == null)
                {
                    MessageBox.Show(Properties.Resources.TypNichtGefunden + ": " + name);
                    return;
                }
                frm = (Form)Activator.CreateInstance(type, parameter);
                if (frm is IFrmObjektDialog objektDialog)
                {
                    // An object dialog lists the objects of the model, as the editor manager hands it over.
                    objektDialog.ExtranSystem = Modell;
                    objektDialog.SetNetzansichtOwner(Manager.NetzansichtOwner);
                }
            }
            Manager.ShowAssistent(ref frm, null);
        }

        /// <summary>
        /// Sagt, dass das Ziel eines Menüpunkts (Dialog, Assistent oder Funktion) in diesem Programm nicht vorhanden ist.
        /// </summary>
        private static void NichtVorhanden(string name)
        {
            MessageBox.Show(Properties.Resources.TypNichtGefunden + ": " + name);
        }

        private static object Netzansicht => Manager.NetzansichtOwner?.GetView();

        #region Assistenten

        public void mnuAbflussKonzParameterAssistent_Click(object sender, EventArgs e)
        {
            if (Modell != null)
            {
                Manager.ShowModalAssistDialog(evdania.Gui.Wpf.EAssistantType.Abflusskonzentrationsparameter);
            }
        }

        public void mnuAssistentBodenklassen_Click(object sender, EventArgs e) => ShowAssistent(ref frmBodenklassenAssistent);

        public void mnuAssistentEinzeleinleiterZuordnung_Click(object sender, EventArgs e) => ShowAssistent(ref frmEinleiterZuordnungAssistent);

        public void mnuAssistentEinzugsgebiet_Click(object sender, EventArgs e) => ShowAssistent(ref frmEinzugsgebietAssistent);

        public void mnuAssistentGruppen_click(object sender, EventArgs e) => ShowAssistent(ref frmGruppenAssistent);

        public void mnuAssistentSubnetz_Click(object sender, EventArgs e)
        {
            ShowAssistent(ref frmSubnetzAssistent);
            // Colouring and selecting work on the editor's net view.
            if (frmSubnetzAssistent != null)
                frmSubnetzAssistent.Netzansicht = Netzansicht as INetzansichtEinfaerben;
        }

        /// <summary>
        /// Der Pauschalkonzept-Assistent: "Zuweisen" schließt ihn mit OK, dann erhalten die Haltungen die pauschalen Rauigkeiten.
        /// </summary>
        public void mnuAssistentenPauschalKonzept_Click(object sender, EventArgs e)
        {
            if (!(Modell is ExtranSystem extranSystem))
            {
                return;
            }
            using (var frm = new FrmPauschalKonzeptAssistent(extranSystem))
            {
                if (frm.ShowDialog(mainForm) == DialogResult.OK)
                {
                    Ausfuehren(() => AssistentPauschalkonzept.Execute(extranSystem, frm.RauhigkeitenPauschal), true);
                }
            }
        }

        public void mnuAssistentDarstellungsprofile_Click(object sender, EventArgs e) => ShowAssistent(ref frmDarstellungsprofilAssistent);

        public void mnuBearbeitenSonstigeRisikoklassenv2_Click(object sender, EventArgs e) => ShowAssistent(ref frmRisikoklassenAssistent);

        /// <summary>Der Zeitschritt-Assistent, modal: "Schließen" und "Abbrechen" beenden ihn über sein DialogResult.</summary>
        public void mnuAssistentZeitschritt_Click(object sender, EventArgs e)
        {
            if (Modell == null)
            {
                return;
            }
            using (var frm = new FrmExtranZeitschritt(Modell))
            {
                frm.ShowDialog(mainForm);
            }
        }

        /// <summary>
        /// Der Export einer Regenreihe: mit OK schreibt der Export-Manager die Datei mit den Werten des Fensters.
        /// </summary>
        public void mnuFileExportRegen_Click(object sender, EventArgs e)
        {
            if (Modell == null)
            {
                return;
            }
            using (var frm = new FrmExportRegen(Modell))
            {
                if (frm.ShowDialog(mainForm) == DialogResult.OK)
                {
                    Ausfuehren(() => new ExtranExportManager { ExtranSystem = Modell }.Regendatei(frm.Dateiname, frm.Regenschreiber, frm.Regenreihe,
                        frm.Regenbegin, frm.Regenende, frm.DateiTyp, frm.ExportAlsSummenganglinie, frm.ExportJahresdateien), false);
                }
            }
        }

        public void mnuAssistentFliesszeit(object sender, EventArgs e)
        {
            if (Modell != null)
            {
                Manager.ShowAssistentFliesszeit();
            }
        }

        public void mnuAssistentKoordTransform_Click(object sender, EventArgs e)
        {
            ShowEditorForm(ref frmKoordTransform, "FrmKoordTransform", Modell);
            // "Nur markierte Elemente" transforms the net view's selection.
            frmKoordTransform?.GetType().GetProperty("Netzansicht")?.SetValue(frmKoordTransform, Netzansicht as INetzansichtSelektion);
        }

        public void mnuAssistentWerkzeuge_Click(object sender, EventArgs e) => ShowEditorForm(ref frmWerkzeuge, "FrmWerkzeuge", Modell);

        public void mnuAssistentVerdunstung_Click(object sender, EventArgs e) => ShowEditorForm(ref frmVerdunstung, "FrmVerdunstung");

        public void mnuAssistentZeitmuster_Click(object sender, EventArgs e) => ShowEditorForm(ref frmZeitmuster, "FrmZeitmuster");

        public void mnuMehrfachzuweisung_Click(object sender, EventArgs e) => ShowEditorForm(ref frmMehrfachzuweisung, "FrmMehrfachzuweisung", Modell, Netzansicht as Evdania.Gui.Forms.IFilterTabelle);

        public void mnuFileImportNetz_Click(object sender, EventArgs e) => ShowEditorForm(ref frmNetzImport, "FrmNetzImport", Modell);

        public void mnuFileImportKostra_Click(object sender, EventArgs e)
        {
            if (Modell == null)
            {
                return;
            }
            using (var frm = new PelraRo.FrmImportKostra(Modell))
            {
                frm.ShowDialog(mainForm);
            }
        }

        public void mnuAssistentAbflussparameter_Click(object sender, EventArgs e) => ShowAssistent(ref frmAbflussParameterAssistent);

        public void mnuAssistentFlaechen_Click(object sender, EventArgs e) => ShowAssistent(ref frmFlaechenAssistent);

        public void mnuAssistentEinzeleinleiter_Click(object sender, EventArgs e) => ShowAssistent(ref frmEinleiterAssistent);

        public void mnuAssistentGrobnetz(object sender, EventArgs e) => ShowAssistent(ref frmGrobnetzAssistent);

        public void mnuAssistentKanalvolumen_Click(object sender, EventArgs e) => ShowAssistent(ref frmKanalvolumenAssistent);

        public void mnuAssistentSubGraph(object sender, EventArgs e) => ShowAssistent(ref frmSubGraphAssistent);

        public void mnuAssistentFiktivesZentralbecken(object sender, EventArgs e)
        {
            if (Modell is ExtranSystem extranSystem)
            {
                Manager.ShowAssistent(ref frmFiktivesZentralbeckenAssistent, new object[] { extranSystem, Netzansicht as INetzansichtEinfaerben });
            }
        }

        public void mnuSchmutzfrachtAssistent(object sender, EventArgs e) => ShowAssistent(ref frmSfPotentialAssistent);

        public void mnuUeberregnung_Click(object sender, EventArgs e) => ShowAssistent(ref frmUeberregnungAssistent);

        public void mnuModellregenAssist_Click(object sender, EventArgs e) => NichtVorhanden("Modellregen");

        public void mnuAssistentenIndiKonzept_Click(object sender, EventArgs e) => NichtVorhanden("UCEinstellungenIndividualkonzept");

        public void mnuKanalnetzGenerierenv2_Click() => NichtVorhanden("KanalnetzGeneratorViewModel");

        public void mnuParameterLangzeit_Click(object sender, EventArgs e) => ShowEditorForm(ref frmLangzeitParametersatz, "FrmLangzeitParametersatz");

        /// <summary>Die WPF-Assistenten (080) im Assistentenfenster des Editors.</summary>
        private void ShowWpfAssistent<T>() where T : evdania.Gui.Wpf.ViewModels.Assistenten.AssistentViewModel
        {
            if (Modell != null)
            {
                Manager.ShowWpfAssistent<T>();
            }
        }

        public void mnuA102ErmittlungErforderlichesGesamtspeichervolumen(object sender, EventArgs e) => ShowWpfAssistent<evdania.Gui.Wpf.ViewModels.Assistenten.GesamtspeichervolumenViewModel>();

        public void mnuRingraumeinschraenkung(object sender, EventArgs e) => ShowWpfAssistent<evdania.Gui.Wpf.ViewModels.Assistenten.RingraumeinschraenkungViewModel>();

        public void mnuDimensionierungRueckhalteraumToolStripmenuItem_Click(object sender, EventArgs e) => ShowWpfAssistent<evdania.Gui.Wpf.ViewModels.Langzeit.BemessungRegenrueckhaltViewModel>();


        #endregion

        #region Objekte und Ansicht

        /// <summary>
        /// Der Menüpunkt nennt im Tag den Dialog ("Frm…") oder die Objektklasse ("…DO"), deren Dialog geöffnet wird.
        /// </summary>
        public void mnuObjektDialog_Click(object sender, EventArgs e)
        {
            string name = (sender as ToolStripItem)?.Tag as string;
            if (Modell == null || string.IsNullOrEmpty(name))
            {
                return;
            }
            if (name.StartsWith("Frm"))
            {
                // A dialog only the editor program holds (FrmZeitmuster) is found in HE-Editor.exe.
                string typ = "Evdania.HE_Editor.Core." + name;
                if (Type.GetType(typ) == null && Type.GetType("Evdania.HE_Editor." + name + ", HE-Editor") != null)
                {
                    typ = "Evdania.HE_Editor." + name + ", HE-Editor";
                }
                Manager.ShowDialog(typ);
            }
            else
            {
                Manager.ShowObjectDialog(name);
            }
        }

        /// <summary>
        /// Die Meldungsliste des Modells (aus seinem Validator); ein offenes Fenster wird aktualisiert.
        /// </summary>
        public void mnuExtrasMeldungen_Click(object sender, EventArgs e)
        {
            if (!(Modell is ExtranSystem extranSystem))
            {
                return;
            }
            if (frmMeldungen == null || frmMeldungen.IsDisposed)
            {
                frmMeldungen = new FrmMeldungen(true) { ExtranSystem = extranSystem };
                frmMeldungen.SetNetzansichtOwner(Manager.NetzansichtOwner);
                // "Einstellungen…" opens the settings of the checks, as HbsHelper's message list does.
                frmMeldungen.ShowEinstellungenClick += (o, _) =>
                    ((INetzansichtOwnerEditorEinstellungen)Manager.NetzansichtOwner).ShowEinstellungenDialog((IWin32Window)o, true);
            }
            else
            {
                frmMeldungen.Aktualisieren();
            }
            Manager.ShowAssistent(ref frmMeldungen, null);
        }

        /// <summary>
        /// Prüft das ganze Modell und zeigt die Meldungen.
        /// </summary>
        public void mnuExtrasModellprüfung_Click()
        {
            if (Modell == null)
            {
                return;
            }
            Modell.ValidateAll();
            mnuExtrasMeldungen_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Das Einfärben des Modells in der Netzansicht (ohne Ergebnisdatenbank: der Editor hält keine).
        /// </summary>
        public void mnuEinfaerben2_Click(object sender, EventArgs e)
        {
            if (Modell is ExtranSystem extranSystem)
            {
                Coloring.FrmColoring.Show(extranSystem, Netzansicht as INetzansichtEinfaerben, new Coloring.GridSetterFactory(), null, null);
            }
        }

        // The result favourites need the result configurations of an open result database, which the editor does not hold.
        public void mnuAnsichtFavoriteneinfaerbungErgebnisse(object sender, EventArgs e) => NichtVorhanden("FrmResultFavorites");

        public void mnuNetzansichtAuswahlNachFarbe_Click(object sender, EventArgs e)
        {
            if (Modell == null)
            {
                return;
            }
            if (Netzansicht is INetzelementAuswahlNachFarbe netzansicht)
            {
                new FrmNetzelementAuswahlNachFarbe(netzansicht).Show(mainForm);
            }
            else
            {
                NichtVorhanden(nameof(INetzelementAuswahlNachFarbe));
            }
        }

        public void mnuGruppeAuswahlNetzansicht(object sender, EventArgs e) => NichtVorhanden("GruppeAusAuswahl");

        public void mnuUebersicht_Click(object sender, EventArgs e) => NichtVorhanden("Uebersicht");

        public void mnuGeorefHintergrundbildClick() => NichtVorhanden("GeoReferencer");

        public void mnuExtrasPapierkorb_Click(object sender, EventArgs e) => NichtVorhanden("Papierkorb");

        /// <summary>
        /// Das Höhenbezugssystem des Modells wählen und die Höhen umrechnen.
        /// </summary>
        public void btnHBZAuswahl_Click(object sender, EventArgs e)
        {
            if (Modell is ExtranSystem extranSystem)
            {
                HbsHelper.Convert(mainForm, extranSystem, Netzansicht as IEditorView);
            }
        }

        /// <summary>
        /// Das Koordinatenbezugssystem des Modells wählen. Hatte das Modell schon eines, werden seine Geometrien in das
        /// neue umprojiziert (reproject projiziert zudem die Zeichnung des CAD-Programms um).
        /// </summary>
        public void statusBarKBSAuswahl_Click(bool ignore0Koordinaten, Action<ProjectionInfo, ProjectionInfo, DatumTransform> reproject = null)
        {
            if (!(Modell is ExtranSystem extranSystem))
            {
                return;
            }
            ProjectionInfo alt = extranSystem.Koordinatenbezugssystem;
            using (var frm = new Evdania.Gis.UI.FrmKBSAuswahl(alt))
            {
                if (frm.ShowDialog(mainForm) != DialogResult.OK || frm.NewProjectKBS == null)
                {
                    return;
                }
                if (alt == null || alt.AuthorityCode == frm.NewProjectKBS.AuthorityCode)
                {
                    extranSystem.Koordinatenbezugssystem = frm.NewProjectKBS;
                    return;
                }
                Ausfuehren(() =>
                {
                    extranSystem.Reproject(frm.NewProjectKBS, frm.DatumTransform, ignore0Koordinaten, out bool fehler);
                    if (fehler)
                    {
                        return;
                    }
                    reproject?.Invoke(alt, frm.NewProjectKBS, frm.DatumTransform);
                    extranSystem.Koordinatenbezugssystem = frm.NewProjectKBS;
                }, true);
            }
        }

        /// <summary>
        /// Der Längsschnittdialog über die Netzansicht, mit den Längsschnitten der Projekteinstellung.
        /// </summary>
        public void mnuLaengsschnitt(object sender, EventArgs e)
        {
            if (Modell == null)
            {
                return;
            }
            if (!(Netzansicht is IEvdaniaLaengsschnittNetzansicht netzansicht))
            {
                NichtVorhanden(nameof(IEvdaniaLaengsschnittNetzansicht));
                return;
            }
            var frm = new FrmLaengsschnitt(netzansicht,
                Manager.ProjektEinstellgLaengsschnitt ?? (Manager.ProjektEinstellgLaengsschnitt = new Projekteinstellung()),
                Modell.ModelDatabase.DatabaseDirectory,
                Evdania.Extran.Database.HelperClass.GetAbsolutenDateipfad,
                Manager.RelPathLaengsschnittdatei);
            frm.Icon = mainForm.Icon;
            frm.Show(mainForm);
        }

        /// <summary>Die Darstellungen der Längsschnitte (Objekttabelle).</summary>
        public void mnuLSKonfig_Click() => ShowObjektDialog(nameof(GipsLaengsschnittConfigurationDO));

        /// <summary>Die Längsschnitte des Modells (Objekttabelle).</summary>
        public void mnuLSDefinition_Click() => ShowObjektDialog(nameof(EvdaniaLaengsschnittDO));

        public void mnuLSZeichne_Click() => NichtVorhanden("LaengsschnittZeichnen");

        private void ShowObjektDialog(string className)
        {
            if (Modell != null)
            {
                Manager.ShowObjectDialog(className);
            }
        }

        /// <summary>
        /// Haltungsstrang umbenennen (GIPS-Kern): der Strang wird über die Netzansicht gewählt.
        /// </summary>
        public void mnuKanalnetzHaltungsstrangUmbenennen_Click()
        {
            if (!(Modell is ExtranSystem extranSystem) || HaltungsstrangUmbennenen == null)
            {
                return;
            }
            (HaltungsstrangUmbennenen.GetFormHaltungsstrangUmbenennen(extranSystem, new SelectionKnoten(), new NetzUpdate()) as Form)?.Show(mainForm);
        }

        /// <summary>
        /// Objekte übertragen (GIPS-Kern): die Haltung wird über die Netzansicht gewählt.
        /// </summary>
        public void mnuKanalnetzObjekteUebertragen_Click()
        {
            if (Modell == null || ObjekteUebertragen == null)
            {
                return;
            }
            (ObjekteUebertragen.GetFormObjekteUebertragen(new SelectionHaltung(), new NetzUpdate()) as Form)?.Show(mainForm);
        }

        public void mnuNetzansichtSuchen_Click(object sender, EventArgs e)
        {
            if (Modell != null && mainForm is IEvdaniaSucheInNetzansicht owner)
            {
                new FrmInNetzansichtSuchen(owner).Show(mainForm);
            }
        }

        #endregion

        #region Import und Export

        /// <summary>
        /// Fragt die Zieldatei und exportiert das Modell mit dem Export-Manager.
        /// </summary>
        private void Exportieren(string filter, Action<ExtranExportManager, string> export)
        {
            if (Modell == null)
            {
                return;
            }
            using (var dlg = new SaveFileDialog { Filter = filter })
            {
                if (dlg.ShowDialog(mainForm) != DialogResult.OK)
                {
                    return;
                }
                Ausfuehren(() => export(new ExtranExportManager { ExtranSystem = Modell }, dlg.FileName), false);
            }
        }

        /// <summary>
        /// Fragt die Quelldatei und liest sie mit dem Import-Manager ins Modell; danach wird die Ansicht aktualisiert.
        /// </summary>
        private void Importieren(string filter, Action<ExtranImportManager, string> import)
        {
            if (Modell == null)
            {
                return;
            }
            using (var dlg = new OpenFileDialog { Filter = filter })
            {
                if (dlg.ShowDialog(mainForm) != DialogResult.OK)
                {
                    return;
                }
                Ausfuehren(() => import(new ExtranImportManager { ExtranSystem = Modell }, dlg.FileName), true);
            }
        }

        private void Ausfuehren(Action job, bool modellGeaendert)
        {
            Cursor cursor = mainForm.Cursor;
            mainForm.Cursor = Cursors.WaitCursor;
            try
            {
                job();
                if (modellGeaendert)
                {
                    EditorManager.MainWindow?.UpdateDatabaseAnsicht(true);
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                mainForm.Cursor = cursor;
            }
        }

        public void mnuFileExportLZHB_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterLZHB, (m, datei) => m.LZHBDatei(datei));

        public void mnuFileExportSchachtkoordinaten_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterSchachtkoordinaten, (m, datei) => m.EvdaniaGISSchachtkoordinaten(datei));

        public void mnuFileExportUeberstauhaeufigkeit_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterSchachtkoordinaten, (m, datei) => m.EvdaniaGISUberstauhaeufigkeit(datei));

        public void mnuFileExportBewertung_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterSchachtkoordinaten, (m, datei) => m.EvdaniaGISBewertungen(datei));

        public void mnuFileExportHydrHaltungsklasse_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterSchachtkoordinaten, (m, datei) => m.EvdaniaGISHydrHaltungsklassen(datei));

        public void mnuFileExportSWMM_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterSWMM, (m, datei) => m.SWMMDatei(datei));

        public void mnuFileExportNetzdatei_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterNetzdatei, (m, datei) => m.Netzdatei(datei));

        public void mnuFileExportMDB_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterMDB, (m, datei) => m.NetzMdb(datei));

        public void mnuFileExportSonderprofildatei_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ImportFilterSonderprofile, (m, datei) => m.Sonderprofildatei(datei));

        public void mnuFileExportSonderprofilMDB_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterMDB, (m, datei) => m.SonderprofilMdb(datei));

        public void mnuFileExportIsybau96K_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterIsybau96KDatei1, (m, datei) => m.Isybau96kDatei(datei));

        // The ISYBAU XML exports keep the profile ids, as the editor's export dialog does by default.
        public void mnuFileExportIsy2006_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterXml, (m, datei) => m.Isybau2006Netz(datei, true));

        public void mnuFileExportIsy2013_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterXml, (m, datei) => m.Isybau2013Netz(datei, true));

        public void mnuFileExportIsy2017_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterXml, (m, datei) => m.Isybau2017Netz(datei, true));

        public void mnuFileExportIsy2024_Click(object sender, EventArgs e) => Exportieren(Properties.Resources.ExportFilterXml, (m, datei) => m.Isybau2024Netz(datei, true));

        /// <summary>
        /// Der KOSIM-Export des geöffneten Modells; ohne Dateinamen fragt der Export sie und seine Optionen selbst.
        /// </summary>
        public void mnuFileExportKosim_Click(object sender, EventArgs e)
        {
            if (KosimExportFactory == null || !(Modell is ExtranSystem extranSystem))
            {
                return;
            }
            Ausfuehren(() => KosimExportFactory.GetExporter(extranSystem, null, null, false).WriteProjekt(mainForm, mainForm.Icon), false);
        }

        /// <summary>
        /// Exportiert eine Gruppe (oder eine Variante) des Modells als Netz in eine Idbf-Datei; der Dialog fragt Gruppe,
        /// Datei und die mit exportierten Klassen. Modellobjekte der Netzelementtypen außerhalb der Gruppe entfallen; Gruppen
        /// zählen nicht dazu (die Gruppe selbst und die Gruppen einer Metagruppe bleiben im Export).
        /// </summary>
        private void ExportGruppe(bool variante)
        {
            if (Modell == null)
            {
                return;
            }
            List<string> elementTypen = Modell.GetList<ModellObjektDO>().Where(o => !(o is GruppeDO || o is MetagruppeDO)).Select(o => o.GetType().Name).Distinct().ToList();
            using (var frm = new Evdania.Extran.Gui.FrmExportGruppe(variante, Modell, elementTypen))
            {
                if (frm.ShowDialog(mainForm) != DialogResult.OK)
                {
                    return;
                }
                var export = new ExtranExportManager { ExtranSystem = Modell };
                if (variante)
                {
                    Ausfuehren(() => export.NetzVariante(frm.DateiName, frm.Gruppe, frm.Klassenliste, frm.ElementTypen), false);
                }
                else
                {
                    Ausfuehren(() => export.NetzGruppeIdbf(frm.DateiName, frm.Gruppe, frm.Klassenliste, frm.ElementTypen), false);
                }
            }
        }

        public void mnuFileExportGruppeIdbf_Click(object sender, EventArgs e) => ExportGruppe(false);

        public void mnuFileExportVariante_Click(object sender, EventArgs e) => ExportGruppe(true);

        /// <summary>
        /// Exportiert alle Notizen und Meldungen des Modells in eine Excel-Datei.
        /// </summary>
        public void mnuFileExportNotes_Click(object sender, EventArgs e)
        {
            if (!(Modell is ExtranSystem extranSystem))
            {
                return;
            }
            using (var dlg = new SaveFileDialog { Filter = Properties.Resources.DateiFilterExcel })
            {
                if (dlg.ShowDialog(mainForm) == DialogResult.OK)
                {
                    Ausfuehren(() => new Evdania.Extran.Data.Net.ExportNotizenUndMeldungen(true, true, true, true, true, true, true, true, dlg.FileName, extranSystem), false);
                }
            }
        }

        /// <summary>
        /// Liest Notizen aus einer Excel-Datei ins Modell und nennt, wie viele neu und wie viele aktualisiert sind.
        /// </summary>
        public void mnuFileImportNotes_Click(object sender, EventArgs e)
        {
            if (!(Modell is ExtranSystem extranSystem))
            {
                return;
            }
            using (var dlg = new OpenFileDialog { Filter = Properties.Resources.DateiFilterExcel })
            {
                if (dlg.ShowDialog(mainForm) != DialogResult.OK)
                {
                    return;
                }
                var import = new Evdania.Extran.Data.Net.ImportNotizen();
                Ausfuehren(() => import.ReadNotes(dlg.FileName, extranSystem), true);
                MessageBox.Show(Properties.Resources.NotizImportAnzahlNeu + ": " + import.GetCreatedNewly() + Environment.NewLine
                    + Properties.Resources.NotizImportAnzahlAktualisiert + ": " + import.GetRefreshed());
            }
        }

        /// <summary>
        /// Fragt vor dem Ändern der Bebauungsklasse einer Haltung beim LZHB-Import nach.
        /// </summary>
        private class LZHBNachfrage : Evdania.Extran.Data.Net.IImportLZHBUserInteraction
        {
            public bool CheckDoChangeBebauungsklasse(EvdaniaObjektDO entity, EBebauungsklasse bebauungsklasse_old, EBebauungsklasse bebauungsklasse_new)
            {
                using (var frm = new Evdania.Extran.Data.Net.ImportLZHBChangeBebauungsklasse(entity.GetType().Name, entity.Name,
                    bebauungsklasse_old.ToString(), bebauungsklasse_new.ToString()))
                {
                    return frm.ShowDialog() == DialogResult.OK;
                }
            }
        }

        public void mnuFileImportLZHB_Click(object sender, EventArgs e) => Importieren(Properties.Resources.ExportFilterLZHB, (m, datei) => m.LZHB(datei, null, new LZHBNachfrage()));

        public void mnuFileImportLangzeitHYDLEIF_Click(object sender, EventArgs e) => Importieren(Properties.Resources.ImportFilterLangzeit, (m, datei) => m.LangzeitErgebnisse(datei));

        /// <summary>
        /// Liest Regendateien (MD-Format) ein; jede wird eine Regenreihe mit dem Namen der Datei.
        /// </summary>
        public void mnuFileImportRegendatei_Click(object sender, EventArgs e)
        {
            if (Modell == null)
            {
                return;
            }
            using (var dlg = new OpenFileDialog { Filter = Properties.Resources.FilterRegenImport, Multiselect = true })
            {
                if (dlg.ShowDialog(mainForm) != DialogResult.OK)
                {
                    return;
                }
                string meldungen = string.Empty;
                var import = new ExtranImportManager { ExtranSystem = Modell };
                Ausfuehren(() =>
                {
                    foreach (string datei in dlg.FileNames)
                    {
                        meldungen += import.Regendateien(new[] { datei }, Path.GetFileNameWithoutExtension(datei), false);
                    }
                }, true);
                if (meldungen.Length > 0)
                {
                    MessageBox.Show(meldungen);
                }
            }
        }

        public void mnuFileImportMessdaten_Click(object sender, EventArgs e) => ShowAssistent(ref frmImportMessdatenAssistent);

        /// <summary>
        /// Die Datenübernahme aus einer Shape-Datei (ihr Dialog fragt die Datei und die Zuordnung der Attribute).
        /// </summary>
        public void mnuFileImportShapeDatenuebernahme_Click(object sender, EventArgs e)
        {
            if (Modell is ExtranSystem extranSystem)
            {
                Manager.DoGisDatenuebernahme(extranSystem, Manager.Icon, null, string.Empty);
            }
        }

        public void mnuFileImportShape_Click(object sender, EventArgs e) => NichtVorhanden("ShapeImport");

        public void mnuFileImportSonderprofil_Click(object sender, EventArgs e) => Importieren(Properties.Resources.ImportFilterSonderprofile, (m, datei) => m.Sonderprofildatei(datei, null));

        public void mnuFileImportTrockenewetter_Click() => Importieren(Properties.Resources.ImportFilterTrockenwetter, (m, datei) => m.Trockenwetterdatei(datei, null));

        public void mnuFileImportExtPar_Click(object sender, EventArgs e) => Importieren(Properties.Resources.ImportFilterExtpar, (m, datei) => m.ExtranParameterdatei(datei));

        public void mnuFileImportHysPar_Click(object sender, EventArgs e) => Importieren(Properties.Resources.ImportFilterAlle, (m, datei) => m.HystemParameterdatei(datei));

        public void mnuFileImportZebPar_Click(object sender, EventArgs e) => Importieren(Properties.Resources.ImportFilterAlle, (m, datei) => m.ZebevParameterdatei(datei));

        #endregion

        #region Extras und Hilfe

        public void mnuExtrasProblembericht_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmProblembericht(Evdania.IO.Logger.Log.Filename))
            {
                frm.ShowDialog(mainForm);
            }
        }

        public void mnuExtrasLizenzassistent_Click(object sender, EventArgs e)
        {
            Evdania.ProgramManagement.LizenzManager.Instance.StartAssistent(new LizenzAssistentImplementation(), (string[])null);
        }

        public void mnuHilfeInhalt_Click(object sender, EventArgs e) => EvdaniaHelp.ShowHelp(HelpNavigator.TableOfContents);

        public void mnuHilfeIndex_Click(object sender, EventArgs e) => EvdaniaHelp.ShowHelp(HelpNavigator.Index);

        public void mnuHilfeSuchen_Click(object sender, EventArgs e) => EvdaniaHelp.ShowHelp(HelpNavigator.Find);

        public void mnuHilfeFAQ_Click(object sender, EventArgs e) => Oeffnen(Properties.Resources.LinkHilfeFAQ);

        public void mnuHilfeYoutube_Click(object sender, EventArgs e) => Oeffnen(Properties.Resources.LinkHilfeYoutube);

        public void mnuEmail_Click(object sender, EventArgs e) => new SupportMail().Start();

        public void mnuHilfeHomepage_Click(object sender, EventArgs e) => Oeffnen(Properties.Resources.LinkHilfeHomepage);

        public void mnuHilfeRegendaten_Click(object sender, EventArgs e) => NichtVorhanden("Regendaten");

        public void mnuHilfeDokumentation() => HelperClassGeneral.ShowDokumentation(true);

        // Help on an enumeration needs the enum type; the network view's element dialogs hand it on (ShowHelpOnEnumerations).
        public void mnuHelpShowEnumerations_Click(object sender, EventArgs e) => NichtVorhanden("FrmHilfeEnumerations");

        public void mnuEreignisbibliothek_Click(object sender, EventArgs e) => NichtVorhanden("Ereignisbibliothek");

        public void mnuDeveloperToolsEinstellungenWpf() => Manager.ShowEinstellungenNeu();

        public void mnuDeveloperToolStartFogLicAssi() => NichtVorhanden("FogLizenzassistent");

        private static void Oeffnen(string link)
        {
            try
            {
                Process.Start(new ProcessStartInfo { FileName = link, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion
    }
}
