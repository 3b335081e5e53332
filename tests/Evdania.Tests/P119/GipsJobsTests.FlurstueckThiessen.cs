using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Gips.Interface;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    public partial class GipsJobsTests
    {
        /// <summary>
        /// The parcel areas by Thiessen polygons of gips_BefGradThiessen (BefGrad: degree of sealing) and
        /// gips_FlurstueckEinzelflaechenThiessen (Flurstueck: single areas), started as their commands start them, behind
        /// GIPS Light's lock (Befehl_ist_ohne_Gips_Advanced_gesperrt): the dialog is titled with the type; the boundary
        /// picked (140 m × 110 m) is shared out among the two pipes as two parcels of that type (those by degree of sealing
        /// assigned to their pipe, CmdThiessen.WriteResults).
        /// </summary>
        [Theory]
        [InlineData(EGipsEinzugsflaechenTypExtended.BefGrad, "FlurstueckeBefGrad", EFlurstueckTyp.Befestigungsgrad)]
        [InlineData(EGipsEinzugsflaechenTypExtended.Flurstueck, "Flurstuecke", EFlurstueckTyp.Einzelflaechen)]
        public void Flurstuecke_nach_Thiessen_mit_Befestigungsgrad_und_Einzelflaechen(EGipsEinzugsflaechenTypExtended typ, string titel, EFlurstueckTyp flurstueckTyp)
        {
            GipsProject projekt = ProjektMitKnick();
            AcadApp.DocumentManager.MdiActiveDocument.Editor.Input.Enqueue(Rechteck(3499990, 5599980, 3500130, 5600090));

            GipsManager.Manager.EFThiessenGenerierung(typ);
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmEFThiessen");
            try
            {
                Assert.StartsWith(Evdania.Gips.Properties.Resources.ResourceManager.GetString(titel) + " - ", dialog.Text);
                Steuerelement<RadioButton>(dialog, "rbPickGrenze").Checked = true;
                Steuerelement<Button>(dialog, "btnPickPolyline").PerformClick();
                Steuerelement<Button>(dialog, "btnGo").PerformClick();
            }
            finally
            {
                if (dialog.Visible)
                    dialog.Close();
            }

            var flurstuecke = projekt.Daten.GetList<FlurstueckDO>(f => f.Typ == flurstueckTyp);
            Assert.Equal(2, flurstuecke.Count);
            Assert.Equal(140 * 110, flurstuecke.Sum(f => f.Geometry.Area), 6);
        }
    }
}
