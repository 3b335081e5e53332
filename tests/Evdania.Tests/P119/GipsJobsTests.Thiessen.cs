using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Gips.Interface;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using LineString = NetTopologySuite.Geometries.LineString;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The pipe catchments by Thiessen polygons (gips_HFThiessen): GipsManager.EFThiessenGenerierung opens the settings
    /// dialog (modeless, as the host shows it); on OK CmdThiessen builds a polygon around each pipe inside the boundary
    /// (039's builder for lines) and adds them as catchment objects of the project. The outlet A1 is moved 30 m north
    /// first: on a straight net every site of the Voronoi engine lies on one line, and it builds no cells (README 119).
    /// </summary>
    public partial class GipsJobsTests
    {
        private GipsProject ProjektMitKnick()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            projekt.Daten.GetByName<KnotenDO>("A1").YKoordinate = 5600030;
            RohrDO h2 = projekt.Daten.GetByName<RohrDO>("H2");
            h2.Geometry = new LineString(new[] { h2.Geometry.StartPoint.Coordinate, new Coordinate(3500100, 5600030) });
            return projekt;
        }

        /// <summary>A closed polyline (a rectangle) drawn into the active drawing's model space.</summary>
        private static ObjectId Rechteck(double x1, double y1, double x2, double y2)
        {
            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            var polylinie = new Polyline { Closed = true };
            foreach (var (x, y) in new[] { (x1, y1), (x2, y1), (x2, y2), (x1, y2) })
                polylinie.AddVertexAt(polylinie.NumberOfVertices, new Point2d(x, y), 0, 0, 0);
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable table = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord model = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                ObjectId id = model.AppendEntity(polylinie);
                tr.AddNewlyCreatedDBObject(polylinie, true);
                tr.Commit();
                return id;
            }
        }

        /// <summary>
        /// The settings dialog opened by the generation for pipe catchments, set up and confirmed (Go); a dialog still
        /// open when that fails is closed (cancelled).
        /// </summary>
        private static void ThiessenGenerieren(Action<Form> einstellen)
        {
            GipsManager.Manager.EFThiessenGenerierung(EGipsEinzugsflaechenTypExtended.HF);
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmEFThiessen");
            try
            {
                einstellen(dialog);
                Steuerelement<Button>(dialog, "btnGo").PerformClick();
            }
            finally
            {
                if (dialog.Visible)
                    dialog.Close();
            }
        }

        private static T Steuerelement<T>(Form dialog, string name) where T : Control => (T)dialog.Controls.Find(name, true).Single();

        /// <summary>
        /// The boundary picked in the drawing (a rectangle 140 m × 40 m around the net): the area is split where the
        /// pipes meet, H1 gets 60 m × 40 m, H2 80 m × 40 m (in hectares), both on the pipe catchment layer.
        /// </summary>
        [Fact]
        public void Haltungsflaechen_nach_Thiessen_innerhalb_einer_gewaehlten_Grenze()
        {
            GipsProject projekt = ProjektMitKnick();
            AcadApp.DocumentManager.MdiActiveDocument.Editor.Input.Enqueue(Rechteck(3499990, 5599980, 3500130, 5600020));

            ThiessenGenerieren(dialog =>
            {
                Steuerelement<RadioButton>(dialog, "rbPickGrenze").Checked = true;
                Steuerelement<Button>(dialog, "btnPickPolyline").PerformClick();
            });

            var flaechen = projekt.Daten.GetList<GipsEinzugsflaecheDO>().OrderBy(f => f.HaltungRef.Name).ToList();
            Assert.Equal(new[] { "H1", "H2" }, flaechen.Select(f => f.HaltungRef.Name));
            Assert.Equal(0.24, flaechen[0].Groesse, 6);
            Assert.Equal(0.32, flaechen[1].Groesse, 6);
            Assert.All(flaechen, f => Assert.True(f.IsHaltungsflaeche && f.Layer == "GIPS_HALTUNGSFLAECHE"));
            Assert.Equal(2, Modellbereich(projekt.Netz.AcadDatabase).OfType<Polyline>().Count(p => p.Layer == "GIPS_HALTUNGSFLAECHE" && p.Closed));
        }

        /// <summary>
        /// The automatic boundary is the net's extent widened by the dialog's percentage (20 %: 10 m on each side of the
        /// 100 m, 3 m of the 30 m), so 120 m × 36 m are shared out.
        /// </summary>
        [Fact]
        public void Automatische_Grenze_ist_die_Netzausdehnung_mit_Zuschlag()
        {
            GipsProject projekt = ProjektMitKnick();

            ThiessenGenerieren(dialog => Steuerelement<NumericUpDown>(dialog, "edgeOffsetNumericUpDown").Value = 20);

            var flaechen = projekt.Daten.GetList<GipsEinzugsflaecheDO>();
            Assert.Equal(2, flaechen.Count);
            Assert.Equal(0.432, flaechen.Sum(f => f.Groesse), 6);
        }

        /// <summary>
        /// The length filter switched on while its box is still empty (as the dialog opens): no length is given, so Go is
        /// locked until one is typed; switched off again, Go is free.
        /// </summary>
        [Fact]
        public void Laengenfilter_ohne_Laenge_sperrt_Go()
        {
            ProjektMitKnick();
            GipsManager.Manager.EFThiessenGenerierung(EGipsEinzugsflaechenTypExtended.HF);
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmEFThiessen");
            try
            {
                var filter = Steuerelement<CheckBox>(dialog, "chkFilterOnLaenge");
                filter.Checked = true;
                Assert.False(Steuerelement<Button>(dialog, "btnGo").Enabled);
                filter.Checked = false;
                Assert.True(Steuerelement<Button>(dialog, "btnGo").Enabled);
            }
            finally
            {
                dialog.Close();
            }
        }

        /// <summary>
        /// The command typed in GIPS as it starts here (demo without a licence file: the licence manager grants no
        /// GIPS Advanced) is one of GIPS Light's locked commands: it says so and opens no dialog.
        /// </summary>
        [Fact]
        public void Befehl_ist_ohne_Gips_Advanced_gesperrt()
        {
            ProjektHinterDerKomponentenlizenz();
            var editor = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            editor.Messages.Clear();

            Eingeben("gips_HFThiessen");

            Assert.Equal(Evdania.Gips.Properties.Resources.BefehlNVInGipsLight, editor.Messages.ToString());
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "FrmEFThiessen");
        }
    }
}
