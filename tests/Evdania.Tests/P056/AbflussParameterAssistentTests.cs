using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The runoff parameter wizard (as the editor's menu opens it, on the model): the continuous approach with its
    /// default values makes the parameter sets "Pre.Befestigt" and "Pre.Unbefestigt" (the ones the areas take first),
    /// the unpaved one with the soil class chosen from those the wizard creates (the data file's "HYSTEM6" set).
    /// </summary>
    /// <remarks>Windows Forms runs alone (the forms collection of P090).</remarks>
    [Collection("P090")]
    public class AbflussParameterAssistentTests
    {
        [Fact]
        public void Kontinuierlicher_Ansatz_legt_die_vorgegebenen_Parametersaetze_an()
        {
            var system = new ExtranSystem();

            bool meldung = false;
            string bodenklasse;
            using (var frm = new FrmAbflussParameterAssistent(system) { ShowAbflussparameterAfterCreation = false })
            {
                frm.Show();
                Application.DoEvents();
                bodenklasse = frm.Controls.Find("cbBodenklasseD2", true).Single().Text;
                // A message box (the wizard's error path) would wait for a click: after 60 s it is closed and the test fails.
                using (new System.Threading.Timer(_ => frm.BeginInvoke((MethodInvoker)(() =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().Where(f => f != frm).ToList())
                    {
                        meldung = true;
                        offen.Close();
                    }
                })), null, 60000, Timeout.Infinite))
                {
                    ((Button)frm.Controls.Find("btnExecute", true).Single()).PerformClick();
                }
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }

            Assert.False(meldung);
            AbflussParameterDO befestigt = AbflussParameterDO.GetDefaultSatz(system, ETypFlaechenArt.Befestigt);
            Assert.Equal("Pre.Befestigt", befestigt.Name);
            Assert.Equal(0.7, befestigt.Benetzungsverlust, 6);
            Assert.Equal(1.8, befestigt.Muldenverlust, 6);
            AbflussParameterDO unbefestigt = AbflussParameterDO.GetDefaultSatz(system, ETypFlaechenArt.Unbefestigt);
            Assert.Equal("Pre.Unbefestigt", unbefestigt.Name);
            Assert.Equal(ETypFlaechenArt.Unbefestigt, unbefestigt.Typ);
            Assert.Equal("Ton", bodenklasse);
            Assert.Same(system.GetByName<BodenklasseDO>("Ton"), unbefestigt.BodenklasseRef);
        }
    }
}
