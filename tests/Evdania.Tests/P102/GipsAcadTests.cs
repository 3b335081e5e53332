using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P102
{
    [CollectionDefinition("P102", DisableParallelization = true)]
    public class P102Collection { }

    /// <summary>
    /// The extended data that ties a drawing object of the AutoCAD stand-in to its GIPS object (class, name, id)
    /// and its labels to it. The drawing is made the working database (GipsXData registers its applications there)
    /// and set back afterwards.
    /// </summary>
    [Collection("P102")]
    public class GipsXDataTests
    {
        private static T Add<T>(Database db, T entity) where T : Entity
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable table = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord model = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                model.AppendEntity(entity);
                tr.Commit();
            }
            return entity;
        }

        /// <summary>
        /// A manhole gets its object record and a label: read back, the manhole gives class, name and id and the
        /// label in its slot, and the label leads back to the manhole with its label and addition numbers.
        /// </summary>
        [Fact]
        public void Schacht_und_Beschriftung_finden_einander_ueber_die_XDaten()
        {
            Database before = HostApplicationServices.WorkingDatabase;
            Database db = new Database();
            HostApplicationServices.WorkingDatabase = db;
            try
            {
                BlockReference schacht = Add(db, new BlockReference(new Point3d(10, 20, 0), db.BlockTableId));
                Circle beschriftung = Add(db, new Circle(new Point3d(12, 22, 0), new Vector3d(0, 0, 1), 0.5));

                GipsXData xd = new GipsXData(3) { Id = 7, Name = "S1" };
                Assert.True(xd.RegApp(db));
                Assert.True(xd.SetEntityXD(schacht));
                Assert.True(xd.SetText(beschriftung, new TextZusatz(2, 1, 0, false, true)));
                Assert.True(xd.SetXD(schacht));

                GipsXData gelesen = new GipsXData();
                Assert.True(gelesen.ReadEntityXD(schacht));
                Assert.Equal((short)3, gelesen.Objektklasse);
                Assert.Equal("S1", gelesen.Name);
                Assert.Equal(7, gelesen.Id);
                Assert.True(gelesen.ReadXD(schacht));
                Assert.Equal(new[] { ObjectId.Null, ObjectId.Null, beschriftung.ObjectId }, gelesen.idArray);

                Assert.True(gelesen.GetMainEntity(beschriftung, out ObjectId haupt));
                Assert.Equal(schacht.ObjectId, haupt);
                Assert.True(gelesen.ReadTextXD(beschriftung, out TextZusatz zusatz));
                Assert.Equal((2, 1, false, true), (zusatz.ZusatzNr, zusatz.LabelNr, zusatz.StaticPosition, zusatz.StaticProperties));
            }
            finally
            {
                HostApplicationServices.WorkingDatabase = before;
            }
        }

        /// <summary>
        /// In a drawing whose GIPS applications are not registered the record cannot be written; after RegApp it can.
        /// An object without GIPS data reads as none.
        /// </summary>
        [Fact]
        public void Ohne_registrierte_Anwendung_wird_nichts_geschrieben()
        {
            Database before = HostApplicationServices.WorkingDatabase;
            HostApplicationServices.WorkingDatabase = new Database();
            try
            {
                Database db = new Database();
                Circle schacht = Add(db, new Circle(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), 1));
                GipsXData xd = new GipsXData(3) { Id = 1, Name = "S2" };

                Assert.False(xd.SetXD(schacht));
                Assert.False(new GipsXData().ReadXD(schacht));
                Assert.True(xd.RegApp(db));
                Assert.True(xd.SetXD(schacht));
                Assert.True(new GipsXData().ReadXD(schacht));
                Assert.False(new GipsXData().ReadEntityXD(schacht));
            }
            finally
            {
                HostApplicationServices.WorkingDatabase = before;
            }
        }
    }

    /// <summary>
    /// The layer manager on the active drawing of the AutoCAD stand-in (set back afterwards).
    /// </summary>
    [Collection("P102")]
    public class LayerManagerTests
    {
        /// <summary>
        /// A layer is deleted with the objects on it; the others stay. Deleting it again fails with its message.
        /// </summary>
        [Fact]
        public void Layer_wird_mit_seinen_Objekten_geloescht()
        {
            DocumentCollection documents = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            Document before = documents.MdiActiveDocument;
            Database workingBefore = HostApplicationServices.WorkingDatabase;
            Document doc = new Document(new Database());
            documents.MdiActiveDocument = doc;
            try
            {
                Assert.True(LayerManager.CreateLayerIfNotExists("GIPS_DGM"));
                Circle aufLayer = new Circle(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), 1) { Layer = "GIPS_DGM" };
                Circle daneben = new Circle(new Point3d(5, 0, 0), new Vector3d(0, 0, 1), 1);
                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    BlockTableRecord model = (BlockTableRecord)tr.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForWrite);
                    model.AppendEntity(aufLayer);
                    model.AppendEntity(daneben);
                    tr.Commit();
                }
                Assert.Single(LayerManager.GetAllEntitiesFromLayer("GIPS_DGM"));

                LayerManager.DeleteLayerWithAllEntities("GIPS_DGM");

                Assert.False(LayerManager.DoesLayerExistInDrawing("GIPS_DGM"));
                Assert.True(aufLayer.IsErased);
                Assert.False(daneben.IsErased);
                Assert.Equal(new[] { "0" }, LayerManager.GetLayers(false).ToArray());
                var fehler = Assert.Throws<LayerManager.LayerDeletionException>(() => LayerManager.DeleteLayerWithAllEntities("GIPS_DGM"));
                Assert.Equal("Der zu löschende Layer existiert nicht.", fehler.Message);
            }
            finally
            {
                documents.MdiActiveDocument = before;
                HostApplicationServices.WorkingDatabase = workingBefore;
            }
        }
    }
}

namespace Evdania.Tests.P102
{
    /// <summary>
    /// 101's SymbolNamesManager as the AutoCAD build compiles it: a layer added to the watched drawing announces its
    /// table, whose names then hold it (the block names leave out the default model space); a drawing no longer
    /// watched announces nothing.
    /// </summary>
    [Collection("P102")]
    public class SymbolNamesManagerTests
    {
        private static void AddLayer(Database db, string name)
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                var layer = new LayerTableRecord { Name = name };
                layers.Add(layer);
                tr.AddNewlyCreatedDBObject(layer, true);
                tr.Commit();
            }
        }

        [Fact]
        public void Neuer_Layer_meldet_seine_Tabelle_und_steht_in_ihren_Namen()
        {
            Database db = new Database();
            var manager = new SymbolNamesManager(db);
            var gemeldet = new System.Collections.Generic.List<ObjectId>();
            manager.SymbolNamesChanged += (s, e) => gemeldet.Add(e.ObjectID);
            manager.AcadDatabase = db;

            AddLayer(db, "GIPS_Schacht");

            Assert.Equal(new[] { db.LayerTableId }, gemeldet.Distinct());
            Assert.Equal(new[] { "0", "GIPS_Schacht" }, manager.GetNamesList(db.LayerTableId));
            Assert.DoesNotContain(BlockTableRecord.ModelSpace, manager.GetNamesList(db.BlockTableId));

            gemeldet.Clear();
            manager.AcadDatabase = null;
            AddLayer(db, "GIPS_Haltung");
            Assert.Empty(gemeldet);
        }
    }
}
