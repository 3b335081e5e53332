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
    /// The steps of the Otter-König window (Parameter > Otter-König) and of the long-term window (Parameter > Langzeit)
    /// as their menu items open them, on a model the editor manager opened, in demo mode: texts whole, lists and fields in
    /// their places. Process-wide state is restored as in <see cref="ParametersatzDialogTests"/>.
    /// </summary>
    [Collection("P056")]
    public class OtterKoenigLangzeitSchritteLayoutTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056s-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Form hauptfenster = new Form();

        public OtterKoenigLangzeitSchritteLayoutTests()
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
        /// Otter-König with 14 events made by hand: step 3 shows all 14 rows and "Alle Einzelerg. löschen" whole; the
        /// error line's icon lies within the window; step 4 shows "Verteiltes Rechnen" whole; step 5 "Im Viewer anzeigen"
        /// whole and, after the result file was changed twice, one "..." button.
        /// </summary>
        [Fact]
        public void OtterKoenig_Schritte_zeigen_Texte_ganz_und_Felder_an_ihrem_Platz()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            OtterKoenigerParametersatzDO ok1 = modell.CreateEntity<OtterKoenigerParametersatzDO>();
            ok1.Name = "OK1";
            ok1.ArtBestimmungNiederschlagshoehe = EArtBestimmungNiederschlagshoehe.ManuelleEingabe;
            ok1.Wiederkehrzeit = 5;
            Oeffnen(modell);
            new MenuStarter(hauptfenster).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = "FrmOtterKoenigerParametersatz" }, EventArgs.Empty);
            Application.DoEvents();
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f is FrmOtterKoenigerParametersatz);
            Feld<Button>(dialog, "btnState1").PerformClick();
            Feld<Button>(dialog, "btnErzeugenSerie").PerformClick();
            Application.DoEvents();

            var grid = (DataGridView)Feld<Control>(dialog, "gridEreignisse");
            Assert.True(grid.DisplayedRowCount(false) >= OtterKoenigerEinheitsmodellregen.ModellregenStufen.Count, grid.DisplayedRowCount(false).ToString());
            Ganz(Feld<Button>(dialog, "btnDelAllEinzelErg"));
            List<Control> fehlerzeichen = dialog.Controls.Cast<Control>().Where(c => c.GetType().Name == "ErrorWindow" && c.Visible).ToList();
            Assert.NotEmpty(fehlerzeichen);
            Assert.All(fehlerzeichen, c => Assert.True(dialog.ClientRectangle.Contains(c.Bounds), c.Bounds.ToString()));
            Feld<Button>(dialog, "btnState3").PerformClick();
            Ganz(Feld<Button>(dialog, "btnVerteiltesRechnen"));

            Feld<Button>(dialog, "btnState4").PerformClick();
            Ganz(Feld<Button>(Feld<Control>(dialog, "ucOtterKoenigerErgebnis1"), "btnAnzeigenInHv"));
            ok1 = (OtterKoenigerParametersatzDO)((IFrmObjektDialog)dialog).GetCurrentEntity();
            ok1.ErgebnisAusgabedatei = "a.idbr";
            ok1.ErgebnisAusgabedatei = "b.idbr";
            Application.DoEvents();
            Assert.Single(Feld<Control>(dialog, "ucErgebnisdatenbank").Controls.Find("c1Sizer1", false).Single().Controls.OfType<Button>());
        }

        /// <summary>
        /// Long-term: step 2 has "Von:" above "Bis:", each beside its field; with events made, step 3 shows
        /// "Alle Einzelerg. löschen" whole and step 5 "Im Viewer anzeigen".
        /// </summary>
        [Fact]
        public void Langzeit_Schritte_zeigen_Von_vor_Bis_und_Texte_ganz()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            RegenreiheDO regen = modell.CreateEntity<RegenreiheDO>();
            regen.Name = "Reihe";
            regen.Station = "RS02";
            regen.Intervallbreite = 5;
            regen.Niederschlag = new List<Evdania.Basestructures.EvdaniaKeyValuePair<DateTime, double?>>();
            regen.PrepareAddDatensatz();
            regen.AddDatensatz(new DateTime(2020, 6, 1, 12, 0, 0), 10.0);
            regen.AddDatensatz(new DateTime(2020, 6, 6), 0.0);
            regen.AktualisiereGrenzen();
            LangzeitParametersatzDO lzpar = modell.CreateEntity<LangzeitParametersatzDO>();
            lzpar.Name = "LZ1";
            lzpar.Regenreihe = "Reihe";
            lzpar.RegenEnde = new DateTime(2020, 6, 6);
            lzpar.Mindestregensumme = 5;
            lzpar.Trockenzeit = TimeSpan.FromHours(4);
            Oeffnen(modell);
            new MenuStarter(hauptfenster).mnuParameterLangzeit_Click(null, EventArgs.Empty);
            Application.DoEvents();
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "Evdania.HE_Editor.FrmLangzeitParametersatz");

            Feld<Button>(dialog, "btnState1").PerformClick();
            Control serie = Feld<Control>(dialog, "ucLzParamEAuswahlSerie1");
            Control von = Feld<Control>(serie, "label3"), bis = Feld<Control>(serie, "label2");
            Assert.Equal("Von:", von.Text);
            Assert.True(von.Top < bis.Top, von.Top + " / " + bis.Top);
            Assert.True(Math.Abs(Feld<Control>(serie, "txtVon").Top - von.Top) < 10);
            Assert.True(Math.Abs(Feld<Control>(serie, "txtBis").Top - bis.Top) < 10);
            Feld<RadioButton>(dialog, "rbGrenzwertmethode").Checked = true;
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Feld<Button>(dialog, "btnErzeugenSerie"), new object[] { EventArgs.Empty });

            Feld<Button>(dialog, "btnState2").PerformClick();
            Ganz(Feld<Button>(Feld<Control>(dialog, "ucLzParamEreignisseAnzeigen1"), "btnDelAllEinzelErg"));
            Feld<Button>(dialog, "btnState4").PerformClick();
            Ganz(Feld<Button>(Feld<Control>(dialog, "ucLangzeitErgebnis1"), "btnAnzeigenInHv"));
        }

        /// <summary>The button's text fits on one line within it.</summary>
        private static void Ganz(Button knopf)
        {
            Assert.True(TextRenderer.MeasureText(knopf.Text, knopf.Font).Width + 6 <= knopf.Width, knopf.Name + " '" + knopf.Text + "' " + knopf.Width);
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

        private static T Feld<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }
    }
}
