using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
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
    }
}
