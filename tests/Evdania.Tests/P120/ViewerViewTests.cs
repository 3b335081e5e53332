using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Basestructures;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using Evdania.Gui.Controls;
using Evdania.Viewer.ManagerInterface;
using HE_Viewer.MapElements;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P120
{
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class ViewerViewTests : IDisposable
    {
        /// <summary>Die Darstellungsvorgaben des Viewers, wie seine Programmeinstellungen sie halten.</summary>
        private sealed class Vorgaben : ApplicationSettingsBase, IFesteEinstellungenCreator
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

            public FesteProduktabhaengeEinstellung CreateFesteEinstellung() => new FesteProduktabhaengeEinstellung(this);
        }

        // The view sets these for all feature layers of the process; they are put back afterwards.
        private readonly FesteProduktabhaengeEinstellung alteEinstellungen = EvdaniaBaseFeatureLayer.Einstellungen;
        private readonly EvdaniaEinfaerbenEinstellungen alteEinfaerben = EvdaniaFeatureLayer.EinfaerbenEinstellungen;
        private readonly Form form = new Form { ClientSize = new Size(500, 300) };

        public void Dispose()
        {
            form.Dispose();
            EvdaniaBaseFeatureLayer.Einstellungen = alteEinstellungen;
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = alteEinfaerben;
        }

        [Fact]
        public void Ergebnisnetz_zeigen_Haltung_nach_Namen_finden_und_Schacht_nach_Ergebnis_einfaerben()
        {
            var map = new EvdaniaMap { Dock = DockStyle.Fill };
            form.Controls.Add(map);
            form.Show();
            IViewerView view = new EvdaniaViewerView(map, null, null, new Vorgaben());
            view.ClearContent();
            view.CreateLayers();
            view.PrepareAdd();
            var schaechte = new List<MapNode>();
            foreach (var (id, name, x) in new[] { (1, "S1", 500000.0), (2, "S2", 500050.0) })
            {
                MapNode schacht = MapNode.Create(0);
                schacht.Id = id;
                schacht.Name = name;
                schacht.Objektart = "Schacht";
                schacht.SetCoordinates(x, 5700000);
                view.AddElement(schacht);
                schaechte.Add(schacht);
            }
            MapLink haltung = view.CreateLinkFromNodes(0, "S1", "S2", new LineString(new[] { new Coordinate(500000, 5700000), new Coordinate(500050, 5700000) }));
            haltung.Id = 3;
            haltung.Name = "H1";
            view.AddElement(haltung);
            Assert.Null(view.CreateLinkFromNodes(0, "S1", "S9", null));
            view.FinishedAdd(true);
            view.ZoomFitMapGroups(true, true, false, false, false, 10);

            Assert.Equal(new Envelope(499990, 500060, 5699990, 5700010), new Envelope(map.ViewExtents.MinX, map.ViewExtents.MaxX, map.ViewExtents.MinY, map.ViewExtents.MaxY).Intersection(new Envelope(499990, 500060, 5699990, 5700010)));
            Assert.Same(haltung, view.GetElementByName("H1", EObjekttyp.Kante));
            Assert.Same(schaechte[1], view.GetElementByName("S2", EObjekttyp.Knoten));
            Assert.Null(view.GetElementByName("H1", EObjekttyp.Knoten));
            view.GetArtById(3, out int art, out _);
            Assert.Equal(1, art);
            Assert.Equal(new[] { "S1", "S2" }, view.GetNetzansichtNodes().OrderBy(n => n));

            view.SelectLinks(new List<string> { "H1" });
            Assert.Equal(new[] { "H1" }, view.GetListSelected<MapLink>());
            Assert.Empty(view.GetListSelected<MapNode>());

            // S1 wird nach seinem Ergebnis rot: eine Kategorie zeichnet nur S1 in Rot.
            var rot = new NamedColoredLayer { EvdaniaColor = new EvdaniaColor(Color.Red), Name = "Ueberstau" };
            view.Einfaerben(new Dictionary<string, NamedColoredLayer> { ["S1"] = rot }, null, null, null, null, true);
            IFeatureLayer knotenLayer = ((EvdaniaViewerView)view).LayerManager.GetLayer<MapSchacht>().Layer;
            Dictionary<string, IFeatureCategory> kategorie = knotenLayer.DataSet.Features.ToDictionary(f => (string)f.DataRow["NAME"], f => knotenLayer.DrawingFilter.DrawnStates[f].SchemeCategory);
            Assert.Equal(Color.Red.ToArgb(), kategorie["S1"].GetSymbolizer().GetFillColor().ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), kategorie["S2"].GetSymbolizer().GetFillColor().ToArgb());
            Assert.Equal(rot.RawName, schaechte[0].ColorLayerName);

            view.ResetColor();
            Assert.Null(schaechte[0].EvdaniaColor);
            Assert.Same(knotenLayer.DrawingFilter.DrawnStates[knotenLayer.DataSet.Features[0]].SchemeCategory, knotenLayer.DrawingFilter.DrawnStates[knotenLayer.DataSet.Features[1]].SchemeCategory);
        }
    }
}
