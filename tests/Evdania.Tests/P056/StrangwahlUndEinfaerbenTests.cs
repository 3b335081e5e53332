using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using DotSpatial.Controls;
using Evdania.Coloring;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Gis.Base;
using Evdania.Gis.Editor;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Gips.Core;
using Evdania.HE_Editor;
using Evdania.HE_Editor.Core;
using NetTopologySuite.Geometries;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor's menu jobs on its real main window and net view: FrmMain as its constructor sets it up (the net view
    /// on a map; the constructor itself ends at the tooltip's licence), the model shown, objects picked by clicks on the
    /// map. Kanalnetz > Haltungsstrang umbenennen, Ansicht > Einfärben, and the captions of the area wizard and the
    /// settings window.
    /// </summary>
    [Collection("P056")]
    public class StrangwahlUndEinfaerbenTests : EditorMenueUmgebung, IDisposable
    {
        private readonly Form netzfenster = new Form { ClientSize = new Size(600, 400) };
        private readonly FesteProduktabhaengeEinstellung alteEinstellungen = EvdaniaBaseFeatureLayer.Einstellungen;
        private readonly EvdaniaEinfaerbenEinstellungen alteEinfaerben = EvdaniaFeatureLayer.EinfaerbenEinstellungen;

        public StrangwahlUndEinfaerbenTests()
        {
            MenuStarter.HaltungsstrangUmbennenen = new HaltungsstrangUmbenennen();
        }

        public new void Dispose()
        {
            // The model is closed with the main window the base set up (this one holds no dock pages).
            EditorManager.MainWindow = (IFrmEditorMain)hauptfenster.GetTransparentProxy();
            base.Dispose();
            netzfenster.Dispose();
            EvdaniaBaseFeatureLayer.Einstellungen = alteEinstellungen;
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = alteEinfaerben;
            ContextMenuHandler.EditorManager = null;
        }

        /// <summary>The main window as the editor's manager sees it, with the model shown in its net view.</summary>
        private EvdaniaEditorView Netzansicht(ExtranSystem system)
        {
            var map = new EvdaniaMap { Dock = DockStyle.Fill };
            netzfenster.Controls.Add(map);
            netzfenster.Show();
            var view = new EvdaniaEditorView(map, null, new EditorManagerNetzansicht(EditorManager.Manager));
            view.ExtranSystem = system;
            view.PrepareMap();
            view.ShowExtranSystem();
            var haupt = (FrmMain)FormatterServices.GetUninitializedObject(typeof(FrmMain));
            GC.SuppressFinalize(haupt);
            typeof(FrmMain).GetField("editorView", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(haupt, view);
            typeof(FrmMain).GetField("m_IsLaengsschnittSelection", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(haupt, new AsyncLocal<bool>());
            EditorManager.MainWindow = haupt;
            return view;
        }

        /// <summary>A left click on the node in the net view, as the user gives it.</summary>
        private static void Klicke(EvdaniaEditorView view, KnotenDO knoten)
        {
            System.Drawing.Point p = view.Map.ProjToPixel(new Coordinate(knoten.XKoordinate.Value, knoten.YKoordinate.Value));
            foreach (string ereignis in new[] { "OnMouseDown", "OnMouseUp" })
            {
                typeof(Map).GetMethod(ereignis, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                           .Invoke(view.Map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
            }
        }

        /// <summary>
        /// "Start- und Endschacht wählen", then S1 and A1 clicked in the net view as the window asks for them: the run
        /// H1, H2 is found and renamed 10, 20 with its manholes (the window took the current selection at once, nothing
        /// then: both ends were one node).
        /// </summary>
        [Fact]
        public void Haltungsstrang_wird_mit_zwei_Klicks_gewaehlt_und_umbenannt()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());
            EvdaniaEditorView view = Netzansicht(system);

            Bedienen<FrmHaltungsstrangUmbenennen>(m => m.mnuKanalnetzHaltungsstrangUmbenennen_Click(), frm =>
            {
                Label pfad = Feld<Label>(frm, "lblPath");
                var geklickt = new System.Collections.Generic.List<string>();
                int gewartet = 0;
                using (var nutzer = new Timer { Interval = 100 })
                {
                    // The user clicks the manhole the window asks for; a window that waits on (10 s) is closed.
                    nutzer.Tick += (s, e) =>
                    {
                        string knoten = pfad.Text == Evdania.Gips.Core.Properties.Resources.FrmStrangGefaelleOberenSchachtAuswaehlen ? "S1"
                            : pfad.Text == Evdania.Gips.Core.Properties.Resources.FrmStrangGefaelleUnterenSchachtAuswaehlen ? "A1" : null;
                        if (knoten != null && !geklickt.Contains(knoten))
                        {
                            geklickt.Add(knoten);
                            Klicke(view, system.GetByName<KnotenDO>(knoten));
                        }
                        else if (++gewartet > 100)
                        {
                            frm.Close();
                        }
                    };
                    nutzer.Start();
                    Klick(frm, "btnPickStartEnd");
                }
                Assert.Equal(new[] { "S1", "A1" }, geklickt);
                Klick(frm, "btnPruefen");
                Klick(frm, "btnAusfuehren");
            });

            Assert.Equal(new[] { "10", "20" }, system.GetList<RohrDO>().Select(r => r.Name).OrderBy(n => n));
            Assert.Equal(new[] { "10", "20", "A1" }, system.GetList<KnotenDO>().Select(k => k.Name).OrderBy(n => n));
        }

        /// <summary>
        /// Ansicht > Einfärben opens (its area pages ended the editor); the stock page colours the pipes by their length
        /// (0–100 m: H1 blue); on the single areas' page the criterion "Größe"
        /// with the ranges 0–1 ha red and 1–5 ha blue colours F1 (0.8 ha) red and F2 (2.5 ha) blue; "Zurücksetzen" takes
        /// the colours off again.
        /// </summary>
        [Fact]
        public void Einfaerben_faerbt_Haltungen_und_Einzelflaechen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            var factory = new GeometryFactory();
            foreach (var (name, x, groesse) in new[] { ("F1", 3500010.0, 0.8), ("F2", 3500060.0, 2.5) })
            {
                FlaecheDO flaeche = modell.GetByName<FlaecheDO>(name) ?? modell.CreateEntity<FlaecheDO>();
                flaeche.Name = name;
                flaeche.IstPolygonalflaeche = true;
                flaeche.Geometry = factory.CreateMultiPolygon(new[] { factory.CreatePolygon(new[] { new Coordinate(x, 5600010),
                    new Coordinate(x + 30, 5600010), new Coordinate(x + 30, 5600040), new Coordinate(x, 5600040), new Coordinate(x, 5600010) }) });
                flaeche.Groesse = groesse;
            }
            ExtranSystem system = Oeffnen(modell);
            Netzansicht(system);

            Bedienen<Evdania.HE_Editor.Core.Coloring.FrmColoring>(m => m.mnuEinfaerben2_Click(null, EventArgs.Empty), frm =>
            {
                Assert.Contains(EKategorie.Einzugsflaechen.ToString(), frm.EinfaerbenPages.Keys);
                frm.ActivePage = EKategorie.Bestand.ToString();
                IEinfaerbenPage bestand = frm.EinfaerbenPages[frm.ActivePage];
                Assert.Equal("Länge [m]", bestand.EinfaerbungUI.ActiveEinfaerbung.DisplayName);
                ((DataTable)Feld<C1TrueDBGrid>((Control)bestand, "grid").DataSource).Rows.Add(Color.Blue, 0.0, 100.0);
                Klick(frm, "btnEinfaerben");
                Assert.Equal(Color.Blue.ToArgb(), system.GetByName<RohrDO>("H1").Color);
                frm.ActivePage = EKategorie.Flaechen.ToString();
                Application.DoEvents();
                IEinfaerbenPage seite = frm.EinfaerbenPages[frm.ActivePage];
                Assert.Equal("Größe [ha]", seite.EinfaerbungUI.ActiveEinfaerbung.DisplayName);
                var tabelle = (DataTable)Feld<C1TrueDBGrid>((Control)seite, "grid").DataSource;
                tabelle.Rows.Add(Color.Red, 0.0, 1.0);
                tabelle.Rows.Add(Color.Blue, 1.0, 5.0);
                Klick(frm, "btnEinfaerben");
                Assert.Equal(Color.Red.ToArgb(), system.GetByName<FlaecheDO>("F1").Color);
                Assert.Equal(Color.Blue.ToArgb(), system.GetByName<FlaecheDO>("F2").Color);
                Klick(frm, "btnZuruecksetzen");
            });

            Assert.Null(system.GetByName<FlaecheDO>("F1").Color);
        }

        /// <summary>
        /// The area wizard's tabs name what they hold (the pipes' list, the parameter sets); the settings window's tree
        /// names the individual concept's page (it showed its class name).
        /// </summary>
        [Fact]
        public void Flaechenassistent_und_Einstellungen_sind_richtig_beschriftet()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmFlaechenAssistent>(m => m.mnuAssistentFlaechen_Click(null, EventArgs.Empty), frm =>
            {
                Assert.Equal("Haltungen", Feld<Control>(frm, "grid").Parent.Parent.Text);
                Assert.Equal("Parameter", Feld<Control>(frm, "tabControl2").Parent.Text);
            });

            using (var fenster = new Evdania.HE_Editor.FrmEditorEinstellungen(EditorManager.Manager.CreateEinstellung(), EditorManager.Manager.Einstellungen, system, false))
            {
                fenster.Show();
                Application.DoEvents();
                TreeNode seite = fenster.Controls.OfType<TreeView>().Single().Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
                                        .Single(n => n.Tag is Evdania.HE_Editor.UCEinstellungenIndividualkonzept);
                Assert.Equal("Individualkonzept", seite.Text);
            }
        }
    }
}
