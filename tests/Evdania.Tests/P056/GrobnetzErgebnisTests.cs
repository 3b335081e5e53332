using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Assistenten;
using Xunit;

namespace Evdania.Tests.P056
{
    [Collection("P056")]
    public class GrobnetzErgebnisTests : EditorMenueUmgebung
    {
        /// <summary>
        /// The coarse-net wizard's result box holds the counts before and after the run on two lines, both shown (it was
        /// one line high); the invert difference reads in mm, as the run takes it.
        /// </summary>
        [Fact]
        public void Ergebnis_zeigt_beide_Zeilen_und_die_Sohldifferenz_in_mm()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmGrobnetzAssistent>(m => m.mnuAssistentGrobnetz(null, EventArgs.Empty), frm =>
            {
                Assert.Equal("mm", Feld<Label>(frm, "lblSohdiffUnit").Text);
                Feld<CheckBox>(frm, "chkMergeKurzeHaltungen").Checked = true;
                Klick(frm, "cmdDoWork");
                TextBox ergebnis = Feld<TextBox>(frm, "txtErgebnis");
                Assert.Equal(2, ergebnis.Lines.Length);
                Assert.True(ergebnis.Multiline && ergebnis.ClientSize.Height >= 2 * ergebnis.Font.Height, ergebnis.Size.ToString());
                Assert.All(ergebnis.Lines, z => Assert.True(TextRenderer.MeasureText(z, ergebnis.Font).Width <= ergebnis.ClientSize.Width, z));
            });
        }
    }
}
