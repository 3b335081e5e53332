using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Projections;
using EvdaniaColor = Evdania.Basestructures.EvdaniaColor;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P083
{
    [CollectionDefinition("P083", DisableParallelization = true)]
    public class P083Collection
    {
    }

    [Collection("P083")]
    public class GisUITests
    {
        private sealed class Schacht : IGeometrieObjekt
        {
            public Schacht(int id, string name, double x, double y) { Id = id; Name = name; Punkt = new NetTopologySuite.Geometries.Point(x, y); }
            public int Id { get; }
            public string Name { get; }
            public NetTopologySuite.Geometries.Point Punkt { get; }
            public EvdaniaColor EvdaniaColor { get; set; }
            public string ColorLayerName => "Standard";
            public string Objektart => "Schacht";
            public bool Visible { get; set; } = true;
            public Geometry GetGeometry() => Punkt;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static (Form form, EvdaniaMap map, EvdaniaLayerManager manager) OpenMap()
        {
            var form = new Form { ClientSize = new Size(400, 300) };
            var map = new EvdaniaMap { Dock = DockStyle.Fill };
            form.Controls.Add(map);
            form.Show();
            var manager = new EvdaniaLayerManager(map, null);
            manager.CreateLayers();
            return (form, map, manager);
        }

        [Fact]
        public void KbsChosenInTheDialogBecomesTheMapsSystemAndAShapeLayerInGaussKruegerIsReprojectedToIt()
        {
            var (form, map, manager) = OpenMap();
            using (form)
            using (var dialog = new FrmKBSAuswahl(ProjectionInfo.FromEpsgCode(31467)))
            {
                dialog.Show();
                DataGridView recommended = Find<DataGridView>(dialog, "dgvRecommendedKBS");
                DataGridViewRow utm32 = recommended.Rows.Cast<DataGridViewRow>().Single(r => ((ProjectionInfo)r.DataBoundItem).AuthorityCode == 25832);
                utm32.Selected = true;
                Find<Button>(dialog, "btnOK").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(25832, dialog.NewProjectKBS.AuthorityCode);
                Assert.NotNull(dialog.DatumTransform);
                map.Projection = dialog.NewProjectKBS;
            }

            var data = new FeatureSet(FeatureType.Point) { Projection = ProjectionInfo.FromEpsgCode(31467) };
            data.AddFeature(new NetTopologySuite.Geometries.Point(3500000, 5700000));
            var shapeLayer = new EvdaniaShapeLayer(new MapPointLayer(data), 1, "schaechte_gk3.shp");
            manager.AddShapeLayer(shapeLayer);

            // Gauss-Krueger zone 3 and UTM 32 share the 9th meridian: x stays near 500000, y shrinks
            // by the UTM scale factor (0.9996) and the datum shift.
            Coordinate c = shapeLayer.Layer.DataSet.Features[0].Geometry.Coordinate;
            Assert.Equal(25832, shapeLayer.Layer.DataSet.Projection.AuthorityCode);
            Assert.InRange(c.X, 499800, 500200);
            Assert.InRange(c.Y, 5697400, 5698400);
            Assert.Contains((IMapLayer)shapeLayer.Layer, map.Layers);
        }

        [Fact]
        public void SelectedFeaturesOfALayerAreExportedAsACopyToAShapefileAndReadBack()
        {
            var (form, map, manager) = OpenMap();
            using (form)
            {
                var layer = new EvdaniaFeatureLayer(FeatureType.Point, "Schächte", "SchachtDO", Color.Blue, typeof(Schacht), manager);
                manager.AddFeatureLayer(null, layer);
                layer.Add(new Schacht(1, "S1", 10, 10));
                layer.Add(new Schacht(2, "S2", 20, 20));
                layer.Add(new Schacht(3, "S3", 90, 90));
                manager.FinishedAdd();
                map.ViewExtents = new Extent(0, 0, 100, 100);

                // A box around the first two manholes, as the select function hands it to the map.
                map.Select(new Envelope(5, 25, 5, 25), new Envelope(5, 25, 5, 25), DotSpatial.Data.SelectionMode.ModerateSelection, out _);
                Assert.Equal(2, layer.Layer.Selection.Count);

                List<ExportFeatureLayerCopy> copies = ExportFeatureLayerCopy.CreateCopies(new[] { layer }, ProjectionInfo.FromEpsgCode(25832), map.ViewExtents);
                string file = Path.Combine(Path.GetTempPath(), "p083_" + Guid.NewGuid().ToString("N") + ".shp");
                try
                {
                    Assert.Single(copies);
                    Assert.Equal(2, copies[0].Layer.Selection.Count);
                    copies[0].Layer.DataSet.SaveAs(file, true);

                    IFeatureSet read = FeatureSet.Open(file);
                    Assert.Equal(FeatureType.Point, read.FeatureType);
                    Assert.Equal(new[] { "S1", "S2" }, read.Features.Select(f => (string)f.DataRow["NAME"]));
                    Assert.Equal(new[] { 10.0, 20.0 }, read.Features.Select(f => f.Geometry.Coordinate.X));
                }
                finally
                {
                    copies.ForEach(c => c.Dispose());
                    foreach (string f in Directory.GetFiles(Path.GetTempPath(), Path.GetFileNameWithoutExtension(file) + ".*")) File.Delete(f);
                }
            }
        }
    }
}
