using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        /// <summary>
        /// The result database extran.exe writes (started from its bin folder, as the README starts it) for P064's model
        /// with a third pipe: S1 (sole 100, cover 103) by H1 and S3 (100, 103) by H3 to S2 (99.5, 102.5), by H2 to the outlet
        /// A1 (99).
        /// </summary>
        private string ErgebnisVonExtran()
        {
            string modell = P064.ExtranRechenlaufTests.Modelldatenbank(dir, ergaenze: system =>
            {
                SchachtDO s3 = system.CreateEntity<SchachtDO>();
                (s3.Name, s3.XKoordinate, s3.YKoordinate, s3.Sohlhoehe, s3.Gelaendehoehe, s3.Deckelhoehe) = ("S3", 3500050, 5600050, 100, 103, 103);
                RohrDO h3 = system.CreateEntity<RohrDO>();
                (h3.Name, h3.SchachtOben, h3.SchachtUnten, h3.SohlhoeheOben, h3.SohlhoeheUnten, h3.Laenge) = ("H3", "S3", "S2", 100, 99.5, 50);
                (h3.Profiltyp, h3.Geometrie1) = (EProfiltyp.Kreis, 0.3);
            });
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "031_EvdaniaExtran", "bin", "Debug", "extran.exe"));
            var psi = new ProcessStartInfo("mono", $"\"{exe}\" -idbf:\"{modell}\" -extpar:P1") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = dir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                string ausgabe = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000) && p.ExitCode == 0, ausgabe);
            }

            return Path.Combine(dir, "ergebnis.idbr");
        }

        // The main form, once a database is current, fills its product box (whose selection sets the product) and its
        // File menus: the tree then shows the pipes, manholes and balance as the view definition names them, Export
        // offers 071's add-ins, and a pipe has the flow curve.
        [Fact]
        public void SimulationResultShowsItsTablesExportsAndPipeCurve()
        {
            ViewerManager viewer = Viewer();
            DatenbankManager db = viewer.OpenDatabase(ErgebnisVonExtran());
            var produkte = new ToolStripComboBox();
            produkte.SelectedIndexChanged += (s, e) => db.SetProdukt(produkte.SelectedItem.ToString());
            var export = new ToolStripMenuItem();
            db.SetFileSubmenus(new ToolStripMenuItem(), export, new ToolStripMenuItem(), new ToolStripMenuItem(), new ToolStripMenuItem());

            db.SetProduktAuswahl(produkte);

            Assert.Empty(meldungen);
            Assert.Equal("EXTRAN", produkte.SelectedItem);
            TreeNode tabellen = viewer.UcTreeView.treeViewControl.Nodes.Cast<TreeNode>().Single().Nodes.Cast<TreeNode>().First();
            Assert.Subset(tabellen.Nodes.Cast<TreeNode>().Select(n => n.Text).ToHashSet(), new[] { "Haltungen", "Schächte", "Bilanz" }.ToHashSet());
            Assert.Equal(new[] { "Ergebnisse", "Bewertung ISYBAU" }, export.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(new[] { "Abfluss" }, viewer.GetCurveList(Evdania.Viewer.ManagerInterface.ElementType.Rohr, "EXTRAN"));
        }
    }
}
