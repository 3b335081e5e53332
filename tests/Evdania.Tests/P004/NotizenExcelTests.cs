using System;
using System.Diagnostics;
using System.IO;
using Evdania.Extran.Data.Net;
using Xunit;

namespace Evdania.Tests.P004
{
    /// <summary>
    /// The notes Excel export and import of 084 on 004's workbook. Both open a C1XLBook first, whose licence check
    /// finds no licence and, at run time, ends the program (exit code 0) with the runtime's message; so each job runs
    /// in its own process (Mono's C# shell on the built assemblies), as the program would run it.
    /// </summary>
    public class NotizenExcelTests
    {
        private static (int ExitCode, string Output, string Errors) Run(string script)
        {
            string dir = Path.GetDirectoryName(typeof(ExportNotizenUndMeldungen).Assembly.Location);
            string file = Path.Combine(Path.GetTempPath(), "p004_" + Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllText(file, script);
            try
            {
                var refs = "";
                foreach (string name in new[] { "Extran.Data.Net", "Extran.Data.DataObjects", "Business.Framework", "Evdania.Extran.Simulation", "Evdania.Basestructures" })
                    refs += " -r:" + Path.Combine(dir, name + ".dll");
                var start = new ProcessStartInfo("csharp", refs + " " + file)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = dir,
                };
                start.EnvironmentVariables["MONO_PATH"] = dir;
                using (var process = Process.Start(start))
                {
                    string output = process.StandardOutput.ReadToEnd();
                    string errors = process.StandardError.ReadToEnd();
                    Assert.True(process.WaitForExit(120000), "Der Prozess endete nicht.");
                    return (process.ExitCode, output, errors);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        private const string Netz =
            "using Evdania.Extran.Data.DataObjects; using Evdania.Extran.Data.Net; using Evdania.Extran.Simulation;\n" +
            "var system = new ExtranSystem();\n" +
            "var notiz = system.CreateEntity<NotizDO>(); notiz.Name = \"N1\"; notiz.XKoordinate = 10.5; notiz.YKoordinate = 20.25;\n" +
            "notiz.Typ = ENotizTyp.Frage; notiz.TextKommentar1 = \"Deckel pruefen\";\n";

        [Fact]
        public void NotizenExportEndetInDerLizenzpruefung()
        {
            string datei = Path.Combine(Path.GetTempPath(), "p004_" + Guid.NewGuid().ToString("N") + ".xlsx");
            var result = Run(Netz +
                "new ExportNotizenUndMeldungen(true, true, true, true, false, false, false, true, @\"" + datei + "\", system);\n" +
                "System.Console.WriteLine(\"exportiert\");\n");

            Assert.Equal(0, result.ExitCode);
            Assert.Contains("C1Excel License Not Found.", result.Errors);
            Assert.Contains("Application execution terminated.", result.Errors);
            Assert.DoesNotContain("exportiert", result.Output);
            Assert.False(File.Exists(datei));
        }

        [Fact]
        public void NotizenImportEndetInDerLizenzpruefung()
        {
            string datei = Path.Combine(Path.GetTempPath(), "p004_" + Guid.NewGuid().ToString("N") + ".xlsx");
            var result = Run(Netz +
                "new ImportNotizen().ReadNotes(@\"" + datei + "\", system);\n" +
                "System.Console.WriteLine(\"gelesen: \" + system.GetList<NotizDO>().Count);\n");

            Assert.Equal(0, result.ExitCode);
            Assert.Contains("C1Excel License Not Found.", result.Errors);
            Assert.DoesNotContain("gelesen", result.Output);
        }
    }
}
