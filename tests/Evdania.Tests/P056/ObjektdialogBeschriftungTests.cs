using System;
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
    /// Object dialogs of the editor opened from its menu (MenuStarter, objects' dialogs by type name) on a model the
    /// editor manager opened, in demo mode: labels beside their fields, units, captions over their data, each grid in
    /// its own place. Message boxes are answered with OK; process-wide state is restored as in
    /// <see cref="LaufzeitLayoutTests"/>.
    /// </summary>
    [Collection("P056")]
    public class ObjektdialogBeschriftungTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056b-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Timer meldungen = new Timer { Interval = 150 };

        public ObjektdialogBeschriftungTests()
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

            ExtranSystem modell = P086.ModellJobsTests.Modell();
            DrosselDO drossel = modell.CreateEntity<DrosselDO>();
            drossel.Name = "D1";
            drossel.SchachtOben = "S1";
            drossel.SchachtUnten = "S2";
            modell.CreateEntity<RegenrasterDO>().Name = "RR1";
            modell.CreateEntity<RegenwasserbehandlungDO>().Name = "W1";
            modell.CreateEntity<NotizDO>().Name = "N1";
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
                meldungen.Dispose();
                foreach (Form offen in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A dialog still open after Close (the outlet's was) is disposed, so the next test sees no window of this one.
                    offen.Close();
                    offen.Dispose();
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

        /// <summary>The dialog of the type named, as the editor's menu opens it on the model's first such object (the one opened last).</summary>
        private static Form Oeffnen(string tag)
        {
            new MenuStarter(new Form()).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = tag }, EventArgs.Empty);
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == tag);
        }

        private static T Feld<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).First();

        private static void Seite(Form dialog, string name)
        {
            TabPage seite = Feld<TabPage>(dialog, name);
            ((TabControl)seite.Parent).SelectedTab = seite;
            Application.DoEvents();
        }

        /// <summary>The two controls lie in one row, the first left of the second.</summary>
        private static void Nebeneinander(Control links, Control rechts)
        {
            var a = links.Parent.RectangleToScreen(links.Bounds);
            var b = rechts.Parent.RectangleToScreen(rechts.Bounds);
            Assert.True(a.Top < b.Bottom && b.Top < a.Bottom && a.Right <= b.Left, links.Name + " " + a + " / " + rechts.Name + " " + b);
        }

        /// <summary>Throttle D1 (FrmDrossel): each height of both manholes shows its field right of its label, the
        /// upper-height and bottom-height controls of a row apart (the fields stood at x 33 over their labels).</summary>
        [Fact]
        public void Drossel_zeigt_Schachthoehen_neben_ihren_Beschriftungen()
        {
            Form dialog = Oeffnen("FrmDrossel");
            foreach (string zeile in new[] { "Oben", "Unten" })
            {
                Control deckel = Feld<Control>(dialog, "ucDeckelhoehe" + zeile), sohle = Feld<Control>(dialog, "ucSohlhoehe" + zeile);
                foreach (Control hoehe in new[] { deckel, sohle })
                    Nebeneinander(Feld<Label>(hoehe, "lblName"), Feld<Control>(hoehe, "txt"));
                Nebeneinander(deckel, sohle);
            }
        }

        /// <summary>Rain grid RR1 (FrmRegenraster): extension and cell size show their units km and m (they showed
        /// "QuadraticUnits").</summary>
        [Fact]
        public void Regenraster_zeigt_Einheiten_von_Ausdehnung_und_Zellengroesse()
        {
            Form dialog = Oeffnen("FrmRegenraster");
            Assert.Equal("km", Feld<Label>(Feld<Control>(dialog, "ucExtension"), "lblUnit").Text);
            Assert.Equal("m", Feld<Label>(Feld<Control>(dialog, "ucZellengroesse"), "lblUnit").Text);
        }

        /// <summary>Outlet A1 (FrmAuslass), page Bautechnik: the special-manhole check box stands right of its label
        /// "Sonderschacht" (the 30-px box showed "So" of its text, the label below it).</summary>
        [Fact]
        public void Auslass_beschriftet_den_Sonderschacht_neben_seinem_Kaestchen()
        {
            Form dialog = Oeffnen("FrmAuslass");
            Seite(dialog, "tabBautechnik");
            Control kaestchen = Feld<Control>(dialog, "chkSonderschacht");
            Nebeneinander(Feld<Control>(dialog, "lblNameSonderschacht"), kaestchen);
            Assert.Equal("", kaestchen.Text);
        }

        /// <summary>Outlet A1 (FrmAuslass), page Lage: the button beside the street's list (opens the street's dialog)
        /// reads "..." (its image is a blank placeholder: it showed nothing).</summary>
        [Fact]
        public void Auslass_Referenzknopf_der_Strasse_zeigt_Text()
        {
            Form dialog = Oeffnen("FrmAuslass");
            Seite(dialog, "tabLage");
            Assert.Equal("...", Feld<Control>(Feld<Control>(dialog, "ucStrasse"), "c1Sizer1").Controls.OfType<Button>().Single().Text);
        }

        /// <summary>Treatment W1 (FrmRegenwasserbehandlung), page Lage: the assigned groups control shows one grid
        /// (the dialog's designer added two empty grids into it, drawn on top of each other and off the page).</summary>
        [Fact]
        public void Regenwasserbehandlung_zeigt_die_zugeordneten_Gruppen_in_einem_Gitter()
        {
            Form dialog = Oeffnen("FrmRegenwasserbehandlung");
            Seite(dialog, "tabPageLocation");
            Control gruppen = Feld<UcZugeordneteGruppen>(dialog, "ucZugeordneteGruppen1");
            Assert.Single(gruppen.Controls.OfType<EvdaniaRefGrid>().Where(g => g.Visible));
        }

        /// <summary>Profile list (FrmProfilListe): the DIN grid's captions stand over their data, kind over the kinds,
        /// height over the heights, width over the widths (they stood one column off).</summary>
        [Fact]
        public void Profilliste_beschriftet_die_DIN_Spalten_ueber_ihren_Daten()
        {
            Form dialog = Oeffnen("FrmProfilListe");
            var din = Feld<C1.Win.TrueDBGrid.C1TrueDBGrid>(dialog, "gridDIN");
            Assert.Equal(new[] { "Art", "Hoehe", "Breite" }, Enumerable.Range(0, 3).Select(i => din.Splits[0].DisplayColumns[i].DataColumn.DataField));
            Assert.Equal(new[] { "Art", "Profilhöhe", "Profilbreite" }, Enumerable.Range(0, 3).Select(i => din.Splits[0].DisplayColumns[i].DataColumn.Caption));
        }

        /// <summary>Note N1 (FrmNotiz): "Typ" is read only as the caption of the type's group box (a stray label
        /// "Typ" stood at the top of the window).</summary>
        [Fact]
        public void Notiz_zeigt_Typ_nur_ueber_seiner_Gruppe()
        {
            Form dialog = Oeffnen("FrmNotiz");
            Assert.Empty(dialog.Controls.OfType<Label>().Where(l => l.Visible && l.Text == "Typ"));
            Assert.True(Feld<GroupBox>(dialog, "gBTyp").Visible);
        }
    }
}
