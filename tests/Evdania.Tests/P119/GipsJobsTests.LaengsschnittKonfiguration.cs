using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P119
{
    public partial class GipsJobsTests
    {
        /// <summary>
        /// gips_laengsschnittconfig opens the section configuration (049's object dialog on the project's configuration,
        /// shown modal) with its four buttons in the row at its bottom: OK is within sight and takes the configuration.
        /// </summary>
        [Fact]
        public void Laengsschnittkonfiguration_zeigt_OK_in_der_Knopfleiste()
        {
            ProjektHinterDerKomponentenlizenz();
            Rectangle? ok = null, leiste = null;
            DialogResult ergebnis = DialogResult.None;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                FrmGipsLaengsschnittConfiguration dialog = Application.OpenForms.OfType<FrmGipsLaengsschnittConfiguration>().FirstOrDefault();
                if (dialog == null || !dialog.Visible)
                    return;
                timer.Stop();
                Control panel = dialog.Controls["panelButtons"];
                Button btnOK = (Button)panel.Controls["btnOK"];
                ok = btnOK.Bounds;
                leiste = panel.ClientRectangle;
                btnOK.PerformClick();
                ergebnis = dialog.DialogResult;
            };
            timer.Start();

            Eingeben("gips_laengsschnittconfig");
            timer.Dispose();

            Assert.True(leiste.Value.Contains(ok.Value), ok + " in " + leiste);
            Assert.Equal(DialogResult.OK, ergebnis);
        }
    }
}
