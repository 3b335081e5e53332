using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using PelraRo.Assistent;
using Xunit;

namespace Evdania.Tests.P130
{
    /// <summary>
    /// The model-rain assistant, its pages driven through the form's Next button: an Euler type II rain of
    /// 60 minutes in 5-minute steps, once a year, from the KOSTRA-DWD 2020 cell column 100, row 120 of 053's
    /// data (made-up values: 3.6 mm in 5 minutes, 11.2 mm in 60 minutes). The pages share one static form, so every
    /// test of the assistant stays in this class (its tests run one after another).
    /// </summary>
    public class ModellregenAssistentTests
    {
        private static void Setze(Form frm, string name, string text)
        {
            frm.Controls.Find(name, true).Single().Text = text;
        }

        private static void Weiter(FrmRegenAssistent frm, string naechsteSeite)
        {
            frm.NextButton.PerformClick();
            Application.DoEvents();
            Assert.Single(frm.Controls.Find(naechsteSeite, true));
        }

        [Fact]
        public void EulerRainFromAKostra2020Cell()
        {
            var system = new ExtranSystem();
            using (var frm = new FrmRegenAssistent(system))
            {
                frm.Show();
                Setze(frm, "txtName", "Euler130");
                Weiter(frm, "ucAssistPageDauer");
                Weiter(frm, "ucAssistPageVerteilung");
                ((RadioButton)frm.Controls.Find("rbEuler2", true).Single()).Checked = true;
                Setze(frm, "txtEuler2", "1");
                Weiter(frm, "ucAssistPageMengeArt");
                Weiter(frm, "ucAssistPageKostra");
                Setze(frm, "txtSpalte", "100");
                Setze(frm, "txtZeile", "120");
                Weiter(frm, "ucAssistPageDIN1986");
                Weiter(frm, "ucAssistPageEnd");
                frm.NextButton.PerformClick();

                RegenreiheDO regen = frm.Regenreihe;
                Assert.Same(regen, system.GetByName<RegenreiheDO>("Euler130"));
                Assert.True(regen.Modellregen);
                Assert.Equal(5, regen.Intervallbreite);
                Assert.Equal(12, regen.Niederschlag.Count);
                // Euler II: the peak (the cell's 5-minute height) moves to the end of the first third.
                Assert.Equal(3.6, regen.Niederschlag[3].Value.Value, 3);
                Assert.Equal(3.6, regen.Niederschlag.Max(p => p.Value.Value), 3);
                Assert.Equal(11.2, regen.Niederschlag.Sum(p => p.Value.Value), 1);
            }
        }
        /// <summary>
        /// KOSTRA-DWD 2000 values for 12 hours, one of them not a number, then the duration shortened to 60 minutes:
        /// the 12-hour boxes are switched off and left out of the check, and Next goes on to the last page.
        /// </summary>
        [Fact]
        public void KostraLevelSwitchedOffByShorterDurationIsNotParsed()
        {
            var system = new ExtranSystem();
            using (var frm = new FrmRegenAssistent(system))
            {
                frm.Show();
                Setze(frm, "txtName", "Kostra2000");
                Weiter(frm, "ucAssistPageDauer");
                Setze(frm, "txtDauer", "720");
                Weiter(frm, "ucAssistPageVerteilung");
                ((RadioButton)frm.Controls.Find("rbEuler2", true).Single()).Checked = true;
                Setze(frm, "txtEuler2", "1");
                Weiter(frm, "ucAssistPageMengeArt");
                Weiter(frm, "ucAssistPageKostra");
                ((ComboBox)frm.Controls.Find("cmbDatenbasis", true).Single()).SelectedIndex = 3;
                Setze(frm, "txtT1D12std", "x");
                foreach (string seite in new[] { "ucAssistPageMengeArt", "ucAssistPageVerteilung", "ucAssistPageDauer" })
                {
                    frm.PrevButton.PerformClick();
                    Application.DoEvents();
                    Assert.Single(frm.Controls.Find(seite, true));
                }
                Setze(frm, "txtDauer", "60");
                Weiter(frm, "ucAssistPageVerteilung");
                Weiter(frm, "ucAssistPageMengeArt");
                Weiter(frm, "ucAssistPageKostra");
                Assert.False(frm.Controls.Find("txtT1D12std", true).Single().Enabled);
                Setze(frm, "txtT1D15min", "10");
                Setze(frm, "txtT1D60min", "20");
                Setze(frm, "txtT100D15min", "30");
                Setze(frm, "txtT100D60min", "40");
                Weiter(frm, "ucAssistPageEnd");
            }
        }
        /// <summary>
        /// Below a return period of half a year KOSTRA is not offered: the amount page switches to the time-factor
        /// method, whose rain of 100 l/(s·ha) over 60 minutes holds 36 mm, its peak first (Euler type I).
        /// </summary>
        [Fact]
        public void ShortReturnPeriodTakesTheTimeFactorMethod()
        {
            var system = new ExtranSystem();
            using (var frm = new FrmRegenAssistent(system))
            {
                frm.Show();
                Setze(frm, "txtName", "Zebev130");
                Weiter(frm, "ucAssistPageDauer");
                Weiter(frm, "ucAssistPageVerteilung");
                ((RadioButton)frm.Controls.Find("rbEuler1", true).Single()).Checked = true;
                Setze(frm, "txtEuler1", 0.2.ToString());
                Weiter(frm, "ucAssistPageMengeArt");
                Assert.False(frm.Controls.Find("rbKostra", true).Single().Enabled);
                Weiter(frm, "ucAssistPageZebev");
                Setze(frm, "txtRegenspende", "100");
                Weiter(frm, "ucAssistPageEnd");
                Assert.Contains("Menge: ", frm.Controls.Find("txtResumee", true).Single().Text);
                frm.NextButton.PerformClick();

                var werte = frm.Regenreihe.Niederschlag.Select(p => p.Value.Value).ToList();
                Assert.Equal(12, werte.Count);
                Assert.InRange(werte.Sum(), 35.9, 36.1);
                Assert.Equal(werte.Max(), werte[0]);
            }
        }
    }
}
