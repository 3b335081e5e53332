using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        /// <summary>A model database of P086's model (S1, S2, A1; pipes H1, H2), saved as the editor saves it.</summary>
        private string Modell(string name, double laengeH1)
        {
            string datei = Path.Combine(dir, name + ".idbm");
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.GetByName<RohrDO>("H1").Laenge = laengeH1;
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            return datei;
        }

        // Analyse > Modellvergleich (ViewerManager.ShowModelvergleich) on two model databases whose pipe H1 differs in
        // its length: the window lists the model tables of HE-Modell.view.config.xml, and Anzeigen marks the pipes as
        // differing, the manholes as equal, and opens the comparison of the pipes with H1 from A and B.
        [Fact]
        public void ModellvergleichListetDieTabellenUndZeigtDenUnterschiedDerHaltungen()
        {
            ViewerManager viewer = Viewer();
            string a = Modell("A", 50), b = Modell("B", 55);
            viewer.ShowModelvergleich();
            Form fenster = Application.OpenForms.OfType<FrmModelvergleich>().Single();
            var auswahl = (ListView)fenster.Controls.Find("lstAuswahl", true).Single();
            Assert.Contains("Haltungen", auswahl.Items.Cast<ListViewItem>().Select(i => i.Text));

            fenster.Controls.Find("txtA", true).Single().Text = a;
            fenster.Controls.Find("txtB", true).Single().Text = b;
            ((Button)fenster.Controls.Find("btnShow", true).Single()).PerformClick();
            Assert.Empty(meldungen);

            var ergebnis = ((ListView)fenster.Controls.Find("lstResult", true).Single()).Items.Cast<ListViewItem>()
                .ToDictionary(i => i.Text, i => i.SubItems[1].Text);
            Assert.Equal("Unterschiede", ergebnis["Haltungen"]);
            Assert.Equal("Gleich", ergebnis["Schächte"]);
            DataTable haltungen = Application.OpenForms.OfType<FrmShowTableVergleich>().Single(f => f.Text.EndsWith("Haltungen")).Table;
            Assert.Equal(new[] { "H1", "H1" }, haltungen.Rows.Cast<DataRow>().Select(r => (string)r["NAME"]));
        }
    }
}
