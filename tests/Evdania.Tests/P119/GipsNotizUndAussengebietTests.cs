using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Gips.Interface;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// A note made with gips_neuNotiz is labelled with its kind from the GUI catalogue (ENotizTyp) and
    /// labelled again when the saved project is opened; the outer area's object dialog (GIPS Advanced's
    /// gips_neuAussengebiet, run behind its GIPS Light check) shows the outer area's fields and saves a typed value; the
    /// problem report opens on the screen.
    /// </summary>
    [Collection("P119")]
    public class GipsNotizUndAussengebietTests : GipsProjektTestbasis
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

        private static void NotizBeschriftet() =>
            Assert.Contains(Modellbereich(), e => e is MText t && t.Layer == "GIPS_NOTIZ_TEXT1" && t.Contents.StartsWith("Info , Erledigt: Nein"));

        [Fact]
        public void Notiz_wird_angelegt_beschriftet_und_mit_dem_Projekt_wieder_geoeffnet()
        {
            GipsProject projekt = ProjektOeffnen();
            AcadApp.DocumentManager.MdiActiveDocument.Editor.Input.Enqueue(new Point3d(3500020, 5600030, 0));

            Eingeben("gips_neuNotiz");

            Assert.Equal(3500020, projekt.Daten.GetList<NotizDO>().Single().XKoordinate);
            NotizBeschriftet();
            string datei = GipsManager.Manager.DatabaseFile;
            Eingeben("gips_save", "gips_closewithoutsaving");
            // Opened again as the project was opened first (GipsJobsTests), up to the result tab's component licence.
            var wieder = new GipsProject(GipsManager.Manager.ViewerManager);
            typeof(GipsManager).GetField("projekt", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, wieder);
            wieder.Open(datei, false, false);
            Assert.Single(wieder.Daten.GetList<NotizDO>());
            NotizBeschriftet();
            Assert.DoesNotContain(meldungen, m => m != null && m.StartsWith(Evdania.Gips.Properties.Resources.Drawing_FehlerInGips));
        }

        [Fact]
        public void Aussengebiet_Dialog_zeigt_seine_Felder_und_speichert_einen_Wert()
        {
            ProjektOeffnen();
            Circle a1 = Modellbereich().OfType<Circle>().Single(c => c.Layer == "GIPS_AUSLASS");
            AcadApp.DocumentManager.MdiActiveDocument.Editor.Input.Enqueue(a1.ObjectId);

            GipsManager.Manager.NewObject(Gips7Classes.AussengebietDO);

            Form dialog = NeueFenster().Single(f => f.Text == "Objektdialog A1_Neu");
            Control[] felder = Alle(dialog).Where(c => c is Evdania.Gui.Forms.EvdaniaUserControl && c.Visible).ToArray();
            Assert.True(felder.Length >= 16, felder.Length + " fields");
            Assert.All(felder, f => Assert.True(f.Top >= 0 && f.Bottom <= f.Parent.ClientSize.Height, f.Name));
            Assert.Equal("A1", ((ComboBox)Alle(dialog.Controls["ucSchacht"]).Single(c => c is ComboBox && c.Visible)).Text);
            Control hoehe = Alle(dialog.Controls["ucHoeheOben"]).Single(c => c.Name == "txt");
            hoehe.Focus();
            hoehe.Text = "104.25";
            ((Button)Alle(dialog).Single(c => c.Name == "btnOK")).PerformClick();
            Eingeben("gips_save");

            using (var db = new SQLiteConnection("Data Source=" + GipsManager.Manager.DatabaseFile + ";Pooling=False"))
            {
                db.Open();
                using (var cmd = new SQLiteCommand("SELECT HoeheOben, Schacht FROM Aussengebiet WHERE Name = 'A1_Neu'", db))
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(104.25, r.GetDouble(0));
                    Assert.Equal("A1", r.GetString(1));
                }
            }
        }

        /// <summary>evdania_ExtrasProblembericht opens its window on the screen (it stood at x -20).</summary>
        [Fact]
        public void Problembericht_oeffnet_auf_dem_Bildschirm()
        {
            ProjektOeffnen();

            Modal(() => Eingeben("evdania_ExtrasProblembericht"), "FrmProblembericht",
                f => Assert.True(Screen.PrimaryScreen.WorkingArea.Contains(f.Bounds), f.Bounds.ToString()));
        }
    }
}
