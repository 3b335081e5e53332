using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evdania.VerteiltesRechnen.AdminClient;
using Xunit;

namespace Evdania.Tests.P125
{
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
    }
}
