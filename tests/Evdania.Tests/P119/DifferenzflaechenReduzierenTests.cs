using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The difference-area assistant's proportional reduction of paved areas
    /// (CmdDifferenzflaechenFlurstuecke.BefestigteFlaechenAnteiligReduzieren) on a parcel of 40 m × 40 m (0.16 ha) with one
    /// paved area of 0.01 ha: the rest is positive and larger than the paved area, nothing exceeds the parcel, so the area
    /// keeps its size.
    /// </summary>
    [Collection("P119")]
    public class DifferenzflaechenReduzierenTests : GipsProjektTestbasis
    {
        [Fact]
        public void Positiver_Rest_laesst_befestigte_Flaeche_stehen()
        {
            GipsProject projekt = ProjektOeffnen();
            var factory = new GeometryFactory();
            FlurstueckDO flurstueck = projekt.Daten.CreateEntity<FlurstueckDO>();
            flurstueck.Name = "FL_R";
            flurstueck.Geometry = factory.CreateMultiPolygon(new[] { factory.CreatePolygon(new[] { new Coordinate(3500000, 5600000),
                new Coordinate(3500040, 5600000), new Coordinate(3500040, 5600040), new Coordinate(3500000, 5600040), new Coordinate(3500000, 5600000) }) });
            AbflussParameterDO parameter = projekt.Daten.CreateEntity<AbflussParameterDO>();
            parameter.Name = "BEF_R";
            parameter.Typ = ETypFlaechenArt.Befestigt;
            FlaecheDO flaeche = projekt.Daten.CreateEntity<FlaecheDO>();
            flaeche.Name = "FL_R_B";
            flaeche.ParametersatzRef = parameter;
            flaeche.Typ = ETypFlaechenArt2.Befestigt;
            flaeche.FlurstueckRef = flurstueck;
            flaeche.Groesse = 0.01;
            flurstueck.BerechneFlaechenwerte();

            new CmdDifferenzflaechenFlurstuecke(projekt.Daten).BefestigteFlaechenAnteiligReduzieren(flurstueck, out _);

            Assert.Equal(0.01, flaeche.Groesse, 6);
        }
    }
}
