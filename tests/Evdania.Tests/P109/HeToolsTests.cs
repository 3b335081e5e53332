using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.HeTools;
using Evdania.Tests.P064;
using Xunit;

namespace Evdania.Tests.P109
{
    /// <summary>
    /// The HE tools' window (FrmMain, as Main starts it) with its coarse-network tab on a model the test makes. The
    /// tool loads the data model (process-wide tables): it runs in the collection of the calculation tests.
    /// </summary>
    [Collection("P064")]
    public class HeToolsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p109-" + Guid.NewGuid().ToString("N"));

        public HeToolsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static T Feld<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Ein dritter Zulauf H3 (S3 nach S2, 20 m): S2 hat dann drei Haltungen.</summary>
        private static void Zulauf(ExtranSystem system)
        {
            SchachtDO s3 = system.CreateEntity<SchachtDO>();
            s3.Name = "S3";
            s3.XKoordinate = 3500050;
            s3.YKoordinate = 5600020;
            s3.Sohlhoehe = 100;
            s3.Gelaendehoehe = s3.Deckelhoehe = 103;
            RohrDO h3 = system.CreateEntity<RohrDO>();
            h3.Name = "H3";
            h3.SchachtOben = "S3";
            h3.SchachtUnten = "S2";
            h3.SohlhoeheOben = 100;
            h3.SohlhoeheUnten = 99.5;
            h3.Laenge = 20;
            h3.Profiltyp = EProfiltyp.Kreis;
            h3.Geometrie1 = 0.3;
        }

        /// <summary>
        /// Grobnetzbildung: die Stichhaltung H1 (S1 hat nur sie, S2 drei Haltungen) wird mit S1 gelöscht, ihre Fläche geht an
        /// die abgehende H2 und das Protokoll nennt H1; danach hat S2 nur noch zwei Haltungen, H3 bleibt.
        /// </summary>
        [Fact]
        public void Grobnetz_loescht_die_Stichhaltung_und_haengt_ihre_Flaeche_um()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, ergaenze: Zulauf);
            string protokoll = Path.Combine(dir, "grobnetz.csv");
            int meldungen = 0;
            using (var frm = new FrmMain())
            using (var timer = new Timer { Interval = 100 })
            {
                UcGrobnetz uc = Feld<UcGrobnetz>(frm, "ucGrobnetz1");
                Feld<TextBox>(uc, "txtDateiIdbf").Text = modell;
                Feld<TextBox>(uc, "txtLogDatei").Text = protokoll;
                Feld<CheckBox>(uc, "chkDelSeitEinmHaltungen").Checked = true;
                Feld<CheckBox>(uc, "chkKanalart").Checked = true;
                Feld<TextBox>(uc, "txtMaxLaenge").Text = "60";
                Feld<TextBox>(uc, "txtAbwProzQuer").Text = "10";
                // Closes the message box "Fertig" at the end of the run.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().DeclaringType == typeof(MessageBox)).ToList()
                    .ForEach(f => { meldungen++; f.DialogResult = DialogResult.OK; });
                timer.Start();
                uc.GetType().GetMethod("cmdDoWork_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(uc, new object[] { null, EventArgs.Empty });
                Assert.Equal("3", Feld<TextBox>(uc, "txtHaltungenVorher").Text);
                Assert.Equal("2", Feld<TextBox>(uc, "txtHaltungenNachher").Text);
            }
            Assert.Equal(1, meldungen);
            Assert.Contains("H1", File.ReadAllText(protokoll));

            var system = new ExtranSystem();
            system.LoadModelDatabase(modell, true, true);
            Assert.Equal(new[] { "H2", "H3" }, system.GetList<RohrDO>().Select(r => r.Name).OrderBy(n => n));
            Assert.Null(system.GetByName<SchachtDO>("S1"));
            Assert.Equal("H2", system.GetByName<FlaecheDO>("F1").Haltung);
            system.Close();
        }

        /// <summary>
        /// Kurze Haltungen zusammenfassen: H1 und H2 (je 50 m, bis 60 m zusammenzufassen) treffen sich an S2 mit einer
        /// Sohlstufe von 20 mm; bei einer zulässigen Sohldifferenz von 30 mm werden sie zu einer Haltung.
        /// </summary>
        [Fact]
        public void Grobnetz_fasst_kurze_Haltungen_mit_Sohldifferenz_in_mm_zusammen()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, ergaenze: system => system.GetByName<RohrDO>("H2").SohlhoeheOben = 99.48);
            using (var frm = new FrmMain())
            using (var timer = new Timer { Interval = 100 })
            {
                UcGrobnetz uc = Feld<UcGrobnetz>(frm, "ucGrobnetz1");
                Feld<TextBox>(uc, "txtDateiIdbf").Text = modell;
                Feld<TextBox>(uc, "txtLogDatei").Text = Path.Combine(dir, "grobnetz.csv");
                Feld<CheckBox>(uc, "chkDelSeitEinmHaltungen").Checked = false;
                Feld<CheckBox>(uc, "chkMergeKurzeHaltungen").Checked = true;
                Feld<CheckBox>(uc, "chkPruefeQuerschnitt").Checked = false;
                Feld<CheckBox>(uc, "chkValidate").Checked = false;
                Feld<CheckBox>(uc, "chkSkip3KantenAnKnoten").Checked = false;
                Feld<CheckBox>(uc, "chkMehrAls1Abgehend").Checked = false;
                Feld<TextBox>(uc, "txtAbwProzQuer").Text = "10";
                Feld<TextBox>(uc, "txtMaxHaltLaenge1").Text = "10";
                Feld<TextBox>(uc, "txtMaxHaltLaenge2").Text = "60";
                Feld<TextBox>(uc, "txtSohldifferenz").Text = "30";
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().DeclaringType == typeof(MessageBox)).ToList()
                    .ForEach(f => f.DialogResult = DialogResult.OK);
                timer.Start();
                uc.GetType().GetMethod("cmdDoWork_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(uc, new object[] { null, EventArgs.Empty });
                Assert.Equal("2", Feld<TextBox>(uc, "txtHaltungenVorher").Text);
                Assert.Equal("1", Feld<TextBox>(uc, "txtHaltungenNachher").Text);
            }
        }

        /// <summary>
        /// Grobnetz ohne Modelldatenbank im frisch gestarteten Programm (noch kein Protokoll geöffnet): die Meldung "Keine
        /// Datei ausgewählt!", dann "Fertig"; es wird nichts gespeichert und das Programm läuft weiter.
        /// </summary>
        [Fact]
        public void Grobnetz_ohne_Modell_meldet_es_und_laeuft_weiter()
        {
            typeof(LoggerCSV).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            int meldungen = 0;
            using (var frm = new FrmMain())
            using (var timer = new Timer { Interval = 100 })
            {
                UcGrobnetz uc = Feld<UcGrobnetz>(frm, "ucGrobnetz1");
                Feld<TextBox>(uc, "txtDateiIdbf").Text = "";
                Feld<TextBox>(uc, "txtLogDatei").Text = Path.Combine(dir, "grobnetz.csv");
                Feld<CheckBox>(uc, "chkDelSeitEinmHaltungen").Checked = true;
                Feld<TextBox>(uc, "txtMaxLaenge").Text = "60";
                Feld<TextBox>(uc, "txtAbwProzQuer").Text = "10";
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().DeclaringType == typeof(MessageBox)).ToList()
                    .ForEach(f => { meldungen++; f.DialogResult = DialogResult.OK; });
                timer.Start();
                uc.GetType().GetMethod("cmdDoWork_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(uc, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal(2, meldungen);
        }

        /// <summary>
        /// Grobnetz auf einer Datei, die keine Modelldatenbank ist: Open meldet es, dann "Fertig"; es wird nichts bearbeitet
        /// und nichts gespeichert, die Datei bleibt, wie sie war.
        /// </summary>
        [Fact]
        public void Grobnetz_auf_unlesbarem_Modell_speichert_nichts()
        {
            string modell = Path.Combine(dir, "kaputt.idbm");
            File.WriteAllText(modell, "kein Modell");
            int meldungen = 0;
            using (var frm = new FrmMain())
            using (var timer = new Timer { Interval = 100 })
            {
                UcGrobnetz uc = Feld<UcGrobnetz>(frm, "ucGrobnetz1");
                Feld<TextBox>(uc, "txtDateiIdbf").Text = modell;
                Feld<TextBox>(uc, "txtLogDatei").Text = Path.Combine(dir, "grobnetz.csv");
                Feld<CheckBox>(uc, "chkDelSeitEinmHaltungen").Checked = true;
                Feld<TextBox>(uc, "txtMaxLaenge").Text = "60";
                Feld<TextBox>(uc, "txtAbwProzQuer").Text = "10";
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().DeclaringType == typeof(MessageBox)).ToList()
                    .ForEach(f => { meldungen++; f.DialogResult = DialogResult.OK; });
                timer.Start();
                uc.GetType().GetMethod("cmdDoWork_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(uc, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal(2, meldungen);
            Assert.Equal("kein Modell", File.ReadAllText(modell));
        }

        private static void Protokoll(string datei, params LogItem[] zeilen)
        {
            LoggerCSV.Instance.Open(datei);
            foreach (LogItem zeile in zeilen)
            {
                LoggerCSV.Instance.Write(zeile);
            }
            LoggerCSV.Instance.Close();
        }

        /// <summary>
        /// Protokolle zusammenfassen: eine Haltung, die in einem späteren Protokoll in eine andere aufgeht, gibt ihren
        /// Zielnamen an die Haltungen weiter, die in sie aufgegangen waren (H5 in H6, dann H6 in H7: H5 in H7).
        /// </summary>
        [Fact]
        public void Zusammenfassung_leitet_die_Zielhaltung_weiter()
        {
            string a = Path.Combine(dir, "a.csv"), b = Path.Combine(dir, "b.csv"), ziel = Path.Combine(dir, "ziel.csv");
            Protokoll(a, new LogItem { Name = "H5", Daten = false, MergeName = "H6" }, new LogItem { Name = "H6" });
            Protokoll(b, new LogItem { Name = "H6", Daten = false, SchachtUntenVorhanden = false, MergeName = "H7" },
                new LogItem { Name = "H8", SchachtObenNeu = "S9" });
            try
            {
                var merger = new LogfileMerger(new System.Collections.Generic.List<string> { a, b }, ziel);
                Assert.True(merger.Merge());
                Assert.True(merger.WriteResultFile());
            }
            finally
            {
                LogfileMerger.ListeNachMerge.Clear();
            }
            LogItem[] zeilen = new LogFile(ziel).ListLogItems.ToArray();
            Assert.Equal(new[] { "H5", "H6", "H8" }, zeilen.Select(z => z.Name));
            Assert.Equal(new[] { "H7", "H7", "" }, zeilen.Select(z => z.MergeName));
            Assert.False(zeilen[1].Daten);
            Assert.False(zeilen[1].SchachtUntenVorhanden);
            Assert.Equal("S9", zeilen[2].SchachtObenNeu);
        }
    }
}
