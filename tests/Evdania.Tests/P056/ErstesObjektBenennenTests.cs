using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// Object dialogs opened from the editor's menu (MenuStarter, as 103's main window calls it) on a model the editor
    /// manager opened that has no object of the dialog's type: "Element erstellen" makes the first one, its name is typed
    /// into the name field and saved; a dialog closed after its title changed leaves the window list, so the menu opens
    /// it again and the editor saves.
    /// </summary>
    [Collection("P056")]
    public class ErstesObjektBenennenTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056e-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Form hauptfenster = new Form();

        public ErstesObjektBenennenTests()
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
        }

        public void Dispose()
        {
            try
            {
                foreach (Form offen in Application.OpenForms.Cast<Form>().ToList())
                {
                    offen.Close();
                }
                if (EditorManager.Manager.ExtranSystem != null)
                {
                    EditorManager.Manager.CloseDatabase(true);
                }
            }
            finally
            {
                EditorManager.Manager.fensterListe = null;
                hauptfenster.Dispose();
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        private string Oeffnen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
            return datei;
        }

        private Form MenuOeffnen(string tag)
        {
            new MenuStarter(hauptfenster).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = tag }, EventArgs.Empty);
            for (int i = 0; i < 20 && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == tag && f.Visible); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == tag && f.Visible);
        }

        private static T Steuerelement<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>"Element erstellen", then the name typed into the name field (a field the user can type into).</summary>
        private static void Erstellen_und_benennen(Form dialog, string name)
        {
            Steuerelement<BindingNavigator>(dialog, "bindingNavigator1").Items["btnNeu"].PerformClick();
            Application.DoEvents();
            var eingabe = Steuerelement<EvdaniaUserControl>(dialog, "ucName");
            Control feldText = Steuerelement<Control>(eingabe, "txt");
            Assert.True(feldText.Enabled);
            feldText.Text = name;
            eingabe.EndEdit();
            // Leaving the field validates it (Mono raises no validation in a window without focus).
            typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(feldText, new object[] { new System.ComponentModel.CancelEventArgs() });
            typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(feldText, new object[] { EventArgs.Empty });
        }

        /// <summary>The text of each message box shown while the action runs (each is closed).</summary>
        private static List<string> Meldungen(Action aktion)
        {
            var meldungen = new List<string>();
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f =>
                {
                    meldungen.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                });
                timer.Start();
                aktion();
            }
            return meldungen;
        }

        /// <summary>
        /// A first profile list, catchment and rain raster: each made with "Element erstellen", named in its name field,
        /// taken with OK and saved; the model database holds them by their names.
        /// </summary>
        [Fact]
        public void Erstes_Objekt_wird_im_Namensfeld_benannt_und_gespeichert()
        {
            string datei = Oeffnen();
            foreach (var (fenster, name) in new[] { ("FrmProfilListe", "PL1"), ("FrmTeileinzugsgebiet", "T1"), ("FrmRegenraster", "RR1") })
            {
                Form dialog = MenuOeffnen(fenster);
                Erstellen_und_benennen(dialog, name);
                Assert.Empty(Meldungen(() => Steuerelement<Button>(dialog, "btnOK").PerformClick()));
                Application.DoEvents();
            }
            Assert.Empty(Meldungen(() => Assert.False(EditorManager.Manager.SaveDB())));

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            try
            {
                Assert.NotNull(gelesen.GetByName<ProfilListeDO>("PL1"));
                Assert.NotNull(gelesen.GetByName<TeileinzugsgebietDO>("T1"));
                Assert.NotNull(gelesen.GetByName<RegenrasterDO>("RR1"));
            }
            finally
            {
                gelesen.Close();
            }
        }

        /// <summary>
        /// The profile list dialog, its title changed by the new object, closed with "Abbrechen": the menu opens the
        /// window again (it brought the closed one forward), and the editor saves the model.
        /// </summary>
        [Fact]
        public void Geschlossener_Dialog_mit_neuem_Titel_verlaesst_die_Fensterliste()
        {
            Oeffnen();
            Form dialog = MenuOeffnen("FrmProfilListe");
            Erstellen_und_benennen(dialog, "PL1");
            Steuerelement<Button>(dialog, "btnCancel").PerformClick();
            Application.DoEvents();
            Assert.True(dialog.IsDisposed);

            Form wieder = MenuOeffnen("FrmProfilListe");
            Assert.NotSame(dialog, wieder);
            Assert.Equal(1, EditorManager.Manager.fensterListe.GetOpenWindowCount());
            Assert.Empty(Meldungen(() => Assert.False(EditorManager.Manager.SaveDB())));
        }
    }
}
