using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P103
{
    /// <summary>
    /// File > Import > Network (103's FrmMain hands it to 056's MenuStarter) on a model the editor manager opened, in
    /// demo mode: 103's FrmNetzImport, built from its resources.
    /// </summary>
    [Collection("P056")]
    public class NetzImportTests : IDisposable
    {
        /// <summary>The main window as the import asks it (it closes the open windows before the merge): every call answered with its default.</summary>
        private sealed class Hauptfenster : RealProxy
        {
            public Hauptfenster() : base(typeof(IFrmEditorMain)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type typ = ((MethodInfo)call.MethodBase).ReturnType;
                return new ReturnMessage(typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null, null, 0, call.LogicalCallContext, call);
            }
        }

        private readonly string dir = Path.Combine(Path.GetTempPath(), "p103n-" + Guid.NewGuid().ToString("N"));
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;

        public NetzImportTests()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HystemExtran;
            LizenzManager.SetInstanceNull();
            LizenzManager.Instance.ValidateLicence(false);
            string xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p056-editor"));
                EditorManager.GetInstance();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            }
            EditorManager.Manager.fensterListe = new Fensterliste(new ListView(), null, null);
            EditorManager.MainWindow = (IFrmEditorMain)new Hauptfenster().GetTransparentProxy();
        }

        public void Dispose()
        {
            try
            {
                if (EditorManager.Manager.ExtranSystem != null)
                {
                    EditorManager.Manager.CloseDatabase(true);
                }
            }
            finally
            {
                EditorManager.MainWindow = null;
                EditorManager.Manager.fensterListe = null;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                // Opening the model made its folder the current directory.
                Environment.CurrentDirectory = altesVerzeichnis;
                Directory.Delete(dir, true);
            }
        }

        private static string Speichern(ExtranSystem modell, string datei)
        {
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            return datei;
        }

        // A model database (P086's model) imported into an empty model through the window brings its manholes and
        // pipes: the window's list of data areas (from its resources) has each area checked, so all are imported (with
        // none checked nothing is). The closing message box is answered.
        [Fact]
        public void Import_einer_Modelldatenbank_uebernimmt_alle_Datenbereiche()
        {
            string quelle = Speichern(P086.ModellJobsTests.Modell(), Path.Combine(dir, "quelle.idbm"));
            Assert.True(EditorManager.Manager.OpenDatabase(Speichern(new ExtranSystem(), Path.Combine(dir, "modell.idbm")), false));
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                        box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                new MenuStarter(new Form()).mnuFileImportNetz_Click(null, EventArgs.Empty);
                Form fenster = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "Evdania.HE_Editor.FrmNetzImport");
                try
                {
                    fenster.Controls.Find("txtDateiname", true).OfType<Evdania.Gui.Controls.CtrlDateiname>().Single().Filename = quelle;
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(fenster.Controls.Find("btnImport", true).Single(), new object[] { EventArgs.Empty });
                }
                finally
                {
                    fenster.Dispose();
                }
            }
            var modell = (ExtranSystem)EditorManager.Manager.ExtranSystem;
            Assert.Equal(new[] { "S1", "S2" }, modell.GetBindingList<SchachtDO>().Select(s => s.Name).OrderBy(n => n));
            Assert.Equal(new[] { "H1", "H2" }, modell.GetBindingList<RohrDO>().Select(r => r.Name).OrderBy(n => n));
        }
    }
}
