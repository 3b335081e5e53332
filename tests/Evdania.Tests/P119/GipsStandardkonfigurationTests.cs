using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// Objects drawn with their kind's standard configuration: a soakaway, a storage manhole and a pump between
    /// the storage manhole and a manhole, added to the opened project and drawn by gips_redrawall (as the open draws them).
    /// </summary>
    [Collection("P119")]
    public class GipsStandardkonfigurationTests : GipsProjektTestbasis
    {
        [Fact]
        public void Versickerungselement_Speicherschacht_und_Pumpe_stehen_auf_ihrem_Layer()
        {
            GipsProject projekt = ProjektOeffnen();
            var v1 = projekt.Daten.CreateEntity<VersickerungselementDO>();
            (v1.Name, v1.XKoordinate, v1.YKoordinate, v1.Sohlhoehe) = ("V1", 3500020, 5600040, 99);
            var sp1 = projekt.Daten.CreateEntity<SpeicherschachtDO>();
            (sp1.Name, sp1.XKoordinate, sp1.YKoordinate, sp1.Sohlhoehe) = ("SP1", 3500050, 5600040, 99);
            var p1 = projekt.Daten.CreateEntity<PumpeDO>();
            (p1.Name, p1.SchachtOben, p1.SchachtUnten) = ("P1", "SP1", "S2");

            Eingeben("gips_redrawall");

            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                string[] layer = new EvdaniaObjektDO[] { v1, sp1, p1 }.Select(o =>
                {
                    Assert.True(o.Handle.HasValue, o.Name + " has no handle");
                    var e = (Entity)tr.GetObject(db.GetObjectId(false, new Handle(o.Handle.Value), 0), OpenMode.ForRead);
                    Assert.IsType(o is PumpeDO ? typeof(Line) : typeof(Circle), e);
                    return e.Layer;
                }).ToArray();
                Assert.Equal(new[] { "GIPS_VERSICKERUNGSEL", "GIPS_SPEICHERSCHACHT", "GIPS_PUMPE" }, layer);
            }
        }
    }
}
