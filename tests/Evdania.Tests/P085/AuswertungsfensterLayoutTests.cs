using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.P085
{
    /// <summary>
    /// The viewer's analysis windows as their designers build them from their .resx: each label beside its field, the
    /// window's buttons in a row under everything else, the window on a 1080-line screen (they were reversed stacks).
    /// </summary>
    public class AuswertungsfensterLayoutTests
    {
        private static Control C(Form f, string name) => f.Controls.Find(name, true).Single();

        private static void Beschriftet(Form f, string label, string feld)
        {
            Control l = C(f, label), c = C(f, feld);
            Assert.True(l.Parent == c.Parent && l.Right <= c.Left && System.Math.Abs(l.Top - c.Top) <= 6,
                $"{label} {l.Bounds} neben {feld} {c.Bounds}");
        }

        private static void KnoepfeUnten(Form f, params string[] knoepfe)
        {
            int top = knoepfe.Min(k => C(f, k).Top);
            Assert.All(knoepfe, k => Assert.Equal(top, C(f, k).Top));
            Control parent = C(f, knoepfe[0]).Parent;
            Assert.All(parent.Controls.Cast<Control>().Where(c => !knoepfe.Contains(c.Name) && c.Dock == DockStyle.None && c.Top < top),
                c => Assert.True(c.Bottom <= top, $"{c.Name} {c.Bounds} über den Knöpfen ({top})"));
            Assert.True(f.Height <= 1080);
        }

        [Fact]
        public void Elementsuche_Massen_Maximal_und_Modellvergleich_beschriften_ihre_Felder()
        {
            using (var suche = new FrmInNetzansichtSuchen(null))
            {
                Beschriftet(suche, "label1", "txtText");
                Beschriftet(suche, "lblSkalierung", "tbDocScale");
                Assert.True(((ListView)C(suche, "listViewResult")).Columns[1].Width >= 100);
                KnoepfeUnten(suche, "btnHelp", "btnAbort");
            }
            using (var massen = new FrmMassenauswertg())
            {
                Beschriftet(massen, "label2", "cbDBTyp");
                Beschriftet(massen, "label3", "tbDateiExtension");
                Assert.True(C(massen, "btnVorherigesVerz").Height < 40);
                KnoepfeUnten(massen, "btnHelp", "btnOk", "btnAbort");
            }
            using (var maximal = new FrmMaximalauswertg())
            {
                Beschriftet(maximal, "label2", "cbDBTyp");
                Beschriftet(maximal, "label4", "tbZieldatenbank");
                Beschriftet(maximal, "labelKommentar", "textBoxKommentar");
                KnoepfeUnten(maximal, "btnHelp", "btnOk", "btnAbort");
            }
            using (var vergleich = new FrmModelvergleich(null))
            {
                Beschriftet(vergleich, "label1", "txtA");
                Beschriftet(vergleich, "label2", "txtB");
                Beschriftet(vergleich, "lblGruppe", "cbGruppe");
                KnoepfeUnten(vergleich, "btnHelp", "btnShow", "btnAbort");
            }
        }
    }
}
