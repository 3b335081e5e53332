using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P103
{
    /// <summary>
    /// The editor's settings window (Extras > Einstellungen) as 103's main window makes it (ShowEinstellungenDialog: the
    /// net view's settings, the editor's settings, the open model), on a model the editor manager opened, in demo mode.
    /// The editor manager is the process-wide one of P056; its settings files are put back afterwards.
    /// </summary>
    [Collection("P056")]
    public class EinstellungenTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p103e-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly string[] alteDateien;
        private readonly string einstellungsdatei;
        private readonly byte[] alteEinstellungen;

        public EinstellungenTests()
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
            string ordner = EditorManager.Manager.LocalAppDataPath.Replace('\\', '/');
            alteDateien = Directory.GetFiles(ordner);
            einstellungsdatei = Path.Combine(ordner, EditorEinstellungen.Dateiname);
            alteEinstellungen = File.ReadAllBytes(einstellungsdatei);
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
                File.WriteAllBytes(einstellungsdatei, alteEinstellungen);
                Directory.GetFiles(Path.GetDirectoryName(einstellungsdatei)).Except(alteDateien).ToList().ForEach(File.Delete);
                EditorManager.Manager.Einstellungen.Eingaben.HE7MenueSpecified = EditorManager.Manager.Einstellungen.Eingaben.HE7Menue = false;
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// With a model open on the default height system, the window opens; the HE7 menu is chosen on the input page and
        /// the first OK closes the window (its other pages never shown); the editor's settings file then holds the choice.
        /// The pages have worded titles.
        /// </summary>
        [Fact]
        public void Einstellungen_HE7_Menue_waehlen_und_mit_OK_schliessen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));

            using (var fenster = new FrmEditorEinstellungen(EditorManager.Manager.CreateEinstellung(), EditorManager.Manager.Einstellungen, EditorManager.Manager.ExtranSystem, false))
            {
                fenster.Show();
                Application.DoEvents();
                TreeView baum = fenster.Controls.OfType<TreeView>().Single();
                TreeNode[] seiten = baum.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
                Assert.DoesNotContain(seiten, s => s.Text.StartsWith("Einst "));
                baum.SelectedNode = seiten.Single(s => s.Tag is UCEinstellungenEingabe);
                Application.DoEvents();
                ((CheckBox)fenster.Controls.Find("chkHE7Menue", true).Single()).Checked = true;

                ((Button)fenster.Controls.Find("btnOk", true).Single()).PerformClick();
                Application.DoEvents();

                Assert.False(fenster.Visible);
            }
            Assert.True(EditorEinstellungen.LoadFromFile(einstellungsdatei, out EditorEinstellungen gelesen, out Exception fehler), fehler?.ToString());
            Assert.True(gelesen.Eingaben.HE7Menue);
        }

        /// <summary>OK with the command-line page never shown keeps the stored "wait on exit" option.</summary>
        [Fact]
        public void OK_ohne_die_Kommandozeilenseite_laesst_WaitOnExit()
        {
            var cfg = Evdania.Business.Framework.Configuration.Cfg;
            bool alt = cfg.Extran.WaitOnExit;
            cfg.Extran.WaitOnExit = true;
            try
            {
                using (var fenster = new FrmEditorEinstellungen(EditorManager.Manager.CreateEinstellung(), EditorManager.Manager.Einstellungen, null, false))
                {
                    fenster.Show();
                    Application.DoEvents();
                    ((Button)fenster.Controls.Find("btnOk", true).Single()).PerformClick();
                    Application.DoEvents();
                }
                Assert.True(Evdania.Business.Framework.Configuration.Cfg.Extran.WaitOnExit);
            }
            finally
            {
                cfg.Extran.WaitOnExit = alt;
                Evdania.Business.Framework.Configuration.Save();
            }
        }
    }
}
