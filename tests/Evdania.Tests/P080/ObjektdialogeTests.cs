using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using EvdaniaProgram = Evdania.ProgramManagement.EvdaniaProgram;
using Evdania.Viewer.Core.LaengsschnittDefinitions;
using evdania.Gui.Wpf.ViewModels;
using evdania.Gui.Wpf.ViewModels.Objects;
using evdania.Gui.Wpf.Windows;
using Xunit;

namespace Evdania.Tests.P080
{
    /// <summary>
    /// 080's object-dialog editors opened as 056's EditorManager opens them (ShowObjectDialog with a type name or an
    /// object), and 085's section definition editor on a model, in demo mode. Mono loads them with the WPF runtime
    /// stand-ins (stubs/WpfMono) beside the tests; the editor manager is a process-wide singleton (collection P056).
    /// </summary>
    [Collection("P056")]
    public class ObjektdialogeTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p080o-" + Guid.NewGuid().ToString("N"));
        private string datei;
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly List<string> meldungen = new List<string>();
        private readonly Timer watcher = new Timer { Interval = 150 };

        public ObjektdialogeTests()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HystemExtran;
            LizenzManager.SetInstanceNull();
            LizenzManager.Instance.ValidateLicence(false);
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

        /// <summary>The model of three manholes (S1, S2, outlet A1; pipes H1, H2) saved and opened in the editor.</summary>
        private EvdaniaSystem Oeffnen(Action<ExtranSystem> ergaenzen = null)
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            ergaenzen?.Invoke(modell);
            datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
            return EditorManager.Manager.ExtranSystem;
        }

        /// <summary>
        /// A pump added in the dialog the menu opens (tag "PumpeDO"): without its manholes the dialog shows no control
        /// manhole; between S1 and S2 (the upper manhole's cover shown), with its type and a switch level pair, it is
        /// saved with its rising and falling table.
        /// </summary>
        [Fact]
        public void Pumpe_zwischen_zwei_Schaechten_mit_Schaltpunkten_anlegen()
        {
            Oeffnen();

            var dialog = (ObjectDialog)EditorManager.Manager.ShowObjectDialog(nameof(PumpeDO));
            var pumpen = (ObjectDialogViewModel<PumpeDO>)dialog.DataContext;
            pumpen.AddObjectCommand.Execute(null);
            var pumpe = (PumpeViewModel)pumpen.ObjectViewModel;
            ((PumpeDO)pumpen.SelectedObject).Name = "P1";
            // Without its manholes the pump has no control manhole to show: the info is hidden, its texts empty.
            Assert.Equal((System.Windows.Visibility.Hidden, ""), (pumpe.SteuerschachtInfoVisibility, pumpe.ObereHoeheValueText));

            pumpe.SchachtOben = "S1";
            pumpe.SchachtUnten = "S2";
            Assert.Equal(System.Windows.Visibility.Visible, pumpe.SteuerschachtInfoVisibility);
            Assert.Equal(103.0, double.Parse(pumpe.ObereHoeheValueText));
            pumpe.Typ = EPumpentyp.OnLineWasserstand;
            pumpe.TabelleRows.Add(new PumpeTabelleRowViewModel { Leistung = 0.05, SchaltpunktSteigend = 101.5, SchaltpunktFallend = 100.8 });
            pumpen.CloseCommand.Execute(null);
            Assert.True(pumpen.DialogResult);
            Assert.False(EditorManager.Manager.SaveDB());

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            PumpeDO p1 = gelesen.GetByName<PumpeDO>("P1");
            Assert.Equal(("S1", "S2", EPumpentyp.OnLineWasserstand), (p1.SchachtOben, p1.SchachtUnten, p1.Typ));
            Assert.Equal((101.5, 0.05), (p1.Tabelle.Single().Key, p1.Tabelle.Single().Value));
            Assert.Equal((100.8, 0.05), (p1.TabelleRunter.Single().Key, p1.TabelleRunter.Single().Value));
            gelesen.Close();
        }

        /// <summary>A KOSTRA object's dialog shows its depths and, for a KOSTRA-DWD 2010 table, the season and no 48 h row.</summary>
        [Fact]
        public void Kostra_Werte_im_Dialog()
        {
            EvdaniaSystem system = Oeffnen(modell =>
            {
                KostraDO neu = modell.CreateEntity<KostraDO>();
                neu.Name = "K1";
                neu.Typ = EKostraTyp.KOS2010;
                neu.T1D15min = 9.6;
                neu.T100D60min = 48.2;
            });

            var dialog = (ObjectDialog)EditorManager.Manager.ShowObjectDialog(system.GetByName<KostraDO>("K1"));
            var kostra = (KostraViewModel)((ObjectDialogViewModel<KostraDO>)dialog.DataContext).ObjectViewModel;

            Assert.Equal((9.6, 48.2), (kostra.T1D15min, kostra.T100D60min));
            Assert.True(kostra.JahresabschnittVisible);
            Assert.Equal(System.Windows.Visibility.Collapsed, kostra.D48stdVisible);
        }

        /// <summary>
        /// A GIPS layer's dialog lists what uses the layer: the manhole configuration K1 on L1, with the object type's name
        /// from the shipped GUI catalogue.
        /// </summary>
        [Fact]
        public void Gips_Layer_zeigt_die_Konfigurationen_auf_dem_Layer()
        {
            EvdaniaSystem system = Oeffnen(modell =>
            {
                modell.CreateEntity<GipsLayerDO>().Name = "L1";
                GipsPointConfigurationDO konfiguration = modell.CreateEntity<GipsPointConfigurationDO>();
                konfiguration.Name = "K1";
                konfiguration.Objekttyp = global::Gips.Interface.Gips7Classes.SchachtDO;
                konfiguration.Layer = "L1";
            });

            var dialog = (ObjectDialog)EditorManager.Manager.ShowObjectDialog(system.GetByName<GipsLayerDO>("L1"));
            var layer = (GipsLayerViewModel)((ObjectDialogViewModel<GipsLayerDO>)dialog.DataContext).ObjectViewModel;

            var verwendung = Assert.Single(layer.Verwendungen);
            Assert.Equal(("Schacht", "K1"), (verwendung.Objekttyp, verwendung.Objektkonfiguration));
        }

        /// <summary>A GIPS scale's dialog works with the editor manager: it lists the model's scale 1:500 among its scales.</summary>
        [Fact]
        public void Gips_Massstab_arbeitet_mit_dem_Editor_Manager()
        {
            EvdaniaSystem system = Oeffnen(modell => modell.CreateEntity<GipsMassstabDO>().Divisor = 500);

            var dialog = (ObjectDialog)EditorManager.Manager.ShowObjectDialog(system.GetList<GipsMassstabDO>().Single());
            var massstab = (GipsMassstabViewModel)((ObjectDialogViewModel<GipsMassstabDO>)dialog.DataContext).ObjectViewModel;

            Assert.Same(EditorManager.Manager, massstab.EditorManager);
            Assert.Contains("1:500", massstab.GipsMassstabNamen);
        }

        /// <summary>
        /// The section definition's "select nodes": S1 and then the outlet A1 chosen in the network view give the path
        /// over H1 and H2 (the network view is the editor's over the model, the selection answered by the test).
        /// </summary>
        [Fact]
        public async Task Laengsschnitt_zwischen_zwei_Knoten()
        {
            EvdaniaSystem system = Oeffnen();
            var netz = new Netzansicht(system, "S1", "A1");
            var definition = new LaengsschnittDefinition { Name = "LS1" };
            using (var laengsschnitt = new ViewerLaengsschnittViewModel(definition, netz, null))
            {
                await laengsschnitt.SelectNodesCommand.ExecuteAsync(null);

                Assert.Equal(new[] { "H1", "H2" }, laengsschnitt.LaengsschnittPfadKanten);
                Assert.Equal(("S1", "A1"), (laengsschnitt.FirstNode, laengsschnitt.LastNode));
                Assert.Equal(new[] { "S1", "S2", "A1" }, definition.Pfad.Knotenliste);
            }
        }

        /// <summary>The editor's network view of a model (056), whose node selection is the two names given.</summary>
#pragma warning disable CS0618
        private sealed class Netzansicht : IEvdaniaLaengsschnittNetzansicht
        {
            private readonly HeEditorLaengsschnittNetzansicht netz;
            private readonly string start;
            private readonly string ende;

            public Netzansicht(EvdaniaSystem system, string start, string ende)
            {
                netz = new HeEditorLaengsschnittNetzansicht(system);
                this.start = start;
                this.ende = ende;
            }

            public Form Hauptformular => netz.Hauptformular;
            public HashSet<string> NetzansichtNodes => netz.NetzansichtNodes;
            public string DatenbankName => netz.DatenbankName;
            public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion) => netz.ShowLaengsschnitt(id, laengsschnittDefintion);
            public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefintion) => netz.GroupLaengsschnitt(bezeichnung, kommentar, laengsschnittDefintion);
            public bool CheckIsDbAvailable() => netz.CheckIsDbAvailable();
            public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode) => start;
            public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode) => ende;
            public void SelectLinksInNetzansicht(List<string> listeLinks) => netz.SelectLinksInNetzansicht(listeLinks);
            public void DeSelectLinksInNetzansicht(List<string> listeLinks) => netz.DeSelectLinksInNetzansicht(listeLinks);
            public void DeSelectAllLinksInNetzansicht() => netz.DeSelectAllLinksInNetzansicht();
            public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName) => netz.GetNetzansichtLink(linkName);
            public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName) => netz.GetNetzansichtNode(nodeName);
            public List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown) => netz.GetAllOtherLinksOfNode(node, linkKnown);
            public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt) => netz.SaveProjEinstPathInDB(fileName, projEinstellgLaengsschnitt);
            public void DeleteProjEinstPathInDB(string relDateipfad) => netz.DeleteProjEinstPathInDB(relDateipfad);
            public string GetIsRelDateipfadLaengsschnittdateiValid() => netz.GetIsRelDateipfadLaengsschnittdateiValid();
        }
#pragma warning restore CS0618
    }
}
