using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The parameter set windows as the editor's menu opens them (MenuStarter, as 103's main window calls it), on a model
    /// the editor manager opened, in demo mode; process-wide state is restored as in <see cref="ParametersatzDialogTests"/>.
    /// </summary>
    [Collection("P056")]
    public class ParameterfensterLayoutTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056f-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Form hauptfenster = new Form();

        public ParameterfensterLayoutTests()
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

        /// <summary>
        /// Parameter > EXTRAN, > Bemessung and > 2D on a model with one set of each: the window's content lies between the
        /// navigator and the docked buttons, OK lies within the window, the tab headers are named and the controls of each
        /// tab page stand apart.
        /// </summary>
        [Theory]
        [InlineData("FrmExtranParametersatz")]
        [InlineData("FrmBemessungParametersatz")]
        [InlineData("FrmExtran2DParametersatz")]
        public void Parameterfenster_zeigt_Inhalt_zwischen_Navigator_und_Knoepfen(string tag)
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<ExtranParametersatzDO>().Name = "E1";
            modell.CreateEntity<BemessungParametersatzDO>().Name = "B1";
            modell.CreateEntity<Extran2DParametersatzDO>().Name = "P2D";
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));

            new MenuStarter(hauptfenster).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = tag }, EventArgs.Empty);
            Application.DoEvents();
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == tag);

            Control ok = dialog.Controls.Find("btnOK", true).Single();
            Assert.True(dialog.ClientRectangle.Contains(dialog.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle))));
            int oben = dialog.Controls.Find("bindingNavigator1", false).Single().Bottom;
            int unten = dialog.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.Bottom).Min(c => c.Top);
            // (Mono's error provider puts its unnamed icons beside the fields.)
            foreach (Control c in dialog.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.None && c.Visible && c.Name != ""))
            {
                Assert.True(c.Top >= oben && c.Bottom <= unten, c.Name + " " + c.Bounds + " not between " + oben + " and " + unten);
            }
            foreach (TabPage seite in Alle(dialog).OfType<TabPage>())
            {
                Assert.False(string.IsNullOrEmpty(seite.Text), seite.Name);
                List<Control> kinder = seite.Controls.Cast<Control>().ToList();
                foreach (Control a in kinder)
                {
                    Assert.DoesNotContain(kinder, b => b != a && b.Bounds.IntersectsWith(a.Bounds));
                }
                // An input field's name reads in full: no field of its sizer starts within the name's text.
                ((TabControl)seite.Parent).SelectedTab = seite;
                Application.DoEvents();
                foreach (Control name in Alle(seite).Where(c => c.Name == "lblName" && c.Visible))
                {
                    Control feld = name.Parent.Controls.Cast<Control>().FirstOrDefault(c => c.Visible && c.Left > name.Left && c.Left < name.Left + name.PreferredSize.Width);
                    Assert.True(feld == null, name.Parent.Parent.Name + " '" + name.Text + "' " + name.PreferredSize + " / " + feld?.Bounds);
                }
            }
        }

        private static IEnumerable<Control> Alle(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control x in Alle(k))
                {
                    yield return x;
                }
            }
        }
    }
}
