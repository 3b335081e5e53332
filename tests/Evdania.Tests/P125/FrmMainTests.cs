using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.VerteiltesRechnen.AdminClient;
using Evdania.VerteiltesRechnen.Core;
using Xunit;

namespace Evdania.Tests.P125
{
    // Shows the form and answers its message boxes: runs apart from the other dialog-driving tests and
    // from the tests that share the process-wide settings.
    [Collection("P090")]
    public class FrmMainTests
    {
        private static T Field<T>(FrmMain frm, string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
        }

        [Fact]
        public void TypingTheDirectoriesChecksFolderAndProgramAndTheSharedStageFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), "y2_p125");
            string he = Path.Combine(root, "he"), empty = Path.Combine(root, "leer"), stage = Path.Combine(root, "stage");
            Directory.CreateDirectory(he);
            Directory.CreateDirectory(empty);
            Directory.CreateDirectory(stage);
            File.WriteAllText(Path.Combine(he, "extran.exe"), "");

            using (var frm = new FrmMain())
            {
                var errors = Field<ErrorProvider>(frm, "errorProvider1");
                TextBox heDir = Field<TextBox>(frm, "txtHEDir"), heDir2 = Field<TextBox>(frm, "txtHEDir2"), control = Field<TextBox>(frm, "txtControlDir");
                TextBox stageWorker = Field<TextBox>(frm, "txtStageDirWorker"), stageDistri = Field<TextBox>(frm, "txtStageDirDistribution");

                // Each change of a directory box re-runs all checks (TextChanged is the check menu's handler).
                heDir.Text = he;
                heDir2.Text = empty;
                control.Text = Path.Combine(root, "fehlt");
                stageWorker.Text = stage;
                stageDistri.Text = stage;

                Assert.Equal("", errors.GetError(heDir));
                Assert.Equal("Das Verzeichnis enthält nicht:  extran.exe", errors.GetError(heDir2));
                Assert.Equal("Das Verzeichnis existiert nicht.", errors.GetError(control));
                // A required box left empty, and the same stage folder for both services.
                Assert.Equal("Dieses Verzeichnis ist notwendig.", errors.GetError(Field<TextBox>(frm, "txtHEDirDistri")));
                Assert.Equal("Verteilungsdienst und Berechnungsdienst dürfen nicht dasselbe Arbeitsverzeichnis verwenden.", errors.GetError(stageWorker));

                stageDistri.Text = Path.Combine(root, "he");
                Assert.Equal("", errors.GetError(stageWorker));
                Assert.Equal("", errors.GetError(stageDistri));
            }
        }

        [Fact]
        public void ClosingAfterAChangeSavesTheSettingsReadAtLoad()
        {
            // The settings file sits at its fixed place (under Mono /usr/share/evdania): keep what was there.
            string file = GlobalSettings.ConfigFilename;
            string kept = File.Exists(file) ? File.ReadAllText(file) : null;
            string stage = Path.Combine(Path.GetTempPath(), "x125-stage");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<VREinstellungen><Distributor><Name>rechner1</Name><Port>9733</Port></Distributor>" +
                "<Worker><Port>9732</Port><StageDirectory>/tmp/alt</StageDirectory></Worker></VREinstellungen>");
            try
            {
                GlobalSettings.Instance.Load();
                int answered = 0;
                using (var frm = new FrmMain())
                using (var timer = new Timer { Interval = 100 })
                {
                    // Answers each message box: "Save the changes?" yes, then "saved" ok.
                    timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList()
                        .ForEach(f => { answered++; f.DialogResult = DialogResult.Yes; });
                    timer.Start();
                    frm.Show();
                    // This machine has no Windows services: the distribution tab is gone, the worker's button is off.
                    Assert.Equal(new[] { "tabBerechnungsservice" }, Field<TabControl>(frm, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Name));
                    Assert.True(Field<TabPage>(frm, "tabBerechnungsservice").Visible);
                    Assert.False(Field<Button>(frm, "btnStartStopWorker").Enabled);
                    Assert.Equal("rechner1", Field<TextBox>(frm, "txtDistributionHost").Text);
                    Assert.Equal("/tmp/alt", Field<TextBox>(frm, "txtStageDirWorker").Text);

                    Field<TextBox>(frm, "txtStageDirWorker").Text = stage;
                    Field<C1.Win.Input.C1NumericEdit>(frm, "txtPortWorker").Value = 9800;
                    frm.Close();
                }
                Assert.Equal(2, answered);
                VREinstellungen saved = VREinstellungen.LoadFromFile(file);
                Assert.Equal(stage, saved.Worker.StageDirectory);
                Assert.Equal(9800u, saved.Worker.Port);
                Assert.Equal("rechner1", saved.Distributor.Name);
                Assert.Equal(9733u, saved.Distributor.Port);
            }
            finally
            {
                if (kept == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, kept);
                GlobalSettings.Instance.Load();
            }
        }
    }
}
