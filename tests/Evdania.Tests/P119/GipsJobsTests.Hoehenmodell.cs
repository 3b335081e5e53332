using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Gips;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The terrain import (gips_importHoehenmodell → GipsManager.StartDEMImport → HoehenmodellManager.Import): the points
    /// file (x;y;z with a header, *.csv/*.txt/*.xyz) is chosen in the file dialog, copied into the project's folder
    /// Hoehenmodell-Daten, named in the project's variable GIPSDEMLOCATION, read and triangulated, its outline drawn on
    /// the layer GIPS_DEM_GRENZE. In demo mode more than 1,500 points stop the import with the licence limit's message,
    /// and the model and its file are dropped again. The command is one of GIPS Advanced: with no licence file beside
    /// the plug-in (none is shipped; the licence engine's stand-in would refuse one) the licence manager gives the
    /// light edition, and the command only says so; the import runs behind that check, as the command hands on to it.
    /// </summary>
    public partial class GipsJobsTests
    {
        [Fact]
        public void Hoehenmodell_importieren_mit_mehr_als_1500_Punkten_gibt_im_Demomodus_die_Meldung_des_Limits()
        {
            MitHoehenmodellManager(manager =>
            {
                string datei = Hoehenpunkte("gelaende.csv", 1);

                Eingeben("gips_importHoehenmodell");
                Assert.EndsWith(Evdania.Gips.Properties.Resources.BefehlNVInGipsLight, AcadApp.DocumentManager.MdiActiveDocument.Editor.Messages.ToString());
                Assert.False(manager.IsDEMAssociated());

                using (DateiWaehlen(datei))
                    Importieren();

                Assert.Contains("Die Lizenz erlaubt höchstens 1500 Elemente (vorhanden: 1501).", meldungen);
                Assert.False(manager.IsDEMLoaded());
                Assert.False(manager.IsDEMAssociated());
                Assert.False(Directory.Exists(manager.HoehenmodellBasePath));
                Assert.Empty(Umgrenzungen());
            });
        }

        /// <summary>1,500 points (the limit itself) are loaded: triangulated, heights read off the mesh, the outline drawn.</summary>
        [Fact]
        public void Hoehenmodell_importieren_mit_1500_Punkten_laedt_das_Modell()
        {
            MitHoehenmodellManager(manager =>
            {
                string datei = Hoehenpunkte("gelaende.xyz", 0);

                using (DateiWaehlen(datei))
                    Importieren();

                Assert.DoesNotContain(meldungen, m => m != null && m.StartsWith("Die Lizenz erlaubt"));
                Assert.Contains(Evdania.Gips.Properties.Resources.HoehenModellManager_HoehenmodellGeladen, meldungen);
                Assert.True(manager.IsDEMLoaded());
                Assert.Equal(1500, manager.Hoehenmodell.GetPointCount());
                Assert.Equal(Path.Combine(manager.HoehenmodellBasePath, "gelaende.xyz"), manager.StoredFilename);
                Assert.True(File.Exists(manager.StoredFilename));
                // The plane z = 100 + 0.01 x + 0.02 y, read off the mesh between the points.
                Assert.Equal(100 + 0.01 * 13.7 + 0.02 * 41.3, manager.Hoehenmodell.GetHoehe(13.7, 41.3).Value, 6);
                Assert.Null(manager.Hoehenmodell.GetHoehe(-5, 10));
                // The outline: the grid's 2·(50+30)−4 boundary points, closed.
                Polyline3d umgrenzung = Assert.Single(Umgrenzungen());
                Assert.True(umgrenzung.Closed);
                Assert.Equal(156, umgrenzung.Cast<ObjectId>().Count());
            });
        }

        /// <summary>A points file whose first row holds negative coordinates is loaded: the minus sign is no decimal mark.</summary>
        [Fact]
        public void Hoehenmodell_importieren_mit_negativen_Koordinaten_laedt_das_Modell()
        {
            MitHoehenmodellManager(manager =>
            {
                string datei = Hoehenpunkte("gelaende.csv", 0, -100);

                using (DateiWaehlen(datei))
                    Importieren();

                Assert.True(manager.IsDEMLoaded());
                Assert.Equal(1500, manager.Hoehenmodell.GetPointCount());
                Assert.Equal(100 + 0.01 * -86.3 + 0.02 * 41.3, manager.Hoehenmodell.GetHoehe(-86.3, 41.3).Value, 6);
            });
        }

        /// <summary>
        /// The project opened; its terrain manager made as GipsManager.OpenProject makes it after an open. The manager and
        /// the edition the start hands to the editor manager (process-wide) are restored.
        /// </summary>
        private void MitHoehenmodellManager(Action<HoehenmodellManager> job)
        {
            bool advanced = Evdania.HE_Editor.Core.EditorManager.Manager.IsGipsAdvanced;
            try
            {
                GipsProject projekt = ProjektHinterDerKomponentenlizenz();
                meldungen.Clear();
                job(GipsManager.Manager.HoehenmodellManager = new HoehenmodellManager(projekt));
            }
            finally
            {
                GipsManager.Manager.HoehenmodellManager = null;
                Evdania.HE_Editor.Core.EditorManager.Manager.IsGipsAdvanced = advanced;
            }
        }

        /// <summary>What gips_importHoehenmodell hands on to behind its edition check.</summary>
        private static void Importieren()
        {
            ResourceSwitcher.Use(() => GipsManager.Manager.StartDEMImport());
        }

        /// <summary>A grid of 50 × 30 points 2 m apart from x = <paramref name="x0"/> on the plane z = 100 + 0.01 x + 0.02 y, and <paramref name="mehr"/> points more inside it.</summary>
        private string Hoehenpunkte(string name, int mehr, double x0 = 0)
        {
            var text = new StringBuilder("x;y;z\n");
            Action<double, double> punkt = (x, y) =>
                text.Append(string.Format(CultureInfo.InvariantCulture, "{0:F2};{1:F2};{2:F3}\n", x, y, 100 + 0.01 * x + 0.02 * y));
            for (int i = 0; i < 50; i++)
                for (int j = 0; j < 30; j++)
                    punkt(x0 + 2.0 * i, 2.0 * j);
            for (int k = 0; k < mehr; k++)
                punkt(x0 + 1.0 + 2 * k, 1.0);
            string datei = Path.Combine(dir, "punkte", name);
            Directory.CreateDirectory(Path.GetDirectoryName(datei));
            File.WriteAllText(datei, text.ToString());
            return datei;
        }

        /// <summary>The terrain outlines in the drawing.</summary>
        private static Polyline3d[] Umgrenzungen()
        {
            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var model = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);
                return model.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Polyline3d>()
                    .Where(p => p.Layer == Hoehenmodell.DEM_UMGRENZUNG_LAYER).ToArray();
            }
        }

        /// <summary>
        /// Mono's file dialog is answered as a user answers it: the file's path typed into its name box, Open clicked.
        /// A dialog still open after 30 s is cancelled. The dialog keeps its last folder, size and files in Mono's
        /// settings of the user (written to the user's file when the process ends): they are restored.
        /// </summary>
        private IDisposable DateiWaehlen(string datei)
        {
            Type einstellungen = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
            string[] namen = { "FileNames", "LastFolder", "Width", "Height", "X", "Y" };
            object[] alteWerte = namen.Select(n => einstellungen.GetMethod("GetValue").Invoke(null, new object[] { "FileDialog", n })).ToArray();
            var timer = new Timer { Interval = 150 };
            var bis = DateTime.Now.AddSeconds(30);
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var dialog = form.GetType().GetField("owner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(form) as FileDialog;
                    if (dialog == null || !form.Visible) continue;
                    if (DateTime.Now > bis)
                    {
                        form.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    Func<string, Control> feld = name => (Control)typeof(FileDialog).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog);
                    // The file's folder opened first (the dialog starts in the desktop folder, which need not exist),
                    // then the file; a folder selected in the dialog's list would be opened instead.
                    foreach (string eingabe in new[] { Path.GetDirectoryName(datei), datei })
                    {
                        ((ListView)feld("mwfFileView")).SelectedItems.Clear();
                        feld("fileNameComboBox").Text = eingabe;
                        ((Button)feld("openSaveButton")).PerformClick();
                    }
                }
            };
            timer.Start();
            return new Aufraeumen(() =>
            {
                timer.Dispose();
                einstellungen.GetMethod("RemoveAllClassValues").Invoke(null, new object[] { "FileDialog" });
                for (int i = 0; i < namen.Length; i++)
                    if (alteWerte[i] != null)
                        einstellungen.GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", namen[i], alteWerte[i] });
            });
        }

        private sealed class Aufraeumen : IDisposable
        {
            private readonly Action aktion;
            public Aufraeumen(Action aktion) { this.aktion = aktion; }
            public void Dispose() => aktion();
        }
    }
}
