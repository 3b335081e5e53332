using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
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
        /// <summary>
        /// Stands in for an interface the viewer hands its work to where the licence check keeps the real one from being
        /// made (the main form, its map view): records each call and answers with the given value or the default; calls of
        /// an interface that ziel implements (a map view is also the section's net view) go to ziel.
        /// </summary>
        private class Stellvertreter : System.Runtime.Remoting.Proxies.RealProxy, System.Runtime.Remoting.IRemotingTypeInfo
        {
            public readonly System.Collections.Generic.List<System.Runtime.Remoting.Messaging.IMethodCallMessage> Aufrufe = new System.Collections.Generic.List<System.Runtime.Remoting.Messaging.IMethodCallMessage>();
            private readonly Func<string, object> antwort;
            private readonly object ziel;

            public Stellvertreter(Type typ, Func<string, object> antwort = null, object ziel = null) : base(typ)
            {
                this.antwort = antwort ?? (n => null);
                this.ziel = ziel;
            }

            public string TypeName { get; set; }

            public bool CanCastTo(Type typ, object o) => typ.IsInstanceOfType(ziel) || typ.IsAssignableFrom(GetProxiedType());

            public T Als<T>() => (T)GetTransparentProxy();

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var aufruf = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
                Aufrufe.Add(aufruf);
                Type typ = ((System.Reflection.MethodInfo)aufruf.MethodBase).ReturnType;
                object wert = aufruf.MethodBase.DeclaringType.IsInstanceOfType(ziel) ? aufruf.MethodBase.Invoke(ziel, aufruf.Args)
                    : antwort(aufruf.MethodName) ?? (typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null);
                return new System.Runtime.Remoting.Messaging.ReturnMessage(wert, null, 0, aufruf.LogicalCallContext, aufruf);
            }
        }

        private class Knoten : IEvdaniaNetzansichtLSNode
        {
            public string Name { get; set; }
            public System.Collections.Generic.List<IEvdaniaNetzansichtLSLink> ListIthwLinks { get; } = new System.Collections.Generic.List<IEvdaniaNetzansichtLSLink>();
            public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode) => otherNode?.Name == Name;
        }

        private class Haltung : IEvdaniaNetzansichtLSLink
        {
            public string Name { get; set; }
            public IEvdaniaNetzansichtLSNode FromEvdaniaNode { get; set; }
            public IEvdaniaNetzansichtLSNode ToEvdaniaNode { get; set; }
            public bool IstRohr => true;
            public bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink) => otherLink?.Name == Name;
        }

        /// <summary>
        /// The net view as it hands the result's pipes to the section window; showing a section reads the data its
        /// control draws through the launcher 085's LaengsschnittHelper creates (the control holds a FlexChart and a
        /// C1SuperTooltip, whose licence checks refuse).
        /// </summary>
        private class Netz : IEvdaniaLaengsschnittNetzansicht
        {
            private readonly System.Collections.Generic.Dictionary<string, Knoten> knoten = new System.Collections.Generic.Dictionary<string, Knoten>();
            private readonly System.Collections.Generic.Dictionary<string, Haltung> haltungen = new System.Collections.Generic.Dictionary<string, Haltung>();
            public System.Data.DataSet Daten;

            public Netz(DatenbankManager db)
            {
                foreach (System.Data.DataRow r in db.DB.GetTableBySQL("SELECT Name, SchachtOben, SchachtUnten FROM Rohr").Rows)
                {
                    var h = new Haltung { Name = (string)r[0], FromEvdaniaNode = Hole((string)r[1]), ToEvdaniaNode = Hole((string)r[2]) };
                    haltungen[h.Name] = h;
                    h.FromEvdaniaNode.ListIthwLinks.Add(h);
                    h.ToEvdaniaNode.ListIthwLinks.Add(h);
                }
            }

            private Knoten Hole(string name) => knoten.TryGetValue(name, out var k) ? k : knoten[name] = new Knoten { Name = name };
            public Form Hauptformular => null;
            public System.Collections.Generic.HashSet<string> NetzansichtNodes => new System.Collections.Generic.HashSet<string>(knoten.Keys);
            public string DatenbankName => "ergebnis";
            public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion) => Daten = new LaengsschnittLauncher(laengsschnittDefintion).GetLaengsschnittData(false);
            public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefintion) { }
            public bool CheckIsDbAvailable() => ViewerManager.Manager.LaengsschnittHelper.CheckIsDbAvailable();
            public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode) => null;
            public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode) => null;
            public void SelectLinksInNetzansicht(System.Collections.Generic.List<string> listeLinks) { }
            public void DeSelectLinksInNetzansicht(System.Collections.Generic.List<string> listeLinks) { }
            public void DeSelectAllLinksInNetzansicht() { }
            public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName) => haltungen.TryGetValue(linkName, out var h) ? h : null;
            public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName) => knoten.TryGetValue(nodeName, out var k) ? k : null;
            public System.Collections.Generic.List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown) =>
                node.ListIthwLinks.Where(l => !l.IsLinkEqual(linkKnown)).Select(l => l.Name).ToList();
            public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt) => true;
            public void DeleteProjEinstPathInDB(string relDateipfad) { }
            public string GetIsRelDateipfadLaengsschnittdateiValid() => null;
        }

        // The section window (main form's menu Längsschnitt) over the result's net: Show with no section chosen only says
        // so; from S1 to the outlet A1 it finds H1, H2 and shows the section of the stations 0, 50, 100 with the soles,
        // the covers (the outlet's ground) and the largest water levels of the nodes as the result database holds them.
        [Fact]
        public void SectionWindowShowsSoleCoverAndLargestWaterLevelOfTwoPipes()
        {
            ViewerManager viewer = Viewer();
            DatenbankManager db = Oeffnen(viewer, ErgebnisVonExtran());
            Assert.True(db.HatLaengsschnitt);
            var netz = new Netz(db);
            viewer.ViewManager = new Stellvertreter(typeof(Evdania.Viewer.ManagerInterface.IViewerView), ziel: netz).Als<Evdania.Viewer.ManagerInterface.IViewerView>();
            var einstellung = new Projekteinstellung();
            einstellung.ProduktbezogeneEinstellungen.Add(new ProjekteinstellungProduktbezogeneEinstellungen());

            using (var fenster = new FrmLaengsschnitt(netz, einstellung, dir, (d, r) => Path.Combine(d, r), "ergebnis.prjcfg"))
            {
                fenster.Show();
                var zeigen = (Button)fenster.Controls.Find("btnShowLsDef", true).Single();
                zeigen.PerformClick();
                Assert.Null(netz.Daten);
                Assert.Single(meldungen);
                ((ComboBox)fenster.Controls.Find("cbStartknoten", true).Single()).SelectedItem = "S1";
                ((ComboBox)fenster.Controls.Find("cbEndknoten", true).Single()).SelectedItem = "A1";
                Assert.Equal(new[] { "H1", "H2" }, ((ListBox)fenster.Controls.Find("lstKantenSelected", true).Single()).Items.Cast<string>());
                zeigen.PerformClick();
            }

            Assert.Single(meldungen);
            Func<System.Data.DataTable, int, double[]> spalte = (tabelle, i) => tabelle.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDouble(r[i])).ToArray();
            Assert.Equal(new[] { 0.0, 50, 50, 100 }, spalte(netz.Daten.Tables["Sohle"], 0));
            Assert.Equal(new[] { 100.0, 99.5, 99.5, 99.0 }, spalte(netz.Daten.Tables["Sohle"], 1));
            Assert.Equal(new[] { 0.0, 50, 100 }, spalte(netz.Daten.Tables["Schacht"], 0));
            Assert.Equal(new[] { 100.0, 99.5, 99.0 }, spalte(netz.Daten.Tables["Schacht"], 2));
            Assert.Equal(new[] { 103.0, 102.5, 102.0 }, spalte(netz.Daten.Tables["Schacht"], 1));
            // the water level table (after Sohle, Profil, ObereHoehe): at both ends of each pipe its node's largest level
            Assert.Equal(new[] { "S1", "S2", "S2", "A1" }.Select(k => Convert.ToDouble(db.DB.ReadSingleValue($"SELECT Wasserstand FROM LAU_MAX_S WHERE Knoten = '{k}'"))),
                spalte(netz.Daten.Tables[3], 1));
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
