using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Basestructures;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using Evdania.Viewer.ManagerInterface;
using HE_Viewer.MapElements;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P110
{
    /// <summary>
    /// The map of the viewer's main window (120 EvdaniaViewerView on 083's EvdaniaMap) with a net of three pipes, as the
    /// main window draws an opened result, and the resources of its table control (085 UcShowTable).
    /// </summary>
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class ViewerKarteUndTabellenTests : IDisposable
    {
        /// <summary>The viewer's drawing defaults, as its program settings hold them (pipes gray).</summary>
        private sealed class Vorgaben : ApplicationSettingsBase, IFesteEinstellungenCreator
        {
            private readonly Dictionary<string, object> werte = new Dictionary<string, object>
            {
                ["DefaultKnotenFarbeRest"] = Color.Blue, ["DefaultKnotenFarbeAuslass"] = Color.Red,
                ["DefaultKnotenFarbeSpeicherschacht"] = Color.Green, ["DefaultKnotenFarbeVersickerungselement"] = Color.Brown,
                ["DefaultKnotenSize"] = 8f, ["DefaultKnotenSizeEingefaerbt"] = 10f,
                ["DefaultKanteFarbeRest"] = Color.Gray, ["DefaultKanteFarbe0"] = Color.Gray, ["DefaultKanteFarbeRW"] = Color.Gray,
                ["DefaultKanteFarbeMW"] = Color.Gray, ["DefaultKanteFarbeSW"] = Color.Gray, ["DefaultKanteNachKanalartEinfaerben"] = false,
                ["DefaultKanteWidth"] = 2f, ["DefaultKanteWidthEingefaerbt"] = 3f
            };

            public override object this[string propertyName] { get => werte[propertyName]; set => werte[propertyName] = value; }

            public FesteProduktabhaengeEinstellung CreateFesteEinstellung() => new FesteProduktabhaengeEinstellung(this);
        }

        private readonly FesteProduktabhaengeEinstellung alteEinstellungen = EvdaniaBaseFeatureLayer.Einstellungen;
        private readonly EvdaniaEinfaerbenEinstellungen alteEinfaerben = EvdaniaFeatureLayer.EinfaerbenEinstellungen;
        private readonly Form form = new Form { ClientSize = new Size(600, 400) };
        private readonly EvdaniaMap map = new EvdaniaMap { Dock = DockStyle.Fill };

        public void Dispose()
        {
            form.Dispose();
            EvdaniaBaseFeatureLayer.Einstellungen = alteEinstellungen;
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = alteEinfaerben;
        }

        /// <summary>The net S1 -H1-> S2 -H2-> S3 -H3-> S4 on the map, the manholes at these points, zoomed to fit.</summary>
        private EvdaniaViewerView Netz(params (double X, double Y)[] punkte)
        {
            form.Controls.Add(map);
            form.Show();
            var view = new EvdaniaViewerView(map, null, null, new Vorgaben());
            view.ClearContent();
            view.CreateLayers();
            view.PrepareAdd();
            for (int i = 0; i < punkte.Length; i++)
            {
                MapNode schacht = MapNode.Create(0);
                (schacht.Id, schacht.Name, schacht.Objektart) = (i + 1, "S" + (i + 1), "Schacht");
                schacht.SetCoordinates(punkte[i].X, punkte[i].Y);
                view.AddElement(schacht);
            }
            for (int i = 1; i < punkte.Length; i++)
            {
                var linie = new LineString(new[] { new Coordinate(punkte[i - 1].X, punkte[i - 1].Y), new Coordinate(punkte[i].X, punkte[i].Y) });
                MapLink haltung = view.CreateLinkFromNodes(0, "S" + i, "S" + (i + 1), linie);
                (haltung.Id, haltung.Name) = (10 + i, "H" + i);
                view.AddElement(haltung);
            }
            view.FinishedAdd(true);
            view.ZoomFitMapGroups(true, true, false, false, false, 0);
            return view;
        }

        // Ansicht > Einfärben with two classes: H1 red, H2 and H3 blue; each pipe is drawn in the colour of its class,
        // the uncoloured pipes keep the default, also after "Einfärbung zurücksetzen" (every pipe was drawn in the
        // last class's colour: the classes' symbols shared the template's strokes).
        [Fact]
        public void Zwei_Farbklassen_zeichnen_die_Haltungen_in_ihren_Farben_und_Zuruecksetzen_in_der_Vorgabe()
        {
            EvdaniaViewerView view = Netz((500000, 5700000), (500050, 5700030), (500100, 5700000), (500150, 5700030));
            IFeatureLayer layer = view.LayerManager.GetLayer<MapHaltung>().Layer;
            Func<string, int> farbe = name => layer.DrawingFilter.DrawnStates[layer.DataSet.Features.Single(f => (string)f.DataRow["NAME"] == name)]
                .SchemeCategory.GetSymbolizer().GetFillColor().ToArgb();
            int vorgabe = farbe("H1");
            var rot = new NamedColoredLayer { EvdaniaColor = new EvdaniaColor(Color.Red), Name = "0 - 0.07" };
            var blau = new NamedColoredLayer { EvdaniaColor = new EvdaniaColor(Color.Blue), Name = "0.07 - 1" };

            view.Einfaerben(null, new Dictionary<string, NamedColoredLayer> { ["H1"] = rot, ["H2"] = blau, ["H3"] = blau }, null, null, null, true);
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb(), Color.Blue.ToArgb() }, new[] { farbe("H1"), farbe("H2"), farbe("H3") });

            view.ResetColor();
            Assert.Equal(new[] { vorgabe, vorgabe, vorgabe }, new[] { farbe("H1"), farbe("H2"), farbe("H3") });
            Assert.NotEqual(Color.Blue.ToArgb(), vorgabe);
        }

        // Switching databases stores the shown extent (085 DatenbankManager.SaveView: the map's X, Y, width, height) and
        // a database made current again is shown there (the map moved up by one extent height: Y, the top, was taken
        // as the bottom).
        [Fact]
        public void Gespeicherter_Ausschnitt_wird_wieder_gezeigt()
        {
            EvdaniaViewerView view = Netz((500000, 5700000), (500050, 5700030), (500100, 5700000), (500150, 5700030));
            IMapProperties karte = map;
            Extent vorher = map.ViewExtents.Copy();

            view.SetViewpoint(karte.X, karte.Y, karte.ExtentWidth, karte.ExtentHeight);

            Assert.Equal((vorher.MinX, vorher.MinY, vorher.MaxX, vorher.MaxY), (map.ViewExtents.MinX, map.ViewExtents.MinY, map.ViewExtents.MaxX, map.ViewExtents.MaxY));
        }

        // A net whose manholes lie on one line (one Y) is drawn across the middle of the map, not on its top border.
        [Fact]
        public void Gerades_Netz_liegt_in_der_Mitte_der_Karte()
        {
            Netz((500000, 5700000), (500050, 5700000), (500100, 5700000), (500150, 5700000));

            PointF links = map.MapFrame.ProjToPixel(new Coordinate(500000, 5700000));
            PointF rechts = map.MapFrame.ProjToPixel(new Coordinate(500150, 5700000));

            Assert.InRange(links.Y, map.ClientSize.Height / 2f - 2, map.ClientSize.Height / 2f + 2);
            Assert.Equal(links.Y, rechts.Y);
            Assert.True(rechts.X - links.X > map.ClientSize.Width / 2f, links + " " + rechts);
        }

        // The main window enlarged (or maximised) still shows the whole net (the map zoomed into its upper left part: the
        // extent was read back from the old pixel view as if it spanned the new client area).
        [Fact]
        public void Vergroesserte_Karte_zeigt_das_ganze_Netz()
        {
            Netz((500000, 5700000), (500050, 5700030), (500100, 5700000), (500150, 5700030));

            form.ClientSize = new Size(1000, 700);
            Application.DoEvents();

            foreach (var (x, y) in new[] { (500000.0, 5700000.0), (500150.0, 5700030.0) })
            {
                PointF punkt = map.MapFrame.ProjToPixel(new Coordinate(x, y));
                Assert.True(new RectangleF(-1, -1, map.ClientSize.Width + 2, map.ClientSize.Height + 2).Contains(punkt), punkt + " in " + map.ClientSize);
            }
        }

        // Analyse > Längsschnitt > Anzeigen gives the section control 085's cross-section methods, whose GetCrossSection
        // returns a WPF PointCollection: made in HE-Viewer's own folder (Mono has no WPF) they threw TypeLoadException
        // "Could not resolve the signature of a virtual method".
        [Fact]
        public void Querschnittsmethoden_werden_im_Ordner_des_Viewers_erzeugt()
        {
            string ordner = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "098_EvdaniaViewerHe", "bin", "Debug"));
            AppDomain viewer = AppDomain.CreateDomain("HE-Viewer", null, new AppDomainSetup { ApplicationBase = ordner });
            try
            {
                // The object stays in the viewer's domain; the handle is all that comes back.
                ObjectHandle methoden = viewer.CreateInstance("HE-Viewer.Core", "Evdania.Viewer.Core.LaengsschnittCrossSectionMethods", false,
                    BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, null, null, null);
                Assert.NotNull(methoden);
            }
            finally
            {
                AppDomain.Unload(viewer);
            }
        }

        // The table control places its grid between its tool strip and its status strip, filling the control, so every
        // row is in the grid or reached by its scroll bar (the grid stayed 400x140 at 12,62, its lower part under the
        // status strip: two rows of a table showed).
        [Fact]
        public void Tabelle_fuellt_den_Platz_zwischen_Werkzeug_und_Statusleiste()
        {
            var ressourcen = new ComponentResourceManager(typeof(UcShowTable));
            var grid = new C1TrueDBGrid();
            var werkzeug = new ToolStrip();
            var status = new StatusStrip();
            var steuerelement = new UserControl();
            ressourcen.ApplyResources(grid, "grid");
            ressourcen.ApplyResources(werkzeug, "toolStrip1");
            ressourcen.ApplyResources(status, "statusStrip1");
            ressourcen.ApplyResources(steuerelement, "$this");
            steuerelement.Controls.AddRange(new Control[] { grid, werkzeug, status });
            form.Controls.Add(steuerelement);
            steuerelement.Size = new Size(580, 380);
            form.Show();

            Assert.Equal(new Rectangle(0, werkzeug.Bottom, 580, status.Top - werkzeug.Bottom), grid.Bounds);
        }
    }
}
