using System.Linq;
using System.Windows.Forms;
using Evdania.Gips;
using Gips.Interface;
using Xunit;

namespace Evdania.Tests.P119
{
    public partial class GipsJobsTests
    {
        /// <summary>
        /// The Thiessen window of gips_BefGradThiessen (BefGrad, parcels by degree of sealing) preselects the parcels' own
        /// output layer and hides the output layer group, which that kind does not need (FrmEFThiessen).
        /// </summary>
        [Fact]
        public void Thiessen_Fenster_fuer_den_Befestigungsgrad_hat_seinen_Ausgabelayer()
        {
            ProjektHinterDerKomponentenlizenz();

            GipsManager.Manager.EFThiessenGenerierung(EGipsEinzugsflaechenTypExtended.BefGrad);
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmEFThiessen");
            try
            {
                Assert.Equal("GIPS_F_FLURSTUECK_BEFGRAD", Steuerelement<ComboBox>(dialog, "layerComboBox1").Text);
                Assert.False(Steuerelement<GroupBox>(dialog, "grpAusgabelayer").Visible);
                Button go = Steuerelement<Button>(dialog, "btnGo");
                Assert.True(go.Visible && go.Bottom <= dialog.ClientSize.Height, go.Bounds + " in " + dialog.ClientSize);
            }
            finally
            {
                dialog.Close();
            }
        }
    }
}
