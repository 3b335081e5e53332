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
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// What the window tests of GIPS share (no tests of its own): the plug-in loaded on the AutoCAD stand-in, GIPS started
    /// (demo) and P086's model opened as a project behind the result tab's component licence, as GipsJobsTests opens it;
    /// message boxes answered with OK, the windows the test opened closed, the project closed and the state restored.
    /// </summary>
    public abstract class GipsProjektTestbasis : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p119f-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly List<Form> vorher;
        private readonly Timer watcher;
        protected readonly List<string> meldungen = new List<string>();

        protected GipsProjektTestbasis()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.Gips;
            LizenzManager.SetInstanceNull();
            vorher = Application.OpenForms.Cast<Form>().ToList();
            watcher = new Timer { Interval = 150 };
            watcher.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    meldungen.Add((string)form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(form));
                    form.DialogResult = DialogResult.OK;
                }
            };
            watcher.Start();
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
            if (AcadApp.DocumentManager.MdiActiveDocument == null)
                AcadApp.DocumentManager.Add("");
            CommandTable.NetLoad(typeof(GipsPlugin).Assembly);
        }

        public void Dispose()
        {
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(vorher).ToList())
                    f.Close();
                Eingeben("gips_closewithoutsaving");
                if (Evdania.HE_Editor.Core.EditorManager.Manager.ExtranSystem != null)
                    Evdania.HE_Editor.Core.EditorManager.Manager.CloseDatabase(true);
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

        /// <summary>Types lines at the drawing's command line.</summary>
        protected static void Eingeben(params string[] zeilen)
        {
            AcadApp.DocumentManager.MdiActiveDocument.SendStringToExecute(string.Join("\n", zeilen) + "\n", true, false, true);
        }

        /// <summary>The windows opened since the test began.</summary>
        protected IEnumerable<Form> NeueFenster() => Application.OpenForms.Cast<Form>().Except(vorher).Where(f => !f.GetType().Name.Contains("MessageBox"));

        /// <summary>P086's model saved as a GIPS project (database and an empty drawing of its name), opened as GipsJobsTests opens it.</summary>
        protected GipsProject ProjektOeffnen()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.Delete(system.GetByName<FlaecheDO>("F1"));
            string datei = Path.Combine(dir, "netz.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            system.SaveModelDatabase();
            system.Close();
            new Database().SaveAs(Path.ChangeExtension(datei, ".dwg"), DwgVersion.Current);
            Eingeben("gips_start");
            GipsManager.Manager.TimerQAT.Stop();
            var projekt = new GipsProject(GipsManager.Manager.ViewerManager);
            typeof(GipsManager).GetField("projekt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, projekt);
            projekt.Open(datei, false, false);
            return projekt;
        }

        /// <summary>
        /// A modal window that <paramref name="start"/> opens, looked at (<paramref name="pruefen"/>) while it is shown and
        /// then closed; what the look found wrong is thrown when the start returns.
        /// </summary>
        protected static void Modal(Action start, string name, Action<Form> pruefen)
        {
            System.Exception fehler = null;
            bool gesehen = false;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => (x.Name == name || x.GetType().Name == name) && x.Visible);
                    if (f == null || gesehen) return;
                    gesehen = true;
                    try { pruefen(f); } catch (System.Exception ex) { fehler = ex; }
                    f.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                start();
            }
            if (fehler != null) throw fehler;
            Xunit.Assert.True(gesehen, name + " was not shown");
        }

        /// <summary>The controls of a window, all levels.</summary>
        protected static IEnumerable<Control> Alle(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Alle(k)));

        /// <summary>A control lies wholly inside its container's client area.</summary>
        protected static bool Innerhalb(Control c) => c.Left >= 0 && c.Top >= 0 && c.Right <= c.Parent.ClientSize.Width && c.Bottom <= c.Parent.ClientSize.Height;
    }
}
