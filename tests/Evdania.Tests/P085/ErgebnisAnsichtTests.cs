using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Symbology;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using Evdania.Gui.Controls;
using Evdania.ProgramManagement;
using Evdania.Viewer;
using EvdaniaProgram = Evdania.ProgramManagement.EvdaniaProgram;
using Evdania.Viewer.Core;
using Evdania.Viewer.KosimViewer;
using Evdania.Viewer.ManagerInterface;
using Xunit;

namespace Evdania.Tests.P085
{
    /// <summary>
    /// What the viewer's main window shows of an EXTRAN result (the result extran.exe writes for P064's model): its
    /// shipped settings, the map, the curve window, the project settings (demo mode, the settings in a folder of their own).
    /// </summary>
    [Collection("P090")]
    public class ErgebnisAnsichtTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p085-" + Guid.NewGuid().ToString("N"));
        private readonly string oldSettingsDir = Einstellungen.SaveDirectory;
        private static string BinFolder => Path.GetDirectoryName(typeof(ViewerManager).Assembly.Location);

        public ErgebnisAnsichtTests()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HystemExtran;
            LizenzManager.SetInstanceNull();
            LizenzManager.Instance.ValidateLicence(false);
            Einstellungen.SaveDirectory = dir;
            File.Copy(Path.Combine(BinFolder, "Einstellungen.config.xml"), Path.Combine(dir, "Einstellungen.config.xml"));
        }

        public void Dispose()
        {
            foreach (DatenbankManager db in ViewerManager.Manager?.DatenbankListe.ToList() ?? new System.Collections.Generic.List<DatenbankManager>())
                db.Close();
            typeof(ViewerManager).GetField("manager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            ViewerManager.Settings = null;
            Einstellungen.SaveDirectory = oldSettingsDir;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            LizenzManager.SetInstanceNull();
            Directory.Delete(dir, true);
        }

        /// <summary>The viewer with its settings loaded and an EXTRAN result open (its tree made without its licensed tooltip, as in P085).</summary>
        private DatenbankManager Ergebnis()
        {
            string modell = P064.ExtranRechenlaufTests.Modelldatenbank(dir);
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "031_EvdaniaExtran", "bin", "Debug", "extran.exe"));
            var psi = new ProcessStartInfo("mono", $"\"{exe}\" -idbf:\"{modell}\" -extpar:P1") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                string ausgabe = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000) && p.ExitCode == 0, ausgabe);
            }

            var viewer = new ViewerManager(BinFolder, null);
            viewer.LoadSettings();
            var tree = (Evdania.HE_Viewer.Controls.UcTreeView)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Evdania.HE_Viewer.Controls.UcTreeView));
            GC.SuppressFinalize(tree);
            tree.treeViewControl = new TreeView();
            viewer.SetTreeViewControl(tree, false, "", false, false, true);
            DatenbankManager db = viewer.OpenDatabase(Path.Combine(dir, "ergebnis.idbr"));
            viewer.SetActiveResultType("EXTRAN");
            return db;
        }

        // The shipped settings give the main window's tree pane, its tree and its bottom dock room (with none of these
        // values the tree pane was 25 px wide, the tree 18 px, the bottom dock 50 px).
        [Fact]
        public void Mitgelieferte_Einstellungen_geben_Baum_und_unterem_Dockbereich_Platz()
        {
            new ViewerManager(BinFolder, null).LoadSettings();

            EinstellungenFrmViewerMain haupt = ViewerManager.Settings.FrmViewerMain;
            Assert.True(haupt.SplitterDistance1 >= 250 && haupt.SplitterDistance2 >= 200 && haupt.DiagramDockHeight >= 200,
                $"{haupt.SplitterDistance1} {haupt.SplitterDistance2} {haupt.DiagramDockHeight}");
        }

        // Drawing an opened result's net on the map (as the product box of the main window does) shows the layers of its
        // pipes and manholes; every layer was hidden before and, with no presentation profile, stayed so.
        [Fact]
        public void Karte_zeigt_Haltungen_und_Schaechte_des_Ergebnisses()
        {
            DatenbankManager db = Ergebnis();
            using (var karte = new Form())
            {
                var map = new EvdaniaMap { Dock = DockStyle.Fill };
                karte.Controls.Add(map);
                karte.Show();
                var netzansicht = new NetzansichtView();
                ViewerManager.Manager.ViewManager = new EvdaniaViewerView(map, null, ViewerManager.Manager.LaengsschnittHelper, ViewerManager.Manager);
                ViewerManager.Manager.MainForm = new Hauptfenster(netzansicht).Als();

                netzansicht.ReadNetzansichtsEinstellungen();
                db.AktualisiereNetzdarstellung(true, false, false, null, out _);

                ILayer[] layer = map.MapFrame.GetAllLayers().ToArray();
                Assert.True(layer.Single(l => l.LegendText == "Haltung").IsVisible);
                Assert.True(layer.Single(l => l.LegendText == "Schacht").IsVisible);
            }
        }

        // Analyse > Ganglinie: choosing "Abfluss" lists the result's pipes (the list stayed empty: the view definition
        // named no element type and no element list); the type's label stands beside its box.
        [Fact]
        public void Ganglinie_Abfluss_listet_die_Haltungen()
        {
            DatenbankManager db = Ergebnis();
            using (var fenster = new FrmSelectGraph(db.CurrentMode.XmlGanglinien, null))
            {
                fenster.Show();
                var typ = (ComboBox)fenster.Controls.Find("cbTyp", true).Single();
                typ.SelectedItem = "Abfluss";
                Application.DoEvents();

                var liste = (ListBox)fenster.Controls.Find("listbVariable1", true).Single();
                Assert.Equal(new[] { "H1", "H2" }, liste.Items.Cast<object>().Select(liste.GetItemText).OrderBy(n => n).Take(2));
                Control beschriftung = fenster.Controls.Find("label1", true).Single();
                Assert.True(beschriftung.Right <= typ.Left && Math.Abs(beschriftung.Top - typ.Top) <= 6, beschriftung.Bounds + " " + typ.Bounds);
            }
        }

        // Datei > Projekteinstellungen speichern fills the report settings of the product's entry (NullReferenceException
        // before: they were set nowhere); the file saved is read again with its report curve.
        [Fact]
        public void Projekteinstellungen_mit_Berichtsganglinie_werden_gespeichert_und_gelesen()
        {
            var einstellung = new Projekteinstellung { Projektbezeichnung = "Test" };
            var produkt = new ProjekteinstellungProduktbezogeneEinstellungen { Produkt = "EXTRAN" };
            einstellung.ProduktbezogeneEinstellungen.Add(produkt);
            produkt.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs = true;
            produkt.Berichtseinstellungen.GanglinienBericht.Add(new TypDiagramm { Name = "H1", Ganglinientyp = "Abfluss" });
            string datei = Path.Combine(dir, "Projekt.xml");

            Assert.True(einstellung.SaveToFile(datei, out Exception fehler), fehler?.ToString());
            Assert.True(Projekteinstellung.LoadFromFile(datei, out Projekteinstellung gelesen, out fehler), fehler?.ToString());

            Assert.Equal("H1", gelesen.ProduktbezogeneEinstellungen.Single().Berichtseinstellungen.GanglinienBericht.Single().Name);
        }

        /// <summary>Stands in for the main window, which its licensed tooltip keeps from being made: it answers with its net view.</summary>
        private class Hauptfenster : System.Runtime.Remoting.Proxies.RealProxy
        {
            private readonly NetzansichtView netzansicht;

            public Hauptfenster(NetzansichtView netzansicht) : base(typeof(IFrmViewerMain)) { this.netzansicht = netzansicht; }

            public IFrmViewerMain Als() => (IFrmViewerMain)GetTransparentProxy();

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var aufruf = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                Type typ = ((System.Reflection.MethodInfo)aufruf.MethodBase).ReturnType;
                object wert = aufruf.MethodName == "get_Netzansicht" ? netzansicht : typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null;
                return new System.Runtime.Remoting.Messaging.ReturnMessage(wert, null, 0, aufruf.LogicalCallContext, aufruf);
            }
        }
    }
}
