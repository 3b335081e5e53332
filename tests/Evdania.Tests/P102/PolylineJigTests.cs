using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Gips.Acad;
using Xunit;

namespace Evdania.Tests.P102
{
    /// <summary>
    /// An area's outline drawn with the polyline jig, as 119's drawing core runs it (PolylineJig.RunPolylineJig(true)):
    /// the user's points and keywords come from the AutoCAD stand-in editor's input. The active drawing is set back.
    /// </summary>
    [Collection("P102")]
    public class PolylineJigTests
    {
        [Fact]
        public void Geschlossene_Umrandung_mit_Zurueck_und_Schliessen()
        {
            DocumentCollection documents = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            Document before = documents.MdiActiveDocument;
            Document doc = new Document(new Database());
            documents.MdiActiveDocument = doc;
            try
            {
                doc.Editor.Input.Enqueue(new Point3d(0, 0, 0));
                doc.Editor.Input.Enqueue(new Point3d(10, 0, 0));
                doc.Editor.Input.Enqueue(new Point3d(20, 5, 0));
                doc.Editor.Input.Enqueue("Zurueck");
                doc.Editor.Input.Enqueue(new Point3d(10, 10, 0));
                doc.Editor.Input.Enqueue("schliessen");
                ObjectId id = PolylineJig.RunPolylineJig(true);

                Assert.False(id.IsNull);
                Polyline outline = (Polyline)doc.Database.TransactionManager.StartTransaction().GetObject(id, OpenMode.ForRead);
                Assert.True(outline.Closed);
                Assert.Equal(3, outline.NumberOfVertices);
                Assert.Equal(new Point2d(10, 10), outline.GetPoint2dAt(2));
                Assert.Equal(50.0, outline.Area, 6);
            }
            finally
            {
                documents.MdiActiveDocument = before;
            }
        }

        /// <summary>An open line (RunPolylineJig(false)) ended with "Ende" is stored open, with the points picked.</summary>
        [Fact]
        public void Offene_Linie_mit_Ende_wird_gespeichert()
        {
            DocumentCollection documents = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            Document before = documents.MdiActiveDocument;
            Document doc = new Document(new Database());
            documents.MdiActiveDocument = doc;
            try
            {
                doc.Editor.Input.Enqueue(new Point3d(0, 0, 0));
                doc.Editor.Input.Enqueue(new Point3d(10, 0, 0));
                doc.Editor.Input.Enqueue("ende");
                ObjectId id = PolylineJig.RunPolylineJig(false);

                Assert.False(id.IsNull);
                Polyline line = (Polyline)doc.Database.TransactionManager.StartTransaction().GetObject(id, OpenMode.ForRead);
                Assert.False(line.Closed);
                Assert.Equal(2, line.NumberOfVertices);
                Assert.Equal(new Point2d(10, 0), line.GetPoint2dAt(1));
            }
            finally
            {
                documents.MdiActiveDocument = before;
            }
        }

        [Fact]
        public void Abbruch_ergibt_keine_Polylinie()
        {
            DocumentCollection documents = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            Document before = documents.MdiActiveDocument;
            Document doc = new Document(new Database());
            documents.MdiActiveDocument = doc;
            try
            {
                doc.Editor.Input.Enqueue(new Point3d(0, 0, 0));
                ObjectId id = PolylineJig.RunPolylineJig(true);
                Assert.True(id.IsNull);
            }
            finally
            {
                documents.MdiActiveDocument = before;
            }
        }
    }
}
