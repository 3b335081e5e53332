using System;
using System.Drawing;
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
    /// Windows of the editor read on the screen: opened as the editor opens them on a model the editor manager
    /// opened, in demo mode; process-wide state is restored as in <see cref="ParametersatzDialogTests"/>.
    /// </summary>
    [Collection("P056")]
    public class LesbareFensterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056l-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;

        public LesbareFensterTests()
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

            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<HystemParametersatzDO>().Name = "HY1";
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
        }

        public void Dispose()
        {
            try
            {
                foreach (Form offen in Application.OpenForms.Cast<Form>().ToList())
                {
                    offen.Close();
                }
                EditorManager.Manager.CloseDatabase(true);
            }
            finally
            {
                EditorManager.Manager.fensterListe = null;
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        private static T Steuerelement<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>Where the control lies in the window's client area.</summary>
        private static Rectangle ImFenster(Form fenster, Control c)
        {
            return fenster.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
        }

        /// <summary>
        /// Parameter > HYSTEM (tag FrmHystemParametersatz): the set's name field lies in the window, below its navigator.
        /// </summary>
        [Fact]
        public void Hystem_Parametersatz_zeigt_das_Namensfeld()
        {
            using (var hauptfenster = new Form())
            {
                new MenuStarter(hauptfenster).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = "FrmHystemParametersatz" }, EventArgs.Empty);
                Application.DoEvents();
                Form dialog = Application.OpenForms.Cast<Form>().Single(f => f is FrmHystemParametersatz);

                Rectangle name = ImFenster(dialog, Steuerelement<Control>(Steuerelement<EvdaniaUserControl>(dialog, "ucName"), "txt"));
                Assert.True(new Rectangle(Point.Empty, dialog.ClientSize).Contains(name) && name.Width >= 100, name.ToString());
                Assert.True(name.Top >= ImFenster(dialog, Steuerelement<BindingNavigator>(dialog, "bindingNavigator1")).Bottom, name.ToString());
            }
        }

        /// <summary>
        /// The outlet A1's dialog, as a double click in a list opens it (ShowModalDialog): on its first page the controls of
        /// the sizer lie apart, and the type's label lies left of its list.
        /// </summary>
        [Fact]
        public void Auslass_Seite_Auslass_zeigt_die_Felder_nebeneinander()
        {
            Rectangle[] felder = null;
            Rectangle typ = Rectangle.Empty, typListe = Rectangle.Empty;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (!offen.Visible)
                        {
                            continue;
                        }
                        if (offen is FrmAuslass && felder == null)
                        {
                            felder = Steuerelement<Control>(offen, "tabAuslass").Controls["c1Sizer1"].Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.Bounds).ToArray();
                            Control ucTyp = Steuerelement<Control>(offen, "ucTyp");
                            typ = ImFenster(offen, Steuerelement<Control>(ucTyp, "lblName"));
                            typListe = ImFenster(offen, Steuerelement<Control>(ucTyp, "combo"));
                        }
                        offen.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                EditorManager.Manager.ExtranSystem.GetByName<AuslassDO>("A1").ShowModalDialog();
            }

            Assert.True(felder.Length >= 4, felder.Length.ToString());
            Assert.All(felder, a => Assert.Single(felder, b => a.IntersectsWith(b)));
            Assert.True(typ.Right <= typListe.Left, typ + " " + typListe);
        }
    }
}
