using System;
using System.Diagnostics;
using System.IO;
using Evdania.Extran.Database;
using Xunit;

namespace Evdania.Tests.P098
{
    public class HeViewerStartTests
    {
        private static string Exe => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HE-Viewer.exe");

        /// <summary>A result database of EXTRAN (as in P085), without results.</summary>
        private static string Ergebnis(string dir)
        {
            string file = Path.Combine(dir, "Netz.idbr");
            var db = new DirectDatabase();
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE EVDANIA$PROGINFO (PROGRAMM VARCHAR(30), VERSION VARCHAR(30), RECHENZEIT DOUBLE, DBVERSION INTEGER, PROJEKT VARCHAR(60), NEXTID INTEGER, LASTMODIFIED VARCHAR(30), NEXTRUNNINGID INTEGER)");
            db.ExecuteDirectNonQuery("INSERT INTO EVDANIA$PROGINFO VALUES ('EXTRAN', '8.1', 12, 2, 'Test', 100, NULL, 1)");
            db.ExecuteDirectNonQuery("CREATE TABLE SCHACHT (NAME VARCHAR(30), MAXWASSERSTAND DOUBLE)");
            db.ExecuteDirectNonQuery("CREATE TABLE ROHR (NAME VARCHAR(30), SCHACHTOBEN VARCHAR(30), SCHACHTUNTEN VARCHAR(30), MAXABFLUSS DOUBLE)");
            db.Commit();
            db.Close();
            return file;
        }

        /// <summary>Starts HE-Viewer.exe as a program starts it and waits for its end: exit code and output.</summary>
        private static (int ExitCode, string Ausgabe) Starten(string dir, string argumente)
        {
            var psi = new ProcessStartInfo("mono", $"\"{Exe}\" {argumente}")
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
                var fehler = p.StandardError.ReadToEndAsync();
                string ausgabe = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000));
                return (p.ExitCode, ausgabe + fehler.Result);
            }
        }

        // Started as a client of the viewer service starts it (pipe file, result database): Main starts the viewer
        // service, which writes its pipe name into the pipe file, loads the settings and creates the main form, whose
        // tree holds a C1SuperTooltip: its licence check refuses and the program ends with exit code 1.
        [Fact]
        public void StartWritesThePipeNameAndEndsAtTheTooltipLicence()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p098-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string pipe = Path.Combine(dir, "pipe.txt");
                File.WriteAllText(pipe, string.Empty);
                var (exitCode, ausgabe) = Starten(dir, $"\"{pipe}\" \"{Ergebnis(dir)}\"");
                Assert.Equal(1, exitCode);
                Assert.Contains("C1SuperTooltip License Not Found", ausgabe);
                Assert.Contains("FrmViewerMain..ctor", ausgabe);
                Assert.StartsWith("heviewersrv-", File.ReadAllText(pipe));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Started as the HE programs start it, with a database alone or with nothing: no pipe name is written into
        // the database, and the viewer reaches its main form (there the tooltip licence) instead of ending silently.
        [Fact]
        public void StartWithTheDatabaseAloneOrNothingLeavesTheDatabaseAndReachesTheMainForm()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p098-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string ergebnis = Ergebnis(dir);
                byte[] vorher = File.ReadAllBytes(ergebnis);
                foreach (string argumente in new[] { $"\"{ergebnis}\"", "" })
                {
                    var (exitCode, ausgabe) = Starten(dir, argumente);
                    Assert.Equal(1, exitCode);
                    Assert.Contains("FrmViewerMain..ctor", ausgabe);
                }

                Assert.Equal(vorher, File.ReadAllBytes(ergebnis));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
