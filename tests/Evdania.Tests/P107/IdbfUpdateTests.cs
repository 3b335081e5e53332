using System;
using System.Diagnostics;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Idbf_Update;
using Xunit;

namespace Evdania.Tests.P107
{
    /// <summary>
    /// Idbf-Update.exe from its start (demo mode: the licence engine refuses) and its update behind the licence check
    /// (Updater.Update, as Main hands each file on) on databases the test makes.
    /// </summary>
    [Collection("P064")]
    public class IdbfUpdateTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p107-" + Guid.NewGuid().ToString("N"));

        private static string Exe => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "107_IdbfUpdate", "bin", "Debug", "Idbf-Update.exe"));

        public IdbfUpdateTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>A model database of the current schema with the EXTRAN set P1, then set back: older version, without
        /// Schacht.Kanalart, saved by program 8.5.3, P1 without the online adjustment's values.</summary>
        private string AlteModelldatenbank()
        {
            string datei = P064.ExtranRechenlaufTests.Modelldatenbank(dir);
            var db = new DirectDatabase();
            db.Open(datei);
            db.ExecuteDirectNonQuery("ALTER TABLE SCHACHT DROP COLUMN KANALART");
            db.ExecuteDirectNonQuery("UPDATE EXTRANPARAMETERSATZ SET ONLINEANPASSUNGMAXMESSDATENAGE = 0, ONLINEANPASSUNGABSENKUNGZIEL = 0");
            db.UpdateProgrammVersion("8.5.3");
            db.UpdateDBVersion(EvdaniaSystem.InfoModellDBVersion - 6, "HE-Modell");
            db.Commit();
            db.Close();
            return datei;
        }

        [Fact]
        public void Start_endet_im_Demomodus_mit_12()
        {
            string datei = AlteModelldatenbank();
            var psi = new ProcessStartInfo("mono", $"\"{Exe}\" \"{datei}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                string ausgabe = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000), "Idbf-Update.exe did not end");
                Assert.True(p.ExitCode == 12, p.ExitCode + ": " + ausgabe);
                Assert.Contains("Demoversion", ausgabe);
            }

            var db = new DirectDatabase();
            db.Open(datei);
            Assert.Equal(EvdaniaSystem.InfoModellDBVersion - 6, db.DBVersion);
            db.Close();
        }

        [Fact]
        public void Aeltere_Modelldatenbank_bekommt_das_aktuelle_Schema()
        {
            string datei = AlteModelldatenbank();
            Updater.Update(datei, SwitchTo.None, SwitchTo.Sqlite, null);

            var db = new DirectDatabase();
            db.Open(datei);
            Assert.Equal(EvdaniaSystem.InfoModellDBVersion, db.DBVersion);
            Assert.True(db.GetTableBySQL("SELECT * FROM SCHACHT WHERE 1=0").Columns.Contains("KANALART"));
            var p1 = db.GetTableBySQL("SELECT ONLINEANPASSUNGMAXMESSDATENAGE, ONLINEANPASSUNGABSENKUNGZIEL FROM EXTRANPARAMETERSATZ").Rows[0];
            Assert.Equal(new[] { 60.0, 25.0 }, new[] { Convert.ToDouble(p1[0]), Convert.ToDouble(p1[1]) });
            db.Close();
        }

        [Fact]
        public void Keine_oder_fehlende_Datenbank_gibt_ihre_Meldung()
        {
            string text = Path.Combine(dir, "text.idbm");
            File.WriteAllText(text, "keine Datenbank");
            Exception e = Assert.ThrowsAny<Exception>(() => Updater.Update(text, SwitchTo.None, SwitchTo.Sqlite, null));
            Assert.StartsWith($"Die Datei \"{text}\" ist keine gültige Datenbank", e.Message);

            string fehlt = Path.Combine(dir, "fehlt.idbm");
            e = Assert.ThrowsAny<Exception>(() => Updater.Update(fehlt, SwitchTo.None, SwitchTo.Sqlite, null));
            Assert.Equal($"Die Datei {fehlt} wurde nicht gefunden.", e.Message);
        }
    }
}
