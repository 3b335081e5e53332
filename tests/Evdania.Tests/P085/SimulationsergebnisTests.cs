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

        /// <summary>
        /// Stands in for an interface the viewer hands its work to where the licence check keeps the real one from being
        /// made (the main form, its net view): records each call, answers with the given value or the default.
        /// </summary>
        private class Stellvertreter : System.Runtime.Remoting.Proxies.RealProxy
        {
            public readonly System.Collections.Generic.List<System.Runtime.Remoting.Messaging.IMethodCallMessage> Aufrufe = new System.Collections.Generic.List<System.Runtime.Remoting.Messaging.IMethodCallMessage>();
            private readonly Func<string, object> antwort;

            public Stellvertreter(Type typ, Func<string, object> antwort = null) : base(typ)
            {
                this.antwort = antwort ?? (n => null);
            }

            public T Als<T>() => (T)GetTransparentProxy();

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var aufruf = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                Aufrufe.Add(aufruf);
                Type typ = ((System.Reflection.MethodInfo)aufruf.MethodBase).ReturnType;
                object wert = antwort(aufruf.MethodName) ?? (typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null);
                return new System.Runtime.Remoting.Messaging.ReturnMessage(wert, null, 0, aufruf.LogicalCallContext, aufruf);
            }
        }

        // The colouring window (main form's menu Einfärben) on the pipes by their largest flow: two bands, below 0.01 and
        // from 0.01 m³/s, colour H3 (no inflow) red and H1, H2 blue; the window counts each band, the map view gets the
        // colours and the database keeps them.
        [Fact]
        public void ColouringWindowColoursThePipesByTheirLargestFlow()
        {
            ViewerManager viewer = Viewer();
            DatenbankManager db = Oeffnen(viewer, ErgebnisVonExtran());
            var netz = new Stellvertreter(typeof(Evdania.Viewer.ManagerInterface.IGoViewNetzansicht));
            viewer.MainForm = new Stellvertreter(typeof(IFrmViewerMain), n => n == "get_Netzansicht" ? netz.Als<object>() : n == "get_IsShowEinfaerbungenOn" ? (object)true : null).Als<IFrmViewerMain>();
            var karte = new Stellvertreter(typeof(Evdania.Viewer.ManagerInterface.IViewerView));
            viewer.ViewManager = karte.Als<Evdania.Viewer.ManagerInterface.IViewerView>();

            using (var fenster = new FrmEinfaerben())
            {
                fenster.Show();
                Assert.True(((RadioButton)fenster.Controls.Find("rbKante", true).Single()).Checked);
                Assert.Equal("Abfluss", ((ComboBox)fenster.Controls.Find("cbWas", true).Single()).SelectedItem.ToString());
                var baender = (System.Data.DataTable)typeof(FrmEinfaerben).GetField("table", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(fenster);
                baender.Rows.Add(System.Drawing.Color.Red, 0.0, 0.01);
                baender.Rows.Add(System.Drawing.Color.Blue, 0.01, 1.0);
                ((Button)fenster.Controls.Find("btnOk", true).Single()).PerformClick();
                Assert.Equal(new object[] { 1, 2 }, baender.Rows.Cast<System.Data.DataRow>().Select(r => r[3]));
            }

            Assert.Empty(meldungen);
            Assert.Equal(new[] { ("H1", System.Drawing.Color.Blue), ("H2", System.Drawing.Color.Blue), ("H3", System.Drawing.Color.Red) },
                db.DictKantenFarbe.OrderBy(k => k.Key).Select(k => (k.Key, k.Value.EvdaniaColor.GetColor())));
            Assert.Contains(karte.Aufrufe, a => a.MethodName == "Einfaerben" && a.ArgCount == 6);
        }
    }
}
