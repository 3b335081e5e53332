using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core;
using Xunit;

namespace Evdania.Tests.P116
{
    [Collection("P116")]
    public class StrangGefaelleFensterTests
    {
        /// <summary>
        /// The slope window of gips_stranggefaelle, shown: the chosen strand ("Keiner") stands to the right of its label
        /// "Gewählter Strang:", the unit ‰ to the right of the slope field, each on its row; all controls inside the window.
        /// </summary>
        [Fact]
        public void Werte_stehen_neben_ihren_Beschriftungen()
        {
            using (var frm = new FrmStrangGefaelle(new ExtranSystem(), new StrangAuswahl(new ExtranSystem())))
            {
                frm.Show();
                Application.DoEvents();
                foreach (var (links, rechts) in new[] { ("lblPathStatic", "lblPath"), ("gefaelle", "label3") })
                {
                    Control l = frm.Controls.Find(links, true).Single(), r = frm.Controls.Find(rechts, true).Single();
                    Assert.True(l.Right <= r.Left && l.Top < r.Bottom && r.Top < l.Bottom, links + " " + l.Bounds + ", " + rechts + " " + r.Bounds);
                }
                foreach (Control c in frm.Controls)
                    Assert.True(c.Bottom <= frm.ClientSize.Height && c.Right <= frm.ClientSize.Width, c.Name + " " + c.Bounds);
            }
        }
    }
}
