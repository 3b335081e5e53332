using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor's object dialogs of areas, parcels, flow controllers and notes, opened on an object of a
    /// model as the editor manager opens them (InitDialogWithObject with the model's system), behind the licence check
    /// of HE-Editor.exe, as <see cref="ObjektdialogTests"/> does.
    /// </summary>
    /// <remarks>Windows Forms runs alone (the forms collection of P090).</remarks>
    [Collection("P090")]
    public class FlaechendialogeTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056f-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> meldungen = new List<string>();
        private readonly Timer watcher = new Timer { Interval = 150 };

        public FlaechendialogeTests()
        {
            Directory.CreateDirectory(dir);
            // The dialogs ask the editor manager for its host (CAD or not) and catalogue; its first creation copies its
            // settings file into the user's data folder: a temp folder here.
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
            // Mono's message boxes shown meanwhile: their text is kept, each is answered with OK.
            watcher.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    meldungen.Add((string)form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(form));
                    form.DialogResult = DialogResult.OK;
                }
            };
            watcher.Start();
        }

        public void Dispose()
        {
            watcher.Dispose();
            Directory.Delete(dir, true);
        }

        private static T Steuerelement<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        private static string Wert(Control dialog, string name)
        {
            return Steuerelement<Control>(Steuerelement<EvdaniaUserControl>(dialog, name), "txt").Text;
        }

        /// <summary>The test model (three nodes, two pipes, a rain gauge, the area F1 of 0.8 ha on the pipe H1) with a
        /// second area F2 on H1.</summary>
        private static ExtranSystem Modell()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            FlaecheDO flaeche = system.CreateEntity<FlaecheDO>();
            flaeche.Name = "F2";
            flaeche.Groesse = 2.5;
            flaeche.Haltung = "H1";
            flaeche.Regenschreiber = "R1";
            flaeche.Parametersatz = "AP1";
            return system;
        }

        private static T Zeigen<T>(T dialog, BusinessEntity objekt, EvdaniaSystem system) where T : Form
        {
            ((IFrmObjektDialog)dialog).InitDialogWithObject(objekt, system, null);
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        /// <summary>
        /// An area in its dialog: its size is shown, the navigator leads to the next area, whose comment is typed into
        /// its field and taken with OK; the saved model database holds the new comment.
        /// </summary>
        [Fact]
        public void Flaeche_zeigen_blaettern_aendern_und_speichern()
        {
            ExtranSystem system = Modell();
            string datei = Path.Combine(dir, "modell.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            FlaecheDO f1 = system.GetByName<FlaecheDO>("F1");
            FlaecheDO f2 = system.GetByName<FlaecheDO>("F2");

            using (FrmFlaeche dialog = Zeigen(new FrmFlaeche(), f1, system))
            {
                Assert.Same(f1, ((IFrmObjektDialog)dialog).GetCurrentEntity());
                Assert.Contains("8", Wert(dialog, "ucGroesse"));

                Steuerelement<BindingNavigator>(dialog, "bindingNavigator1").MoveNextItem.PerformClick();
                Assert.Same(f2, ((IFrmObjektDialog)dialog).GetCurrentEntity());
                Assert.Contains("5", Wert(dialog, "ucGroesse"));

                Control kommentar = Steuerelement<Control>(Steuerelement<EvdaniaUserControl>(dialog, "ucKommentar"), "txt");
                dialog.Activate();
                kommentar.Focus();
                Application.DoEvents();
                kommentar.Text = "am Hang";
                // Leaving the field takes its value, as the user's next click does.
                Button ok = Steuerelement<Button>(dialog, "btnOK");
                ok.Focus();
                Application.DoEvents();
                ok.PerformClick();
                Assert.Equal("am Hang", f2.Kommentar);
            }
            Assert.False(system.SaveModelDatabase());
            system.Close();

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            Assert.Equal("am Hang", gelesen.GetByName<FlaecheDO>("F2").Kommentar);
            Assert.Equal(2.5, gelesen.GetByName<FlaecheDO>("F2").Groesse);
            Assert.True(string.IsNullOrEmpty(gelesen.GetByName<FlaecheDO>("F1").Kommentar));
            gelesen.Close();
        }

        private static string[] Flaechen(Control liste)
        {
            EvdaniaRefGrid grid = Steuerelement<EvdaniaRefGrid>(liste, "refGridFlaechen");
            return Enumerable.Range(0, grid.Rows.Count).Where(z => !grid.Rows[z].IsNewRow).Select(z => (string)grid[z, "Name"]).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// A parcel of single areas in its dialog lists the areas connected to it; renamed to the name of another parcel,
        /// the dialog says so and gives it its name back.
        /// </summary>
        [Fact]
        public void Flurstueck_listet_seine_Flaechen_und_weist_doppelte_Namen_ab()
        {
            ExtranSystem system = Modell();
            FlurstueckDO p1 = system.CreateEntity<FlurstueckDO>();
            p1.Name = "P1";
            p1.Typ = EFlurstueckTyp.Einzelflaechen;
            system.CreateEntity<FlurstueckDO>().Name = "P2";
            system.GetByName<FlaecheDO>("F1").Flurstueck = "P1";
            system.GetByName<FlaecheDO>("F2").Flurstueck = "P1";

            using (FrmFlurstueck dialog = Zeigen(new FrmFlurstueck(), p1, system))
            {
                Assert.Same(p1, ((IFrmObjektDialog)dialog).GetCurrentEntity());
                Assert.Equal(new[] { "F1", "F2" }, Flaechen(Steuerelement<UCListeAngeschlFlaechen>(dialog, "ucListeAngeschlFlaechen2")));

                p1.Name = "P2";
                Application.DoEvents();
                Assert.Equal("P1", p1.Name);
                Assert.Contains("Doppelte Namen sind unzulässig.", meldungen);
                dialog.Close();
            }
        }

        /// <summary>
        /// A flow controller's connected areas, listed as its dialog lists them: FrmQRegler itself stops while it is built,
        /// where the profile tab's C1SuperTooltip refuses its licence; its Init hands the controller to the area list.
        /// </summary>
        [Fact]
        public void QRegler_listet_seine_Flaechen()
        {
            ExtranSystem system = Modell();
            QReglerDO regler = system.CreateEntity<QReglerDO>();
            regler.Name = "Q1";
            regler.SchachtOben = "S1";
            regler.SchachtUnten = "S2";
            system.GetByName<FlaecheDO>("F2").Haltung = "Q1";

            Assert.Throws<System.ComponentModel.LicenseException>(() => new FrmQRegler());
            using (var form = new Form())
            using (var liste = new UCListeAngeschlFlaechen())
            {
                form.Controls.Add(liste);
                var quelle = new BindingSource { DataSource = new List<QReglerDO> { regler } };
                liste.Init(regler, system, quelle, true);
                form.Show();
                Application.DoEvents();
                Assert.Equal(new[] { "F2" }, Flaechen(liste));

                system.GetByName<FlaecheDO>("F1").Haltung = "Q1";
                Assert.Equal(new[] { "F1", "F2" }, Flaechen(liste));
                form.Close();
            }
        }

        /// <summary>A rain gauge's surfaces tab: "Zuordnung löschen" follows the selection of its surface rows and
        /// unassigns the selected surface.</summary>
        [Fact]
        public void Regenschreiber_Flaeche_auswaehlen_und_Zuordnung_loeschen()
        {
            ExtranSystem system = Modell();

            using (FrmRegenschreiber dialog = Zeigen(new FrmRegenschreiber(), system.GetByName<RegenschreiberDO>("R1"), system))
            {
                var grid = Steuerelement<C1.Win.TrueDBGrid.C1TrueDBGrid>(dialog, "grid");
                var seite = (TabPage)grid.Parent;
                ((TabControl)seite.Parent).SelectedTab = seite;
                Application.DoEvents();
                Button loeschen = Steuerelement<Button>(dialog, "btnZuordngLoeschen");
                grid.ClearSelection();
                Assert.False(loeschen.Enabled);
                grid.Rows[0].Selected = true;
                Assert.True(loeschen.Enabled);
                string name = (string)grid.Rows[0].Cells[0].Value;
                loeschen.PerformClick();
                Assert.Equal("", system.GetByName<FlaecheDO>(name).Regenschreiber);
                dialog.Close();
            }
        }

        /// <summary>A note on a pipe in its dialog: its text and element are shown; a note offers no note of its own.</summary>
        [Fact]
        public void Notiz_zeigt_Text_und_Element()
        {
            ExtranSystem system = Modell();
            NotizDO notiz = system.CreateEntity<NotizDO>();
            notiz.Name = "N1";
            notiz.ElementRef = system.GetByName<RohrDO>("H1");
            notiz.TextKommentar1 = "Deckel pruefen";

            using (FrmNotiz dialog = Zeigen(new FrmNotiz(), notiz, system))
            {
                Assert.Same(notiz, ((IFrmObjektDialog)dialog).GetCurrentEntity());
                Assert.Equal("Deckel pruefen", Wert(dialog, "ucKommentar1"));
                Assert.Contains("H1", Wert(dialog, "ucElement"));
                Assert.False(Steuerelement<BindingNavigator>(dialog, "bindingNavigator1").Items["btnNotiz"].Visible);
                dialog.Close();
            }
        }
    }
}
