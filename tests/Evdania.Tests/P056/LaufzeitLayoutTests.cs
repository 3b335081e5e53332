using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.HE_Editor.Core.Assistenten;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// Windows that size or fill themselves at run time, opened as the editor opens them (object dialog on a
    /// list's object, menu Parameter > Langzeit, the wizards' menu items, Extras > Einstellungen) on a model the editor
    /// manager opened, in demo mode: their fields stand within their containers, labels at their fields. Message boxes
    /// are answered with OK.
    /// </summary>
    [Collection("P056")]
    public class LaufzeitLayoutTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056l-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Form hauptfenster = new Form();
        private readonly Timer meldungen = new Timer { Interval = 150 };

        public LaufzeitLayoutTests()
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
            meldungen.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
            meldungen.Start();
        }

        public void Dispose()
        {
            try
            {
                meldungen.Dispose();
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

        private void Oeffnen(ExtranSystem modell)
        {
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
        }

        private static T Feld<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).First();

        private static void Klick(Control knopf)
        {
            Assert.True(knopf.Enabled, knopf.Name);
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(knopf, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>The control lies within the client area of the container (one of its parents) as shown.</summary>
        private static void Innerhalb(Control feld, Control behaelter)
        {
            Assert.True(feld.Visible, feld.Name);
            var lage = new System.Drawing.Rectangle(System.Drawing.Point.Empty, feld.Size);
            for (Control c = feld; c != behaelter; c = c.Parent)
                lage.Offset(c.Location);
            Assert.True(behaelter.ClientRectangle.Contains(lage), feld.Name + " " + lage + " in " + behaelter.Name + " " + behaelter.ClientRectangle);
        }

        /// <summary>The label stands beside its field (same row, left of it) or right above it.</summary>
        private static void Beschriftet(Control label, Control feld)
        {
            bool daneben = label.Top < feld.Bottom && feld.Top < label.Bottom && label.Right <= feld.Left;
            bool darueber = label.Bottom <= feld.Top && feld.Top - label.Bottom < 10 && label.Left < feld.Right && feld.Left < label.Right;
            Assert.True(daneben || darueber, label.Name + " " + label.Bounds + " / " + feld.Name + " " + feld.Bounds);
        }

        /// <summary>
        /// The treatment dialog opened on W1 (a swale) shows its type and fields within its general page, and after
        /// "next" on W2 (a swale-trench system, the most fields) too, the pipe field's label read in full beside it; both
        /// times the window fits a screen of 1080 lines.
        /// </summary>
        [Fact]
        public void Regenwasserbehandlung_zeigt_die_Felder_ihres_Typs_auf_dem_Bildschirm()
        {
            var system = new ExtranSystem();
            var w1 = system.CreateEntity<RegenwasserbehandlungDO>();
            w1.Name = "W1";
            w1.Typ = ERegenwasserbehandlungTyp.Mulde;
            var w2 = system.CreateEntity<RegenwasserbehandlungDO>();
            w2.Name = "W2";
            w2.Typ = ERegenwasserbehandlungTyp.MuldenRigolenSystem;

            using (var dialog = new FrmRegenwasserbehandlung())
            {
                ((IFrmObjektDialog)dialog).InitDialogWithObject(w1, system, null);
                dialog.Show();
                Application.DoEvents();
                foreach (string name in new[] { "ucTyp", "ucVolumenOben", "ucHaltung", "ucVersickerung1", "ucNameKommentar1" })
                    Innerhalb(Feld<Control>(dialog, name), name == "ucNameKommentar1" ? dialog : Feld<Control>(dialog, "tabPageGeneral"));
                Assert.True(dialog.Height <= 1080, dialog.Height.ToString());

                Feld<BindingNavigator>(dialog, "bindingNavigator1").MoveNextItem.PerformClick();
                Application.DoEvents();
                Assert.Same(w2, ((IFrmObjektDialog)dialog).GetCurrentEntity());
                foreach (string name in new[] { "ucTyp", "ucVolumenUnten", "ucRegenwasserbehandlungAbfluss1", "ucUeberlauf1", "ucVersickerung2" })
                    Innerhalb(Feld<Control>(dialog, name), Feld<Control>(dialog, "tabPageGeneral"));
                Beschriftet(Feld<Control>(Feld<Control>(dialog, "ucHaltung"), "lblName"), Feld<Control>(Feld<Control>(dialog, "ucHaltung"), "txt"));
                Assert.True(dialog.Height <= 1080, dialog.Height.ToString());
            }
        }

        /// <summary>
        /// Parameter > Langzeit: step 2 shows the rain series field within the step panel; with the events made there,
        /// step 3 shows "Gefilterte wählen" and step 5 "Erzeugen" within it.
        /// </summary>
        [Fact]
        public void Langzeit_Schritte_zeigen_ihre_Felder_im_Schrittbereich()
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
            Control schritte = Feld<Control>(dialog, "pnlContent");
            Klick(Feld<Button>(dialog, "btnState1"));
            Innerhalb(Feld<Control>(Feld<Control>(dialog, "ucLzParamEAuswahlSerie1"), "ucRegenreihe"), schritte);
            Feld<RadioButton>(dialog, "rbGrenzwertmethode").Checked = true;
            Klick(Feld<Button>(dialog, "btnErzeugenSerie"));

            Klick(Feld<Button>(dialog, "btnState2"));
            Innerhalb(Feld<Control>(Feld<Control>(dialog, "ucLzParamEreignisseAnzeigen1"), "btnGefiltertWaehlen"), schritte);
            Klick(Feld<Button>(dialog, "btnState4"));
            Innerhalb(Feld<Control>(Feld<Control>(dialog, "ucLangzeitErgebnis1"), "btnErzeugen"), schritte);
            Innerhalb(schritte, dialog);
        }

        /// <summary>Assistenten > Einzeleinleiter: page 1 shows its last field (the time pattern), page 2 both distribution choices.</summary>
        [Fact]
        public void Einleiterassistent_zeigt_beide_Seiten_ganz()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            new MenuStarter(hauptfenster).mnuAssistentEinzeleinleiter_Click(null, EventArgs.Empty);
            Application.DoEvents();
            var assistent = Application.OpenForms.OfType<FrmEinleiterAssistent>().Single();
            Innerhalb(assistent.Page1.Controls[0].Controls.OfType<ComboBox>().Last(), assistent.panelInhalt);
            assistent.Page1.Controls[0].Controls.OfType<TextBox>().First().Text = "1";
            Klick(assistent.btnNext);

            Assert.Same(assistent.Page2, assistent.panelInhalt.Controls.Cast<Control>().Single(c => c.Visible));
            foreach (RadioButton verteilung in assistent.Page2.PanelVerteilung1.Controls.OfType<RadioButton>())
                Innerhalb(verteilung, assistent.panelInhalt);
        }

        /// <summary>
        /// Extras > Einstellungen with a model open: the checks page scrolls to its last check; the proxy page has each
        /// label beside its box.
        /// </summary>
        [Fact]
        public void Einstellungen_Pruefungen_bis_zur_letzten_und_Proxy_beschriftet()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            using (var fenster = new Evdania.HE_Editor.FrmEditorEinstellungen(EditorManager.Manager.CreateEinstellung(), EditorManager.Manager.Einstellungen, EditorManager.Manager.ExtranSystem, false))
            {
                fenster.Show();
                Application.DoEvents();
                TreeView baum = fenster.Controls.OfType<TreeView>().Single();
                TreeNode[] seiten = baum.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
                baum.SelectedNode = seiten.Single(s => s.Tag is UCEinstellungenChecks);
                Application.DoEvents();
                var pruefungen = (ScrollableControl)seiten.Single(s => s.Tag is UCEinstellungenChecks).Tag;
                Control letzte = Feld<Control>(pruefungen, "chkAnfangsgefaelle");
                pruefungen.ScrollControlIntoView(letzte);
                Application.DoEvents();
                Innerhalb(letzte, pruefungen.Parent);

                baum.SelectedNode = seiten.Single(s => s.Tag is Evdania.Gui.Controls.UcEinstellungenProxy);
                Application.DoEvents();
                foreach (string name in new[] { "IPAdress", "Port", "Username", "Password" })
                    Beschriftet(Feld<Label>(fenster, "lbl" + name), Feld<Control>(fenster, "tb" + name));
            }
        }

        /// <summary>Assistenten > Grobnetz: each label and unit of the short pipes' boxes stands at its box.</summary>
        [Fact]
        public void Grobnetzassistent_beschriftet_seine_Felder()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            new MenuStarter(hauptfenster).mnuAssistentGrobnetz(null, EventArgs.Empty);
            Application.DoEvents();
            var assistent = Application.OpenForms.OfType<FrmGrobnetzAssistent>().Single();
            foreach (var (label, feld) in new[] { ("lblMaxLaengeKuzeHaltungen", "txtMaxHaltLaenge1"), ("lblM", "txtMaxHaltLaenge1"),
                ("lblMaxQuerschnitt", "txtAbwProzQuer"), ("lblProzent", "txtAbwProzQuer"), ("lblMaxHaltSohldifferenz", "txtMaxHaltLaenge2"),
                ("lblM2", "txtMaxHaltLaenge2"), ("lblSohldifferenz", "txtSohldifferenz"), ("lblSohdiffUnit", "txtSohldifferenz") })
            {
                Control box = Feld<Control>(assistent, feld), text = Feld<Control>(assistent, label);
                if (text.Left >= box.Right)
                    Assert.True(text.Top < box.Bottom && box.Top < text.Bottom, label + " " + text.Bounds + " / " + feld + " " + box.Bounds);
                else
                    Beschriftet(text, box);
            }
        }
    }
}
