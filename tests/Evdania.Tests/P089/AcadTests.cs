using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using ClipperLib;
using Evdania.Acad;
using Xunit;
using CadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P089
{
    public class AcadTests
    {
        // A drawing in the host stand-in, made the active one (its database becomes the working one).
        private static Document NewDrawing()
        {
            Document doc = new Document(new Database());
            CadApp.DocumentManager.MdiActiveDocument = doc;
            return doc;
        }

        private static ObjectId AddPolyline(Database db, params double[] xy)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord ms = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                Polyline pl = new Polyline { Closed = true };
                for (int i = 0; i < xy.Length / 2; i++)
                    pl.AddVertexAt(i, new Point2d(xy[2 * i], xy[2 * i + 1]), 0, 0, 0);
                ObjectId id = ms.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                tr.Commit();
                return id;
            }
        }

        private static List<Polyline> LivePolylines(Database db)
        {
            Transaction tr = db.TransactionManager.StartTransaction();
            BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
            BlockTableRecord ms = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);
            return ms.Select(id => (Polyline)tr.GetObject(id, OpenMode.ForRead, true)).Where(p => !p.IsErased).ToList();
        }

        private static string Vertices(Polyline p) =>
            string.Join(" ", Enumerable.Range(0, p.NumberOfVertices).Select(i => p.GetPoint3dAt(i)).Select(v => v.X + "," + v.Y));

        [Fact]
        public void DividePolyline_SplitsSquareIntoTwoAndErasesOriginalOnJa()
        {
            Document doc = NewDrawing();
            ObjectId square = AddPolyline(doc.Database, 0, 0, 10, 0, 10, 10, 0, 10);
            doc.Editor.Input.Enqueue(square);
            doc.Editor.Input.Enqueue(new Point3d(5, 0, 0));
            doc.Editor.Input.Enqueue(new Point3d(5, 10, 0));
            doc.Editor.Input.Enqueue("Ja");

            new Commands().gips_dividePolyline();

            List<Polyline> left = LivePolylines(doc.Database);
            Assert.Equal(new[] { "5,0 10,0 10,10 5,10", "5,10 0,10 0,0 5,0" }, left.Select(Vertices));
            Assert.All(left, p => Assert.True(p.Closed));
            Assert.True(square.IsErased);
        }

        [Fact]
        public void DividePolyline_PointOffThePolylineChangesNothing()
        {
            Document doc = NewDrawing();
            ObjectId square = AddPolyline(doc.Database, 0, 0, 10, 0, 10, 10, 0, 10);
            doc.Editor.Input.Enqueue(square);
            doc.Editor.Input.Enqueue(new Point3d(5, 1, 0));

            new Commands().gips_dividePolyline();

            Assert.Single(LivePolylines(doc.Database));
            Assert.Contains("Der Punkt liegt nicht auf der Polylinie.", doc.Editor.Messages.ToString());
        }

        [Fact]
        public void Layer_CreateReadAndList()
        {
            Document doc = NewDrawing();
            AcadLayer konf = new AcadLayer("Haltungen", 3, 40) { Kommentar = "Kanalnetz", LineType = "Continuous" };
            Assert.True(Layer.CreateIfNotExists(doc.Database, konf, false));
            Assert.True(Layer.CreateIfNotExists(doc.Database, new AcadLayer("Gesperrt") { Locked = true }, true));

            AcadLayer read = new AcadLayer("Haltungen");
            Assert.True(Layer.GetPropertiesFromLayer(doc.Database, read));
            Assert.Equal((short)40, read.Transparency);
            Assert.Equal((short)3, read.ColorIndex);
            Assert.Equal("Kanalnetz", read.Kommentar);
            Assert.Equal("Continuous", read.LineType);
            Assert.Equal(new[] { "0", "Haltungen" }, Layer.GetLayerList(doc));

            // An existing layer under the old name is taken over and renamed.
            Assert.True(Layer.CreateIfNotExists(doc.Database, new AcadLayer("Schaechte", 5), true, "Haltungen"));
            Assert.Equal(new[] { "0", "Schaechte" }, Layer.GetLayerList(doc));
            Assert.True(Layer.Delete(doc.Database, "Schaechte"));
            Assert.Equal(new[] { "0" }, Layer.GetLayerList(doc));
        }

        /// <summary>A layer made with colour index 1 takes it as its index colour: it shows red.</summary>
        [Fact]
        public void Layer_ColourIndexGivesTheLayerItsColour()
        {
            Document doc = NewDrawing();
            Assert.True(Layer.CreateIfNotExists(doc.Database, new AcadLayer("Rot", 1), false));
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                LayerTable lt = (LayerTable)tr.GetObject(doc.Database.LayerTableId, OpenMode.ForRead);
                var ltr = (LayerTableRecord)tr.GetObject(lt["Rot"], OpenMode.ForRead);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), ltr.Color.ColorValue.ToArgb());
            }
        }

        [Fact]
        public void DBTools_ExtentsAndErase()
        {
            Document doc = NewDrawing();
            ObjectId a = AddPolyline(doc.Database, 0, 0, 10, 0, 10, 5);
            ObjectId b = AddPolyline(doc.Database, -2, 3, 4, 20, 1, 1);

            Extents3d ext = DBTools.GetExtents(doc.Database, new[] { a, b });
            Assert.Equal(new Point3d(-2, 0, 0), ext.MinPoint);
            Assert.Equal(new Point3d(10, 20, 0), ext.MaxPoint);

            Assert.True(DBTools.EraseEntity(doc.Database, a, true));
            Assert.True(a.IsErased);
            Assert.True(DBTools.EraseEntity(doc.Database, a, false));
            Assert.False(a.IsErased);
            Assert.True(DBTools.EraseAllEntities(doc.Database));
            Assert.Empty(LivePolylines(doc.Database));
        }

        [Fact]
        public void ClipperPolygon_ReversedScaledTruncatedAndClosed()
        {
            List<IntPoint> poly = ClipperHelper.CreateClipperPolygon(
                new[] { new Point2d(0, 0), new Point2d(1.234567, 0), new Point2d(-1.234567, 1) });
            Assert.Equal(new[] { new IntPoint(-123456, 100000), new IntPoint(123456, 0), new IntPoint(0, 0), new IntPoint(-123456, 100000) }, poly);
        }
    }
}
