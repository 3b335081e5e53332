using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.FlaechenAutomZuordnen;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The automatic assignment of areas to pipes (the editor's "Flächen automatisch zuweisen",
    /// EditorManager.FlaechenAutomZuweisen hands on to CmdFlaecheAutomZuordnung): each area goes to the pipe whose
    /// middle is nearest to its centroid within the distance; an area farther off keeps no pipe.
    /// </summary>
    [Collection("P056")]
    public class FlaechenzuordnungTests
    {
        private static FlaecheDO Flaeche(ExtranSystem system, string name, double x, double y)
        {
            FlaecheDO flaeche = system.CreateEntity<FlaecheDO>();
            flaeche.Name = name;
            var factory = new GeometryFactory();
            Polygon quadrat = factory.CreatePolygon(new[]
            {
                new Coordinate(x - 5, y - 5), new Coordinate(x + 5, y - 5), new Coordinate(x + 5, y + 5),
                new Coordinate(x - 5, y + 5), new Coordinate(x - 5, y - 5)
            });
            flaeche.Geometry = factory.CreateMultiPolygon(new[] { quadrat });
            flaeche.GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.Gebaeudeflaeche;
            return flaeche;
        }

        [Fact]
        public void Flaechen_gehen_an_die_naechste_Haltung_im_Umkreis()
        {
            // H1 runs from x 3500000 to 3500050, H2 from 3500050 to 3500100, both at y 5600000.
            ExtranSystem system = P086.ModellJobsTests.Modell();
            foreach (RohrDO rohr in system.GetList<RohrDO>())
            {
                rohr.Kanalart = EKanalart.Mischwasser;
            }
            FlaecheDO f1 = Flaeche(system, "F1", 3500020, 5600010);
            FlaecheDO f2 = Flaeche(system, "F2", 3500080, 5600010);
            FlaecheDO fern = Flaeche(system, "F3", 3500025, 5600500);

            var cmd = new CmdFlaecheAutomZuordnung(system, 30);
            cmd.SetZuweisungsOptionen(doMW: true, doSW: false, doRW: false, doGebaeude: true, doGruen: false, doStrassen: false,
                doGewaesser: false, doFlurstuecke: false, doFlaechenBefGrad: false, nurUnzugeordnete: false,
                transportHaltungenIgnorieren: false, gruppenZugehorigkeit: null);
            cmd.CreateAssignments();

            Assert.Same(system.GetList<RohrDO>().Single(r => r.Name == "H1"), f1.HaltungRef);
            Assert.Same(system.GetList<RohrDO>().Single(r => r.Name == "H2"), f2.HaltungRef);
            Assert.Null(fern.HaltungRef);
        }
    }
}
