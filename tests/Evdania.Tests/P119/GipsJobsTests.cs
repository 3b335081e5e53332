using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Evdania.ProgramManagement;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The plug-in's jobs (issue 26) on the AutoCAD stand-in, as the host runs them: the plug-in loaded as NETLOAD loads
    /// it (the stand-in's CommandTable registers its commands and calls its IExtensionApplication.Initialize), GIPS
    /// started with gips_start (the licence engine's stand-in refuses: demo mode), and each job typed at the drawing's
    /// command line as the launcher's start script types it (Document.SendStringToExecute). The model is P086's (the
    /// manholes S1, S2, the outlet A1, the pipes H1 S1→S2 and H2 S2→A1), saved with an empty drawing of the same name
    /// beside it, as GIPS keeps a project. GipsManager and the licence manager are process-wide: each test closes its
    /// project; the licence manager and the current directory are restored.
    /// </summary>
    [Collection("P119")]
    public class GipsJobsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p119j-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly List<string> meldungen = new List<string>();
        private readonly Timer watcher;
        /// <summary>What the next dialog of that type is to do when it shows (it is then removed).</summary>
        private readonly Dictionary<string, Action<Form>> dialoge = new Dictionary<string, Action<Form>>();
        private readonly Document zeichnung;

        public GipsJobsTests()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.Gips;
            LizenzManager.SetInstanceNull();
            watcher = DialogeBeantworten();
            // The editor manager GIPS works through copies its settings file into the user's data folder when it is first
            // made: a temp folder here (as in P056).
            string xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p056-editor"));
                Evdania.HE_Editor.Core.EditorManager.GetInstance();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            }
            // The host starts with a drawing; the plug-in is loaded once per session (NETLOAD of a loaded assembly does nothing).
            zeichnung = AcadApp.DocumentManager.MdiActiveDocument ?? AcadApp.DocumentManager.Add("");
            CommandTable.NetLoad(typeof(GipsPlugin).Assembly);
        }

        public void Dispose()
        {
            try
            {
                Eingeben("gips_closewithoutsaving");
            }
            finally
            {
                watcher.Dispose();
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Mono's message boxes are answered with OK (Yes where asked), their texts kept; a dialog named in
        /// dialoge gets its action.</summary>
        private Timer DialogeBeantworten()
        {
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        meldungen.Add((string)form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(form));
                        form.DialogResult = form.Controls.OfType<Button>().Any(b => b.DialogResult == DialogResult.Yes) ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (dialoge.TryGetValue(form.GetType().Name, out Action<Form> aktion))
                    {
                        dialoge.Remove(form.GetType().Name);
                        aktion(form);
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Types lines at the drawing's command line.</summary>
        private void Eingeben(params string[] zeilen)
        {
            (AcadApp.DocumentManager.MdiActiveDocument ?? zeichnung).SendStringToExecute(string.Join("\n", zeilen) + "\n", true, false, true);
        }

        /// <summary>The model saved as a GIPS project: its database and an empty drawing of the same name.</summary>
        private string Projekt(Action<ExtranSystem> ergaenze = null)
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            ergaenze?.Invoke(system);
            string datei = Path.Combine(dir, "netz.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            system.Close();
            new Database().SaveAs(Path.ChangeExtension(datei, ".dwg"), DwgVersion.Current);
            return datei;
        }

        /// <summary>The project opened as the start script opens it (LISP c:gips_setdirectfile, then gips_opendirect).</summary>
        private Database Oeffnen(string datei)
        {
            Eingeben($"(c:gips_setdirectfile \"{datei.Replace("\\", "\\\\")}\")", "gips_opendirect");
            Assert.Equal(datei, GipsManager.Manager.DatabaseFile);
            return AcadApp.DocumentManager.MdiActiveDocument.Database;
        }

        private static List<T> Modellbereich<T>(Database db) where T : Entity
        {
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var ms = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                return ms.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<T>().Where(e => !e.IsErased).ToList();
            }
        }

        /// <summary>
        /// The plug-in loaded as the host loads it: its commands and LISP functions are registered, its folder is among
        /// the host's trusted paths; gips_start runs GipsManager.Start: the licence check finds no licence (demo).
        /// </summary>
        [Fact]
        public void Plugin_laden_und_starten_im_Demomodus()
        {
            Assert.Contains("gips_opendirect", CommandTable.CommandNames);
            Assert.Contains("gips_lsExport", CommandTable.CommandNames);
            Assert.Contains("c:gips_setdirectfile", CommandTable.FunctionNames);
            Assert.True(CommandTable.CommandNames.Count() > 300);
            Assert.Contains(Path.GetDirectoryName(typeof(GipsPlugin).Assembly.Location), (string)AcadApp.GetSystemVariable("TRUSTEDPATHS"));

            Eingeben("gips_start");

            Assert.True(LizenzManager.Instance.IsDemo);
        }

        /// <summary>
        /// gips_opendirect opens the model and its drawing; the net drawn (gips_redrawall) stands in the drawing at the
        /// model's coordinates: a block for each node, a polyline for each pipe from its upper to its lower node.
        /// </summary>
        [Fact]
        public void Projekt_oeffnen_und_Netz_zeichnen()
        {
            Database db = Oeffnen(Projekt());
            Eingeben("gips_redrawall");

            List<BlockReference> bloecke = Modellbereich<BlockReference>(db);
            foreach (double x in new[] { 3500000.0, 3500050.0, 3500100.0 })
                Assert.Contains(bloecke, b => Math.Abs(b.Position.X - x) < 1e-6 && Math.Abs(b.Position.Y - 5600000) < 1e-6);
            List<Polyline> linien = Modellbereich<Polyline>(db);
            Assert.Contains(linien, l => l.StartPoint.X == 3500000 && l.EndPoint.X == 3500050);
            Assert.Contains(linien, l => l.StartPoint.X == 3500050 && l.EndPoint.X == 3500100);
        }

        /// <summary>
        /// A manhole dragged in the drawing by (10, 10) (the host's drag of the selection: Editor.Drag) is moved in the model
        /// once the question is answered "Ja"; after gips_save the model database holds its new coordinates.
        /// </summary>
        [Fact]
        public void Schacht_in_der_Zeichnung_verschieben_und_zurueckschreiben()
        {
            string datei = Projekt();
            Oeffnen(datei);
            Eingeben("gips_redrawall");
            dialoge["FrmAction"] = form => ((Button)form.AcceptButton).PerformClick();

            AcadApp.DocumentManager.MdiActiveDocument.Editor.Drag("", new Autodesk.AutoCAD.Geometry.Point3d(3500060, 5600010, 0),
                new Autodesk.AutoCAD.Geometry.Vector3d(10, 10, 0), Autodesk.AutoCAD.EditorInput.PromptStatus.OK);
            Warten(() => !dialoge.ContainsKey("FrmAction") && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "FrmAction"));
            Eingeben("gips_save");

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            SchachtDO schacht = gelesen.GetByName<SchachtDO>("S2");
            Assert.Equal(3500060, schacht.XKoordinate.Value, 6);
            Assert.Equal(5600010, schacht.YKoordinate.Value, 6);
            gelesen.Close();
        }

        /// <summary>
        /// gips_HFThiessen: the Thiessen dialog confirmed with its output layer, the pipe catchments are built from the
        /// Thiessen polygons of the three nodes: one closed polyline per pipe on the layer, each a catchment of its pipe.
        /// </summary>
        [Fact]
        public void Haltungsflaechen_aus_Thiessenpolygonen()
        {
            Database db = Oeffnen(Projekt());
            Eingeben("gips_redrawall");
            dialoge["FrmEFThiessen"] = form => ((Button)form.Controls.Find("btnGo", true).Single()).PerformClick();

            Eingeben("gips_HFThiessen");
            Warten(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "FrmEFThiessen"));

            var flaechen = Evdania.HE_Editor.Core.EditorManager.Manager.ExtranSystem.GetList<GipsEinzugsflaecheDO>();
            Assert.Equal(new[] { "H1", "H2" }, flaechen.Select(f => f.Haltung).OrderBy(h => h));
            Assert.True(Modellbereich<Polyline>(db).Count(l => l.Closed) >= 2);
        }

        /// <summary>
        /// gips_lsExport with the model's longitudinal section S1–H1–S2–H2–A1: the export dialog confirmed writes the
        /// section's drawing into the folder it names and reports the success.
        /// </summary>
        [Fact]
        public void Laengsschnitt_exportieren()
        {
            string datei = Projekt(system =>
            {
                GipsLaengsschnittDO ls = system.CreateEntity<GipsLaengsschnittDO>();
                ls.Name = "LS1";
                ls.Pfad.AddFirstLink("S1", "H1", "S2");
                ls.Pfad.AddLink(false, "A1", "H2");
            });
            Oeffnen(datei);
            string ordner = Path.Combine(dir, "Längsschnitte");
            dialoge["FrmGipsLaengsschnittExport"] = form => ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();

            Eingeben("gips_lsExport");

            Assert.True(File.Exists(Path.Combine(ordner, "LS1.dwg")));
            Assert.Contains(Evdania.Gips.Properties.Resources.LsExportErfolgreich, meldungen);
        }

        /// <summary>
        /// The result database the model's calculation names (written as the simulation writes it) is opened with the
        /// project: GIPS lists its result.
        /// </summary>
        [Fact]
        public void Ergebnis_aus_der_Ergebnisdatenbank_anzeigen()
        {
            string datei = Projekt(system =>
            {
                ExtranParametersatzDO par = system.CreateEntity<ExtranParametersatzDO>();
                par.Name = "P1";
                par.ErgebnisAusgabedatei = "ergebnis.idbr";
            });
            ExtranSystem ergebnis = P086.ModellJobsTests.Modell();
            ergebnis.CreateReportDatabase(Path.Combine(dir, "ergebnis.idbr"), "");
            ergebnis.DoReportDatabase();
            ergebnis.CloseReportDatabase();

            Oeffnen(datei);

            Assert.NotEmpty(GipsManager.Manager.GetGipsResultInfo());
        }

        /// <summary>
        /// gips_importHoehenmodell with a point file of 1,501 points in demo mode: the file chosen in the file dialog is
        /// read, the model is refused with the limit's message (1,500 points).
        /// </summary>
        [Fact]
        public void Hoehenmodell_ueber_der_Demogrenze_wird_abgelehnt()
        {
            Oeffnen(Projekt());
            string punkte = Path.Combine(dir, "punkte.xyz");
            File.WriteAllLines(punkte, new[] { "X;Y;Z" }.Concat(Enumerable.Range(0, 1501)
                .Select(i => $"{3500000 + i % 40 * 2.5};{5600000 + i / 40 * 2.5};{100 + i % 7 * 0.1}".Replace(',', '.'))));
            dialoge["DialogForm"] = form =>
            {
                ComboBox name = Alle(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = punkte;
                ((Button)form.AcceptButton).PerformClick();
            };

            Eingeben("gips_importHoehenmodell");

            Assert.Contains(meldungen, m => m == new EvdaniaLimitExceededException(1501, 1500).Message);
        }

        private static IEnumerable<Control> Alle(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Alle(k)));

        /// <summary>Lets the message loop run until the condition holds (10 s at most).</summary>
        private static void Warten(Func<bool> bedingung)
        {
            DateTime ende = DateTime.Now.AddSeconds(10);
            while (!bedingung())
            {
                Assert.True(DateTime.Now < ende, "Zeit abgelaufen");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
