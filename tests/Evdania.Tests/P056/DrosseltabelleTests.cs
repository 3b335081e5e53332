using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>The throttle dialog's Q–h table (049's key/value grid on the throttle's table).</summary>
    /// <remarks>Windows Forms runs alone (the forms collection of P090).</remarks>
    [Collection("P090")]
    public class DrosseltabelleTests
    {
        /// <summary>A cell typed as the user types it.</summary>
        private static void Eingeben(DataGridView grid, int zeile, int spalte, string text)
        {
            grid.CurrentCell = grid[spalte, zeile];
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        }

        [Fact]
        public void Drosseldialog_zeigt_die_Tabelle_und_uebernimmt_eine_getippte_Zeile()
        {
            var system = new ExtranSystem();
            DrosselDO d1 = system.CreateEntity<DrosselDO>();
            d1.Name = "D1";
            d1.Typ = EDrossel.Tabellarisch;
            d1.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>
            {
                new EvdaniaKeyValuePair<double, double>(0.5, 0.02), new EvdaniaKeyValuePair<double, double>(1.0, 0.03)
            };
            d1.Accept();

            using (var dialog = new FrmDrossel())
            {
                ((IFrmObjektDialog)dialog).InitDialogWithObject(d1, system, null);
                dialog.Show();
                Application.DoEvents();
                var grid = (DataGridView)dialog.Controls.Find("gridTabelle", true).Single();
                Assert.Equal(3, grid.RowCount); // two pairs and the row for a new one
                Assert.Equal(new object[] { 1.0, 0.03 }, new[] { grid[1, 1].Value, grid[2, 1].Value });

                grid.Focus();
                grid.BindingContext[grid.DataSource, grid.DataMember].AddNew(); // a new record, as the user starts it in the last row
                Eingeben(grid, 2, 1, 0.7.ToString());
                Eingeben(grid, 2, 2, 0.04.ToString());
                var ok = (Button)dialog.Controls.Find("btnOK", true).Single();
                ok.Focus(); // the click on OK takes the focus from the grid
                ok.PerformClick();
            }
            Assert.Equal(new[] { (0.5, 0.02), (0.7, 0.04), (1.0, 0.03) }, d1.Tabelle.Select(p => (p.Key, p.Value)));
        }
    }
}
