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
    /// The Otter-König window (Parameter > Otter-König, tag FrmOtterKoenigerParametersatz) as the editor's menu opens it,
    /// on a model the editor manager opened, in demo mode: the stored method of each set, rain heights typed by hand, the
    /// KOSTRA records "Erzeugen" takes. Process-wide state is restored as in <see cref="ParametersatzDialogTests"/>.
    /// </summary>
    [Collection("P056")]
    public class OtterKoenigMethodeUndRegenhoehenTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056o-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Form hauptfenster = new Form();

        public OtterKoenigMethodeUndRegenhoehenTests()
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
        /// OK1 (Otter/König) and OK2 (from a rain series): each opens with its own method on step 1 and its own settings
        /// on step 2; the methods swapped on the screen are what the saved model database holds.
        /// </summary>
        [Fact]
        public void Jeder_Satz_zeigt_seine_Methode_und_speichert_die_gewaehlte()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<OtterKoenigerParametersatzDO>().Name = "OK1";
            OtterKoenigerParametersatzDO ok2 = modell.CreateEntity<OtterKoenigerParametersatzDO>();
            ok2.Name = "OK2";
            ok2.ArtModellregengruppenMethode = EModellregengruppenMethode.STATISTIK_AUS_REGENREIHE;
            string datei = Oeffnen(modell);

            Form dialog = Oeffnen();
            var navigator = Feld<BindingNavigator>(dialog, "bindingNavigator1");
            Assert.True(Feld<RadioButton>(dialog, "rbOtterKoeniger").Checked);
            navigator.MoveNextItem.PerformClick();
            Application.DoEvents();
            Assert.Equal("OK2", ((IFrmObjektDialog)dialog).GetCurrentEntity().Name);
            Assert.True(Feld<RadioButton>(dialog, "rbModellregengruppe").Checked);
            Feld<Button>(dialog, "btnState1").PerformClick();
            Assert.True(Feld<Control>(dialog, "ucOtterKoenigerVorgabenModellregengruppen1").Visible);
            Assert.False(Feld<Control>(dialog, "ucOtterKoenigerVorgaben1").Visible);

            Feld<Button>(dialog, "btnState0").PerformClick();
            Feld<RadioButton>(dialog, "rbOtterKoeniger").Checked = true;
            navigator.MovePreviousItem.PerformClick();
            Application.DoEvents();
            Assert.True(Feld<RadioButton>(dialog, "rbOtterKoeniger").Checked);
            Feld<RadioButton>(dialog, "rbModellregengruppe").Checked = true;
            Assert.False(EditorManager.Manager.SaveDB());

            Lesen(datei, gelesen =>
            {
                Assert.Equal(EModellregengruppenMethode.STATISTIK_AUS_REGENREIHE, gelesen.GetByName<OtterKoenigerParametersatzDO>("OK1").ArtModellregengruppenMethode);
                Assert.Equal(EModellregengruppenMethode.OTTER_KOENIGER, gelesen.GetByName<OtterKoenigerParametersatzDO>("OK2").ArtModellregengruppenMethode);
            });
        }

        /// <summary>
        /// With "Manuell" the events' rain sums are typed into the events step's grid; the model database holds the two
        /// typed heights.
        /// </summary>
        [Fact]
        public void Manuelle_Regenhoehen_werden_eingegeben_und_gespeichert()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            OtterKoenigerParametersatzDO ok1 = modell.CreateEntity<OtterKoenigerParametersatzDO>();
            ok1.Name = "OK1";
            ok1.ArtBestimmungNiederschlagshoehe = EArtBestimmungNiederschlagshoehe.ManuelleEingabe;
            ok1.Wiederkehrzeit = 5;
            string datei = Oeffnen(modell);

            Form dialog = Oeffnen();
            Feld<Button>(dialog, "btnState1").PerformClick();
            Feld<Button>(dialog, "btnErzeugenSerie").PerformClick();
            var grid = (DataGridView)Feld<Control>(dialog, "gridEreignisse");
            Assert.True(grid.Visible);
            DataGridViewColumn spalte = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "Regensumme");
            foreach (var (zeile, mm) in new[] { (0, "12"), (1, "21") })
            {
                grid.CurrentCell = grid[spalte.Index, zeile];
                Assert.True(grid.BeginEdit(false));
                grid.EditingControl.Text = mm;
                Assert.True(grid.EndEdit());
            }
            Assert.False(EditorManager.Manager.SaveDB());

            Lesen(datei, gelesen => Assert.Equal(new[] { 0.0, 12.0, 21.0 },
                gelesen.GetList<OtterKoenigerEreignisDO>().Select(e => e.Regensumme).Distinct().OrderBy(s => s)));
        }

        /// <summary>
        /// With KOSTRA, "Erzeugen" makes the events of each record kind the list offers (2000 with six durations as the
        /// XML import makes it, 2010 and 2010R with four), each with its rain sum; a KOSTRA-DWD 2020 record is refused in a
        /// message and the window stays.
        /// </summary>
        [Theory]
        [InlineData(EKostraTyp.KOS2000, true)]
        [InlineData(EKostraTyp.KOS2010, true)]
        [InlineData(EKostraTyp.KOS2010R, true)]
        [InlineData(EKostraTyp.Kostra2020, false)]
        public void Kostra_Datensatz_gibt_Ereignisse_oder_eine_Meldung(EKostraTyp typ, bool ereignisse)
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            KostraDO kostra = modell.CreateEntity<KostraDO>();
            kostra.Name = "K1";
            kostra.Typ = typ;
            kostra.Spalte = 100;
            kostra.Zeile = 120;
            if (typ != EKostraTyp.Kostra2020)
            {
                (kostra.T1D15min, kostra.T1D60min, kostra.T1D72std) = (9.5, 17.0, 60.0);
                (kostra.T100D15min, kostra.T100D60min, kostra.T100D72std) = (28.0, 48.0, 140.0);
                if (typ != EKostraTyp.KOS2010R)
                    (kostra.T1D12std, kostra.T100D12std) = (35.0, 90.0);
                if (typ != EKostraTyp.KOS2010)
                    (kostra.T1D24std, kostra.T100D24std) = (42.0, 105.0);
                if (typ == EKostraTyp.KOS2000)
                    (kostra.T1D48std, kostra.T100D48std) = (52.0, 125.0);
            }
            OtterKoenigerParametersatzDO ok1 = modell.CreateEntity<OtterKoenigerParametersatzDO>();
            ok1.Name = "OK1";
            ok1.ArtBestimmungNiederschlagshoehe = EArtBestimmungNiederschlagshoehe.KostraDWD;
            ok1.KostraDatensatzRef = kostra;
            ok1.Wiederkehrzeit = 5;
            Oeffnen(modell);

            Form dialog = Oeffnen();
            Feld<Button>(dialog, "btnState1").PerformClick();
            List<string> meldungen = Meldungen(() => Feld<Button>(dialog, "btnErzeugenSerie").PerformClick());

            Assert.True(dialog.Visible);
            var summen = EditorManager.Manager.ExtranSystem.GetList<OtterKoenigerEreignisDO>().Select(e => e.Regensumme).ToList();
            if (ereignisse)
            {
                Assert.Empty(meldungen);
                Assert.Equal(OtterKoenigerEinheitsmodellregen.ModellregenStufen.Count, summen.Count);
                Assert.All(summen, s => Assert.True(s > 0, s.ToString()));
            }
            else
            {
                Assert.Single(meldungen);
                Assert.Empty(summen);
            }
        }

        /// <summary>Saves the model to a new model database and opens it in the editor manager.</summary>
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

        /// <summary>The Otter-König window as its menu item opens it.</summary>
        private Form Oeffnen()
        {
            new MenuStarter(hauptfenster).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = "FrmOtterKoenigerParametersatz" }, EventArgs.Empty);
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Single(f => f is FrmOtterKoenigerParametersatz);
        }

        private static void Lesen(string datei, Action<ExtranSystem> pruefen)
        {
            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            try
            {
                pruefen(gelesen);
            }
            finally
            {
                gelesen.Close();
            }
        }

        private static T Feld<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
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
    }
}
