using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Editor;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using NetTopologySuite.Geometries;
using Xunit;
using IEditorManager = Evdania.Gis.Editor.IEditorManager;

namespace Evdania.Tests.P097
{
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class EditorViewTests : IDisposable
    {
        /// <summary>Die Darstellungsvorgaben des Editors, wie seine Programmeinstellungen sie halten.</summary>
        private sealed class Vorgaben : ApplicationSettingsBase
        {
            private readonly Dictionary<string, object> werte = new Dictionary<string, object>
            {
                ["DefaultKnotenFarbeRest"] = Color.Blue, ["DefaultKnotenFarbeAuslass"] = Color.Red,
                ["DefaultKnotenFarbeSpeicherschacht"] = Color.Green, ["DefaultKnotenFarbeVersickerungselement"] = Color.Brown,
                ["DefaultKnotenSize"] = 8f, ["DefaultKnotenSizeEingefaerbt"] = 10f,
                ["DefaultKanteFarbeRest"] = Color.Gray, ["DefaultKanteFarbe0"] = Color.Black, ["DefaultKanteFarbeRW"] = Color.Blue,
                ["DefaultKanteFarbeMW"] = Color.Purple, ["DefaultKanteFarbeSW"] = Color.Brown, ["DefaultKanteNachKanalartEinfaerben"] = false,
                ["DefaultKanteWidth"] = 2f, ["DefaultKanteWidthEingefaerbt"] = 3f
            };

            public override object this[string propertyName] { get => werte[propertyName]; set => werte[propertyName] = value; }
        }

        /// <summary>Der Editor, soweit die Netzansicht ihn fragt.</summary>
        private sealed class Editor : IEditorManager
        {
            public IFrmObjektDialog ShowObjectDialog(BusinessEntity element) => null;
            public void ShowObjectTable(Type type) { }
            public void ShowDialog(string typeName) { }
            public string GetTooltip(int id) => null;
            public EditorEinstellungen Einstellungen { get; } = new EditorEinstellungen();
            public ProduktabhaengigeEinstellung CreateEinstellung() => new ProduktabhaengigeEinstellung();
            public FesteProduktabhaengeEinstellung CreateFesteEinstellung() => new FesteProduktabhaengeEinstellung(new Vorgaben());
            public string RelPathLaengsschnittdatei { get; set; }
            public Projekteinstellung ProjektEinstellgLaengsschnitt { get; set; }
            public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefinition) { }
            public void ShowRasterzellenDialog((int Row, int Col) cellIndices, RegenrasterDO regenraster) { }
            public void ShowHelpOnEnumerations(Type type) { }
            public void DoGisDatenuebernahme(ExtranSystem extranSystem, Icon icon, IFeatureSet featureSet, string kommentar, Type type = null) { }
            public Cursor Cursor { get; set; }
            public INetzansichtOwner NetzansichtOwner => null;
            public void ShowSchachtschnittDialog(BusinessEntity element) { }
            public IZuordnungslinienGenerator CreateZuordnungslinienGenerator(ExtranSystem extranSystem, IZuordnungslinieLayer layer) => null;
            public IZuordnungslinienGenerator CreateZuordnungslinienGeneratorBauwerk(ExtranSystem extranSystem, IZuordnungslinieLayer layer) => null;
        }

        // The view sets these for all feature layers of the process; they are put back afterwards.
        private readonly FesteProduktabhaengeEinstellung alteEinstellungen = EvdaniaBaseFeatureLayer.Einstellungen;
        private readonly EvdaniaEinfaerbenEinstellungen alteEinfaerben = EvdaniaFeatureLayer.EinfaerbenEinstellungen;
        private readonly Form form = new Form { ClientSize = new Size(600, 400) };

        public void Dispose()
        {
            form.Dispose();
            EvdaniaBaseFeatureLayer.Einstellungen = alteEinstellungen;
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = alteEinfaerben;
            ContextMenuHandler.EditorManager = null;
        }

        /// <summary>Drei Schächte, zwei Haltungen (H1 60 m nach Osten, H2 40 m nach Norden).</summary>
        private static ExtranSystem Modell()
        {
            var system = new ExtranSystem();
            foreach (var (name, x, y) in new[] { ("S1", 500000.0, 5700000.0), ("S2", 500060.0, 5700000.0), ("S3", 500060.0, 5700040.0) })
            {
                SchachtDO schacht = system.CreateEntity<SchachtDO>();
                schacht.Name = name;
                schacht.XKoordinate = x;
                schacht.YKoordinate = y;
                schacht.Sohlhoehe = 100;
                schacht.Deckelhoehe = schacht.Gelaendehoehe = 103;
            }
            foreach (var (name, oben, unten) in new[] { ("H1", "S1", "S2"), ("H2", "S2", "S3") })
            {
                RohrDO rohr = system.CreateEntity<RohrDO>();
                rohr.Name = name;
                rohr.SchachtOben = oben;
                rohr.SchachtUnten = unten;
            }
            return system;
        }

        private EvdaniaEditorView ZeigeModell(ExtranSystem system)
        {
            var map = new EvdaniaMap { Dock = DockStyle.Fill };
            form.Controls.Add(map);
            form.Show();
            var view = new EvdaniaEditorView(map, null, new Editor());
            view.ExtranSystem = system;
            view.PrepareMap();
            view.ShowExtranSystem();
            return view;
        }

        private static void Maus(EvdaniaMap map, string ereignis, System.Drawing.Point punkt)
        {
            typeof(Map).GetMethod(ereignis, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                       .Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, punkt.X, punkt.Y, 0) });
        }

        [Fact]
        public void Modell_in_der_Netzansicht_Haltung_per_Klick_waehlen_hinzoomen_und_loeschen()
        {
            ExtranSystem system = Modell();
            EvdaniaEditorView view = ZeigeModell(system);
            EvdaniaMap map = view.Map;

            IFeatureSet schaechte = view.LayerManager.GetLayer<SchachtDO>().FeatureSet;
            IFeatureSet haltungen = view.LayerManager.GetLayer<RohrDO>().FeatureSet;
            Assert.Equal(new[] { (500000.0, 5700000.0), (500060.0, 5700000.0), (500060.0, 5700040.0) },
                         schaechte.Features.Select(f => (f.Geometry.Coordinate.X, f.Geometry.Coordinate.Y)).OrderBy(c => c).ToArray());
            Assert.Equal(new[] { "S1", "S2", "S3" }, schaechte.Features.Select(f => (string)f.DataRow["NAME"]).OrderBy(n => n));
            Assert.Equal(2, haltungen.Features.Count);
            IFeature h1 = haltungen.Features.Single(f => (string)f.DataRow["NAME"] == "H1");
            Assert.Equal(new[] { new Coordinate(500000, 5700000), new Coordinate(500060, 5700000) }, h1.Geometry.Coordinates);
            Assert.True(map.ViewExtents.ToEnvelope().Contains(schaechte.Extent.ToEnvelope()));

            // Ein Klick auf die Mitte von H1 wählt nur H1.
            System.Drawing.Point mitte = map.ProjToPixel(new Coordinate(500030, 5700000));
            Maus(map, "OnMouseDown", mitte);
            Maus(map, "OnMouseUp", mitte);
            Assert.Equal(new[] { "H1" }, view.GetListeSelektiert<EvdaniaObjektDO>().Select(o => o.Name));
            Assert.Equal("H1", view.GetSelectedNetzansichtLinkName());

            view.ZoomToKanten(view.GetListeSelektiert<KanteDO>().Select(k => k.Name).ToList());
            Envelope ausschnitt = map.ViewExtents.ToEnvelope();
            Assert.True(ausschnitt.Contains(h1.Geometry.EnvelopeInternal));
            Assert.True(ausschnitt.Width < 100, ausschnitt.ToString());
            Assert.False(ausschnitt.Contains(500060, 5700040));

            view.ExecuteDeleteSelectedEntities(false);
            Assert.Null(system.GetByName<RohrDO>("H1"));
            Assert.Equal(new[] { "H2" }, system.GetList<RohrDO>().Select(r => r.Name));
            Assert.Equal(new[] { "H2" }, haltungen.Features.Select(f => (string)f.DataRow["NAME"]));
            Assert.Empty(view.GetListeSelektiert<EvdaniaObjektDO>());
        }

        [Fact]
        public void Flaechenplan_zweier_Einzelflaechen_als_Rechtecke_auf_der_Haltung_und_als_Tortendiagramm()
        {
            ExtranSystem system = Modell();
            foreach (var (name, typ) in new[] { ("AP_bef", ETypFlaechenArt.Befestigt), ("AP_unbef", ETypFlaechenArt.Unbefestigt) })
            {
                AbflussParameterDO parameter = system.CreateEntity<AbflussParameterDO>();
                parameter.Name = name;
                parameter.Typ = typ;
            }
            foreach (var (name, groesse, parameter) in new[] { ("F1", 0.06, "AP_bef"), ("F2", 0.04, "AP_unbef") })
            {
                FlaecheDO flaeche = system.CreateEntity<FlaecheDO>();
                flaeche.Name = name;
                flaeche.Haltung = "H1";
                flaeche.Groesse = groesse;
                flaeche.Parametersatz = parameter;
            }
            EvdaniaEditorView view = ZeigeModell(system);
            var manager = (EditorLayerManager)view.LayerManager;

            manager.ShowFlaechenplan(EFlaechenplanTyp.Rechtecke, true, false, false);
            IFeatureLayer plan = view.Map.MapFrame.GetAllLayers().OfType<IFeatureLayer>().Single(l => l.LegendText == "Flächenplan");
            Assert.True(plan.IsVisible);
            // H1 trägt 600 m² befestigt und 400 m² unbefestigt: 36 m und 24 m der 60 m langen
            // Haltung, je 16,67 m breit, beide auf ihrer Achse; H2 hat keine Flächen.
            var formen = plan.DataSet.Features.OrderBy(f => f.Geometry.EnvelopeInternal.MinX).ToList();
            Assert.Equal(2, formen.Count);
            Assert.Equal(600, formen[0].Geometry.Area, 6);
            Assert.Equal(400, formen[1].Geometry.Area, 6);
            Assert.Equal(new Envelope(500000, 500036, 5700000 - 50.0 / 6, 5700000 + 50.0 / 6), formen[0].Geometry.EnvelopeInternal);
            Assert.Equal(500060, formen[1].Geometry.EnvelopeInternal.MaxX, 6);
            Assert.All(formen, f => Assert.Equal("H1", f.DataRow["Name"]));
            Assert.All(formen, f => Assert.NotNull(plan.DrawingFilter.DrawnStates[f].SchemeCategory));

            // Als Tortendiagramm: ein Kreis von 1000 m² um die Mitte von H1, in zwei Stücke geteilt.
            manager.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, true, false, false);
            formen = plan.DataSet.Features.ToList();
            Assert.Equal(new[] { 400.0, 600.0 }, formen.Select(f => Math.Round(f.Geometry.Area / 10) * 10).OrderBy(a => a));
            Assert.All(formen, f => Assert.True(f.Geometry.Covers(new NetTopologySuite.Geometries.Point(500030, 5700000))));

            manager.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, false, false, false);
            Assert.False(plan.IsVisible);
        }

        /// <summary>A pipe without manholes has no midpoint: in pie chart mode a change of its area is logged, not thrown.</summary>
        [Fact]
        public void Tortendiagramm_Flaechenaenderung_einer_Haltung_ohne_Mittelpunkt_wirft_nicht()
        {
            ExtranSystem system = Modell();
            RohrDO h3 = system.CreateEntity<RohrDO>();
            h3.Name = "H3";
            FlaecheDO flaeche = system.CreateEntity<FlaecheDO>();
            flaeche.Name = "F3";
            flaeche.Haltung = "H3";
            flaeche.Groesse = 0.05;
            var manager = (EditorLayerManager)ZeigeModell(system).LayerManager;
            manager.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, true, false, false);

            h3.BefestigteFlaeche = 0.02;
            Assert.Equal(0.05, h3.Gesamtflaeche);
        }

        [Fact]
        public void Darstellungsprofil_Assistent_legt_das_Profil_unter_seinem_Namen_an()
        {
            ExtranSystem system = Modell();
            EvdaniaEditorView view = ZeigeModell(system);
            using (var assistent = (Form)view.GetFormDarstellungsprofilAssistent(system, EvdaniaBaseFeatureLayer.Einstellungen))
            {
                assistent.Show();
                assistent.Controls.Find("txtName", true).Single().Text = "Profil1";
                // The zoom limits have no value until the user gives one.
                foreach (Control zoomstufe in assistent.Controls.Find("gbDynamischeSichtbarkeit", true).Single().Controls.OfType<NumericTextBox>())
                    zoomstufe.Text = "1000";
                // The success message is answered as soon as it shows.
                var meldungen = new Timer { Interval = 150 };
                meldungen.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => f.Close());
                meldungen.Start();
                ((Button)assistent.Controls.Find("btnExecute", true).Single()).PerformClick();
                meldungen.Dispose();
            }

            Assert.Equal(new[] { "Profil1" }, system.GetList<DarstellungsprofilDO>().Select(p => p.Name));
        }

        [Fact]
        public void Darstellungsprofil_in_Datei_speichern_laden_und_Standardprofil_anwenden()
        {
            EvdaniaEditorView view = ZeigeModell(Modell());
            EvdaniaLayerManager manager = view.LayerManager;
            ILayer haltungen = view.LayerManager.GetLayer<RohrDO>().Layer;
            string datei = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "P097_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                haltungen.IsVisible = false;
                manager.SaveLayerDefinition(datei);
                haltungen.IsVisible = true;

                manager.SetLayerDefinitionFromFile(datei);
                Assert.False(haltungen.IsVisible);

                // The editor brings one standard profile: its layers as they were created.
                string standard = Assert.Single(manager.AvailableStandardLayerDefinitionNames);
                manager.SetStandardLayerDefinition(standard);
                Assert.True(haltungen.IsVisible);
            }
            finally
            {
                System.IO.File.Delete(datei);
            }
        }

        [Fact]
        public void Zoomverlauf_meldet_den_neuen_Stand_und_die_geschlossene_Netzansicht_ist_leer()
        {
            ExtranSystem system = Modell();
            EvdaniaEditorView view = ZeigeModell(system);
            EvdaniaMap map = view.Map;
            var staende = new List<(bool zurueck, bool vor)>();
            view.ListeZoomVerlaufChanged += (s, e) => staende.Add((view.CanZoomToPrevious(), view.CanZoomToNext()));

            double breite = map.ViewExtents.Width;
            map.ZoomIn();
            Assert.Equal(breite * 0.9, map.ViewExtents.Width, 6);
            // The handler already sees the new extent in the history: back is possible.
            Assert.Equal((true, false), staende.Last());
            map.ZoomToPrevious();
            Assert.Equal((false, true), staende.Last());

            staende.Clear();
            view.ResetNetzansicht(false);
            Assert.Single(staende);
            Assert.Empty(map.MapFrame.GetAllLayers());
            Assert.Null(view.LayerManager.GetLayer<SchachtDO>());

            // The same model opened again fills the view anew.
            view.PrepareMap();
            view.ShowExtranSystem();
            Assert.Equal(3, view.LayerManager.GetLayer<SchachtDO>().FeatureSet.Features.Count);
        }
    }
}
