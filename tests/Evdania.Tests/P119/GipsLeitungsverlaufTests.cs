using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using LineString = NetTopologySuite.Geometries.LineString;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The route of an ISYBAU line changed in the drawing, as the editor's line dialog asks GIPS for it
    /// (IGipsManager.UserChangeGeometry): FrmGeknickterVerlauf answered with "Verlauf digitalisieren", then the drawing of
    /// the route cancelled (no point given: the jig is cancelled, as Esc cancels it).
    /// </summary>
    [Collection("P119")]
    public class GipsLeitungsverlaufTests : GipsProjektTestbasis
    {
        [Fact]
        public void Abgebrochenes_Digitalisieren_laesst_den_Verlauf_der_Leitung_unveraendert()
        {
            GipsProject projekt = ProjektOeffnen();
            var knoten = new[] { ("AP1", 3500000.0), ("AP2", 3500020.0) }.Select(k =>
            {
                IsyAnschlusspunktDO punkt = projekt.Daten.CreateEntity<IsyAnschlusspunktDO>();
                punkt.Name = k.Item1;
                punkt.SetCoordinates(k.Item2, 5600000, 100);
                return punkt;
            }).ToList();
            IsyLeitungDO leitung = projekt.Daten.CreateEntity<IsyLeitungDO>();
            leitung.Name = "L1";
            leitung.KnotenZulaufRef = knoten[0];
            leitung.KnotenAblaufRef = knoten[1];
            var verlauf = new LineString(new[] { new Coordinate(3500000, 5600000), new Coordinate(3500010, 5600005), new Coordinate(3500020, 5600000) });
            leitung.Geometry = verlauf;

            bool ergebnis;
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    Form frage = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmGeknickterVerlauf && f.Visible);
                    ((Button)frage?.Controls.Find("btnVerlaufDigitalisieren", true).Single())?.PerformClick();
                };
                timer.Start();
                ergebnis = GipsManager.Manager.UserChangeGeometry(leitung);
            }

            Assert.False(ergebnis);
            Assert.Same(verlauf, leitung.Geometry);
        }
    }
}
