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
    /// The parameter set windows the editor's menu opens by their type name (MenuStarter, as 103's main window calls it),
    /// on a model the editor manager opened, in demo mode: the EXTRAN parameter set (056), the long-term parameter set and
    /// the time pattern (103), and the outer area's object dialog (056). The window list is the one the GIPS core hands the editor manager (windows shown
    /// modeless); process-wide state is restored as in <see cref="MenuStarterTests"/>.
    /// </summary>
    [Collection("P056")]
    public partial class ParametersatzDialogTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056p-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Form hauptfenster = new Form();

        public ParametersatzDialogTests()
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

        /// <summary>The window the menu item (its tag names the window's type) opened.</summary>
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

        /// <summary>Types a value into an input field of the window, on its tab page, as the user does.</summary>
        private static void Eingeben(Form dialog, string feld, string text)
        {
            var eingabe = Steuerelement<EvdaniaUserControl>(dialog, feld);
            for (Control c = eingabe.Parent; c != null; c = c.Parent)
            {
                if (c is TabPage seite)
                {
                    ((TabControl)seite.Parent).SelectedTab = seite;
                }
            }
            Application.DoEvents();
            Control feldText = Steuerelement<Control>(eingabe, "txt");
            feldText.Text = text;
            eingabe.EndEdit();
            Verlassen(feldText);
        }

        /// <summary>
        /// Leaving the field validates it: a text the field refuses stays out of the object (Mono raises no validation
        /// in a window without focus, so the field is validated as leaving it does).
        /// </summary>
        private static void Verlassen(Control feldText)
        {
            var pruefung = new System.ComponentModel.CancelEventArgs();
            typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(feldText, new object[] { pruefung });
            if (!pruefung.Cancel)
            {
                typeof(Control).GetMethod("OnValidated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(feldText, new object[] { EventArgs.Empty });
            }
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
        /// The EXTRAN parameter set of the model (menu "Parameter / EXTRAN"), the first set the window shows: the time
        /// step, the report step and a comment are typed in, OK takes them, the editor saves the model; the model
        /// database holds them.
        /// </summary>
        [Fact]
        public void Extran_Parametersatz_Eingaben_aendern_und_speichern()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            ExtranParametersatzDO parametersatz = modell.CreateEntity<ExtranParametersatzDO>();
            parametersatz.Name = "E1";
            string datei = Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            Assert.Equal("E1", ((IFrmObjektDialog)dialog).GetCurrentEntity().Name);
            Eingeben(dialog, "ucSimulationZeitschritt", "5");
            Eingeben(dialog, "ucBerichtZeitschritt", "00:10:00");
            Eingeben(dialog, "txtKommentar1", "Lauf A");
            Assert.Empty(Meldungen(() => Steuerelement<Button>(dialog, "btnOK").PerformClick()));
            Assert.False(EditorManager.Manager.SaveDB());

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            try
            {
                ExtranParametersatzDO e1 = gelesen.GetByName<ExtranParametersatzDO>("E1");
                Assert.Equal(5, e1.SimulationZeitschritt);
                Assert.Equal(TimeSpan.FromMinutes(10), e1.BerichtZeitschritt);
                Assert.Equal("Lauf A", e1.Kommentar1);
            }
            finally
            {
                gelesen.Close();
            }
        }

        /// <summary>
        /// The design parameter set (menu "Parameter / Bemessung"): choosing another EXTRAN set names the result file after
        /// that set's, and the window's result file field shows the new name.
        /// </summary>
        [Fact]
        public void Bemessung_Parametersatz_zeigt_die_Ergebnisdatei_des_gewaehlten_Extran_Satzes()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            foreach (var (name, ergebnis) in new[] { ("E1", "eins.idbr"), ("E2", "zwei.idbr") })
            {
                ExtranParametersatzDO extran = modell.CreateEntity<ExtranParametersatzDO>();
                extran.Name = name;
                extran.ErgebnisAusgabedatei = ergebnis;
            }
            BemessungParametersatzDO bemessung = modell.CreateEntity<BemessungParametersatzDO>();
            bemessung.Name = "B1";
            bemessung.ExtranParametersatz = "E1";
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmBemessungParametersatz");
            var liste = Steuerelement<ComboBox>(Steuerelement<EvdaniaUserControl>(dialog, "ucExtranParametersatz"), "refcombo");
            // Opening the list fills it.
            typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(liste, new object[] { EventArgs.Empty });
            liste.SelectedIndex = liste.FindStringExact("E2");
            Verlassen(liste);

            Assert.Equal("E2", ((BemessungParametersatzDO)((IFrmObjektDialog)dialog).GetCurrentEntity()).ExtranParametersatz);
            Assert.Equal("zwei-bem.idbr", Steuerelement<Control>(Steuerelement<EvdaniaUserControl>(dialog, "ucErgebnisAusgabedatei"), "txt").Text);
        }

        /// <summary>
        /// The name of a parameter set is required: with the name field emptied OK says so and the window stays open,
        /// and the editor does not save the model; the model database keeps the set's name.
        /// </summary>
        [Fact]
        public void Extran_Parametersatz_leerer_Name_wird_nicht_uebernommen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<ExtranParametersatzDO>().Name = "E1";
            string datei = Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            Eingeben(dialog, "txtName", "");
            Assert.Single(Meldungen(() => Steuerelement<Button>(dialog, "btnOK").PerformClick()));
            Assert.True(dialog.Visible);
            Assert.Single(Meldungen(() => Assert.True(EditorManager.Manager.SaveDB())));

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            try
            {
                Assert.Equal(new[] { "E1" }, gelesen.GetList<ExtranParametersatzDO>().Select(p => p.Name));
            }
            finally
            {
                gelesen.Close();
            }
        }

        /// <summary>
        /// The navigator does not leave a parameter set without a name: with E1's name field emptied, "next" says so and
        /// the window stays on E1; the editor does not save the model, whose database keeps E1 and E2.
        /// </summary>
        [Fact]
        public void Extran_Parametersatz_ohne_Namen_wird_nicht_verlassen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<ExtranParametersatzDO>().Name = "E1";
            modell.CreateEntity<ExtranParametersatzDO>().Name = "E2";
            string datei = Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            var e1 = ((IFrmObjektDialog)dialog).GetCurrentEntity();
            Assert.Equal("E1", e1.Name);
            Eingeben(dialog, "txtName", "");
            Assert.Single(Meldungen(() => Steuerelement<BindingNavigator>(dialog, "bindingNavigator1").MoveNextItem.PerformClick()));
            Assert.Same(e1, ((IFrmObjektDialog)dialog).GetCurrentEntity());
            Assert.Single(Meldungen(() => Assert.True(EditorManager.Manager.SaveDB())));

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            try
            {
                Assert.Equal(new[] { "E1", "E2" }, gelesen.GetList<ExtranParametersatzDO>().Select(p => p.Name).OrderBy(n => n));
            }
            finally
            {
                gelesen.Close();
            }
        }

        /// <summary>
        /// The 2D parameter set (menu "Parameter / 2D"): the model list holds the 2D model folders ("Name.model") beside
        /// the model database, the rain-series list the files in the chosen model's folder, and those of the other model
        /// once it is chosen.
        /// </summary>
        [Fact]
        public void Extran2D_Parametersatz_listet_Modelle_und_Regenreihen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            Extran2DParametersatzDO par2D = modell.CreateEntity<Extran2DParametersatzDO>();
            par2D.Name = "P2D";
            par2D.ModelName = "Gelaende";
            Directory.CreateDirectory(Path.Combine(dir, "Gelaende.model"));
            Directory.CreateDirectory(Path.Combine(dir, "Aue.model"));
            Directory.CreateDirectory(Path.Combine(dir, "Lauf1.result"));
            File.WriteAllBytes(Path.Combine(dir, "Gelaende.model", "Starkregen.rain"), new byte[0]);
            File.WriteAllBytes(Path.Combine(dir, "Aue.model", "Flut.rain"), new byte[0]);
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtran2DParametersatz");
            Assert.Equal("P2D", ((IFrmObjektDialog)dialog).GetCurrentEntity().Name);
            Assert.Equal(new[] { "Aue", "Gelaende" }, Liste(dialog, "ucModelDir"));
            Assert.Equal(new[] { "Starkregen.rain" }, Liste(dialog, "ucRainSeriesName"));

            var modelle = Steuerelement<EvdaniaListComboBox>(Steuerelement<EvdaniaUserControl>(dialog, "ucModelDir"), "listcombo");
            modelle.SelectedIndex = 0;
            Verlassen(modelle);
            Assert.Equal("Aue", ((Extran2DParametersatzDO)((IFrmObjektDialog)dialog).GetCurrentEntity()).ModelName);
            Assert.Equal(new[] { "Flut.rain" }, Liste(dialog, "ucRainSeriesName"));
        }

        private static List<string> Liste(Form dialog, string feld)
        {
            return Steuerelement<EvdaniaListComboBox>(Steuerelement<EvdaniaUserControl>(dialog, feld), "listcombo").GetListenElemente();
        }

        /// <summary>
        /// A long-term parameter set with two events (menu "Parameter / Langzeit"): the window shows the set and its
        /// event list holds the two events.
        /// </summary>
        [Fact]
        public void Langzeit_Parametersatz_zeigt_seine_Ereignisse()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            LangzeitParametersatzDO lzpar = modell.CreateEntity<LangzeitParametersatzDO>();
            lzpar.Name = "LZ1";
            lzpar.RegenBeginn = new DateTime(2020, 1, 1);
            lzpar.RegenEnde = new DateTime(2021, 1, 1);
            DateTime beginn = new DateTime(2020, 6, 1, 12, 0, 0);
            foreach (double summe in new[] { 12.0, 30.0 })
            {
                List<LangzeitDauerstufe> stufen = LangzeitDauerstufe.CreateStufenliste(lzpar);
                lzpar.NeuesEreignis(beginn, beginn.AddMinutes(55), summe, stufen, TimeSpan.FromMinutes(5));
                beginn = beginn.AddDays(1);
            }
            Oeffnen(modell);

            new MenuStarter(hauptfenster).mnuParameterLangzeit_Click(null, EventArgs.Empty);
            Application.DoEvents();
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "Evdania.HE_Editor.FrmLangzeitParametersatz");
            Assert.Equal("LZ1", ((IFrmObjektDialog)dialog).GetCurrentEntity().Name);

            var liste = Steuerelement<UCLzParamEreignisseAnzeigen>(dialog, "ucLzParamEreignisseAnzeigen1");
            Assert.Equal(2, liste.AnzahlEreignisse);
            Assert.Equal(new[] { beginn.AddDays(-2), beginn.AddDays(-1) }, liste.Ereignisliste.Select(e => e.Beginn));
        }

        /// <summary>
        /// "Erzeugen" in the long-term window with the minimum rain sum method chosen: a rain series with a 10 mm and a
        /// 15 mm shower four days apart (at least 5 mm, dry time 4 h) gives the two events.
        /// </summary>
        [Fact]
        public void Langzeit_Erzeugen_nach_Mindestregensumme_gibt_zwei_Ereignisse()
        {
            ExtranSystem modell = LangzeitModell(new[] { (new DateTime(2020, 6, 1, 12, 0, 0), 10.0), (new DateTime(2020, 6, 5, 12, 0, 0), 15.0), (new DateTime(2020, 6, 6), 0.0) });
            Oeffnen(modell);

            Assert.Equal(new[] { 10.0, 15.0 }, LangzeitErzeugen("rbGrenzwertmethode"));
        }

        /// <summary>
        /// "Erzeugen" in the long-term window with the KOSTRA statistics chosen (KOSTRA-2020 cell column 100, row 120,
        /// minimum return period 1 year, 11.2 mm in an hour): of a 2 mm and a 20 mm one-hour shower only the 20 mm one
        /// reaches the return period and is kept.
        /// </summary>
        [Fact]
        public void Langzeit_Erzeugen_nach_KOSTRA_Statistik_behaelt_Ereignisse_ab_der_Mindestwiederkehrzeit()
        {
            Evdania.Libs.KOSTRA2020.KOSTRA2020.IsDemo = false;
            var werte = new List<(DateTime, double)>();
            foreach (var (tag, mm) in new[] { (new DateTime(2020, 6, 1, 12, 0, 0), 2.0), (new DateTime(2020, 6, 3, 12, 0, 0), 20.0) })
            {
                werte.AddRange(Enumerable.Range(0, 12).Select(i => (tag.AddMinutes(5 * i), mm / 12)));
            }
            werte.Add((new DateTime(2020, 6, 6), 0.0));
            ExtranSystem modell = LangzeitModell(werte);
            KostraDO kostra = modell.CreateEntity<KostraDO>();
            kostra.Name = "K1";
            kostra.Typ = EKostraTyp.Kostra2020;
            kostra.Spalte = 100;
            kostra.Zeile = 120;
            LangzeitParametersatzDO lzpar = modell.GetByName<LangzeitParametersatzDO>("LZ1");
            lzpar.KostraDatensatzRef = kostra;
            lzpar.MindestWiederkehrzeit = 1;
            Oeffnen(modell);

            List<double> summen = LangzeitErzeugen("rbKostraStatistik");
            Assert.Single(summen);
            Assert.Equal(20.0, summen[0], 6);
        }

        /// <summary>A model with the rain series "Reihe" (5-minute steps, the values given) and the long-term set LZ1 on it.</summary>
        private static ExtranSystem LangzeitModell(IEnumerable<(DateTime, double)> werte)
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            RegenreiheDO regen = modell.CreateEntity<RegenreiheDO>();
            regen.Name = "Reihe";
            regen.Station = "RS02";
            regen.Regenschreiber = "R1";
            regen.Intervallbreite = 5;
            regen.Niederschlag = new List<Evdania.Basestructures.EvdaniaKeyValuePair<DateTime, double?>>();
            regen.PrepareAddDatensatz();
            foreach (var (zeit, mm) in werte)
            {
                regen.AddDatensatz(zeit, mm);
            }
            regen.AktualisiereGrenzen();
            LangzeitParametersatzDO lzpar = modell.CreateEntity<LangzeitParametersatzDO>();
            lzpar.Name = "LZ1";
            lzpar.Regenreihe = "Reihe";
            lzpar.RegenEnde = new DateTime(2020, 6, 6);
            lzpar.Mindestregensumme = 5;
            lzpar.Trockenzeit = TimeSpan.FromHours(4);
            return modell;
        }

        /// <summary>Opens the long-term window (menu "Parameter / Langzeit"), chooses the event selection and clicks
        /// "Erzeugen"; returns the rain sums of LZ1's events.</summary>
        private List<double> LangzeitErzeugen(string auswahl)
        {
            new MenuStarter(hauptfenster).mnuParameterLangzeit_Click(null, EventArgs.Empty);
            Application.DoEvents();
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "Evdania.HE_Editor.FrmLangzeitParametersatz");
            Steuerelement<RadioButton>(dialog, auswahl).Checked = true;
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Steuerelement<Button>(dialog, "btnErzeugenSerie"), new object[] { EventArgs.Empty });

            var lz1 = EditorManager.Manager.ExtranSystem.GetByName<LangzeitParametersatzDO>("LZ1");
            return EditorManager.Manager.ExtranSystem.GetList<LangzeitEreignisseDO>().Where(e => e.LangzeitParametersatzRef == lz1).Select(e => e.Regensumme).OrderBy(s => s).ToList();
        }

        /// <summary>
        /// The outer area's object dialog (menu Objekte > Außengebiet, tag "AussengebietDO") shows the model's outer area
        /// AG1; the model gains no object.
        /// </summary>
        [Fact]
        public void Aussengebiet_Dialog_zeigt_das_Aussengebiet()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            AussengebietDO ag1 = modell.CreateEntity<AussengebietDO>();
            ag1.Name = "AG1";
            ag1.Schacht = "S1";
            Oeffnen(modell);

            new MenuStarter(hauptfenster).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = "AussengebietDO" }, EventArgs.Empty);
            Application.DoEvents();

            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f is IFrmObjektDialog);
            Assert.Equal("AG1", ((IFrmObjektDialog)dialog).GetCurrentEntity().Name);
            Assert.Single(EditorManager.Manager.ExtranSystem.GetList<AussengebietDO>());
        }

        /// <summary>
        /// A time pattern (menu "Zeitmuster"): its diagram table holds the factors of the day, hour by hour, and its
        /// factor list the 24 saved.
        /// </summary>
        [Fact]
        public void Zeitmuster_zeigt_die_Faktoren_des_Tages()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            ZeitmusterDO zeitmuster = modell.CreateEntity<ZeitmusterDO>();
            zeitmuster.Name = "Z1";
            zeitmuster.FaktorStunde = Enumerable.Range(0, 24).Select(h => h < 12 ? 0.5 : 1.5).ToList();
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmZeitmuster");
            Assert.Equal("Evdania.HE_Editor.FrmZeitmuster", dialog.GetType().FullName);

            var tabelle = (System.Data.DataTable)Steuerelement<C1.Win.C1Chart.C1Chart>(dialog, "c1Chart1").DataSource;
            Assert.Equal(25, tabelle.Rows.Count);
            Assert.Equal(0.5, (double)tabelle.Rows[3][1]);
            Assert.Equal(1.5, (double)tabelle.Rows[15][1]);
            var faktoren = Steuerelement<EvdaniaGridListDouble>(Steuerelement<Control>(dialog, "ucZeitmusterFaktorStunde"), "evdaniaGridListDouble1");
            Assert.Equal(24, faktoren.GridData.Rows.Count);
        }

        /// <summary>
        /// The open channel profile (menu "Objekte / Offenes Sonderprofil", tag FrmGerinne): its fields stand apart, the
        /// transitions and the roughness group labelled.
        /// </summary>
        [Fact]
        public void Offenes_Sonderprofil_zeigt_seine_Felder_beschriftet()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            Form dialog = MenuOeffnen("FrmGerinne");

            string[] felder = { "evdaniaUserControl1", "lblUebergangLinks", "cbUebergangLinks", "lblUebergangRechts", "cbUebergangRechts", "gbRauigkeitsbeiwerte", "ucProfil1" };
            Assert.Equal(felder.Length, felder.Select(n => Steuerelement<Control>(dialog, n).Location).Distinct().Count());
            Assert.Equal(new[] { "Übergang links", "Übergang rechts", "Rauigkeitsbeiwerte" },
                new[] { "lblUebergangLinks", "lblUebergangRechts", "gbRauigkeitsbeiwerte" }.Select(n => Steuerelement<Control>(dialog, n).Text));
        }
    }
}
