// Written for the build from its callers (103's FrmMain, 119's and 118's commands, 056's risk class wizard): the
// editor's menu jobs. Each job hands on to the EditorManager, the dialog or the wizard that does it; only the members
// the callers use. Dialogs that only HE-Editor.exe holds are opened by their type name, as the EditorManager opens
// the object dialogs.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gips.Core.Interface;
using Evdania.Gui.Controls;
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
        private FrmPauschalKonzeptAssistent frmPauschalKonzeptAssistent;
        private FrmDarstellungsprofilAssistent frmDarstellungsprofilAssistent;
        private FrmRisikoklassenAssistent frmRisikoklassenAssistent;
        private FrmExtranZeitschritt frmExtranZeitschritt;
        private FrmExportRegen frmExportRegen;
        private FrmMeldungen frmMeldungen;
        private Form frmKoordTransform;
        private Form frmWerkzeuge;
        private Form frmVerdunstung;
        private Form frmZeitmuster;
        private Form frmMehrfachzuweisung;
        private Form frmNetzImport;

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
            }
            Manager.ShowAssistent(ref frm, null);
        }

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

        public void mnuAssistentSubnetz_Click(object sender, EventArgs e) => ShowAssistent(ref frmSubnetzAssistent);

        public void mnuAssistentenPauschalKonzept_Click(object sender, EventArgs e) => ShowAssistent(ref frmPauschalKonzeptAssistent);

        public void mnuAssistentDarstellungsprofile_Click(object sender, EventArgs e) => ShowAssistent(ref frmDarstellungsprofilAssistent);

        public void mnuBearbeitenSonstigeRisikoklassenv2_Click(object sender, EventArgs e) => ShowAssistent(ref frmRisikoklassenAssistent);

        public void mnuAssistentZeitschritt_Click(object sender, EventArgs e) => ShowAssistent(ref frmExtranZeitschritt);

        public void mnuFileExportRegen_Click(object sender, EventArgs e) => ShowAssistent(ref frmExportRegen);

        public void mnuAssistentFliesszeit(object sender, EventArgs e)
        {
            if (Modell != null)
            {
                Manager.ShowAssistentFliesszeit();
            }
        }

        public void mnuAssistentKoordTransform_Click(object sender, EventArgs e) => ShowEditorForm(ref frmKoordTransform, "FrmKoordTransform", Modell);

        public void mnuAssistentWerkzeuge_Click(object sender, EventArgs e) => ShowEditorForm(ref frmWerkzeuge, "FrmWerkzeuge", Modell);

        public void mnuAssistentVerdunstung_Click(object sender, EventArgs e) => ShowEditorForm(ref frmVerdunstung, "FrmVerdunstung");

        public void mnuAssistentZeitmuster_Click(object sender, EventArgs e) => ShowEditorForm(ref frmZeitmuster, "FrmZeitmuster");

        public void mnuMehrfachzuweisung_Click(object sender, EventArgs e) => ShowEditorForm(ref frmMehrfachzuweisung, "FrmMehrfachzuweisung", Modell, mainForm as Evdania.Gui.Forms.IFilterTabelle);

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
                Manager.ShowDialog("Evdania.HE_Editor.Core." + name);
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
