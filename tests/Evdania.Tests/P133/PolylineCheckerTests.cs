using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Acad;
using Xunit;

namespace Evdania.Tests.P133
{
    /// <summary>
    /// The polyline check of a layer's area outlines, in a drawing of the AutoCAD stand-in.
    /// </summary>
    public class PolylineCheckerTests
    {
        private static Polyline Add(BlockTableRecord model, Transaction tr, string layer, params double[] xy)
        {
            Polyline pl = new Polyline { Closed = true };
            for (int i = 0; i < xy.Length / 2; i++)
                pl.AddVertexAt(i, new Point2d(xy[2 * i], xy[2 * i + 1]), 0, 0, 0);
            model.AppendEntity(pl);
            tr.AddNewlyCreatedDBObject(pl, true);
            // The host takes only a layer of the drawing.
            var layers = (LayerTable)tr.GetObject(model.Database.LayerTableId, OpenMode.ForWrite);
            if (!layers.Has(layer))
                layers.Add(new LayerTableRecord { Name = layer });
            pl.Layer = layer;
            return pl;
        }

        /// <summary>
        /// Two overlapping outlines turn red (1) and get circles at the corners of their overlap, one crossing itself
        /// turns yellow (2), the rest green (3), also two that only touch; the check fails. Another layer is left.
        /// </summary>
        [Fact]
        public void Check_faerbt_die_Umrisse_des_Layers_nach_dem_Befund()
        {
            Document doc = new Document(new Database());
            Transaction tr = doc.TransactionManager.StartTransaction();
            BlockTable table = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
            BlockTableRecord model = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
            Polyline a = Add(model, tr, "Flaechen", 0, 0, 10, 0, 10, 10, 0, 10);
            Polyline b = Add(model, tr, "Flaechen", 5, 5, 15, 5, 15, 15, 5, 15);
            Polyline schleife = Add(model, tr, "Flaechen", 20, 0, 30, 10, 30, 0, 20, 10);
            Polyline d = Add(model, tr, "Flaechen", 40, 0, 50, 0, 50, 10, 40, 10);
            Polyline e = Add(model, tr, "Flaechen", 50, 0, 60, 0, 60, 10, 50, 10);
            Polyline andererLayer = Add(model, tr, "0", 45, 5, 55, 5, 55, 15, 45, 15);

            Assert.False(new PolylineChecker(doc).Check("Flaechen"));

            Assert.Equal(new[] { 1, 1, 2, 3, 3, 256 }, new[] { a, b, schleife, d, e, andererLayer }.Select(p => p.ColorIndex));
            var kreise = model.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Circle>()
                .Select(c => (c.Center.X, c.Center.Y)).OrderBy(p => p).ToList();
            Assert.Equal(new[] { (5.0, 5.0), (5.0, 10.0), (10.0, 5.0), (10.0, 10.0) }, kreise);
        }

        /// <summary>
        /// A check on a drawing that is not locked locks it for the check only: afterwards, for one layer or a list of
        /// layers, the drawing is unlocked again.
        /// </summary>
        [Fact]
        public void Check_gibt_die_Sperre_der_Zeichnung_danach_wieder_frei()
        {
            Document doc = new Document(new Database());
            Transaction tr = doc.TransactionManager.StartTransaction();
            BlockTable table = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
            BlockTableRecord model = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
            Add(model, tr, "Flaechen", 0, 0, 10, 0, 10, 10, 0, 10);

            Assert.True(new PolylineChecker(doc).Check("Flaechen"));
            Assert.Equal(DocumentLockMode.NotLocked, doc.LockMode());
            Assert.True(new PolylineChecker(doc).Check(new List<string> { "Flaechen" }));
            Assert.Equal(DocumentLockMode.NotLocked, doc.LockMode());
        }
    }
}
