using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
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
        /// gips_BefGradThiessen and then gips_FlurstueckEinzelflaechenThiessen on the same boundary (the second with the
        /// output layer its list shows): each makes its two parcels, and each parcel is drawn on the layer of its kind's
        /// standard configuration (MapAreaConfig.SetStandardFlurstueckDO).
        /// </summary>
        [Fact]
        public void Thiessen_Flurstuecke_nacheinander_auf_dem_Layer_ihrer_Konfiguration()
        {
            GipsProject projekt = ProjektMitKnick();
            ObjectId grenze = Rechteck(3499990, 5599980, 3500130, 5600090);
            foreach (var typ in new[] { EGipsEinzugsflaechenTypExtended.BefGrad, EGipsEinzugsflaechenTypExtended.Flurstueck })
            {
                AcadApp.DocumentManager.MdiActiveDocument.Editor.Input.Enqueue(grenze);
                GipsManager.Manager.EFThiessenGenerierung(typ);
                Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmEFThiessen");
                try
                {
                    Steuerelement<RadioButton>(dialog, "rbPickGrenze").Checked = true;
                    Steuerelement<Button>(dialog, "btnPickPolyline").PerformClick();
                    Steuerelement<Button>(dialog, "btnGo").PerformClick();
                }
                finally
                {
                    if (dialog.Visible)
                        dialog.Close();
                }
            }

            var flurstuecke = projekt.Daten.GetList<FlurstueckDO>();
            Assert.Equal(new[] { 2, 2 }, new[] { EFlurstueckTyp.Befestigungsgrad, EFlurstueckTyp.Einzelflaechen }.Select(t => flurstuecke.Count(f => f.Typ == t)));
            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (FlurstueckDO f in flurstuecke)
                {
                    string layer = projekt.ObjectConfigManager.GetStandardConfig(f).Layer;
                    Assert.StartsWith("GIPS_F_FLURSTUECK_", layer);
                    Assert.Equal(layer, ((Entity)tr.GetObject(Drawing.ObjectIdFromHandle(db, f.Handle), OpenMode.ForRead)).Layer);
                }
            }
        }
    }
}
