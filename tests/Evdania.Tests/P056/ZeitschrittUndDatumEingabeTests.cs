using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// Parameter set windows opened from the editor's menu (MenuStarter) on a model the editor manager opened: the
    /// HYSTEM set's time step is shown in minutes; a date typed into the
    /// Otter-König rain start as the field shows dates (dd.MM.yyyy) is read so, whatever the culture.
    /// </summary>
    [Collection("P056")]
    public class ZeitschrittUndDatumEingabeTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056z-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Form hauptfenster = new Form();

        public ZeitschrittUndDatumEingabeTests()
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

        private string Oeffnen(ExtranSystem modell)
        {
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
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == tag);
        }

        private static T Steuerelement<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        private static T Lesen<T>(string datei, Func<ExtranSystem, T> lesen)
        {
            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            try
            {
                return lesen(gelesen);
            }
            finally
            {
                gelesen.Close();
            }
        }

        /// <summary>
        /// Parameter > HYSTEM on a model with the set H1: the time step field shows the model's value (the model keeps
        /// HYSTEM's time step at 1 minute on every load) with the property's unit "min".
        /// </summary>
        [Fact]
        public void Hystem_Zeitschritt_wird_in_Minuten_gezeigt()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<HystemParametersatzDO>().Name = "H1";
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmHystemParametersatz");
            var feld = Steuerelement<EvdaniaUserControl>(dialog, "ucZeitschrittlaenge");
            Assert.Equal("1", Steuerelement<Control>(feld, "txt").Text.Trim());
            Assert.Equal("min", Steuerelement<Label>(feld, "lblUnit").Text);
        }

        /// <summary>
        /// Parameter > Otter-König, settings step, under a culture that reads dates month first: "01.07.2025 18:00"
        /// typed into the rain start is stored as 1 July 2025, 18:00.
        /// </summary>
        [Fact]
        public void OtterKoenig_Regenbeginn_wird_gelesen_wie_er_gezeigt_wird()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<OtterKoenigerParametersatzDO>().Name = "OK1";
            string datei = Oeffnen(modell);

            CultureInfo kultur = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Form dialog = MenuOeffnen("FrmOtterKoenigerParametersatz");
                Steuerelement<Button>(dialog, "btnState1").PerformClick();
                Application.DoEvents();
                var feld = Steuerelement<EvdaniaUserControl>(dialog, "ucRegenbeginn");
                var datum = Alle(feld).OfType<EvdaniaDateTimePicker>().First();
                datum.Text = "01.07.2025 18:00";
                feld.EndEdit();
                Steuerelement<Button>(dialog, "btnOK").PerformClick();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultur;
            }
            Assert.False(EditorManager.Manager.SaveDB());
            Assert.Equal(new DateTime(2025, 7, 1, 18, 0, 0), Lesen(datei, s => s.GetByName<OtterKoenigerParametersatzDO>("OK1").Regenbeginn));
        }

        private static System.Collections.Generic.IEnumerable<Control> Alle(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control k in Alle(c))
                {
                    yield return k;
                }
            }
        }
    }
}
