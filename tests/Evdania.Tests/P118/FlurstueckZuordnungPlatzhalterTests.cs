using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Gips;
using Evdania.Gips.DalsanexFlurstuecke;
using Evdania.Tests.P119;
using Xunit;

namespace Evdania.Tests.P118
{
    /// <summary>
    /// The parcel assignment dialog (081's, which 118 and 119 build) on an area without a parcel number shows the
    /// placeholder "&lt;keine&gt;"; saving without typing must not write the placeholder as the parcel number.
    /// </summary>
    [Collection("P119")]
    public class FlurstueckZuordnungPlatzhalterTests : GipsProjektTestbasis
    {
        [Fact]
        public void Platzhalter_wird_nicht_als_Flurstuecksnummer_gespeichert()
        {
            GipsProject projekt = ProjektOeffnen();
            var flaeche = (ObjectId)typeof(GipsJobsTests).GetMethod("Rechteck", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { 3500010.0, 5600005.0, 3500040.0, 5600030.0 });

            using (var dialog = new FrmDalsanexFlurstueckeZuordnungAnpassen(projekt.Netz, flaeche))
            {
                dialog.Show();
                Assert.Equal("<keine>", dialog.Controls.Find("tbFlurstuecksNr", true)[0].Text);
                ((Button)dialog.Controls.Find("button4", true)[0]).PerformClick();
            }

            Assert.True(string.IsNullOrEmpty(new GipsXData().ReadFlurstuecksZuordnungXD(flaeche)));
        }
    }
}
