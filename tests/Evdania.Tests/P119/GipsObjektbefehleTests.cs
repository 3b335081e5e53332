using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using evdania.Gui.Wpf.ViewModels;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Evdania.HE_Editor.Core;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The object commands typed on the opened project: an object dialog opened in GIPS is 080's WPF window,
    /// which the WPF stand-in never shows; its view model stands in GIPS's window list (the editor manager's), one more
    /// for each dialog opened.
    /// </summary>
    [Collection("P119")]
    public class GipsObjektbefehleTests : GipsProjektTestbasis
    {
        private static Entity[] Modellbereich()
        {
            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);
                return ms.Cast<ObjectId>().Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToArray();
            }
        }

        private static void Waehlen(object was) => AcadApp.DocumentManager.MdiActiveDocument.Editor.Input.Enqueue(was);

        private static ObjectId Kreis(double x) => Modellbereich().OfType<Circle>().Single(c => c.Center.X == x).ObjectId;

        private static int Fenster => EditorManager.Manager.fensterListe.GetOpenWindowCount();

        /// <summary>The name of the object whose dialog (first of type T) stands in the window list.</summary>
        private static string Dialog<T>() where T : EvdaniaObjektDO =>
            ((EditorManager.Manager.fensterListe.GetWindowFromFensterliste<ObjectDialogViewModel<T>>() as ObjectDialogViewModel<T>)?.SelectedObject as EvdaniaObjektDO)?.Name;

        /// <summary>A delete command typed and its question (FrmDeleteObject) answered Ja.</summary>
        private static void Loeschen(string befehl)
        {
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    Form frage = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmDeleteObject && f.Visible);
                    if (frage != null)
                        frage.DialogResult = DialogResult.Yes;
                };
                timer.Start();
                Eingeben(befehl);
            }
        }

        /// <summary>
        /// Outlet, soakaway manhole and lump-sum area: each new object stands where it was picked (the soakaway at the
        /// point, the area on the picked polyline) with its dialog open; each change command opens the dialog of the object
        /// picked (nothing picked: none), each delete command deletes it.
        /// </summary>
        [Fact]
        public void Auslass_Versickerungsschacht_und_Pauschalflaeche_anlegen_oeffnen_und_loeschen()
        {
            GipsProject projekt = ProjektOeffnen();
            Waehlen(new Point3d(3500020, 5600040, 0));
            Eingeben("gips_neuVersickerungsschacht");
            VersickerungselementDO v = projekt.Daten.GetList<VersickerungselementDO>().Single();
            Assert.Equal((3500020, 5600040), (v.XKoordinate, v.YKoordinate));
            Assert.Equal(v.Name, Dialog<VersickerungselementDO>());
            var rechteck = (ObjectId)typeof(GipsJobsTests).GetMethod("Rechteck", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { 3499990.0, 5599980.0, 3500030.0, 5600020.0 });
            Waehlen(rechteck);
            Eingeben("gips_neuPauschalflaeche");
            PauschalflaecheDO p = projekt.Daten.GetList<PauschalflaecheDO>().Single();
            Assert.Equal(rechteck.Handle.Value, p.Handle);
            Assert.Equal(p.Name, Dialog<PauschalflaecheDO>());

            int fenster = Fenster;
            Waehlen(Kreis(3500100));
            Eingeben("gips_aendernAuslassschacht");
            Assert.Equal("A1", Dialog<AuslassDO>());
            Eingeben("gips_aendernAuslassschacht");
            Waehlen(Kreis(3500020));
            Eingeben("gips_aendernVersickerungsschacht");
            Waehlen(rechteck);
            Eingeben("gips_aendernPauschalflaeche");
            Assert.Equal(fenster + 3, Fenster);

            Waehlen(Kreis(3500100));
            Loeschen("gips_loeschenAuslassschacht");
            Waehlen(Kreis(3500020));
            Loeschen("gips_loeschenVersickerungsschacht");
            Waehlen(rechteck);
            Loeschen("gips_loeschenPauschalflaeche");
            Assert.Null(projekt.Daten.GetByName<KnotenDO>("A1"));
            Assert.Empty(projekt.Daten.GetList<VersickerungselementDO>());
            Assert.Empty(projekt.Daten.GetList<PauschalflaecheDO>());
        }

        /// <summary>
        /// A lump-sum area's outline set from its dialog (GipsManager.SetPolygonGeometry, as the dialog's button calls it):
        /// the dialog is minimised for the pick; an open polyline picked is not taken, and the dialog comes back.
        /// </summary>
        [Fact]
        public void Offene_Polylinie_als_Umriss_gewaehlt_holt_den_Dialog_zurueck()
        {
            GipsProject projekt = ProjektOeffnen();
            var rechteck = (ObjectId)typeof(GipsJobsTests).GetMethod("Rechteck", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { 3499990.0, 5599980.0, 3500030.0, 5600020.0 });
            Waehlen(rechteck);
            Eingeben("gips_neuPauschalflaeche");
            PauschalflaecheDO p = projekt.Daten.GetList<PauschalflaecheDO>().Single();
            var dialog = EditorManager.Manager.fensterListe.GetWindowFromFensterliste<ObjectDialogViewModel<PauschalflaecheDO>>();
            Assert.Same(dialog, EditorManager.Manager.fensterListe.GetWindowFromFensterliste(p.GetDisplayName(string.Empty), p.Name));

            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            ObjectId offen;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var linie = new Polyline();
                foreach (var (x, y) in new[] { (3500040.0, 5599980.0), (3500060.0, 5599980.0), (3500060.0, 5600020.0) })
                    linie.AddVertexAt(linie.NumberOfVertices, new Autodesk.AutoCAD.Geometry.Point2d(x, y), 0, 0, 0);
                offen = ((BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite)).AppendEntity(linie);
                tr.AddNewlyCreatedDBObject(linie, true);
                tr.Commit();
            }
            Waehlen(new[] { offen });
            GipsManager.Manager.SetPolygonGeometry(p);

            Assert.Equal(rechteck.Handle.Value, p.Handle);
            Assert.Equal(System.Windows.WindowState.Normal, dialog.WindowState);
        }

        /// <summary>gips_objectdialog opens the dialog of whatever net object is picked: a manhole, a pipe.</summary>
        [Fact]
        public void Objektdialog_des_gewaehlten_Schachts_und_der_Haltung()
        {
            ProjektOeffnen();
            Waehlen(Kreis(3500050));
            Eingeben("gips_objectdialog");
            Waehlen(Modellbereich().OfType<Line>().Single(l => l.EndPoint.X == 3500050 && l.Layer == "GIPS_HALTUNG_MW").ObjectId);
            Eingeben("gips_objectdialog");

            Assert.Equal("S2", Dialog<SchachtDO>());
            Assert.Equal("H1", Dialog<RohrDO>());
        }
    }
}
