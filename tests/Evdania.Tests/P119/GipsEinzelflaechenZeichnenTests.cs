using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// Single areas without geometry: two areas of kind Gewässerfläche on H1 and H2 come into the open project
    /// and are drawn as GIPS draws every area (GipsMap.CreateNewMapElement, as on opening and redrawing): each with the
    /// standard configuration of its GIPS kind (OhneGeometrie), as its symbol at its pipe (the drawing holds the area symbols
    /// of GIPS's template) on that configuration's layer.
    /// </summary>
    [Collection("P119")]
    public class GipsEinzelflaechenZeichnenTests : GipsProjektTestbasis
    {
        [Fact]
        public void Einzelflaechen_ohne_Geometrie_als_Symbol_an_ihrer_Haltung()
        {
            GipsProject projekt = ProjektOeffnen();
            Database db = projekt.Netz.AcadDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
                foreach (string symbol in new[] { "Fläche_B", "Fläche_U", "Fläche_KeinAbflussParameter" })
                    bt.Add(new BlockTableRecord { Name = symbol });
                tr.Commit();
            }

            foreach (string haltung in new[] { "H1", "H2" })
                projekt.Daten.AddNew(new FlaecheDO { Name = "F" + haltung, HaltungRef = projekt.Daten.GetByName<RohrDO>(haltung), Flaechentyp = EFlaechentyp.Gewaesserflaeche, Groesse = 0.1 });

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (FlaecheDO flaeche in projekt.Daten.GetList<FlaecheDO>())
                {
                    var symbol = Assert.IsType<BlockReference>(tr.GetObject(Drawing.ObjectIdFromHandle(db, flaeche.Handle), OpenMode.ForRead));
                    Assert.Equal("Std. OhneGeometrie", flaeche.Konfiguration);
                    Assert.Equal(projekt.Daten.GetByName<GipsAreaConfigurationDO>(flaeche.Konfiguration).Layer, symbol.Layer);
                    Assert.True(((LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead)).Has(symbol.Layer));
                }
            }
            Assert.Equal(2, projekt.Daten.GetList<FlaecheDO>().Count(f => f.Handle != null));
        }
    }
}
