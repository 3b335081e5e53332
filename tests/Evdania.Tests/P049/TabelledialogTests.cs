using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Xunit;

namespace Evdania.Tests.P049
{
    [CollectionDefinition("P049", DisableParallelization = true)]
    public class P049Collection
    {
    }

    [Collection("P049")]
    public class TabelledialogTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p049-" + Guid.NewGuid().ToString("N"));

        public TabelledialogTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Eine Modelldatenbank mit drei Schächten.</summary>
        private string Modelldatenbank()
        {
            string datei = Path.Combine(dir, "modell.idbm");
            var system = new ExtranSystem();
            for (int i = 1; i <= 3; i++)
            {
                SchachtDO schacht = system.CreateEntity<SchachtDO>();
                schacht.Name = "S" + i;
                schacht.XKoordinate = 3500000 + 50 * i;
                schacht.YKoordinate = 5600000;
                schacht.Sohlhoehe = 100 - i;
                schacht.Gelaendehoehe = 103 - i;
                schacht.Deckelhoehe = 103 - i;
            }
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            return datei;
        }

        internal static void Eingeben(EvdaniaGrid grid, int zeile, string feld, string text)
        {
            DataGridViewColumn spalte = ((DataGridView)grid).Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == feld);
            grid.CurrentCell = ((DataGridView)grid)[spalte.Index, zeile];
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
            if (!grid.IsCurrentCellInEditMode)
                grid.CurrentCell = ((DataGridView)grid)[spalte.Index, (zeile + 1) % ((DataGridView)grid).RowCount]; // Zeile verlassen: die Zeile wird übernommen
            Application.DoEvents();
        }

        [Fact]
        public void Tabelle_der_Schaechte_zeigt_drei_Zeilen_gespeicherte_Aenderung_steht_in_der_Datenbank()
        {
            string datei = Modelldatenbank();
            var system = new ExtranSystem();
            system.LoadModelDatabase(datei, false, false);

            using (Form dialog = FrmTabelledialogGeneric.CreateDialog("SchachtDO", system, "Schächte", null, null, null, null))
            {
                dialog.Show();
                Application.DoEvents();
                EvdaniaGrid grid = dialog.Controls.OfType<EvdaniaGrid>().Single();
                Assert.Equal(3, grid.Splits[0].Rows.Count);
                int zeile = Enumerable.Range(0, 3).Single(z => (string)grid[z, "Name"] == "S2");

                Eingeben(grid, zeile, "Schluckvermoegen", "95");
                Assert.Equal(95, system.GetByName<SchachtDO>("S2").Schluckvermoegen);
                Assert.False(system.SaveModelDatabase());

                // Ein leerer Name wird nicht übernommen, der Fehler steht am Grid.
                Eingeben(grid, zeile, "Name", "");
                Assert.Equal("S2", system.GetByName<SchachtDO>("S2")?.Name);
                var fehler = (ErrorProvider)typeof(EvdaniaGrid).GetField("_errorProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(grid);
                Assert.Equal("Das Feld darf nicht leer sein.", fehler.GetError(grid));
            }

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            Assert.Equal(95, gelesen.GetByName<SchachtDO>("S2").Schluckvermoegen);
        }

        /// <summary>
        /// Mehrfachupdate, während dessen Frage die Zwischenablage wechselt: keine Spaltenüberschrift passt, das Update
        /// bricht ab und beendet doch den Import.
        /// </summary>
        [Fact]
        public void Mehrfachupdate_ohne_passende_Spalte_beendet_den_Import()
        {
            var system = new ExtranSystem();
            system.LoadModelDatabase(Modelldatenbank(), false, false);
            int beendet = 0;
            system.ImportBeendet += (s, keepview) => beendet++;

            using (Form dialog = FrmTabelledialogGeneric.CreateDialog("SchachtDO", system, "Schächte", null, null, null, null))
            using (var timer = new Timer { Interval = 150 })
            {
                dialog.Show();
                Application.DoEvents();
                Clipboard.SetText("Schächte\tName\nSchächte\tS1\n");
                // Die Frage wird mit Ja beantwortet, die Ergebnismeldung geschlossen.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != dialog && f.Modal).ToList().ForEach(f =>
                {
                    Clipboard.SetText("Schächte\tUnbekannt\nSchächte\tS1\n");
                    f.DialogResult = DialogResult.Yes;
                });
                timer.Start();
                dialog.GetType().GetMethod("mnuMehrfachupdate_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
            }

            Assert.Equal(1, beendet);
        }

        /// <summary>Der Besitzer der Netzansicht gibt die Farbauswahl.</summary>
        private class Farbauswahl : RealProxy
        {
            public Farbauswahl() : base(typeof(INetzansichtOwner)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(call.MethodName == "GetColorPicker" ? new CtrlColorPicker() : null, null, 0, call.LogicalCallContext, call);
            }
        }

        private class Schachtdialog : FrmObjektdialog<SchachtDO>
        {
            public Schachtdialog(INetzansichtOwner owner, ExtranSystem system)
            {
                Controls.Add(new UCGipsObjectExtension(owner, system, typeof(SchachtDO), bindingSource1) { Dock = DockStyle.Fill });
            }
        }

        [Fact]
        public void Gips_Erweiterung_zeigt_die_Farbe_und_aendert_das_besuchte_Objekt_nicht()
        {
            var system = new ExtranSystem();
            SchachtDO s1 = system.CreateEntity<SchachtDO>();
            s1.Name = "S1";
            s1.Color = Color.Red.ToArgb();
            SchachtDO s2 = system.CreateEntity<SchachtDO>();
            s2.Name = "S2";
            s2.Color = Color.Blue.ToArgb();
            var owner = (INetzansichtOwner)new Farbauswahl().GetTransparentProxy();

            using (var dialog = new Schachtdialog(owner, system))
            {
                dialog.InitDialog(s1, system, owner);
                dialog.Show();
                Application.DoEvents();
                dialog.Controls.OfType<BindingNavigator>().Single().MoveNextItem.PerformClick();
                Application.DoEvents();

                Assert.Same(s2, dialog.GetCurrentEntity());
                Assert.False(s1.Redraw || s2.Redraw);
                Assert.Equal(Color.Blue.ToArgb(), s2.Color);
            }
        }

        [Fact]
        public void Zwischenablage_mit_offenem_Anfuehrungszeichen_liefert_jede_Zeile_einmal()
        {
            // Die letzte Zelle der ersten Zeile öffnet ein Anführungszeichen, die zweite Zeile beginnt mit einem.
            Clipboard.SetText("S1\t\"Bemerkung\n\"S2\t95\n");

            Assert.Equal(new[] { "S1\t\"Bemerkung", "\"S2\t95" }, HelperClass.PrepareClipboardText());
        }

        private class KurvenGrid : EvdaniaGridKeyValuePair
        {
            public System.Data.DataTable Tabelle => dataTable;
        }

        private static FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle(double x, double y)
        {
            return new FullyObservableCollection<EvdaniaKeyValuePair<double, double>> { new EvdaniaKeyValuePair<double, double>(x, y) };
        }

        [Fact]
        public void Wertepaargrid_schreibt_Aenderung_beim_Wechsel_in_den_vorigen_Datensatz()
        {
            var system = new ExtranSystem();
            KurveDO k1 = system.CreateEntity<KurveDO>();
            k1.Name = "K1";
            k1.Tabelle = Tabelle(1, 10);
            KurveDO k2 = system.CreateEntity<KurveDO>();
            k2.Name = "K2";
            k2.Tabelle = Tabelle(1, 20);
            var quelle = new BindingSource(new System.Collections.Generic.List<KurveDO> { k1, k2 }, "");

            using (var form = new Form())
            {
                var grid = new KurvenGrid { EvdaniaDataMember = "Tabelle", EvdaniaCaptions = new[] { "Nr", "X", "Y" } };
                form.Controls.Add(grid);
                form.Show();
                grid.SetDataBinding(quelle, typeof(KurveDO), null, null, null);
                Application.DoEvents();

                // In K1 wird der Wert auf 20 geändert, dann wechselt die Quelle auf K2 (der schon 20 hat).
                grid.Tabelle.Rows[0][2] = 20.0;
                quelle.Position = 1;

                Assert.Equal(20, k1.Tabelle.Single().Value);
                Assert.Equal(20, k2.Tabelle.Single().Value);
            }
        }

        [Fact]
        public void Wertepaargrid_ohne_Spaltentitel_uebernimmt_Eingabe()
        {
            var system = new ExtranSystem();
            KurveDO kurve = system.CreateEntity<KurveDO>();
            kurve.Name = "K1";
            kurve.Tabelle = Tabelle(1, 10);

            using (var form = new Form())
            {
                var grid = new KurvenGrid { EvdaniaDataMember = "Tabelle" };
                form.Controls.Add(grid);
                form.Show();
                grid.SetDataBinding(new BindingSource(new System.Collections.Generic.List<KurveDO> { kurve }, ""), typeof(KurveDO), null, new ErrorProvider(), new ErrorProvider());
                Application.DoEvents();

                grid.Tabelle.Rows[0][2] = 20.0;
                grid.Validate();

                Assert.Equal(20, kurve.Tabelle.Single().Value);
            }
        }

        [Fact]
        public void Stringliste_waehlt_den_vorgegebenen_Eintrag()
        {
            var system = new ExtranSystem();
            var parametersatz = system.CreateEntity<Extran2DParametersatzDO>();
            parametersatz.Name = "P2D";
            parametersatz.ModelName = "Gelaende";

            using (var form = new Form())
            {
                var feld = new EvdaniaUserControl { DataMember = "ModelName", StringAlsCombobox = true };
                form.Controls.Add(feld);
                form.Show();
                feld.SetDataBinding(new BindingSource(new System.Collections.Generic.List<Extran2DParametersatzDO> { parametersatz }, ""),
                    typeof(Extran2DParametersatzDO), new ToolTip(), new ErrorProvider(), new ErrorProvider(), false);
                Application.DoEvents();

                // Wie FrmExtran2DParametersatz.ReadModels: Liste setzen mit dem gespeicherten Modell, dann nicht editierbar.
                feld.SetListCombo(new System.Collections.Generic.List<string> { "Aue", "Gelaende" }, "Gelaende");
                feld.SetListComboNotEditable();
                Application.DoEvents();

                var liste = (ComboBox)typeof(EvdaniaUserControl).GetField("listcombo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(feld);
                Assert.Equal("Gelaende", liste.Text);
                Assert.Equal("Gelaende", parametersatz.ModelName);
            }
        }
    }
}
