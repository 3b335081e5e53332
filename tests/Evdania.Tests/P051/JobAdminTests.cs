using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data.SQLite;
using Evdania.Extran.Database;
using Evdania.VerteiltesRechnen.BerechnungService;
using Evdania.VerteiltesRechnen.Client;
using Evdania.VerteiltesRechnen.Core;
using Xunit;

namespace Evdania.Tests.P051
{
    [Collection("VerteiltesRechnen")]
    public class JobAdminTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "x051_" + Guid.NewGuid().ToString("N"));

        public JobAdminTests()
        {
            Directory.CreateDirectory(dir);
            WorkerHost.Start();
        }

        public void Dispose()
        {
            WorkerHost.Stop();
            Directory.Delete(dir, true);
        }

        // A model database with two Extran parameter sets ("Regen 1" with a wave file) and one Otter-Koeniger set "OK 1" on it.
        private string Modell()
        {
            string file = Path.Combine(dir, "netz.idbm");
            using (var db = new SQLiteConnection("Data Source=" + file + ";Pooling=False"))
            {
                db.Open();
                foreach (string sql in new[]
                {
                    "CREATE TABLE EXTRANPARAMETERSATZ (ID INTEGER, NAME TEXT, ERGEBNISAUSGABEDATEI TEXT, " +
                    "TROCKENWETTEREINGABEDATEI TEXT, TROCKENWETTERAUSGABEDATEI TEXT, WELLENDATEI BLOB, GRUPPE TEXT)",
                    "INSERT INTO EXTRANPARAMETERSATZ VALUES (1, 'Regen 1', 'netz_erg.idbr', '', 'tw.dat', @welle, '')",
                    "INSERT INTO EXTRANPARAMETERSATZ VALUES (2, 'Regen 2', 'netz_erg2.idbr', '', '', NULL, '')",
                    "CREATE TABLE OTTERKOENIGERPARAMETERSATZ (ID INTEGER, NAME TEXT, EXTRAN TEXT, ERGEBNISAUSGABEDATEI TEXT, WIEDERKEHRZEIT DOUBLE)",
                    "INSERT INTO OTTERKOENIGERPARAMETERSATZ VALUES (1, 'OK 1', 'Regen 1', 'ok_ausw.idbm', 5.0)",
                    "CREATE TABLE OTTERKOENIGEREREIGNIS (OTTERKOENIGERPARAMETERSATZ TEXT, NR INTEGER, DAUER DOUBLE, DAUERSTUFE INTEGER, BERECHNEN INTEGER)",
                    "INSERT INTO OTTERKOENIGEREREIGNIS VALUES ('OK 1', 7, 60, 60, 1)",
                    "INSERT INTO OTTERKOENIGEREREIGNIS VALUES ('OK 1', 3, 15, 15, 1)",
                    "INSERT INTO OTTERKOENIGEREREIGNIS VALUES ('OK 1', 4, 30, 30, 0)",
                })
                {
                    using (var cmd = new SQLiteCommand(sql, db))
                    {
                        cmd.Parameters.AddWithValue("@welle", BLOBConverter.ToBLOB(new List<string> { Path.Combine(dir, "welle1.dat") }));
                        cmd.ExecuteNonQuery();
                    }
                }
                db.Close();
            }
            return file;
        }

        [Fact]
        public void AnExtranJobMadeFromTheModelDatabaseIsQueuedAtTheLocalWorker()
        {
            string idbf = Modell();
            Guid jobId;
            string fehler = new CreateNewJob().Create(EParameterTyp.Extran, new Modelldatenbank(idbf), idbf, "Regen 1", null, 4, out jobId);

            Assert.Null(fehler);
            JobInfo job = JobAdmin.Instance.GetJobInfo(jobId);
            Assert.Equal(EParameterTyp.Extran, job.ParameterTyp);
            Assert.Equal("Regen 1", job.Parametersatz);
            Assert.Equal("netz_erg.idbr", job.ResultIdbf);
            Assert.Equal("tw.dat", job.TwAusgabedatei);
            Assert.Equal(new[] { "welle1.dat" }, job.MoreFiles);
            Assert.Equal(EJobState.Neu, job.Status);
            Assert.True(JobAdmin.Instance.DeleteJobMaster(jobId, false));
            Assert.DoesNotContain(JobAdmin.Instance.GetJobList(), j => j.JobId == jobId);

            // A set without wave files.
            Assert.Null(new CreateNewJob().Create(EParameterTyp.Extran, new Modelldatenbank(idbf), idbf, "Regen 2", null, 4, out jobId));
            Assert.Empty(JobAdmin.Instance.GetJobInfo(jobId).MoreFiles);
        }

        [Fact]
        public void AnOtterKoenigerSeriesGetsOneJobPerMarkedEventNamedByReturnPeriodDurationAndNumber()
        {
            string idbf = Modell();
            Guid serie;
            string fehler = new CreateNewJob().Create(EParameterTyp.OtterKoeniger, new Modelldatenbank(idbf), idbf, "OK 1", null, 5, out serie);

            Assert.Null(fehler);
            List<JobInfo> jobs = JobAdmin.Instance.GetJobList().Where(j => j.ParentJobId == serie).ToList();
            // Longest event first; event 4 is not marked for calculation.
            Assert.Equal(new[] { "netz_erg_T005D060_0007.idbr", "netz_erg_T005D015_0003.idbr" }, jobs.Select(j => j.ResultIdbf));
            Assert.All(jobs, j => Assert.Equal("ok_ausw.idbm", j.LangzeitAuswertungAusgabeIdbf));
            // The wave files of the Extran set the series runs on go with every job.
            Assert.All(jobs, j => Assert.Equal(new[] { "welle1.dat" }, j.MoreFiles));
            Assert.True(JobAdmin.Instance.DeleteJobMaster(serie, false));
            Assert.DoesNotContain(JobAdmin.Instance.GetJobList(), j => j.ParentJobId == serie);
        }

        [Fact]
        public void ALocalResultIsCopiedForItsOwnerOrAnAdminOnlyAndAnUnknownJobIsReported()
        {
            string ergebnis = Path.Combine(dir, "netz_erg.idbr");
            File.WriteAllText(ergebnis, "Ergebnis");
            string ziel = Directory.CreateDirectory(Path.Combine(dir, "ziel")).FullName;
            // Another user's job on this machine.
            Guid jobId = Guid.NewGuid();
            new LocalWorker().CreateJob(Guid.Empty, jobId, Path.Combine(dir, "netz.idbf"), EParameterTyp.Extran, "Regen 1", "anna", null,
                ergebnis, null, new List<string>(), true, 5, "8.3", null);

            Assert.Equal("Der Auftrag gehört einem anderen Benutzer.", JobAdmin.Instance.CopyFilesMaster(jobId, ziel, false).Trim());
            Assert.False(File.Exists(Path.Combine(ziel, "netz_erg.idbr")));
            Assert.Equal("1 Datei(en) kopiert.", JobAdmin.Instance.CopyFilesMaster(jobId, ziel, true).Trim());
            Assert.Equal("Ergebnis", File.ReadAllText(Path.Combine(ziel, "netz_erg.idbr")));
            Guid unbekannt = Guid.NewGuid();
            Assert.Equal("Der Auftrag " + unbekannt + " wurde nicht gefunden.", JobAdmin.Instance.CopyFilesMaster(unbekannt, ziel, false).Trim());
        }
    }
}
