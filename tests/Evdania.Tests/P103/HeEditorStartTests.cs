using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjects.ExtensionInterfaces;
using Evdania.Extran.Data.RainSeries2D;
using Evdania.HE_Editor;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P103
{
    /// <summary>
    /// HE-Editor.exe from its start, and its main window as Program.Main hands on to it (demo mode: the licence engine
    /// refuses) on a model the test makes: P086's model of two manholes and an outlet with the pipes H1, H2 between them.
    /// </summary>
    [Collection("P056")]
    public class HeEditorStartTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p103-" + Guid.NewGuid().ToString("N"));

        private static string Exe => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "103_EvdaniaHEEditor", "bin", "Debug", "HE-Editor.exe"));

        public HeEditorStartTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Modell()
        {
            string datei = Path.Combine(dir, "modell.idbm");
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            return datei;
        }

        [Fact]
        public void Programm_startet_mit_der_Modelldatenbank_und_bleibt_offen()
        {
            var psi = new ProcessStartInfo("mono", $"\"{Exe}\" \"{Modell()}\"")
            {
                UseShellExecute = false,
                WorkingDirectory = dir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                try
                {
                    // The main window runs until it is closed: after its start the program must still be there.
                    Assert.False(p.WaitForExit(30000), "HE-Editor.exe ended: " + p.ExitCode);
                    Assert.True(File.Exists(Path.Combine(dir, "he-editor.log")));
                }
                finally
                {
                    if (!p.HasExited)
                    {
                        p.Kill();
                        p.WaitForExit(10000);
                    }
                }
            }
        }

        [Fact]
        public void Hauptfenster_zeigt_das_Modell_im_Demomodus()
        {
            IRainSeries2DProvider altProvider = ExtranSystem.RainSeries2DProvider;
            IFrmEditorMain altFenster = EditorManager.MainWindow;
            FrmMain fenster = null;
            try
            {
                // As Program.Main sets up before it opens the main window.
                ExtranSystem.RainSeries2DProvider = new RainSeriesProvider();
                fenster = new FrmMain(Modell());
                EditorManager.MainWindow = fenster;
                fenster.Show();
                DateTime ende = DateTime.Now.AddSeconds(60);
                while (EditorManager.Manager.ExtranSystem == null && DateTime.Now < ende)
                {
                    Application.DoEvents();
                }

                Assert.True(LizenzManager.Instance.IsDemo);
                EvdaniaSystem system = EditorManager.Manager.ExtranSystem;
                Assert.NotNull(system);
                Assert.Equal(new[] { "A1", "S1", "S2" }, system.GetList<KnotenDO>().Select(k => k.Name).OrderBy(n => n));
                Assert.Equal(new[] { "H1", "H2" }, system.GetList<RohrDO>().Select(r => r.Name).OrderBy(n => n));
            }
            finally
            {
                fenster?.Close();
                fenster?.Dispose();
                EditorManager.MainWindow = altFenster;
                ExtranSystem.RainSeries2DProvider = altProvider;
            }
        }
    }
}
