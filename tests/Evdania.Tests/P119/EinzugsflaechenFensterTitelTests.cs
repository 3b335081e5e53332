using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The EF/TwEF colouring commands pass their kind of catchment area (EGipsEinzugsflaechenTypExtended.EF / TwEF) to
    /// the colouring window, which is titled after it (EinzugsflaechenManager.GetDisplayText).
    /// </summary>
    [Collection("P119")]
    public class EinzugsflaechenFensterTitelTests : GipsProjektTestbasis
    {
        [Fact]
        public void Einfaerben_von_EF_und_TwEF_nennt_die_Flaechenart()
        {
            ProjektOeffnen();
            foreach (var (befehl, art) in new[] { ("gips_EFEinfaerben", "Ergänzungsflächen - "), ("gips_TwEFEinfaerben", "Teilweise Ergänzungsflächen - ") })
            {
                Eingeben(befehl);
                Form fenster = NeueFenster().Single(f => f.Name == "FrmEFEinfaerben");
                fenster.Close();
                Assert.StartsWith(art, fenster.Text);
            }
        }
    }
}
