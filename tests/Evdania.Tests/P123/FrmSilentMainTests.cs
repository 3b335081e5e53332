using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evdania.SystemTray;
using Evdania.VerteiltesRechnen.Client;
using Evdania.VerteiltesRechnen.BerechnungService;
using Evdania.VerteiltesRechnen.Core;
using Xunit;

namespace Evdania.Tests.P123
{
    [Collection("VerteiltesRechnen")]
    public class FrmSilentMainTests
    {
        [Fact]
        public void TheTrayConnectsToTheLocalWorkerAndShowsTheStateOfTheJobItIsTold()
        {
            P051.WorkerHost.Start();
            using (var frm = new FrmSilentMain())
            {
                var tray = (NotifyIcon)typeof(FrmSilentMain).GetField("trayIcon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                Assert.Equal("Evdania Tray", tray.Text);
                ContextMenuStrip menu = tray.ContextMenuStrip;
                Assert.Equal(new[] { "Suspendieren", "Pause", "Pause für 1h", "-", "Neu Verbinden", "-", "Exit" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // "Suspendieren" suspends the service; opening the menu then shows it checked.
                menu.Items[0].PerformClick();
                menu.Show(0, 0);
                menu.Close();
                Assert.True(((ToolStripMenuItem)menu.Items[0]).Checked);
                Assert.False(((ToolStripMenuItem)menu.Items[1]).Checked);
                menu.Items[0].PerformClick();
                Assert.False(JobAdmin.Instance.IsServiceSuspended());
                Assert.Equal("Kein Auftrag in Bearbeitung", tray.BalloonTipTitle);

                // The hosted LocalWorker reports a job state to its subscribers: it reaches the tray by callback.
                var job = new JobInfo { JobId = Guid.NewGuid(), Status = EJobState.InArbeit, LocalIdbf = "/tmp/x051/netz.idbf", Parametersatz = "Regen 1" };
                var worker = new LocalWorker();
                worker.OnStatusChanged(job);
                // The callback sets the title, then the text.
                Assert.True(SpinWait.SpinUntil(() => tray.BalloonTipTitle == "Status: InArbeit" && tray.BalloonTipText != "", 10000));
                Assert.Equal("Auftrag: " + job.JobId + Environment.NewLine + "Datenbank: netz.idbf" + Environment.NewLine + "Parametersatz: Regen 1",
                    tray.BalloonTipText);

                worker.OnStatusChanged(null);
                Assert.True(SpinWait.SpinUntil(() => tray.BalloonTipTitle == "Kein Auftrag in Bearbeitung" && tray.BalloonTipText == "", 10000));
                tray.Visible = false;
            }
            P051.WorkerHost.Stop();
        }
    }
}
