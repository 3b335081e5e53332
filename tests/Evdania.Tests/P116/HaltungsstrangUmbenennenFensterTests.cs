using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core;
using Evdania.Gips.Core.Interface;
using Xunit;

namespace Evdania.Tests.P116
{
    [Collection("P116")]
    public class HaltungsstrangUmbenennenFensterTests
    {
        /// <summary>
        /// The rename dialog as GIPS opens it, shown: each field of the name numbering has its label on its row to its
        /// left, and the window fits a screen of 1080 lines.
        /// </summary>
        [Fact]
        public void Namensfelder_stehen_neben_ihren_Beschriftungen()
        {
            using (Form frm = Starter.HaltungsstrangUmbenennen(new ExtranSystem(), (ISelection)null, null))
            {
                frm.Show();
                Application.DoEvents();
                foreach (string feld in new[] { "Praefix", "Startwert", "Inkrement", "Laenge", "Auffuellzeichen", "Postfix" })
                {
                    Control lbl = frm.Controls.Find("lbl" + feld, true).Single(), txt = frm.Controls.Find("txt" + feld, true).Single();
                    Assert.True(lbl.Right <= txt.Left && lbl.Top < txt.Bottom && txt.Top < lbl.Bottom, feld + ": " + lbl.Bounds + " " + txt.Bounds);
                }
                Assert.InRange(frm.Height, 100, 1000);
            }
        }
    }
}
