using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    [Collection("P056")]
    public class BodenklassenAssistentTests : EditorMenueUmgebung
    {
        /// <summary>
        /// Assistenten > Bodenklassen: its list shows the sets Standard and HYSTEM6 (a details view without columns showed
        /// nothing); "Ausführen" with none chosen asks for one, with HYSTEM6 and 35 % it makes the set's soil classes.
        /// </summary>
        [Fact]
        public void Gewaehlter_Satz_legt_seine_Bodenklassen_an()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmBodenklassenAssistent>(m => m.mnuAssistentBodenklassen_Click(null, EventArgs.Empty), frm =>
            {
                ListView liste = Feld<ListView>(frm, "lvBodenklassen");
                Assert.Equal(new[] { "HYSTEM6", "Standard" }, liste.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                Assert.All(liste.Items.Cast<ListViewItem>(), i => Assert.True(liste.ClientRectangle.Contains(i.Bounds.Location) && i.Bounds.Width > 20, i.Text + " " + i.Bounds));
                Klick(frm, "btnExecute");
                liste.Items.Cast<ListViewItem>().Single(i => i.Text == "HYSTEM6").Selected = true;
                Feld<TextBox>(frm, "txtWStart").Text = "35";
                Klick(frm, "btnExecute");
            });

            Assert.Equal(new[] { Evdania.HE_Editor.Core.Properties.Resources.BodenKlasseSatzWaehlen, Evdania.HE_Editor.Core.Properties.Resources.AktionErfolgreich }, meldungen);
            Assert.NotEmpty(system.GetList<BodenklasseDO>());
        }
    }
}
