using System.Linq;
using System.Windows.Forms;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// gips_AssistentDifferenzflaechen: the assistant closes with Abbrechen before a group is chosen (the group
    /// combo's binding writes back null, not DBNull, so the closing is not cancelled by the failed validation).
    /// </summary>
    [Collection("P119")]
    public class DifferenzflaechenAssistentSchliessenTests
    {
        [Fact]
        public void Assistent_schliesst_mit_Abbrechen_ohne_gewaehlte_Gruppe()
        {
            using (var gips = new OffenesGipsProjekt())
            {
                gips.Oeffnen();
                gips.Eingeben("gips_AssistentDifferenzflaechen");
                Form frm = Application.OpenForms.Cast<Form>().Single(f => f is FrmDifferenzflaechenFlurstueckeAssistent);
                frm.Controls.Find("comboGruppe", true).Single().Focus();

                ((Button)frm.Controls.Find("btnCancel", true).Single()).PerformClick();

                Assert.True(frm.IsDisposed);
            }
        }
    }
}
