using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Runtime.Remoting.Proxies;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gips;
using Evdania.Gips.LangzeitThemenplan;
using Evdania.Viewer.ManagerInterface;
using System.Windows.Forms;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Timer = System.Windows.Forms.Timer;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The long-term theme map drawn as its launcher draws it after the dialog's OK, on the AutoCAD stand-in: P086's model
    /// (manholes S1, S2, outlet A1) with its manholes drawn as points whose handles the model keeps, as GIPS keeps them,
    /// and a long-term result database (LZKNOTENUEBERSTAU2, LANGZEITKNOTEN) opened in the viewer, in a drawing of its own
    /// (closed after). The theme containers and the data binding are singletons of the process: restored to none. The
    /// launcher reports a failed drawing in a message box: closed, its text kept.
    /// </summary>
    [Collection("P119")]
    public class LzThemenplanLauncherTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p119lz-" + Guid.NewGuid().ToString("N"));
        private readonly Document vorher = AcadApp.DocumentManager.MdiActiveDocument;
        private readonly Document zeichnung;
        private readonly List<string> meldungen = new List<string>();
        private readonly Timer watcher = new Timer { Interval = 150 };
        private DirectDatabase ergebnis;

        public LzThemenplanLauncherTests()
        {
            Directory.CreateDirectory(dir);
            zeichnung = AcadApp.DocumentManager.Add("");
            watcher.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    meldungen.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form));
                    form.DialogResult = DialogResult.OK;
                }
            };
            watcher.Start();
        }

        public void Dispose()
        {
            try
            {
                watcher.Dispose();
                ergebnis?.Close();
                zeichnung.CloseAndDiscard();
                if (vorher != null)
                    AcadApp.DocumentManager.MdiActiveDocument = vorher;
                foreach (var (typ, feld) in new[] { (typeof(LzThemenContainer), "ueberstauInstance"), (typeof(LzThemenContainer), "einstauInstance"),
                             (typeof(LzThemenContainer), "e"), (typeof(LzDatenbindung), "_instance"), (typeof(LzDatenbindung), "_viewerManager") })
                    typ.GetField(feld, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, null);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The viewer with one open result database (only what the data binding asks of it).</summary>
        private class Viewer : RealProxy
        {
            private readonly ResultDatabase rdb;

            public Viewer(ResultDatabase rdb) : base(typeof(IViewerManagerEx)) => this.rdb = rdb;

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object ret = call.MethodName == "get_ActiveDatabase" ? rdb.Dateiname
                    : call.MethodName == "get_ResultDatabaseList" ? new List<IResultDatabase> { rdb }
                    : throw new NotSupportedException(call.MethodName);
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        private IViewerManagerEx Ergebnisse()
        {
            string datei = Path.Combine(dir, "lz.idbr");
            ergebnis = new DirectDatabase();
            ergebnis.Create(datei);
            foreach (string sql in new[]
            {
                "CREATE TABLE LZKNOTENUEBERSTAU2 (KNOTEN VARCHAR(30), ZULHAEUFIGKEITUEBERSTAU DOUBLE, HAEUFIGKEITUEBERSTAU DOUBLE, QUOTIENT DOUBLE, " +
                    "ANZAHLUEBERSTAU INTEGER, ANZAHLEINSTAU INTEGER, MAXUEBERSTAUVOLUMEN DOUBLE, MITTELUEBERSTAUVOLUMEN DOUBLE, MITTELUEBERSTAUDAUER DOUBLE, " +
                    "HAEUFIGKEITEINSTAU DOUBLE, MITTELEINSTAUDAUER DOUBLE)",
                "INSERT INTO LZKNOTENUEBERSTAU2 VALUES ('S1', 0.2, 0.5, 2.5, 5, 7, 12, 4, 30, 0.7, 45), ('S2', 0.2, 0.1, 0.5, 1, 3, 2, 1, 10, 0.3, 20)",
                "CREATE TABLE LANGZEITKNOTEN (KNOTEN VARCHAR(30), ZULUEBERSTAUVOLUMEN DOUBLE)",
                "INSERT INTO LANGZEITKNOTEN VALUES ('S1', 10), ('S2', 10)",
            })
                ergebnis.ExecuteDirectNonQuery(sql);
            ergebnis.Commit();
            var rdb = new ResultDatabase { Dateiname = datei, DataBase = ergebnis, ActiveResultType = "LZ" };
            return (IViewerManagerEx)new Viewer(rdb).GetTransparentProxy();
        }

        /// <summary>
        /// The overflow count theme, limit 3, as a ring: S1 (5 overflows) gets a ring in the theme's colour on the theme's
        /// layer, S2 (1) none; drawn again with "delete existing objects", the old ring goes and one stays.
        /// </summary>
        [Fact]
        public void Ueberstauanzahl_ab_Grenzwert_als_Ring_am_Schacht_erneut_gezeichnet_ersetzt()
        {
            Database db = zeichnung.Database;
            ExtranSystem system = P086.ModellJobsTests.Modell();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var modelSpace = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                foreach (KnotenDO knoten in system.GetList<KnotenDO>())
                {
                    var punkt = new DBPoint(new Point3d(knoten.XKoordinate.Value, knoten.YKoordinate.Value, 0));
                    modelSpace.AppendEntity(punkt);
                    tr.AddNewlyCreatedDBObject(punkt, true);
                    knoten.Handle = punkt.Handle.Value;
                }
                tr.Commit();
            }
            // The project as an open one holds it (its constructor starts the GIPS manager with the licence check).
            var projekt = (GipsProject)FormatterServices.GetUninitializedObject(typeof(GipsProject));
            projekt.Daten = system;
            projekt.viewerManager = Ergebnisse();
            typeof(GipsProject).GetField("netz", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(projekt, new GipsMap(projekt) { AcadDatabase = db });
            LzDatenbindung.ViewerManager = projekt.viewerManager;
            LzThemenContainer container = LzThemenContainer.GetInstance(true);
            LzThema thema = container.themen.Single(t => t.Typ == ThemaTyp.Anzahl);
            Assert.Equal(5, thema.EinschraenkungMaxWert[0]);
            thema.ZeichneThema = true;
            thema.AsKreisRing = true;
            thema.EinschraenkungGrenzwert[0] = 3;
            thema.Farbe = new EvdaniaColor(colorIndex: 3);

            Assert.True(new LzThemenplanLauncher(projekt).Zeichne(container, true));
            container.DeleteObjectsOnExistingLayer = true;
            Assert.True(new LzThemenplanLauncher(projekt).Zeichne(container, true));

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var modelSpace = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                List<Entity> aufLayer = modelSpace.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead) as Entity)
                    .Where(en => en != null && !en.IsErased && en.Layer == "GIPS_LZ_UE-ANZAHL").ToList();
                var ring = Assert.IsType<Polyline>(Assert.Single(aufLayer));
                Assert.Equal(3, ring.ColorIndex);
                // Inner diameter 5, outer 10: the ring's middle line at radius 3.75 around S1.
                Assert.Equal(new Point2d(3500000 - 3.75, 5600000), ring.GetPoint2dAt(0));
                Assert.Equal(new Point2d(3500000 + 3.75, 5600000), ring.GetPoint2dAt(1));
                tr.Commit();
            }
            Assert.Empty(meldungen);
        }
    }
}
