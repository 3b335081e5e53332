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
    /// The plug-in's jobs on the AutoCAD stand-in, as the host runs them: the plug-in loaded as NETLOAD loads
    /// it (the stand-in's CommandTable registers its commands and calls its IExtensionApplication.Initialize), GIPS
    /// started with gips_start (the licence engine's stand-in refuses: demo mode), and the commands typed at the drawing's
    /// command line as the launcher's start script types them (Document.SendStringToExecute). The model is P086's (the
    /// manholes S1, S2, the outlet A1, the pipes H1 S1→S2 and H2 S2→A1), saved with an empty drawing of the same name
    /// beside it, as GIPS keeps a project. The jobs that need an open project (drawing the net, a manhole written back,
    /// the Thiessen catchments, the longitudinal section export, a result, the terrain model's demo limit) end where the
    /// open ends (README 119). GipsManager and the licence manager are process-wide: each test closes its project; the
    /// licence manager and the current directory are restored.
    /// </summary>
    [Collection("P119")]
    public partial class GipsJobsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p119j-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly List<string> meldungen = new List<string>();
        private readonly Timer watcher;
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
                // An open that failed leaves the model loaded in the editor manager.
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

        /// <summary>Mono's message boxes are answered with OK (Yes where asked), their texts kept.</summary>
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
        private string Projekt()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            // (Without the model's area: the area tests look at the areas they make.)
            system.Delete(system.GetByName<FlaecheDO>("F1"));
            string datei = Path.Combine(dir, "netz.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            system.Close();
            new Database().SaveAs(Path.ChangeExtension(datei, ".dwg"), DwgVersion.Current);
            return datei;
        }

        /// <summary>
        /// The project opened behind the component licence check of the palette's result tab (which refuses here):
        /// GIPS started (demo), the project made current and opened as GipsManager.OpenProject does; the open runs up to
        /// that check (model loaded, drawing opened and compared with the model), the rest of the jobs' path starts here.
        /// </summary>
        private GipsProject ProjektHinterDerKomponentenlizenz()
        {
            string datei = Projekt();
            Eingeben("gips_start");
            // The quick access toolbar's refresh (every 5 s) loads WPF icons, which Mono lacks.
            GipsManager.Manager.TimerQAT.Stop();
            var projekt = new GipsProject(GipsManager.Manager.ViewerManager);
            typeof(GipsManager).GetField("projekt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, projekt);
            Assert.False(projekt.Open(datei, false, false));
            Assert.Contains(meldungen, m => m != null && m.StartsWith("C1SuperTooltip License Not Found."));
            return projekt;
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
        /// gips_menuload loads GIPS's partial menu from the host's Support folder into its main customization file
        /// (MENUNAME, which names both).
        /// </summary>
        [Fact]
        public void Menue_wird_in_das_Hauptmenue_des_Hosts_geladen()
        {
            Eingeben("gips_start", "gips_menuload");

            string hauptmenue = (string)AcadApp.GetSystemVariable("MENUNAME");
            string support = hauptmenue.Substring(0, hauptmenue.LastIndexOf('\\') + 1);
            Assert.Contains(new Autodesk.AutoCAD.Customization.CustomizationSection(hauptmenue + ".cuix").PartialCuiFiles,
                f => f.Trim('"').StartsWith(support + "gips"));
        }

        /// <summary>
        /// The project opened as the launcher's start script opens it: gips_opendirect starts GIPS, checks the drawing
        /// beside the model, loads the model through the editor manager and opens the drawing; opening the model's
        /// result databases then shows the result tab of GIPS's palette, whose result tree (the viewer's UcTreeView) holds a
        /// C1SuperTooltip: its component licence check refuses (it stays in force, as in the editor's and the viewer's
        /// main windows), the open is reported as failed and no project is open. (The palette's drawing template gips7.dwt
        /// is not in the tree: reported, not needed.)
        /// </summary>
        [Fact]
        public void Projekt_oeffnen_endet_an_der_Komponentenlizenz_der_Ergebnisanzeige()
        {
            string datei = Projekt();

            Eingeben($"(c:gips_setdirectfile \"{datei.Replace("\\", "\\\\")}\")", "gips_opendirect");

            Assert.Contains(meldungen, m => m != null && m.StartsWith("C1SuperTooltip License Not Found."));
            Assert.Equal("", GipsManager.Manager.DatabaseFile);
            Assert.Equal(1, AcadApp.GetSystemVariable("FILEDIA"));
        }
    }
}
