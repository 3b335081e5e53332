using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Xunit;

namespace Evdania.Tests.P103
{
    /// <summary>
    /// HE-Editor.exe from its start (Program.Main) with a model database the test makes: three manholes S1, S2, S3 and
    /// the pipes H1 (S1 to S2) and H2 (S2 to S3).
    /// </summary>
    public class HeEditorStartTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p103-" + Guid.NewGuid().ToString("N"));

        private static string Exe => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HE-Editor.exe");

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
            var system = new ExtranSystem();
            foreach (var (name, x, sohle) in new[] { ("S1", 3500000.0, 100.0), ("S2", 3500050.0, 99.5), ("S3", 3500100.0, 99.0) })
            {
                SchachtDO schacht = system.CreateEntity<SchachtDO>();
                schacht.Name = name;
                schacht.XKoordinate = x;
                schacht.YKoordinate = 5600000;
                schacht.Sohlhoehe = sohle;
                schacht.Gelaendehoehe = sohle + 3;
                schacht.Deckelhoehe = sohle + 3;
            }
            foreach (var (name, oben, unten) in new[] { ("H1", "S1", "S2"), ("H2", "S2", "S3") })
            {
                RohrDO rohr = system.CreateEntity<RohrDO>();
                rohr.Name = name;
                rohr.SchachtOben = oben;
                rohr.SchachtUnten = unten;
                rohr.SohlhoeheOben = rohr.SchachtObenRef.Sohlhoehe;
                rohr.SohlhoeheUnten = rohr.SchachtUntenRef.Sohlhoehe;
                rohr.Laenge = 50;
                rohr.Profiltyp = EProfiltyp.Kreis;
                rohr.Geometrie1 = 0.3;
            }
            string datei = Path.Combine(dir, "modell.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            system.Close();
            return datei;
        }

        // Main registers the program's providers, opens the log, passes the licence check (no licence: demo mode, the
        // licence manager says so), creates the EditorManager and the main form with the model to open. The main form
        // holds a C1SuperTooltip (024), whose licence check refuses: the program ends there with exit code 1, before
        // the main form opens the model.
        [Fact]
        public void Start_mit_Modell_endet_an_der_Tooltip_Lizenz_des_Hauptfensters()
        {
            var psi = new ProcessStartInfo("mono", $"\"{Exe}\" \"{Modell()}\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["XDG_DATA_HOME"] = dir;
            using (var p = Process.Start(psi))
            {
                try
                {
                    var fehler = p.StandardError.ReadToEndAsync();
                    var ausgabe = p.StandardOutput.ReadToEndAsync();
                    Assert.True(p.WaitForExit(120000), "HE-Editor.exe did not end");
                    Assert.True(fehler.Wait(10000) && ausgabe.Wait(10000));
                    Assert.Equal(1, p.ExitCode);
                    string text = ausgabe.Result + fehler.Result;
                    Assert.Contains("Die Lizenz konnte nicht geladen werden", text);
                    Assert.Contains("C1SuperTooltip License Not Found", text);
                    Assert.Contains("at Evdania.HE_Editor.FrmMain..ctor", text);
                    // The default editor settings shipped beside the program are copied to the user's folder and read.
                    Assert.Single(Directory.GetFiles(dir, "EditorEinstellungen.config.xml", SearchOption.AllDirectories));
                    // The log lies in the user's data folder, where Hilfe > Fehler melden looks for it.
                    string log = Path.Combine(dir, "HE-Editor", "HE-Editor.log");
                    Assert.False(File.Exists(log) && File.ReadAllText(log).Contains("FileNotFoundException"));
                    // The settings saved at the start leave the net view's defaults out (Mono would write them empty).
                    string benutzer = File.ReadAllText(Directory.GetFiles(dir, "user.config", SearchOption.AllDirectories).Single());
                    Assert.Contains("LastUsedVersion", benutzer);
                    Assert.DoesNotContain("DefaultKanteFarbeRest", benutzer);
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
    }
}
