using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using evdania.Gui.Wpf.ViewModels;
using evdania.Gui.Wpf.Windows;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor manager's own jobs, called as 103's main window calls them, in demo mode (the licence
    /// engine's stand-in refuses). Mono loads EditorManager with the WPF runtime stand-ins (stubs/WpfMono) beside the
    /// tests. EditorManager is a process-wide singleton: each test closes the model it opened and restores the current
    /// directory (OpenDatabase moves it to the model's folder) and the licence manager.
    /// </summary>
    [Collection("P056")]
    public class EditorManagerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056m-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly List<string> meldungen = new List<string>();
        private readonly Timer watcher;

        public EditorManagerTests()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HystemExtran;
            LizenzManager.SetInstanceNull();
            LizenzManager.Instance.ValidateLicence(false);
            watcher = MeldungenBeantworten();
            // The manager's first creation copies its settings file into the user's data folder: a temp folder here.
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
        }

        public void Dispose()
        {
            try
            {
                if (EditorManager.Manager.ExtranSystem != null)
                {
                    EditorManager.Manager.CloseDatabase(true);
                }
            }
            finally
            {
                watcher.Dispose();
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Mono's message boxes shown meanwhile: their text is kept, each is answered with OK.</summary>
        private Timer MeldungenBeantworten()
        {
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    meldungen.Add((string)form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(form));
                    form.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            return timer;
        }

        private string Speichern(ExtranSystem system)
        {
            string datei = Path.Combine(dir, "modell.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            system.Close();
            return datei;
        }

        /// <summary>
        /// The main window's open (FrmMain.OpenDatabase): the model is loaded into the manager's system, the current
        /// directory is the model's folder.
        /// </summary>
        [Fact]
        public void Modell_oeffnen_wie_das_Hauptfenster()
        {
            string datei = Speichern(P086.ModellJobsTests.Modell());

            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));

            EvdaniaSystem system = EditorManager.Manager.ExtranSystem;
            Assert.NotNull(system);
            Assert.Equal(new[] { "A1", "S1", "S2" }, system.GetList<KnotenDO>().Select(k => k.Name).OrderBy(n => n));
            Assert.Equal(new[] { "H1", "H2" }, system.GetList<RohrDO>().Select(r => r.Name).OrderBy(n => n));
            Assert.Equal(Path.GetFullPath(dir), Path.GetFullPath(Environment.CurrentDirectory));
            Assert.Empty(meldungen);
        }

        /// <summary>
        /// A note on a pipe, opened as the main window opens a model: the note keeps its pipe.
        /// </summary>
        [Fact]
        public void Notiz_behaelt_ihre_Haltung_beim_Oeffnen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            NotizDO notiz = modell.CreateEntity<NotizDO>();
            notiz.Name = "N1";
            notiz.ElementRef = modell.GetByName<RohrDO>("H1");
            Assert.Equal("H1", notiz.Element);
            string datei = Speichern(modell);

            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));

            EvdaniaSystem system = EditorManager.Manager.ExtranSystem;
            NotizDO n1 = system.GetByName<NotizDO>("N1");
            Assert.Equal("H1", n1.Element);
            Assert.Same(system.GetByName<RohrDO>("H1"), n1.ElementRef);
        }

        private static RohrDO Gelesen(string datei, string name)
        {
            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            RohrDO rohr = gelesen.GetByName<RohrDO>(name);
            gelesen.Close();
            return rohr;
        }

        /// <summary>
        /// A pipe between two manholes added in the object dialog as the menu opens it (Objekte, Haltung: MenuStarter
        /// hands its tag "RohrDO" to ShowObjectDialog), saved, and deleted again in the pipe's own dialog (as the net
        /// view's "Elementdialog" opens it). Without a window list the manager hands the WPF window back unshown; the
        /// test runs the commands its buttons bind (new, close, delete).
        /// </summary>
        [Fact]
        public void Haltung_zwischen_zwei_Schaechten_anlegen_und_wieder_loeschen()
        {
            string datei = Speichern(P086.ModellJobsTests.Modell());
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
            EvdaniaSystem system = EditorManager.Manager.ExtranSystem;

            var dialog = (ObjectDialog)EditorManager.Manager.ShowObjectDialog(nameof(RohrDO));
            var haltungen = (ObjectDialogViewModel<RohrDO>)dialog.DataContext;
            haltungen.AddObjectCommand.Execute(null);
            var neu = (RohrDO)haltungen.SelectedObject;
            // Without a name the dialog does not close.
            haltungen.CloseCommand.Execute(null);
            Assert.Null(haltungen.DialogResult);
            neu.Name = "H3";
            neu.SchachtOben = "S1";
            neu.SchachtUnten = "S2";
            haltungen.CloseCommand.Execute(null);
            Assert.True(haltungen.DialogResult);
            Assert.False(EditorManager.Manager.SaveDB());

            RohrDO h3 = system.GetByName<RohrDO>("H3");
            Assert.Same(system.GetByName<SchachtDO>("S1"), h3.SchachtObenRef);
            Assert.Same(system.GetByName<SchachtDO>("S2"), h3.SchachtUntenRef);
            RohrDO gespeichert = Gelesen(datei, "H3");
            Assert.Equal(("S1", "S2"), (gespeichert.SchachtOben, gespeichert.SchachtUnten));

            var dialogH3 = (ObjectDialog)EditorManager.Manager.ShowObjectDialog(h3);
            var haltungH3 = (ObjectDialogViewModel<RohrDO>)dialogH3.DataContext;
            Assert.Same(h3, haltungH3.SelectedObject);
            haltungH3.RemoveObjectCommand.Execute(null);
            haltungH3.CloseCommand.Execute(null);
            Assert.False(EditorManager.Manager.SaveDB());

            Assert.Equal(new[] { "Das Objekt muss einen Namen haben.", "Soll das Objekt H3 gelöscht werden?" }, meldungen);
            Assert.Null(system.GetByName<RohrDO>("H3"));
            Assert.Null(Gelesen(datei, "H3"));
            Assert.NotNull(Gelesen(datei, "H1"));
        }

        /// <summary>The net view's assignment lines as the manager makes them (CreateZuordnungslinienGenerator): they
        /// land in the layer it is given.</summary>
        private class Linienlayer : Evdania.Gis.Interfaces.IZuordnungslinieLayer
        {
            public readonly List<Evdania.Gis.Interfaces.IZuordnungslinie> Linien = new List<Evdania.Gis.Interfaces.IZuordnungslinie>();
            public bool IgnoreApplyScheme { get; set; }
            public void ApplyScheme() { }
            public void ApplyFilter(Evdania.Gis.Interfaces.GetVisibleFunc func) { }
            public void Clear() => Linien.Clear();
            public void Delete(List<int> liste) => Linien.RemoveAll(l => liste.Contains(l.Id));
            public void Add(Evdania.Gis.Interfaces.IZuordnungslinie zl) => Linien.Add(zl);
            public void Refresh() { }
            public bool LegendItemVisible { get; set; }
            public bool IsVisible { get; set; }
        }

        /// <summary>
        /// An outside area moved from manhole S1 to S2 keeps its assignment line, which now ends at S2 and follows S2
        /// when S2 is moved.
        /// </summary>
        [Fact]
        public void Zuordnungslinie_folgt_dem_neuen_Schacht_eines_Aussengebiets()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            AussengebietDO ag = modell.CreateEntity<AussengebietDO>();
            ag.Name = "AG1";
            ag.XKoordinate = 3500020;
            ag.YKoordinate = 5600030;
            ag.Schacht = "S1";
            var layer = new Linienlayer();
            EditorManager.Manager.CreateZuordnungslinienGenerator(modell, layer).GenerateAll();
            var linie = Assert.Single(layer.Linien);

            ag.Schacht = "S2";
            modell.GetByName<SchachtDO>("S2").XKoordinate = 3500060;

            Assert.Same(linie, Assert.Single(layer.Linien));
            Assert.Equal(3500060, linie.Geometry.Coordinates.Last().X);
        }

        /// <summary>
        /// The settings window of the editor (ShowEinstellungenNeu, page "Prüfungen"): the check for unconnected areas
        /// without runoff formation, switched off and taken with OK, is off in the model.
        /// </summary>
        [Fact]
        public void Pruefung_nicht_angeschlossener_Flaechen_ohne_Abflussbildung_wird_uebernommen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            Assert.True(modell.Fehlerkriterien.NichtAngeschlOhneAbflussbildung);
            var einstellungen = new Evdania.HE_Editor.Core.Windows.ViewModels.EinstellungenViewModel(modell, EditorManager.Manager.Einstellungen);

            einstellungen.NichtAngeschlOhneAbflussbildung = false;
            einstellungen.CloseCommand.Execute(null);

            Assert.True(einstellungen.DialogResult);
            Assert.False(modell.Fehlerkriterien.NichtAngeschlOhneAbflussbildung);
        }

        /// <summary>
        /// A model of 81 pipes is over the demo limit of 80 edges: the editor says so and closes the model.
        /// </summary>
        [Fact]
        public void Modell_ueber_der_Demogrenze_wird_geschlossen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            for (int i = 3; i <= 81; i++)
            {
                RohrDO rohr = modell.CreateEntity<RohrDO>();
                rohr.Name = "H" + i;
                rohr.SchachtOben = "S1";
                rohr.SchachtUnten = "S2";
            }
            string datei = Speichern(modell);
            Assert.True(LizenzManager.Instance.IsDemo);

            Assert.False(EditorManager.Manager.OpenDatabase(datei, false));

            Assert.Null(EditorManager.Manager.ExtranSystem);
            Assert.Equal(new[] { "Die Demoversion ist auf 80 Haltungen begrenzt. Die Datenbank wird geschlossen." }, meldungen);
        }
    }
}
