using System.Linq;
using System.Windows.Forms;
using Evdania.Gis.UI;
using Xunit;

namespace Evdania.Tests.P083
{
    /// <summary>
    /// The coordinate system picker (083 FrmKBSAuswahl), as the viewer's status bar and GIPS's evdania_kbs open it: it
    /// opens with the world list hidden and the window 202 px lower; its sizer's bands keep the upper and lower parts at
    /// their height, so labels and buttons keep theirs (they were squeezed to 11-16 px, no text drawn).
    /// </summary>
    [Collection("P083")]
    public class KbsAuswahlLesbarTests
    {
        [Fact]
        public void Texte_und_Knoepfe_behalten_ihre_Hoehe_ohne_Weltliste()
        {
            using (var dialog = new FrmKBSAuswahl(null))
            {
                dialog.Show();
                Application.DoEvents();

                Control[] sichtbar = dialog.Controls.Find("c1Sizer1", false).Single().Controls.Cast<Control>().Where(c => c.Visible).ToArray();
                Assert.All(sichtbar.OfType<Label>(), l => Assert.True(l.Height >= 18, l.Name + " " + l.Height));
                Assert.All(sichtbar.OfType<Button>(), b => Assert.True(b.Height >= 25 && b.Bottom <= dialog.ClientSize.Height, b.Name + " " + b.Bounds));
            }
        }
    }
}
